// Stand-in for the game engine's scripting API (UnityEngine): the console log, which also reaches the handlers
// registered with Application.RegisterLogCallback. See README.md.
using System;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static void Write(LogType type, string kind, object message, Object context, string stackTrace = "")
		{
			string text = message == null ? "Null" : message.ToString();
			string line = kind + text;
			if (!ReferenceEquals(context, null)) line += " (" + context.name + ")";
			Console.Out.WriteLine(line);
			Application.Raise(text, stackTrace, type);
		}

		/// <summary>
		/// Always true here; in Unity it is false in non-development player builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Write(LogType.Log, "", message, null); }
		public static void Log(object message, Object context) { Write(LogType.Log, "", message, context); }
		public static void LogWarning(object message) { Write(LogType.Warning, "Warning: ", message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, "Warning: ", message, context); }
		public static void LogError(object message) { Write(LogType.Error, "Error: ", message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, "Error: ", message, context); }
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			// the script's frames, without the reflection that called it
			var stack = new System.Text.StringBuilder();
			foreach (string frame in (exception.StackTrace ?? "").Split('\n'))
			{
				string f = frame.TrimEnd('\r');
				if (f.StartsWith("   at System.Reflection.") || f.StartsWith("   at InvokeStub_")) break;
				if (f.Length > 0) stack.Append(f).Append('\n');
			}
			Write(LogType.Exception, "Exception: ", exception.GetType().Name + ": " + exception.Message, context, stack.ToString());
			Console.Out.Write(stack.ToString());
		}
	}
}
