// Stand-in for the game engine's scripting API (UnityEngine): Time, from the player loop's frames. See README.md.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return PlayerLoop.s_Time; } }
		public static float deltaTime { get { return PlayerLoop.s_DeltaTime; } }
		public static float smoothDeltaTime { get { return PlayerLoop.s_SmoothDeltaTime; } }
		public static float unscaledTime { get { return PlayerLoop.s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return PlayerLoop.s_UnscaledDeltaTime; } }
		// the loop's clock: frames run faster than the wall clock when a session is fed from a file
		public static float realtimeSinceStartup { get { return PlayerLoop.s_UnscaledTime; } }
		public static float timeSinceLevelLoad { get { return PlayerLoop.s_Time - PlayerLoop.s_LevelLoadTime; } }
		public static int frameCount { get { return PlayerLoop.s_FrameCount; } }
		public static float timeScale { get { return PlayerLoop.s_TimeScale; } set { PlayerLoop.s_TimeScale = value < 0f ? 0f : value; } }
	}
}
