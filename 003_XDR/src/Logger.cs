namespace Flush.Components
{
	/// <summary>
	/// Console log with a level gate: Level_None lets nothing through, Level_Error only errors,
	/// Level_Warning errors and warnings, Level_All everything.
	/// </summary>
	public static class Logger
	{
		public const int Level_None = 0;
		public const int Level_Error = 1;
		public const int Level_Warning = 2;
		public const int Level_All = 3;

		public static int Level = Level_All;

		public static void Log(object message)
		{
			if (Level >= Level_All) UnityEngine.Debug.Log(message);
		}

		public static void LogWarning(object message)
		{
			if (Level >= Level_Warning) UnityEngine.Debug.LogWarning(message);
		}

		public static void LogError(object message)
		{
			if (Level >= Level_Error) UnityEngine.Debug.LogError(message);
		}
	}
}
