// Stand-in for the game engine's scripting API (UnityEngine.Events): UnityAction delegates and UnityEvent lists of listeners. See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> m_Calls = new List<Delegate>();

		protected void Add(Delegate call) { if (call != null) m_Calls.Add(call); }

		protected void Remove(Delegate call)
		{
			int i = m_Calls.LastIndexOf(call);
			if (i >= 0) m_Calls.RemoveAt(i);
		}

		public void RemoveAllListeners() { m_Calls.Clear(); }

		// A copy, so listeners may add or remove listeners while the event runs.
		protected Delegate[] Snapshot() { return m_Calls.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }

		public void Invoke()
		{
			foreach (var d in Snapshot()) ((UnityAction)d)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }

		public void Invoke(T0 arg0)
		{
			foreach (var d in Snapshot()) ((UnityAction<T0>)d)(arg0);
		}
	}
}
