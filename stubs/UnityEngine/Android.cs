// Stand-in for the game engine's scripting API (UnityEngine): the Android Java bridge. There is no Java VM outside an
// Android device, so every call throws, as the bridge cannot reach one. See README.md.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string m_ClassName;
		public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }
		Exception NoVm(string method) { return new UnityException("AndroidJavaObject " + m_ClassName + "." + method + ": there is no Java VM (not an Android device)"); }
		public T Call<T>(string methodName, params object[] args) { throw NoVm(methodName); }
		public void CallStatic(string methodName, params object[] args) { throw NoVm(methodName); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoVm(methodName); }
		public T GetStatic<T>(string fieldName) { throw NoVm(fieldName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
