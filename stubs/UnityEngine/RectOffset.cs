// Stand-in for the game engine's scripting API (UnityEngine): RectOffset, the padding of layout groups (plain values). See README.md.
using System;

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		public int left { get; set; }
		public int right { get; set; }
	}
}
