// Stand-in for the game engine's scripting API (UnityEngine): float and int math. See README.md.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
	}
}
