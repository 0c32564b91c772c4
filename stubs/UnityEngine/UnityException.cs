// Stand-in for the game engine's scripting API (UnityEngine): the engine's exception. See README.md.
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
