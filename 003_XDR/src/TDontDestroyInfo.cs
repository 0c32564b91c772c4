/*
 * Keeps one component alive across scene loads that holds debug connection settings and logging
 * flags, and exposes it through a static Instance.
 */
using UnityEngine;

public class TDontDestroyInfo : MonoBehaviour
{
	private static TDontDestroyInfo instance = null;

	public enum ConnectServerType
	{
		LNCServerUrl,
		Drametorwss,
		AlphaServer,
		LocalServer,
		InputServer,
	}


	public bool IsFileLog = false;
	public bool LobbyTestMode = false;

	public ConnectServerType ServerType = ConnectServerType.AlphaServer;
	public string ServerIP = "10.77.95.159";
	public uint ServerPort = 10443;
	public long UserSNO = 88899626759637978L;

	void Start ()
	{
		// Instance is null until this Start runs. If a second instance exists, its Start replaces
		// the first.
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public static TDontDestroyInfo Instance
	{
		get
		{
			return instance;
		}
	}
}
