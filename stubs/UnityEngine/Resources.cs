// Stand-in for the game engine's scripting API (UnityEngine): Resources and ScriptableObject. The project's resources
// are not in its files: Resources.Load answers what the start registered (PlayerLoop.RegisterResource), else a blank
// placeholder of the asked type (the same one for the same path). Without an asked type the folder tells it:
// Images/... a Texture2D, Languages/... a TextAsset, a ScriptableObject class's name that class, else a prefab.
// See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static readonly Dictionary<(string, Type), Object> s_Blank = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, Guess(path)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			if (s_Registered.TryGetValue(path, out Object o) && Object.IsAlive(o))
			{
				if (systemTypeInstance.IsInstanceOfType(o)) return o;
				if (o is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
				return null;
			}
			if (s_Blank.TryGetValue((path, systemTypeInstance), out o) && Object.IsAlive(o)) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (typeof(Component).IsAssignableFrom(systemTypeInstance))
				o = ((GameObject)Placeholders.BlankAsset(typeof(GameObject), name)).GetComponent(systemTypeInstance);
			else
				o = Placeholders.BlankAsset(systemTypeInstance, name);
			return s_Blank[(path, systemTypeInstance)] = o;
		}

		static Type Guess(string path)
		{
			if (path == null) return typeof(GameObject);
			if (s_Registered.TryGetValue(path, out Object o) && o != null) return o.GetType();
			string first = path.Split('/')[0], last = path.Substring(path.LastIndexOf('/') + 1);
			if (first == "Images" || first == "Textures") return typeof(Texture2D);
			if (first == "Languages") return typeof(TextAsset);
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == last && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract) return t;
			return typeof(GameObject);
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			foreach (string message in new[] { "Awake", "OnEnable" })
				foreach (System.Reflection.MethodInfo m in Messages.Methods(type, message))
					if (m.GetParameters().Length == 0)
					{
						try { m.Invoke(o, null); }
						catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException); }
						break;
					}
			return o;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public class TextAsset : Object
	{
		readonly string m_Text;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Text = text ?? ""; }
		public string text { get { return m_Text; } }
		public override string ToString() { return text; }
	}
}
