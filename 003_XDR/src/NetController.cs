/*
 * Relays network, login and lobby events to the game's UI objects and forwards outgoing lobby
 * calls to an XLOController on the same GameObject. Awake keeps the first NetController as a
 * static singleton, and the static properties read the lobby state through it. Each incoming event
 * goes by Unity SendMessage first to clientTargetNetController and then to every GameObject tagged
 * "SceneRoot", which is looked up again for each event. Login either calls HSPCore directly or,
 * for Facebook, runs the FBLogin coroutine, which waits for SDK init and an access token before
 * logging into HSPCore and reporting through OnLogin. The restoreLogin flag is set by RestoreLogin
 * and cleared by the two-argument OnLogin, and it decides whether the result is sent as
 * OnRestoreLogin or OnLogin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using XDR;
using Facebook.Unity;

/**
* The class connects to the server, exchanges messages with the background and delivers messages to UI
*/
public class NetController : MonoBehaviour, HSPCore.HSPLoginCB, HSPCore.HSPLogoutCB
{
    /// <summary>
    /// Set once in Awake from this GameObject; the static getters null-check it, while the
    /// forwarding methods below call it directly.
    /// </summary>
    private XLOController _xloController;

    /// <summary>
    /// First receiver of every relayed event; scene roots always get the same message after it.
    /// </summary>
    public GameObject clientTargetNetController;
    public FBCanvasLoginProcessor fbcanvasLoginProcessor;

    /// <summary>
    /// Set by the first Awake; IsConnected checks it for null, but currentLobby, joinLobbyPayload
    /// and dontDispatchPayload read Instance._xloController directly, so Awake must have run first.
    /// </summary>
    static NetController instance = null;

    public static NetController Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Returns null while there is no controller; IsConnected counts any non-null lobby as
    /// connected.
    /// </summary>
    public static XLO.Client.ILobby currentLobby
    {
        get
        {
            if (Instance._xloController == null)
            {
                return null;
            }
            return Instance._xloController.currentLobby;
        }
    }

    public static bool IsConnected
    {
        get
        {
            if (Instance == null)
            {
                return false;
            }
            return (currentLobby != null);
        }
    }

    /// <summary>
    /// Only the first message's ID decides, so a batch whose first entry has a listed ID counts as
    /// XRO whatever follows; an empty array returns false.
    /// </summary>
    public static bool IsXROMessage(IMessage[] messages )
    {
        if(messages.Length==0)
        {
            return false;
        }
        IMessage data = (IMessage)messages[0];
        bool isXRO = true;
        switch (data.GetID())
        {
            case 54378858:
			case 81644618:
			case 152535514:
			case 183448698:
			case 209183914:
			case 219510554:
                isXRO = true;
                break;
            default:
                isXRO = false;
                break;

        }
        return isXRO;
    }

    public static byte[] joinLobbyPayload
    {
        get
        {
            if (Instance._xloController == null)
            {
                return null;
            }
            return Instance._xloController.joinLobbyPayload;
        }
    }

    /// <summary>
    /// The getter returns false when there is no controller, but the setter writes to the
    /// controller without that check.
    /// </summary>
    public static bool dontDispatchPayload
    {
        get
        {
            if (Instance._xloController == null)
            {
                return false;
            }
            return Instance._xloController.dontDispatchPayload;
        }

        set
        {
            Instance._xloController.dontDispatchPayload = value;
        }

    }

    void Awake()
    {
        // A second NetController destroys its whole GameObject and returns before looking up its
        // controller, so only the first instance is ever wired up.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
			DebugLog.Warning("NetController instance is not null");
            Destroy(gameObject);
            return;
        }

        // GetComponent searches only this GameObject, so the XLOController has to sit beside this
        // component.
        _xloController = GetComponent<XLOController>();
        if (_xloController == null)
        {
			DebugLog.Error("_xloController is null");
        }

		// Only the real launching zones, REAL_JP (HSP's own) and REAL_US, are accepted; any other
		// zone only logs an error and setup goes on.
		if (HSPConfiguration.LaunchingZone != HSPLaunchingZoneType.REAL_JP &&			
			HSPConfiguration.LaunchingZone != HSPLaunchingZoneType.REAL_US) {
			DebugLog.Error ("Invalid Launching Zone. Check 'LaunchingZone' option on HSPUnityPlugin");
		}			
    }

    public void UpdateXLO()
    {
        _xloController.UpdateXLO();
    }

    /// <summary>
    /// Sends a named event to clientTargetNetController, each scene root and the popup manager;
    /// the controller and the popups get it once, however many scene roots are tagged.
    /// </summary>
    public void Dispatch(string message, object value = null)
    {
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        clientTargetNetController.SendMessage(message, value, SendMessageOptions.DontWarnIfTargetMissing);
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage(message, value, SendMessageOptions.DontWarnIfTargetMissing);
        }
        // Unlike the other relays, the named-event overload also reaches the popup manager, after
        // the controller and the scene roots.
        PopupManager.instance.Dispatch(message, value);
    }

    /// <summary>
    /// Network Relay func between server and client
    /// </summary>
    /// <param name="objArray">Message object of XDR</param>
    public void Dispatch(IMessage[] objArray)
    {

        string szHeadPrefix = null;
        GameObject[] apSceneRoot = null;

        apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");

        // An XRO batch is delivered as one call named "exe_" plus the first message's name, with
        // the whole array as argument; any other batch makes one call per message under that
        // message's own name. For example, three non-XRO messages make three SendMessage calls per
        // receiver, while an XRO batch of three makes one.
        if (IsXROMessage(objArray))
        {
            szHeadPrefix = "exe_";
        }
        foreach (IMessage data in objArray)
        {
            Utility.MakeClassLog(data, 0, null, false);
        }

        // An empty array delivers nothing here, but OnRelayLobby is still sent to the controller
        // alone at the end.
        if (string.IsNullOrEmpty(szHeadPrefix))
        {
            foreach (IMessage data in objArray)
            {
                clientTargetNetController.SendMessage(data.GetName(), data, SendMessageOptions.DontWarnIfTargetMissing);
                foreach (GameObject recGo in apSceneRoot)
                {
                    recGo.SendMessage(data.GetName(), data, SendMessageOptions.DontWarnIfTargetMissing);
                }
            }
        }
        else
        {
            // objArray[0] exists here because IsXROMessage returns true only for a non-empty
            // array.
            clientTargetNetController.SendMessage(szHeadPrefix + objArray[0].GetName(), objArray, SendMessageOptions.DontWarnIfTargetMissing);
            foreach (GameObject recGo in apSceneRoot)
            {
                recGo.SendMessage(szHeadPrefix + objArray[0].GetName(), objArray, SendMessageOptions.DontWarnIfTargetMissing);
            }
        }

        // relay message to gameroot(CR_BaseGameRoot)
        clientTargetNetController.SendMessage("OnRelayLobby", objArray, SendMessageOptions.DontWarnIfTargetMissing);
    }

    /// <summary>
    /// The lobby answers go to the controller and the scene roots only, not to the popup manager.
    /// </summary>
    public void Ans_JoinLobby(int errorCode)
    {
        clientTargetNetController.SendMessage("Ans_JoinLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("Ans_JoinLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    public void Ans_RestoreLobby(int errorCode)
	{
		clientTargetNetController.SendMessage ("Ans_RestoreLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
		GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag ("SceneRoot");
		foreach (GameObject recGo in apSceneRoot) {
			recGo.SendMessage ("Ans_RestoreLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
		}
	}

	public void Ans_LeaveLobby(int errorCode)
    {
        clientTargetNetController.SendMessage("Ans_LeaveLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("Ans_LeaveLobby", errorCode, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }


    /// <summary>
    /// While true, RestoreLogin returns at once; only the two-argument OnLogin clears it, so the
    /// single-argument overload leaves it set.
    /// </summary>
    bool restoreLogin = false;
    public bool isRestoreLogin {  get { return restoreLogin; } }

    public void OnLogin(HSPResult result, bool isPlayable)
    {
        DebugLog.Print("[NetController]OnLogin : " + result.IsSuccess() + ", string : " + result);

		SystemScript.instance.LNCTimeLog ("HSP OnLogin");

		string onLoginMsg = string.Empty;
		// The first result after RestoreLogin is sent as OnRestoreLogin and clears the flag, so
		// later results go out as OnLogin again.
		if (restoreLogin) {
			onLoginMsg = "OnRestoreLogin";
            restoreLogin = false;
        } else {
            onLoginMsg = "OnLogin";
        }
			
        clientTargetNetController.SendMessage(onLoginMsg, result, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage(onLoginMsg, result, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    /// <summary>
    /// Always sends OnLogin and leaves restoreLogin untouched.
    /// </summary>
    public void OnLogin(HSPResult result)
    {
        clientTargetNetController.SendMessage("OnLogin", result, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnLogin", result, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    /// <summary>
    /// Logout passes this object to HSPCore.Logout as its callback target.
    /// </summary>
    public void OnLogout(HSPResult result)
    {
        DebugLog.Print("[NetController] OnLogout : " + result.GetCode());
        clientTargetNetController.SendMessage("OnLogout", result, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnLogout", result, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    public void OnXLOError(int result)
    {
        clientTargetNetController.SendMessage("OnXLOError", result, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnXLOError", result, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    public void ServerError(IMessage msg)
    {
        clientTargetNetController.SendMessage("OnServerError", msg, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnServerError", msg, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    public void XROServerError(IMessage[] msgs)
    {
        clientTargetNetController.SendMessage("XROServerError", msgs, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("XROServerError", msgs, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

	public void OnDisconnected(XLO.Client.ILobby lobby)
    {
        clientTargetNetController.SendMessage("OnDisconnected", lobby, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnDisconnected", lobby, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

    /// <summary>
    /// Callback when XMAN Kick event occured
    /// </summary>
    /// <param name="reason"></param>
    public void OnKicked(int reason)
    {
        clientTargetNetController.SendMessage("OnKicked", reason, SendMessageOptions.DontWarnIfTargetMissing);
        GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject recGo in apSceneRoot)
        {
            recGo.SendMessage("OnKicked", reason, SendMessageOptions.DontWarnIfTargetMissing);
        }
    }

	public void Login(HSPCore.HSPOAuthProviderType oAutoType)
    {
		// With no network only NotReachable is broadcast, and neither HSPCore nor the Facebook SDK
		// is touched.
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			clientTargetNetController.SendMessage ("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
			GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag ("SceneRoot");
			foreach (GameObject recGo in apSceneRoot) {
				recGo.SendMessage ("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
			}
			return;
		}

        if (HSPCore.GetInstance() == null)
        {
			DebugLog.Warning("[NetController] Login : HSPCore instance is null!");
			// HSPCore is created on demand from the game number, product name and build version
			// before any login call.
			HSPCore.CreateInstance (Configuration.GAME_NO, Configuration.PRODUCT_NAME, AutomatedBuildSettings.Instance.GameVersion);
			DebugLog.Print("[NetController] Login, CountryCode : " + HSPUtil.GetCountryCode());
        }

		DebugLog.Print("[NetController] Login : " + oAutoType);

		// _tryingFBLogin is true while the SDK login request is pending, and it keeps a second
		// coroutine from starting then.
		if ( oAutoType == HSPCore.HSPOAuthProviderType.FACEBOOK ) {
			if(!_tryingFBLogin) {
				StartCoroutine(FBLogin());
			}
        }
        else {
			// Other providers log in through HSPCore directly, with this object as the callback
			// target.
			HSPCore.GetInstance().Login(oAutoType, this);
		}			
    }

    public void RestoreLogin()
    {
        // A restore already in flight makes further calls no-ops until OnLogin clears the flag.
        if (restoreLogin) return;

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            clientTargetNetController.SendMessage("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
            GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag("SceneRoot");
            foreach (GameObject recGo in apSceneRoot)
            {
                recGo.SendMessage("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
            }
            return;
        }

        // Set before the attempt, so the OnLogin that follows is forwarded as OnRestoreLogin;
        // unlike Login, this path expects HSPCore to exist already.
        restoreLogin = true;

        // The provider comes from HSPCore's recorded login type, not from a parameter.
        if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.FACEBOOK) {
			if(!_tryingFBLogin) {
				StartCoroutine(FBLogin());
			}
        }
        else {
			HSPCore.GetInstance().Login(false, this);
		}				
    }

	/// <summary>
	/// Set by FBLogin just before FBInit and cleared in the init callback; FBLogin polls it once
	/// per frame.
	/// </summary>
	bool _waitForFBInitCallback = false;
	bool _tryingFBLogin = false;
	/// <summary>
	/// Empty means no token yet; FBLogin loops until this is non-empty or the login has failed.
	/// </summary>
	string _fbAccessToken = string.Empty;

	public void FBInit()
	{
		// When the SDK is already initialized this does nothing, which is fine because FBLogin
		// sets the wait flag only when it isn't.
		if (!FB.IsInitialized) {
			FBDeeplinkHandler.init (delegate() {
				FB.GraphApiVersion = "v2.9";
				_waitForFBInitCallback = false;
			});
		}
	}

	public IEnumerator FBLogin()
	{
		if (!FB.IsInitialized) {
			_waitForFBInitCallback = true;
			FBInit ();
			yield return null;
		}
		while (_waitForFBInitCallback) {
			yield return null;
		}

		// 0 while pending, 1 on success, -1 on failure; the lambda captures this local, so the
		// coroutine sees what the SDK callback writes.
		int fbLoginResult = 0;

		if (!FB.IsLoggedIn) {			
			DebugLog.Print("FB.IsLoggedIn=false");			
			_tryingFBLogin = true;
			_fbAccessToken = string.Empty;
			List<string> perms = new List<string>() {"user_friends"};
			FB.LogInWithReadPermissions (perms, delegate(ILoginResult fbResponse) {
				_tryingFBLogin = false;
				// On failure the previous SNO and ticket are cleared and LoginType becomes GUEST
				// before Login is called again, so a failed Facebook login falls back to guest
				// login.
				if(fbResponse == null) {
					DebugLog.Error("[FBLogin] Null Response");
					DebugLog.Print("Login failed..try guest login..");
					fbLoginResult = -1;
					GlobalData.PrevSNO = 0;
					GlobalData.PrevTicket = string.Empty;
					GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
					Login(GlobalData.LoginType);
					return;
				}

				// Success needs no error, no cancel and a non-empty RawResult; any of error,
				// cancel or an empty result counts as failure.
				bool fail = false;
				if(!string.IsNullOrEmpty(fbResponse.Error)) {
					DebugLog.Error("[FBLogin] Error Response:" + fbResponse.Error);
					fail = true;
				}
				else if(fbResponse.Cancelled) {
					DebugLog.Print("[FBLogin] Cancelled Response:\n" + fbResponse.RawResult);
					fail = true;
				}
				else if(!string.IsNullOrEmpty(fbResponse.RawResult)) {
					DebugLog.Print("Success Response:" + fbResponse.RawResult);						
				}
				else {
					DebugLog.Error("[FBLogin] Empty Response");
					fail = true;
				}

				if(fail) {
					DebugLog.Print("Login failed..try guest login..");
					fbLoginResult = -1;
					GlobalData.PrevSNO = 0;
					GlobalData.PrevTicket = string.Empty;
					GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
					Login(GlobalData.LoginType);
					return;
				}

				fbLoginResult = 1;
				// The token is taken only after a successful response, so the polling loop below
				// ends on the next frame.
				_fbAccessToken = AccessToken.CurrentAccessToken.TokenString;
			});				
		}
		else {
			DebugLog.Print("FB.IsLoggedIn=true");
			_fbAccessToken = AccessToken.CurrentAccessToken.TokenString;
		}

		// Waits one frame at a time for the token, and leaves the coroutine as soon as the
		// callback reports failure.
		while(_fbAccessToken.Length == 0) {
			if(fbLoginResult == -1) {
				yield break;
			}
			yield return null;
		}

		if(fbLoginResult == -1) {
			yield break;
		}

		// LoginType is set to FACEBOOK only once a token is in hand.
		GlobalData.LoginType = HSPCore.HSPOAuthProviderType.FACEBOOK;
		DebugLog.Print("FB-AccessToken received, length=" + _fbAccessToken.Length);
		FBUser.RequestFBUserInfo(null);

		Dictionary<string, string> datas = new Dictionary<string, string>();
		datas.Add("accessToken", _fbAccessToken);				

		// The HSPCore result goes to the two-argument OnLogin, which picks OnLogin or
		// OnRestoreLogin from restoreLogin.
		HSPCore.Login("facebook", (HSPResult result)=> {
			if(!result.IsSuccess()) {
				DebugLog.Error("[FBLogin] Failed HSP Login... errorCode : " + result.GetCode() + ", errorMsg : " + result.GetMessage());
			}
			OnLogin(result, result.IsSuccess());
		}, datas);			
	}

	public void FBLogout()
	{
		// The token is cleared together with the SDK logout, so the next FBLogin must wait for a
		// fresh token.
		if (FB.IsLoggedIn) {
			FB.LogOut ();
			_fbAccessToken = string.Empty;
			DebugLog.Print ("[NetController] FBLogout");
		}
	}

    public void Logout()
    {
		// A Facebook session is closed before the HSPCore logout whenever HSPCore records Facebook
		// as the login type.
		if (HSPCore.GetInstance ().GetLoginType () == HSPCore.HSPLoginType.FACEBOOK ) {
			FBLogout ();
		}
		DebugLog.Print ("[NetController] Logout : " + HSPCore.GetInstance().GetLoginType());
		HSPCore.GetInstance().Logout(this);
    }

    /// <summary>
    /// Connect to the game server and enter the waiting room (lobby).
    /// </summary>
    /// <param name="sno_">User number in service</param>
    /// <param name="ticket_">HSP ticket number</param>
    /// <param name="messages">$UDPModuleJoinLobby</param>
    /// <returns></returns>
	public int ConnectLobby(long sno_, string ticket_, params IMessage[] messages)
    {
		// When offline it broadcasts NotReachable and returns -1 without calling the controller;
		// otherwise the controller's return value passes through.
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			clientTargetNetController.SendMessage ("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
			GameObject[] apSceneRoot = GameObject.FindGameObjectsWithTag ("SceneRoot");
			foreach (GameObject recGo in apSceneRoot) {
				recGo.SendMessage ("NotReachable", SendMessageOptions.DontWarnIfTargetMissing);
			}
			return -1;
		}
		return _xloController.ConnectLobby(sno_, ticket_ , messages);
    }

    public int ConnectLobbySafe(long sno_, string ticket_, params IMessage[] messages)
    {
        // Unlike ConnectLobby, this makes no reachability check before forwarding.
        return _xloController.ConnectLobbySafe(sno_, ticket_, messages);
    }

    /// <summary>
    /// To restore the connection between the waiting lobby and the background
    /// </summary>
    /// <param name="messages"> $UDPModuleJoinLobby</param>
    /// <returns></returns>
    public int RestoreLobby(params IMessage[] messages)
    {
		DebugLog.Warning("NetController::RestoreLobby");
		return _xloController.RestoreLobby(messages);
    }

    public int ReConnectLobby()
    {
        return 0;
    }

    public void SetPending(bool bPendingOn)
    {
        _xloController.SetPending(bPendingOn);
    }

    public void FlushPendingMessage()
    {
        _xloController.FlushPendingMessage();
    }

    /// <summary>
    /// Send a message to the connected background.
    /// </summary>
    /// <param name="messages">XDR Message</param>
    /// <returns></returns>
    public int Send(params IMessage[] messages)
    {
		// Message names are logged only when the log level is below WARNING, so the loop costs
		// nothing at higher levels.
		if (DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING) {
			for (int i = 0; i < messages.Length; ++i) {
				DebugLog.Print ("Send:" + messages [i].GetName ());
			}
		}
        return _xloController.Send( messages );
    }

    /// <summary>
    /// Send message background to leave, then disconnect.
    /// For general Disconnect behavior, use the DisconnectLobby.
    /// </summary>
    /// <param name="messages">XDR Message</param>
    /// <returns></returns>
    public int LeaveLobby(params IMessage[] messages)
    {
        return _xloController.LeaveLobby(messages);
    }

    public void DisconnectLobby()
    {
		// Release followed by PrepareXLO, while ReleaseNetwork below stops after the release.
		_xloController.ReleaseXLO();
        _xloController.PrepareXLO();
    }

    public void ReleaseNetwork()
    {
        _xloController.ReleaseXLO();
    }

    public void Flush()
    {
    }

    private void OnApplicationPause(bool isPaused)
    {
        DebugLog.Print ("[NetController] OnApplicationPause, HSPCore.IsLoggedIn : " + HSPCore.IsLoggedIn + ", isPaused : " + isPaused);

		// While GlobalData.EdittingPhoto is true, a pause or resume never triggers a restore.
		if (GlobalData.EdittingPhoto) {
			return;
		}

		// Only a resume (isPaused false) while HSPCore is logged in starts RestoreLogin; pausing
		// itself does nothing here.
		if (HSPCore.IsLoggedIn && !isPaused) {
			DebugLog.Print("[NetController] OnApplicationPause - restoreLogin");
			RestoreLogin();
            DebugLog.Print("Restore Login 0");
        } 
    }
}
