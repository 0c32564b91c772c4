/*
 * Opens a URL either through Unity directly or, in a browser page, through JavaScript window.open.
 */
using UnityEngine;

public class Link : MonoBehaviour {

	public void OpenLink(string url)
	{
		Application.OpenURL (url);
	}

	public void OpenLinkJS(string url)
	{
		string safeUrl = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
		Application.ExternalEval("window.open('"+safeUrl+"');");
	}

	public void OpenLinkJSPlugin(string url)
	{
	}
}
