using UnityEngine;
using XDR;

/// <summary>
/// Root of the intro scene (MIntro from the login screen, Intro for SceneType.Intro), tagged SceneRoot: loads the
/// language pack, signs in through HSP with the last login type (NetController answers OnLogin), joins the lobby
/// with the profile request, and takes the join answers to the lobby scene, where MCasinoLobby handles them from
/// GlobalData.JoinLobbyInfo.
/// </summary>
public class MIntroMain : SceneRootBase
{
	void Start()
	{
		LanguagePack.Init();
		StartCoroutine(LanguagePack.LoadStringTable());

		PopupManager.instance.ShowLoading(true);
		NetController.Instance.Login(GlobalData.LoginType);
	}

	void OnLogin(HSPResult result)
	{
		if (result.IsSuccess())
		{
			// Back at the intro with the lobby still joined (e.g. after a language change): straight to the lobby.
			if (NetController.IsConnected)
				SystemScript.LoadLevel(SceneType.Lobby);
			else
				LobbyNetworkController.ConnectLobby();
			return;
		}

		DebugLog.Error("[MIntroMain] OnLogin Failed : " + result.GetCode() + ", Msg : " + result.GetMessage());
		PopupManager.instance.ShowLoading(false);
		PopupManager.instance.OpenErrorPopup(result.GetMessage(), result.GetCode(), () => NetController.Instance.Login(GlobalData.LoginType));
	}

	/// <summary>
	/// A failed join is retried by the base. The answers also reach LobbyNetworkController right after this, which
	/// keeps the profile in GlobalData.
	/// </summary>
	public override void Ans_JoinLobby(int errorCode)
	{
		base.Ans_JoinLobby(errorCode);
		if (errorCode != 0)
			return;

		IMessage[] messages = XLOController.LoadMessages(NetController.joinLobbyPayload);
		if (messages != null)
			GlobalData.JoinLobbyInfo.AddRange(messages);
		SystemScript.LoadLevel(SceneType.Lobby);
	}
}
