/*
 * Wraps Unity's Debug logging with a level filter, a timestamp, the calling class name and colour
 * tags, and forwards each formatted message to an optional outsideLog callback. Print, Warning and
 * Error each compare the shared logLevel with their own level before formatting; TempMsg skips
 * that check. OutputFile writes a timestamped entry to a file, apart from the console path.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class DebugLog
	{
		/// <summary>
		/// A message passes when logLevel is at or below its level, so NONE silences Print, Warning
		/// and Error but not TempMsg.
		/// </summary>
		public enum LOG_LEVEL
		{
			DEBUG = 0,
			WARNING,
			ERROR,
			NONE,
		}

		public static LOG_LEVEL logLevel = LOG_LEVEL.DEBUG;
		/// <summary>
		/// Receives the same string sent to the console, colour tags included; while null,
		/// forwarding is skipped.
		/// </summary>
		public static Action<object> outsideLog = null;

		public static string CurrentClass
		{
			get
			{
				StackTrace st = new StackTrace();
				// Frame 0 is this getter, frame 1 the logging method and frame 2 its caller; with
				// only two frames the depth drops to 1 and DebugLog itself is reported.
				int depth = Mathf.Min(st.FrameCount - 1, 2);
				if (depth < 0) return "{NoClass}";
				else return "{Class:" + st.GetFrame(depth).GetMethod().DeclaringType.Name + "}";
			}
		}

		static string GetDateString()
		{
			return DateTime.Now.ToString("yy/MM/dd-HH:mm:ss");
		}

		static void OutsideLog(object msg)
		{
			if (outsideLog != null)
				outsideLog(msg);
		}
		public static void OutputFile(string path, object msg, bool create = false)
		{
			// With create true the file is truncated; otherwise an existing file is appended to
			// and a missing one is created.
			FileMode fileMode = FileMode.Create;
			if (create == false)
			{
				var fi = new FileInfo(path);
				if (fi.Exists) fileMode = FileMode.Append;
			}
			var fs = new FileStream(path, fileMode);
			if (fs == null) return;
			if (fileMode == FileMode.Append)
			{
				// The separator is written before each appended entry, not after it.
				string tab = "\r\n";
				var tabBytes = System.Text.Encoding.Default.GetBytes(tab);
				fs.Write(tabBytes, 0, tabBytes.Length);
			}
			var strTime = GetDateString() + ":";
			var timeBytes = System.Text.Encoding.Default.GetBytes(strTime.ToString());
			fs.Write(timeBytes, 0, timeBytes.Length);
			var msgBytes = Encoding.Default.GetBytes(msg.ToString());
			fs.Write(msgBytes, 0, msgBytes.Length);
			fs.Close();
		}

		public static void TempMsg(object msg)
		{
			msg = GetDateString() + ", " + msg;
			Debug.LogWarning(msg);
			OutsideLog(msg);
		}

		public static void Print(object msg)
		{
			if (logLevel > LOG_LEVEL.DEBUG) return;
			msg = "<color=white>PRINT:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.Log(msg);
			OutsideLog(msg);
		}
		public static void Print(object msg, UnityEngine.Object context)
		{
			if (logLevel > LOG_LEVEL.DEBUG) return;
			msg = "<color=white>PRINT:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.Log(msg, context);
			OutsideLog(msg);
		}

		public static void Warning(object msg)
		{
			if (logLevel > LOG_LEVEL.WARNING) return;
			msg = "<color=yellow>WARNING:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.LogWarning(msg);
			OutsideLog(msg);
		}
		public static void Warning(object msg, UnityEngine.Object context)
		{
			if (logLevel > LOG_LEVEL.WARNING) return;
			msg = "<color=yellow>WARNING:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.LogWarning(msg, context);
			OutsideLog(msg);
		}

		public static void Error(object msg)
		{
			if (logLevel > LOG_LEVEL.ERROR) return;
			msg = "<color=red>ERROR:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.LogError(msg);
			OutsideLog(msg);
		}
		public static void Error(object msg, UnityEngine.Object context)
		{
			if (logLevel > LOG_LEVEL.ERROR) return;
			msg = "<color=red>ERROR:" + GetDateString() + ", " + CurrentClass + ", " + msg + "</color>";
			Debug.LogError(msg, context);
			OutsideLog(msg);
		}
	}
}
