// Stand-in for the game engine's scripting API (UnityEngine): GameObject (components, activation, tags, Find,
// SendMessage). See README.md.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1, DontWarnIfTargetMissing = 2 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;        // a prefab or resource: outside every scene, no lifecycle
		internal bool m_IsPlaceholder;  // a blank stand-in for a scene/prefab object no file holds
		internal int m_SceneHandle;
		internal int m_PlaceholderDepth;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_SceneHandle = SceneManager.ActiveHandle;
			// Every object gets a RectTransform here; Unity gives a plain Transform to objects
			// that are not made for UI.
			m_Transform = (Transform)CreateComponent(typeof(RectTransform));
			m_Components.Add(m_Transform);
			if (!asset) PlayerLoop.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.gameObject.m_ActiveSelf || t.gameObject.m_Destroyed) return false;
				return !m_IsAsset;
			}
		}
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			m_ActiveSelf = value;
			PlayerLoop.RefreshTree(this);
		}

		// ---- components
		internal Component CreateComponent(Type type)
		{
			var c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			c.m_GameObject = this;
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { ctor?.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return c;
		}

		public Component AddComponent(Type componentType)
		{
			if (m_Destroyed) return null;
			if (typeof(Transform).IsAssignableFrom(componentType)) return m_Transform;
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.ContainsGenericParameters)
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && FindComponent(componentType) != null)
			{
				Debug.LogWarning("Can't add component '" + componentType.Name + "' to " + name + " because such a component is already added to the game object!");
				return null;
			}
			// Only the first type a RequireComponent names is added; Unity also adds its second
			// and third types.
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && !r.m_Type0.IsAbstract && FindComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = CreateComponent(componentType);
			m_Components.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		// A placeholder asked for a component it lacks gets a blank one.
		Component FindOrBlank(Type type)
		{
			Component c = FindComponent(type);
			if (c == null && m_IsPlaceholder) c = Placeholders.BlankComponent(this, type);
			return c;
		}

		public Component GetComponent(Type type) { return FindOrBlank(type); }
		public T GetComponent<T>() { return (T)(object)FindOrBlank(typeof(T)); }
		public T[] GetComponents<T>() { return Collect<T>(typeof(T), false, 0).ToArray(); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (Component c in Collect<Component>(type, includeInactive, 1)) return c;
			// Unity returns null when nothing matches; here only a placeholder gets a blank
			// component instead.
			return m_IsPlaceholder ? FindOrBlank(type) : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public T[] GetComponentsInChildren<T>() { return Collect<T>(typeof(T), false, 1).ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(typeof(T), includeInactive, 1).ToArray(); }

		public Component GetComponentInParent(Type type)
		{
			foreach (Component c in Collect<Component>(type, false, -1)) return c;
			return m_IsPlaceholder ? FindOrBlank(type) : null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return Collect<T>(typeof(T), includeInactive, -1).ToArray(); }

		// direction 0: this object; 1: this and its descendants (depth first); -1: this and its ancestors
		internal List<T> Collect<T>(Type type, bool includeInactive, int direction)
		{
			var list = new List<T>();
			var objects = new List<GameObject>();
			if (direction == 0) objects.Add(this);
			else if (direction > 0) m_Transform.CollectTree(objects);
			else for (Transform t = m_Transform; t != null; t = t.m_Parent) objects.Add(t.gameObject);
			foreach (GameObject go in objects)
			{
				if (direction != 0 && !includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add((T)(object)c);
			}
			return list;
		}

		// ---- finding
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (slash < 0) { if (go.name == path) return go; continue; }
				if (go.transform.parent != null || go.name != path.Substring(0, slash)) continue;
				Transform t = go.transform.FindExisting(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null here (and an empty array below); Unity throws for
		/// it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in PlayerLoop.LiveObjects())
				if (go.activeInHierarchy && go.m_Tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.LiveObjects())
				if (go.activeInHierarchy && go.m_Tag == tag) l.Add(go);
			return l.ToArray();
		}

		// ---- messages: every MonoBehaviour on the object with a method of that name (private ones too)
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(new List<GameObject> { this }, methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			var l = new List<GameObject>();
			m_Transform.CollectTree(l);
			Messages.Send(l, methodName, parameter, options);
		}
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			var l = new List<GameObject>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent) l.Add(t.gameObject);
			Messages.Send(l, methodName, value, options);
		}

		internal void MoveToScene(int handle)
		{
			m_SceneHandle = handle;
		}
	}

	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo[] Methods(Type type, string name)
		{
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
							list.Add(m);
				return s_Cache[(type, name)] = list.ToArray();
			}
		}

		// The method of that name that takes the value (or nothing); null when the object has none.
		internal static MethodInfo Pick(Type type, string name, object value, out object[] args)
		{
			args = null;
			MethodInfo none = null;
			foreach (MethodInfo m in Methods(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { none = none ?? m; continue; }
				object v = value;
				if (Fits(ps[0].ParameterType, ref v)) { args = new[] { v }; return m; }
			}
			if (none != null) { args = new object[0]; return none; }
			return null;
		}

		static bool Fits(Type p, ref object v)
		{
			if (v == null) return !p.IsValueType || Nullable.GetUnderlyingType(p) != null;
			if (p.IsInstanceOfType(v)) return true;
			if (p.IsPrimitive && v.GetType().IsPrimitive)
			{
				try { v = Convert.ChangeType(v, p); return true; } catch { return false; }
			}
			return false;
		}

		internal static void Send(List<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
					MethodInfo m = Pick(c.GetType(), methodName, value, out object[] args);
					if (m == null)
					{
						if (Methods(c.GetType(), methodName).Length > 0)
							Debug.LogError("Failed to call function " + methodName + " of class " + c.GetType().Name + ": the argument " + (value == null ? "null" : value.GetType().Name) + " does not fit.");
						continue;
					}
					received = true;
					PlayerLoop.Call(c, m, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
