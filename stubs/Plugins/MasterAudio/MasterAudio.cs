// Stand-in for MasterAudio (DarkTonic.MasterAudio): the game imports the namespace and calls nothing in it. See README.md.
namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
	}
}
