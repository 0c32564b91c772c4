// Stand-in for the game engine's scripting API (UnityEngine): Application (platform, folders, Quit, OpenURL, log
// callback). The platform is a desktop player unless STANDIN_PLATFORM names another (e.g. Android); the data
// folders are under the temp folder. See README.md.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13,
	}

	public enum SystemLanguage { English = 10, Japanese = 23 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback s_Handlers;

		static readonly string s_Root = Path.Combine(Path.GetTempPath(), "standin-player");
		static string Dir(string name) { string d = Path.Combine(s_Root, name); Directory.CreateDirectory(d); return d; }

		public static RuntimePlatform platform
		{
			get { return Enum.TryParse(Environment.GetEnvironmentVariable("STANDIN_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer; }
		}
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// A fixed version string, where the engine gives the version it runs as.
		/// </summary>
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static string persistentDataPath { get { return Dir("persistent"); } }
		public static string temporaryCachePath { get { return Dir("cache"); } }
		public static string dataPath { get { return Dir("data"); } }
		/// <summary>
		/// Always a local-network connection, even with no network, where the engine reports the
		/// device's state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void Quit() { PlayerLoop.RequestQuit(); }
		/// <summary>
		/// Only prints the URL; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("[Application] OpenURL " + url); }
		public static void ExternalEval(string script) { Console.Out.WriteLine("[Application] ExternalEval " + script); }
		public static void CaptureScreenshot(string filename) { Console.Out.WriteLine("[Application] CaptureScreenshot " + filename + " (nothing is rendered)"); }

		public static void RegisterLogCallback(LogCallback handler) { s_Handlers = handler; }
		internal static void Raise(string condition, string stackTrace, LogType type)
		{
			LogCallback h = s_Handlers;
			if (h == null) return;
			try { h(condition, stackTrace, type); }
			catch (Exception e) { Console.Out.WriteLine("Exception in a log callback: " + e); }
		}
	}
}
