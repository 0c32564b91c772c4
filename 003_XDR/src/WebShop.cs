/*
 * Provides a static web-shop entry point whose only action is writing a debug message.
 */
using Facebook.Unity;
using UnityEngine;

public static class WebShop
{
	public static void OpenWebShop()
	{
		DebugLog.Print ("OpenWebShop");
	}
}
