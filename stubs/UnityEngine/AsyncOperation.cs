// Stand-in for the game engine's scripting API (UnityEngine): AsyncOperation (a scene load that completes on a later
// frame). See README.md.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		Action<AsyncOperation> m_Completed;

		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Progress; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed
		{
			add { if (m_Done) value(this); else m_Completed += value; }
			remove { m_Completed -= value; }
		}

		internal void Complete()
		{
			m_Done = true;
			m_Progress = 1f;
			m_Completed?.Invoke(this);
		}
	}
}
