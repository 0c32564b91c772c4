// Stand-in for the game engine's scripting API (UnityEngine): Time, from the player loop's frames. See README.md.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return PlayerLoop.s_Time; } }
		public static float deltaTime { get { return PlayerLoop.s_DeltaTime; } }
		public static float smoothDeltaTime { get { return PlayerLoop.s_SmoothDeltaTime; } }
		// the loop's clock: frames run faster than the wall clock when a session is fed from a file
		public static float realtimeSinceStartup { get { return PlayerLoop.s_Time; } }
	}
}
