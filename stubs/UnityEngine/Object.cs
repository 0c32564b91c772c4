// Stand-in for the game engine's scripting API (UnityEngine): the base of engine objects. See README.md.
namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public override string ToString() { return name; }
	}
}
