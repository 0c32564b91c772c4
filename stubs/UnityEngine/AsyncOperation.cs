// Stand-in for the game engine's scripting API (UnityEngine): AsyncOperation (a scene load that completes on a later
// frame). See README.md.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		public bool isDone { get { return m_Done; } }
		internal void Complete() { m_Done = true; }
	}
}
