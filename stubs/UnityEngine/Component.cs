// Stand-in for the game engine's scripting API (UnityEngine): the object model. See README.md.
namespace UnityEngine
{
	public class Component : Object
	{
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed class GameObject : Object
	{
	}

	public class Transform : Component
	{
	}

	public class RectTransform : Transform
	{
	}
}
