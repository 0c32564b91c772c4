// Stand-in for the game engine's scripting API (UnityEngine): the Android Java bridge. There is no Java VM here: a Java
// class is answered by the managed class of the same full name (the stand-ins of the native sides, such as
// com.toast.android.logncrash.ToastLog in stubs/Plugins), its methods called and its fields read by name. A class that
// no stand-in holds throws, as the bridge cannot reach it. See README.md.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly Type m_Type;
		readonly object m_Instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_Type = FindClass(className);
			if (!(this is AndroidJavaClass)) m_Instance = Activator.CreateInstance(m_Type, args);
		}

		AndroidJavaObject(object instance) { m_Instance = instance; m_Type = instance.GetType(); }

		static Type FindClass(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null) return type;
			}
			throw new UnityException("AndroidJavaObject " + className + ": no such Java class (not an Android device)");
		}

		object Invoke(object target, string methodName, object[] args)
		{
			MethodInfo method = m_Type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
			if (method == null) throw new UnityException("AndroidJavaObject " + m_Type.FullName + "." + methodName + ": no such method");
			return method.Invoke(target, args);
		}

		static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(value == null ? null : new AndroidJavaObject(value));
			return (T)value;
		}

		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(m_Instance, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(null, methodName, args)); }
		public T GetStatic<T>(string fieldName) { return Wrap<T>(m_Type.GetField(fieldName).GetValue(null)); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace com.unity3d.player
{
	// The engine's Android activity: the context that plug-ins are handed.
	public class UnityPlayer
	{
		public static UnityPlayer currentActivity = new UnityPlayer();
		public UnityPlayer getApplicationContext() { return this; }
	}
}
