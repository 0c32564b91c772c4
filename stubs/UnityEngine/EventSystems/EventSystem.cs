// Stand-in for the game engine's scripting API (UnityEngine.EventSystems): the event system and the data of its
// events. See README.md.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}
}
