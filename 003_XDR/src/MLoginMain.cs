/*
 * Debug login screen that writes the chosen connection settings into the persistent
 * TDontDestroyInfo before a scene is loaded. The server toggles, file-log toggle and lobby
 * test-mode toggle are wired in Start; the IP/port and SNO input handlers parse text fields, and
 * the buttons load the intro or test-connect scene.
 */
using UnityEngine;

public class MLoginMain : MonoBehaviour
{
	public UnityEngine.UI.Toggle TUseLNCServerUrl;
	public UnityEngine.UI.Toggle ConnectDrametorwss;
	public UnityEngine.UI.Toggle ConnectAlphaServer;
	public UnityEngine.UI.Toggle ConnectLocalServer;
	public UnityEngine.UI.Toggle ConnectInputServer;
	public UnityEngine.UI.Toggle OutputFileLog;
	public UnityEngine.UI.Text InputIPPort;
	public UnityEngine.UI.Text InputSNO;

	public UnityEngine.UI.Toggle LobbyTestMode;

	// Use this for initialization
	public void Start ()
	{
		// Each server toggle sets ServerType only when switched on. Switching one off leaves the
		// last chosen type in place, so the choice relies on the toggles being grouped.
		TUseLNCServerUrl.onValueChanged.AddListener ((on) => 
		{
			if (on)
			{
				TDontDestroyInfo.Instance.ServerType = TDontDestroyInfo.ConnectServerType.LNCServerUrl;
				DebugLog.Print ("Enable LNCServerUrl");
			}
		});

		ConnectDrametorwss.onValueChanged.AddListener ((on) => 
		{
			if (on)
			{
				TDontDestroyInfo.Instance.ServerType = TDontDestroyInfo.ConnectServerType.Drametorwss;
				DebugLog.Print ("Enable Drametorwss");
			}
		});

		ConnectAlphaServer.onValueChanged.AddListener ((on) => 
		{
		 	if (on)
			{
				TDontDestroyInfo.Instance.ServerType = TDontDestroyInfo.ConnectServerType.AlphaServer;
				DebugLog.Print ("Enable AlphaServer");
			}
		});

		ConnectLocalServer.onValueChanged.AddListener ((on) => 
		{
			if (on)
			{
				TDontDestroyInfo.Instance.ServerType = TDontDestroyInfo.ConnectServerType.LocalServer;
				DebugLog.Print ("Enable LocalServer");
			}
		});

		ConnectInputServer.onValueChanged.AddListener ((on) => 
		{
			if (on)
			{
				TDontDestroyInfo.Instance.ServerType = TDontDestroyInfo.ConnectServerType.InputServer;
				DebugLog.Print ("Enable InputServer");
			}
		});

		// Unlike the server toggles, the file-log and test-mode toggles write both on and off
		// values.
		OutputFileLog.onValueChanged.AddListener ((on) => 
		{
			TDontDestroyInfo.Instance.IsFileLog = on;
			DebugLog.Print ("OutputFileLog value = " + on);
		});

		LobbyTestMode.onValueChanged.AddListener ((on) =>
		{
			TDontDestroyInfo.Instance.LobbyTestMode = on;
			DebugLog.Print ("Lobby Test Mode On : " + on);
		});
	}

	/// <summary>
	/// Reads the bound Text field rather than the ipport argument. The text is split at colons with
	/// empty parts removed; the first part becomes the IP and the second is parsed as a uint port.
	/// A text with no port part makes index 1 throw, and a non-numeric port makes uint.Parse throw.
	/// </summary>
	public void OnEnterIPPort(string ipport)
	{
		if (!string.IsNullOrEmpty (InputIPPort.text))
		{
			string[] arrStr = InputIPPort.text.Split (new string[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);

			TDontDestroyInfo.Instance.ServerIP = arrStr [0];
			TDontDestroyInfo.Instance.ServerPort = uint.Parse (arrStr [1]);
			
			DebugLog.Print ("Input IP : " + TDontDestroyInfo.Instance.ServerIP);
			DebugLog.Print ("Input Port : " + TDontDestroyInfo.Instance.ServerPort);
		}
	}

	public void OnEnterSNO(string sno)
	{
		if (!string.IsNullOrEmpty (InputSNO.text)) 
		{
			// long.Parse throws on non-numeric text, and that input is not caught here.
			TDontDestroyInfo.Instance.UserSNO = long.Parse (InputSNO.text);
			DebugLog.Print ("Input SNO : " + InputSNO.text);
		}
	}

	public void OnClickStart()
	{
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("MIntro");
	}

	public void OnClickTestConnect()
	{
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("MTestConnect");
	}
}
