// Stand-in for the QQ share plug-in (global QQ): the QQ app is not installed here; a share is only logged. See README.md.
using UnityEngine;

public static class QQ
{
	public static bool IsInstall { get { return false; } }

	public static void Send(string title, string description, string url, string imageUrl)
	{
		Debug.Log("[QQ] share not sent (QQ is not installed): " + title + " " + url);
	}
}
