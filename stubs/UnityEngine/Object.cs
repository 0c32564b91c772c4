// Stand-in for the game engine's scripting API (UnityEngine): the base of engine objects (equality with destroyed
// objects, Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType). See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// HideAndDontSave: hidden from the hierarchy (PlayerLoop.Roots) and not destroyed by scene loads
	[Flags]
	public enum HideFlags { HideAndDontSave = 61 }

	public class Object
	{
		static int s_NextId;
		int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name;

		public virtual string name { get { return m_Name ?? ""; } set { m_Name = value ?? ""; } }
		public HideFlags hideFlags { get; set; }
		internal bool HiddenFromHierarchy { get { return ((int)hideFlags & 1) != 0; } }
		internal bool NotSaved { get { return ((int)hideFlags & 52) == 52; } }
		public int GetInstanceID() { if (m_InstanceID == 0) m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId); return m_InstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !IsAlive(this); }
		public override int GetHashCode() { return GetInstanceID(); }

		internal static bool IsAlive(Object o) { return (object)o != null && !o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xa = IsAlive(x), ya = IsAlive(y);
			if (!xa || !ya) return xa == ya;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return IsAlive(exists); }

		// Instantiate: clones a GameObject tree (or the tree of a component, answering the clone's component) or an asset.
		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

		// Destroy: at the end of the current frame (or t seconds later); DestroyImmediate: now.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!IsAlive(obj)) return;
			PlayerLoop.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (!IsAlive(obj)) return;
			PlayerLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!IsAlive(go)) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindAll(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// active objects of the loaded scenes (not assets)
		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) { yield return go; continue; }
				foreach (Component c in go.m_Components.ToArray())
					if (IsAlive(c) && type.IsInstanceOfType(c)) yield return c;
			}
		}
	}
}
