// Stand-in for the game engine's scripting API (UnityEngine.EventSystems): UIBehaviour, the base of the UI components. See README.md.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour() { }

		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }

		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}
