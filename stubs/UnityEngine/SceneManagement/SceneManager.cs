// Stand-in for the game engine's scripting API (UnityEngine.SceneManagement): scenes built from the table that the
// start registers (PlayerLoop.RegisterScene). Loading destroys every root object not kept by DontDestroyOnLoad and
// runs the scene's build; LoadScene loads at the end of the frame, LoadSceneAsync at the end of a later one.
// See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		public string name { get { return SceneManager.Info(m_Handle).name; } }
		public int buildIndex { get { return SceneManager.Info(m_Handle).buildIndex; } }
	}

	public static class SceneManager
	{
		internal const int DontDestroyScene = -1;
		sealed class Entry { internal string name; internal int buildIndex; internal Action<Scene> build; }
		internal sealed class Loaded { internal string name; internal int buildIndex; }
		sealed class Request { internal Entry entry; internal AsyncOperation op; internal int frame; }

		static readonly List<Entry> s_Table = new List<Entry>();
		static readonly Dictionary<int, Loaded> s_Scenes = new Dictionary<int, Loaded>
		{
			{ 0, new Loaded { name = "", buildIndex = -1 } },
			{ DontDestroyScene, new Loaded { name = "DontDestroyOnLoad", buildIndex = -1 } },
		};
		static readonly List<Request> s_Requests = new List<Request>();
		static int s_NextHandle = 1;
		internal static int ActiveHandle;

		internal static void Register(string name, int buildIndex, Action<Scene> build)
		{
			s_Table.RemoveAll(e => e.name == name);
			s_Table.Add(new Entry { name = name, buildIndex = buildIndex, build = build });
		}
		internal static Loaded Info(int handle)
		{
			return s_Scenes[handle];
		}

		public static Scene GetActiveScene() { return new Scene(ActiveHandle); }

		public static void LoadScene(string sceneName) { Ask(Find(sceneName), null); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Ask(Find(sceneName), new AsyncOperation()); }

		static Entry Find(string name)
		{
			Entry e = s_Table.Find(x => x.name == name);
			if (e == null)
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return e;
		}

		static AsyncOperation Ask(Entry e, AsyncOperation op)
		{
			if (e == null) return null;
			// a plain load happens at the end of this frame, an asynchronous one at the end of the next
			s_Requests.Add(new Request { entry = e, op = op, frame = PlayerLoop.s_FrameCount + (op != null && PlayerLoop.s_InFrame ? 1 : 0) });
			return op;
		}

		internal static void RunPending()
		{
			while (s_Requests.Count > 0)
			{
				Request r = s_Requests[0];
				if (r.frame > PlayerLoop.s_FrameCount) return;
				s_Requests.RemoveAt(0);
				Load(r.entry);
				r.op?.Complete();
			}
		}

		static void Load(Entry e)
		{
			foreach (GameObject go in PlayerLoop.LiveObjects())
				if (go.transform.parent == null && go.m_SceneHandle != DontDestroyScene && !go.NotSaved) PlayerLoop.DestroyNow(go);
			int handle = s_NextHandle++;
			s_Scenes[handle] = new Loaded { name = e.name, buildIndex = e.buildIndex };
			ActiveHandle = handle;
			PlayerLoop.Suspend();
			try { e.build?.Invoke(new Scene(handle)); }
			catch (Exception x) { Debug.LogException(x); }
			finally { PlayerLoop.Resume(); }
		}
	}
}
