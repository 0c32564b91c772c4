/*
 * In-table system menu for leaving to the lobby, standing up, toggling sound and vibration, and
 * opening the rules popup. OnEnable refreshes every item so the menu reflects current options each
 * time it opens, and the toggle handlers flip the global flag and refresh again. The stand-up,
 * rules and close actions hide the menu by deactivating its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 시스템 메뉴창
/// </summary>
public class SystemMenu : MonoBehaviour
{
	#region PRIVATE_SERIALIZED_VARIABLES

	[SerializeField]
	private SystemMenuItems lobby;

	[SerializeField]
	private SystemMenuItems standup;

	[SerializeField]
	private SystemMenuItems sound;

	[SerializeField]
	private SystemMenuItems vibration;

	[SerializeField]
	private SystemMenuItems about;

	[SerializeField]
	private SystemMenuItems close;

	[SerializeField]
	private GameObject vibrationLine;

	[SerializeField]
	private GameObject aboutLine;

	#endregion // PRIVATE_SERIALIZED_VARIABLES

	private Color disableColor = new Color(1.0f, 1.0f, 1.0f, 0.3f);

	private void OnEnable()
	{
		UpdateMenuItem();
	}

	#region METHOD

	public void OnClickSysLobby()
	{
		BaccaratTable table = BaccaratTable.Instance;

		// 베팅중이면 나갈지 물어본다
		if( !table.AmIObserver() && table.GetTotalMyBettingMoney() >= 100 )
		{
			PopupManager.instance.OpenSystemPopup( SystemPopupType.Confirm,
				LanguagePack.GetMultiLingualText("BACCARAT_POP_LEAVETALBE_TEXT_1"),
				LanguagePack.GetMultiLingualText("BACCARAT_POP_LEAVETALBE_TEXT_2"),
				new string[] { LanguagePack.GetMultiLingualText("BACCARAT_POP_LEAVETALBE_LEAVE"), LanguagePack.GetMultiLingualText("BACCARAT_POP_LEAVETALBE_CANCEL") },
				new System.Action[] { CallbackSysLobby, null } );

			OnClickSysClose();
			return;
		}		

		CallbackSysLobby();		
	}

	private void CallbackSysLobby()
	{
		BaccaratTable table = BaccaratTable.Instance;

		//방을 떠난다는 메시지를 서버로 보낸다        
		XR_Req_LeaveRoom_C2R_1 iReqLeaveRoom = new XR_Req_LeaveRoom_C2R_1();
		iReqLeaveRoom.roomID.type = 5;
		iReqLeaveRoom.roomID.subType = 1;
		iReqLeaveRoom.roomID.roomNo = (short)table.GetRoomNo();

		XXP_BACCARAT_LeaveRoom_C2R_1 LeaveRoomMsg = new XXP_BACCARAT_LeaveRoom_C2R_1();

		NetController.Instance.Send(iReqLeaveRoom, LeaveRoomMsg);

		Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);

		// Returns to the baccarat table list if the table was entered from there, otherwise to the
		// main lobby.
		if (GlobalData.IsBaccaratFromTableList)
			SystemScript.LoadLevel(SceneType.BaccaratLobby);
		else
			SystemScript.LoadLevel(SceneType.Lobby);
	}

	public void OnClickSysStandup()
	{
		XXP_BACCARAT_StandUp_C2R_1 StandUpMsg = new XXP_BACCARAT_StandUp_C2R_1();
		BaccaratTable.Instance.SendXRO(StandUpMsg);

		this.gameObject.SetActive(false);
	}

	public void OnClickSysSound()
	{
		GlobalData.OptionSoundOn = !GlobalData.OptionSoundOn;
		UpdateMenuItem();
	}

	/// <summary>
	/// 잘못된 함수 이름. 
	/// 이 함수는 진동을 on/off하는 함수이다.
	/// </summary>
	public void OnClickSysVibrate()
	{
		GlobalData.OptionVibrateOn = !GlobalData.OptionVibrateOn;
		UpdateMenuItem();
	}

	public void OnClickAboutGame()
	{
		ToastAnalyticsController.TraceEvent("BACCARAT_TABLE", "ABOUTGAME", string.Empty, string.Empty, 0);
		PopupManager.instance.OpenPopup(PopupType.BaccaratRulePopup);
		this.gameObject.SetActive(false);
	}

	public void OnClickSysClose()
	{
		this.gameObject.SetActive(false);
	}

	public void UpdateMenuItem()
	{
		BaccaratTable table = BaccaratTable.Instance;

		// 앉아 있고 스탠딩 자리가 남아 있으면 일어서기를 활성화한다
		if (table.AmISeatPlayer() &&
				BaccaratTable.MAX_PLAYER - 7 > table.StandingPlayerCount())
		{
			standup.GetComponent<Button>().interactable = true;
			standup.icon.GetComponent<Image>().color = Color.white;
			standup.text.color = Color.white;
		}
		else
		{
			standup.GetComponent<Button>().interactable = false;
			standup.icon.GetComponent<Image>().color = disableColor;
			standup.text.color = disableColor;
		}

		// Vibration is always shown and the about item always hidden here, whatever the table
		// state.
		vibration.gameObject.SetActive(true);
		vibrationLine.SetActive(true);
		about.gameObject.SetActive(false);
		aboutLine.SetActive(false);

		if (GlobalData.OptionVibrateOn)
		{
			// Labels name the action a tap will take: while vibration is on the text reads off,
			// and icon 0 marks on, 1 off; sound follows the same pattern.
			vibration.icon.Set(0);	// on
			vibration.text.text = LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_VIBRATE_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_OFF");
		}
		else
		{
			vibration.icon.Set(1);	// off
			vibration.text.text = LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_VIBRATE_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_ON");
		}

		if (GlobalData.OptionSoundOn)
		{
			sound.icon.Set( 0 );

			sound.text.text = LanguagePack.GetMultiLingualText("BACCARAT_MENU_SOUND") + " " + LanguagePack.GetMultiLingualText("BACCARAT_MENU_OFF");
		}
		else
		{
			sound.icon.Set(1);

			sound.text.text = LanguagePack.GetMultiLingualText("BACCARAT_MENU_SOUND") + " " + LanguagePack.GetMultiLingualText("BACCARAT_MENU_ON");
		}
	}

	#endregion // METHOD

	#region BACK_KEY
	/// <summary>
	/// The back key just closes the menu, with no other action.
	/// </summary>
	private void OnBack()
	{
		OnClickSysClose();
	}
	#endregion // BACK_KEY
}
