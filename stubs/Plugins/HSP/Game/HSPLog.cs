// Stand-in for the HSP SDK's log (NE.Hsp.HSPLog): the SDK's messages to the engine's console, from LogLevel up (NONE
// prints nothing). Built into Assembly-CSharp: LogLevel is the C# layer's LogLevelType. See README.md.
namespace NE.Hsp
{
	public static class HSPLog
	{
		public static LogLevelType LogLevel { get; set; }
		public static string ComponentName { get; set; }

		public static void Debug(string message)
		{
			if (LogLevel <= LogLevelType.DEBUG) UnityEngine.Debug.Log(Line(message));
		}

		public static void Info(string message)
		{
			if (LogLevel <= LogLevelType.INFO) UnityEngine.Debug.Log(Line(message));
		}

		public static void Warn(string message)
		{
			if (LogLevel <= LogLevelType.WARN) UnityEngine.Debug.LogWarning(Line(message));
		}

		public static void Error(string message)
		{
			if (LogLevel <= LogLevelType.ERROR) UnityEngine.Debug.LogError(Line(message));
		}

		static string Line(string message)
		{
			return "[" + (ComponentName ?? "HSP") + "] " + message;
		}
	}
}
