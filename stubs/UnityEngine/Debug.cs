// Stand-in for the game engine's scripting API (UnityEngine): the console log. See README.md.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message, Object context)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			if (context != null) line += " (" + context.name + ")";
			Console.Out.WriteLine(line);
		}

		public static void Log(object message) { Write("", message, null); }
		public static void Log(object message, Object context) { Write("", message, context); }
		public static void LogWarning(object message) { Write("Warning: ", message, null); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message, context); }
		public static void LogError(object message) { Write("Error: ", message, null); }
		public static void LogError(object message, Object context) { Write("Error: ", message, context); }
	}
}
