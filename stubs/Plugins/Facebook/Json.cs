// Stand-in for the Facebook SDK's MiniJSON (Facebook.MiniJSON): the same contract as MiniJSON.Json, handed on to it. See README.md.
namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return global::MiniJSON.Json.Deserialize(json); }

		public static string Serialize(object obj) { return global::MiniJSON.Json.Serialize(obj); }
	}
}
