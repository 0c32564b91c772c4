// Stand-in for Toast LogNCrash's native side (com.toast.android.logncrash.ToastLog): the Android class that the
// project's C# layer (Toast/LogNCrash/AndroidNativePlugin) calls through the engine's Java bridge, by these names.
// It keeps the settings, the custom fields and every log that it is sent in memory (Sent) and prints each one to
// the console. The engine's AndroidJavaObject/AndroidJavaClass reach it by the Java class name. See README.md.
using System;
using System.Collections.Generic;

namespace com.toast.android.logncrash
{
	public class ToastLog
	{
		public class Log
		{
			public string Level, Type, Body, Exception, UserId, LogSource, LogType;
			public Dictionary<string, string> Fields;
		}

		public static readonly List<Log> Sent = new List<Log>();
		public static readonly Dictionary<string, string> CustomFields = new Dictionary<string, string>();
		public static bool Initialized, HostEnabled, Deduplicate, Sending;
		public static string Collector, AppKey, Version, UserId = string.Empty, LogSource = "logncrash-source", LogType = "logncrash-log";
		public static int Port;

		public static void enableHost(bool flag) { HostEnabled = flag; }

		// The engine version goes in as the reserved custom field "Unity". No app key, no collector: no init.
		public static bool initialize(object context, string serverAddr, int serverPort, string appKey, string version, bool enableSyncStart, string unityVersion)
		{
			if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(serverAddr)) return false;
			Collector = serverAddr;
			Port = serverPort;
			AppKey = appKey;
			Version = version;
			CustomFields["Unity"] = unityVersion;
			Initialized = true;
			Console.WriteLine("[LogNCrash stand-in] initialized: " + appKey + " " + version + " -> " + serverAddr + ":" + serverPort);
			return true;
		}

		public static void addCustomField(string key, string val) { CustomFields[key] = val; }
		public static void removeCustomField(string key) { CustomFields.Remove(key); }
		public static void clearCustomFields()
		{
			string unity;
			bool hasUnity = CustomFields.TryGetValue("Unity", out unity);
			CustomFields.Clear();
			if (hasUnity) CustomFields["Unity"] = unity;
		}

		public static void setUserID(string userID) { UserId = userID; }
		public static void setLogType(string logType) { LogType = logType; }
		public static void setLogSource(string logSource) { LogSource = logSource; }
		public static void setDeduplicate(bool flag) { Deduplicate = flag; }
		public static void startSendThread() { Sending = true; }

		// The exception text comes Base64-encoded, as the C# layer sends it.
		public static bool sendUnityMessage(string logLevel, string logType, string body, string exception)
		{
			if (!Initialized) return false;
			if (Deduplicate && Sent.Exists(l => l.Level == logLevel && l.Body == body && l.Exception == exception)) return true;
			Sent.Add(new Log
			{
				Level = logLevel, Type = logType, Body = body, Exception = exception, UserId = UserId,
				LogSource = LogSource, LogType = LogType, Fields = new Dictionary<string, string>(CustomFields)
			});
			Console.WriteLine("[LogNCrash stand-in] " + logLevel + (string.IsNullOrEmpty(logType) ? "" : " " + logType) + ": " + body);
			return true;
		}
	}
}
