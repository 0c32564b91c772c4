// Stand-in for the game engine's scripting API (UnityEngine): the player loop, which the engine runs and a start
// program (Player/) drives here. See README.md.
//
// Host API for the start program (namespace UnityEngine, static class PlayerLoop):
//   RegisterScene(string name, int buildIndex, Action<Scene> build)
//       adds a scene to the table that SceneManager.LoadScene(Async) builds from (by name or build index); `build`
//       creates the scene's root objects (new GameObject + AddComponent). Awake/OnEnable wait until it returns, as
//       in a scene load, so it may wire fields and tags first; unassigned serialized fields then get placeholders.
//   RegisterResource(string path, Object asset)
//       what Resources.Load(path) answers (e.g. a TextAsset); other paths answer blank placeholders.
//   NewPrefab(string name)
//       a blank prefab: a placeholder object outside every scene (no lifecycle), for a scene's prefab references;
//       scripts added to it and objects parented under it are prefab content, Instantiate makes live copies.
//   SetExecutionOrder(Type script, int order)
//       the project's script execution order (a project setting): scripts of a lower order start and update before
//       the others (0 when not set), in the order they were added within one order.
//   Frame(float deltaTime)
//       runs one frame: Start for new scripts, Update, Invoke, coroutines, LateUpdate, Destroy, then a pending
//       scene load (SceneManager.LoadScene loads at the end of the frame it was asked in, or of the next one).
//   Pause(bool paused)     sends OnApplicationPause(paused) to the scripts of active objects.
//   Quit()                 sends OnApplicationQuit, then destroys every object (Application.Quit asks for it at the
//                          end of the frame); HasQuit tells that either happened.
//   Roots()                the live root objects of the loaded scenes and of the DontDestroyOnLoad scene (not those
//                          hidden by hideFlags).
// Call everything on one thread (the engine's main thread). Time.* follows the deltaTimes given to Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> s_Live = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<(Object obj, float due)> s_Destroys = new List<(Object, float)>();
		static readonly List<Component> s_Pending = new List<Component>();
		static readonly List<GameObject> s_PendingTrees = new List<GameObject>();
		static int s_Suspend;
		static bool s_QuitRequested;

		internal static float s_Time, s_DeltaTime, s_SmoothDeltaTime;
		internal static int s_FrameCount;
		internal static bool s_InFrame;

		public static bool HasQuit { get; private set; }

		public static void RegisterScene(string name, int buildIndex, Action<Scene> build) { SceneManager.Register(name, buildIndex, build); }
		public static void RegisterResource(string path, Object asset) { Resources.s_Registered[path] = asset; }
		public static GameObject NewPrefab(string name) { return new GameObject(name, true) { m_IsPlaceholder = true }; }

		public static IEnumerable<GameObject> Roots()
		{
			foreach (GameObject go in LiveObjects())
				if (go.transform.parent == null && !go.HiddenFromHierarchy) yield return go;
		}

		public static void Frame(float deltaTime)
		{
			if (HasQuit) return;
			if (deltaTime < 0f) deltaTime = 0f;
			s_FrameCount++;
			s_DeltaTime = deltaTime;
			s_Time += deltaTime;
			s_SmoothDeltaTime = s_FrameCount == 1 ? s_DeltaTime : s_SmoothDeltaTime + (s_DeltaTime - s_SmoothDeltaTime) * 0.2f;
			s_InFrame = true;
			try
			{
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
				{
					if (b.m_Destroyed || !b.m_EnabledState || b.m_Started) continue;
					b.m_Started = true;
					CallMessage(b, "Start", true);
				}
				RunScripts("Update");
				Invokes.Run();
				Coroutines.Run();
				RunScripts("LateUpdate");
				RunDestroys();
				Compact();
				SceneManager.RunPending();
				if (s_QuitRequested) Quit();
			}
			finally { s_InFrame = false; }
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken && b.gameObject.activeInHierarchy) CallMessage(b, "OnApplicationPause", false, paused);
		}

		public static void Quit()
		{
			if (HasQuit) return;
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken) CallMessage(b, "OnApplicationQuit", false);
			foreach (GameObject go in LiveObjects()) if (go.transform.parent == null) DestroyNow(go);
			HasQuit = true;
		}
		internal static void RequestQuit() { s_QuitRequested = true; }

		static void RunScripts(string message)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_EnabledState && b.m_Started) CallMessage(b, message, false);
		}

		// ---- registry
		internal static void Register(GameObject go) { s_Live.Add(go); }
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in s_Live.ToArray())
				if (!go.m_Destroyed) yield return go;
		}
		static void Compact()
		{
			s_Live.RemoveAll(g => g.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		// ---- lifecycle: Awake when the object is first active, OnEnable/OnDisable as enabled-and-active changes.
		// Work is held back while a scene builds or a tree is cloned, then done in order (fields filled first).
		internal static void Suspend() { s_Suspend++; }
		internal static void Resume()
		{
			if (s_Suspend > 1) { s_Suspend--; return; }
			for (int i = 0; i < s_Pending.Count; i++) Placeholders.Fill(s_Pending[i]);
			s_Suspend--;
			Component[] comps = s_Pending.ToArray();
			GameObject[] trees = s_PendingTrees.ToArray();
			s_Pending.Clear(); s_PendingTrees.Clear();
			foreach (Component c in comps)
				if (c is MonoBehaviour mb) Refresh(mb);
			foreach (GameObject go in trees) RefreshTree(go);
		}

		static readonly Dictionary<Type, int> s_Order = new Dictionary<Type, int>();
		public static void SetExecutionOrder(Type script, int order) { s_Order[script] = order; }
		static int Order(MonoBehaviour b) { return s_Order.TryGetValue(b.GetType(), out int o) ? o : 0; }

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && !c.gameObject.m_IsAsset)
			{
				int i = s_Behaviours.Count;
				while (i > 0 && Order(s_Behaviours[i - 1]) > Order(mb)) i--;
				s_Behaviours.Insert(i, mb);
			}
			Suspend();
			s_Pending.Add(c);
			Resume();
		}

		internal static void Refresh(MonoBehaviour b)
		{
			if (s_Suspend > 0) { if (!s_Pending.Contains(b)) s_Pending.Add(b); return; }
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || b.m_Retired || go == null || go.m_IsAsset) return;
			if (!b.m_Awoken && go.activeInHierarchy)
			{
				b.m_Awoken = true;
				CallMessage(b, "Awake", false);
				if (b.m_Destroyed) return;
			}
			bool want = b.m_Awoken && b.m_Enabled && go.activeInHierarchy;
			if (want && !b.m_EnabledState) { b.m_EnabledState = true; CallMessage(b, "OnEnable", false); }
			else if (!want && b.m_EnabledState) { b.m_EnabledState = false; CallMessage(b, "OnDisable", false); }
		}

		internal static void RefreshTree(GameObject root)
		{
			if (s_Suspend > 0) { s_PendingTrees.Add(root); return; }
			var objects = new List<GameObject>();
			root.transform.CollectTree(objects);
			foreach (GameObject go in objects)
			{
				bool active = go.activeInHierarchy;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (!active) Coroutines.Stop(mb, x => true);
					Refresh(mb);
				}
			}
		}

		// Calls a script's method by reflection (private ones too); exceptions are logged, as the engine does.
		internal static object Call(Component target, MethodInfo m, object[] args, bool startCoroutine = true)
		{
			object result = null;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			if (startCoroutine && result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
			return result;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> s_Messages = new Dictionary<(Type, string, int), MethodInfo>();
		internal static void CallMessage(MonoBehaviour b, string name, bool startCoroutine, params object[] args)
		{
			var key = (b.GetType(), name, args.Length);
			if (!s_Messages.TryGetValue(key, out MethodInfo found))
			{
				foreach (MethodInfo m in Messages.Methods(key.Item1, name))
					if (m.GetParameters().Length == args.Length) { found = m; break; }
				s_Messages[key] = found;
			}
			if (found != null) Call(b, found, args, startCoroutine);
		}

		// ---- destruction
		internal static void QueueDestroy(Object obj, float t)
		{
			s_Destroys.Add((obj, s_Time + Math.Max(0f, t)));
		}

		static void RunDestroys()
		{
			var due = new List<Object>();
			for (int i = 0; i < s_Destroys.Count; i++)
				if (s_Destroys[i].due <= s_Time) { due.Add(s_Destroys[i].obj); s_Destroys.RemoveAt(i--); }
			foreach (Object o in due) if (Object.IsAlive(o)) DestroyNow(o);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (obj is Component c)
			{
				if (c is MonoBehaviour mb) Retire(mb);
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			if (obj is GameObject go)
			{
				var objects = new List<GameObject>();
				go.transform.CollectTree(objects);
				foreach (GameObject g in objects)
					foreach (Component k in g.m_Components.ToArray())
						if (k is MonoBehaviour mb && mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", false); }
				foreach (GameObject g in objects)
					foreach (Component k in g.m_Components.ToArray())
						if (k is MonoBehaviour mb) Retire(mb);
				foreach (GameObject g in objects)
				{
					foreach (Component k in g.m_Components) k.m_Destroyed = true;
					g.m_Destroyed = true;
				}
				go.transform.m_Parent?.m_Children.Remove(go.transform);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void Retire(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.m_Retired) return;
			mb.m_Retired = true;
			if (mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", false); }
			Coroutines.Stop(mb, x => true);
			Invokes.Cancel(mb, null);
			if (mb.m_Awoken) CallMessage(mb, "OnDestroy", false);
			Coroutines.Stop(mb, x => true);
			Invokes.Cancel(mb, null);
			mb.m_Destroyed = true;
		}
	}
}
