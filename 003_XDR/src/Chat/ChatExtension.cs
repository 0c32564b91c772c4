/*
 * Holds a chat user's number and nickname, plus extension helpers that convert between DateTime
 * and Unix seconds, read an enum's StringValueAttribute text, and count colons.
 */
using System;
using System.Reflection;

namespace Chat
{
    public class ChatUser
	{
		public string UserNo;
		public string Nickname;

		public ChatUser(string userNo, string nickName)
		{
			UserNo = userNo;
			Nickname = nickName;
		}
	}
}

public static class ChatExtensions
{
	private static DateTime StartUnixTime = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); 

	public static double ToUnixTime(this DateTime d)
	{
		// The epoch is converted to local time before subtracting, so d is measured against the
		// local-clock epoch and its Kind is not consulted.
		return (d - StartUnixTime.ToLocalTime()).TotalSeconds;
	}

	public static DateTime ToDateTime(this double d)
	{
		return StartUnixTime.AddSeconds (d).ToLocalTime ();
	}

	public static string GetString(this Enum e)
	{
		FieldInfo field = e.GetType().GetField(e.ToString());
		StringValueAttribute[] array = field.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
		if (array == null || array.Length <= 0)
		{
			return e.ToString();
		}
		// When several attributes are found, the last one's Value wins.
		return array[array.Length - 1].Value;
	}

	public static int GetColonCount(this string target)
	{
		int num = 0;
		foreach (char c in target)
		{
			if (c == ':')
			{
				num++;
			}
		}
		return num;
	}
}
