// Settings of the sign-in stand-ins (HSP platform, Facebook SDK): the test user that they sign in, and the app link
// that launched the game (none when empty).
// Each value comes from an environment variable, else the default here.
using System;

public static class StandInSettings
{
	static string Get(string name, string fallback)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? fallback : value;
	}

	public static long MemberNo { get { return long.Parse(Get("STANDIN_MEMBER_NO", "1001")); } }
	public static string Ticket { get { return Get("STANDIN_TICKET", "test-ticket-1001"); } }
	public static string FacebookUserId { get { return Get("STANDIN_FB_USER_ID", "100001"); } }
	public static string FacebookToken { get { return Get("STANDIN_FB_TOKEN", "test-fb-token"); } }
	public static string FacebookAppLink { get { return Get("STANDIN_FB_APP_LINK", ""); } }
}
