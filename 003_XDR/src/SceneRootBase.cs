using UnityEngine;
using XDR;
using XLO.Client;

/// <summary>
/// Base of each scene's root script (tagged SceneRoot). NetController sends the lobby connection's
/// events to every scene root by name; this base handles what all scenes share, and the scenes
/// override to add their own part.
/// </summary>
public class SceneRootBase : MonoBehaviour
{
	/// <summary>
	/// Fail code of a join refused because the previous session of the user is still open on the
	/// server; XLOController passes it on without a join answer, and the session is retried.
	/// </summary>
	protected const uint FAIL_DUPLICATE_SESSION = 0x10000013;

	protected bool _paused = false;

	/// <summary>
	/// A failed join is retried: over the lobby again while the login ticket is held, else by
	/// restoring the login.
	/// </summary>
	public virtual void Ans_JoinLobby(int errorCode)
	{
		if (errorCode == 0)
			return;

		DebugLog.Print("[" + GetType().Name + "] Ans_JoinLobby, Fail : 0x" + errorCode.ToString("X"));
		PopupManager.instance.ShowLoading(true);
		if (HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
			LobbyNetworkController.ConnectLobby();
		else
			NetController.Instance.RestoreLogin();
	}

	/// <summary>
	/// The lobby connection dropped: unless the app is paused (the login is restored on resume) or
	/// the server is under maintenance, the reconnect popup takes over.
	/// </summary>
	public virtual void OnDisconnected(ILobby lobby)
	{
		DebugLog.Print("[" + GetType().Name + "] OnDisconnected");
		if (_paused || GlobalData.bMaintenance)
			return;

		OpenReconnectPopup(ReconnectPopup.ErrorMode.XLO_ERROR);
	}

	public virtual void OnApplicationPause(bool isPaused)
	{
		_paused = isPaused;
	}

	/// <summary>
	/// A join refused for a session still open on the server gets the reconnect popup, which
	/// retries until the old session is gone.
	/// </summary>
	public virtual void OnServerError(IMessage message)
	{
		XXP_COMM_FailToC failMsg = message as XXP_COMM_FailToC;
		if (failMsg == null)
			return;

		DebugLog.Print("[" + GetType().Name + "] OnServerError : 0x" + failMsg.nFailCode.ToString("X"));
		if (failMsg.nFailCode == FAIL_DUPLICATE_SESSION)
			OpenReconnectPopup(ReconnectPopup.ErrorMode.SERVER_ERROR);
	}

	/// <summary>
	/// Answer of the login restored on resume: the lobby session is restored with it.
	/// </summary>
	public virtual void OnRestoreLogin(HSPResult result)
	{
		DebugLog.Print("[" + GetType().Name + "] OnRestoreLogin : " + result.IsSuccess());
		if (result.IsSuccess())
		{
			PopupManager.instance.ShowLoading(true);
			LobbyNetworkController.RestoreLobby();
		}
		else
		{
			PopupManager.instance.ShowLoading(false);
			PopupManager.instance.OpenErrorPopup(result.GetMessage(), result.GetCode(), NetController.Instance.RestoreLogin);
		}
	}

	public void BackToIntro()
	{
		SystemScript.LoadLevel(SceneType.Intro);
	}

	void OpenReconnectPopup(ReconnectPopup.ErrorMode mode)
	{
		ReconnectPopup popup = PopupManager.instance.GetPopup(PopupType.ReconnectPopup) as ReconnectPopup;
		if (popup == null)
			return;
		popup.SetErrorMode(mode);
		if (!popup.gameObject.activeSelf)
			PopupManager.instance.OpenPopup(PopupType.ReconnectPopup);
	}
}
