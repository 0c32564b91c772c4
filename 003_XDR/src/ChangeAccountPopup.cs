/*
 * Moves a guest session to a Facebook login. Show hides every sub-panel except the login screen
 * and, until bonus info has arrived, requests it. Confirming the login saves the current member
 * number and ticket in GlobalData.PrevSNO and PrevTicket and leaves the lobby. The
 * SwitchAuthentication reply may ask the user to pick the current or existing account, and that
 * choice goes out as a ConfirmAuthentication packet carrying PrevSNO. AddToLobbyInfoList is false
 * while the popup is open and true again after OnClose.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class ChangeAccountPopup : PopupBase
{
	public GameObject loginScreen;
	public GameObject guestNoteScreen;
	public GameObject loginConfirmPopup;
	public GameObject selectAccountPopup;
	public GameObject transferConfirmPopup;

	public Text bonusChipText;
	public Text bonusCaratText;
	public Text loginConfirmTitleText;
	public Toggle currentAccount;
	public Toggle existingAccount;
	public Text currentChip;
	public Text existingChip;
	public Text lastAccessed;

	private long bonusChip;
	private long bonusCarat;

	public override void Show()
	{
		base.Show();

		GlobalData.AddToLobbyInfoList = false;

		// bonusChip stays zero until the ChangeAccountInfo reply sets it, so each Show repeats the
		// request until a nonzero bonus is received.
		if (bonusChip == 0)
		{
			XXP_CASINO_ChangeAccountInfo_C2L_1 msg = new XXP_CASINO_ChangeAccountInfo_C2L_1();
            NetController.Instance.Send(msg);
		}
		loginScreen.SetActive(true);
		guestNoteScreen.SetActive(false);
		loginConfirmPopup.SetActive(false);
		selectAccountPopup.SetActive(false);
		transferConfirmPopup.SetActive(false);
	}

	public override void OnClose()
	{
		base.OnClose();

		GlobalData.AddToLobbyInfoList = true;
	}
	
	public override void OnBack()
	{
		OnClose();
	}

	public void OnClickFBLogin()
	{
		// Login needs two confirmations: the system confirm popup, then this popup's own
		// loginConfirmPopup.
		PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty, LanguagePack.GetMultiLingualText("POP_SURE2LOGIN_MESSAGE"), LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK"),
			()=>
		{
			loginConfirmPopup.SetActive(true);						
		});
	}

	public void OnClickReadMore()
	{
		loginScreen.SetActive(false);
		guestNoteScreen.SetActive(true);
	}

	public void OnClickPrevToMain()
	{
		loginScreen.SetActive(true);
		guestNoteScreen.SetActive(false);
	}

	public void OnClickCancelFromLoginConfirm()
	{
		DebugLog.Print("[ChangeAccount] OnClickCancelFromLoginConfirm");
		loginConfirmPopup.SetActive(false);
	}

	public void OnClickLoginFromLoginConfirm()
	{
		// A nonzero PrevSNO counts as a change in progress, and that includes the -1 left by
		// OnClickCancelFromSelectAccount. Only the failure paths reset it to 0.
		if (GlobalData.PrevSNO != 0)
		{
			DebugLog.Warning("[OnClickFacebookLogin] Already processing change account");
			loginConfirmPopup.SetActive(false);
			return;
		}
		DebugLog.Print("[ChangeAccount] OnClickLoginFromLoginConfirm");
		// The current member number is saved before leaving the lobby, because the confirm packets
		// later send it as userNo. The loading overlay stays up until a reply handler hides it.
		GlobalData.PrevSNO = LobbyNetworkController.GetMemberNo();
		GlobalData.PrevTicket = HSPCore.GetInstance().GetTicket();
		NetController.Instance.LeaveLobby();
		PopupManager.instance.ShowLoading(true);
		loginConfirmPopup.SetActive(false);
	}

	public void OnClickCancelFromSelectAccount()
	{
		DebugLog.Print("[ChangeAccount] OnClickCancelFromSelectAccount");
		selectAccountPopup.SetActive(false);

		PopupManager.instance.ShowLoading(true);

		// Cancelling stores -1 rather than 0, falls back to guest login and leaves the lobby under
		// a loading overlay.
		GlobalData.PrevSNO = -1;
		GlobalData.PrevTicket = string.Empty;
		GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
		NetController.Instance.LeaveLobby();
		OnClose();
	}

	public void OnClickSelectFromSelectAccount()
	{
		DebugLog.Print("[ChangeAccount] OnClickSelectFromSelectAccount - currentAccount? - " + currentAccount.isOn);
		// Keeping the current account needs one more confirmation panel. Choosing the existing
		// account sends change = false at once.
		if (currentAccount.isOn)
		{
			transferConfirmPopup.SetActive(true);
		}
		else
		{
			XXP_CASINO_ConfirmAuthentication_C2L_1 packet = new XXP_CASINO_ConfirmAuthentication_C2L_1();
			packet.change = false;
			packet.userNo = GlobalData.PrevSNO;

			NetController.Instance.Send(packet);
			selectAccountPopup.SetActive(false);
			PopupManager.instance.CloseAllPopups();
			OnClose();
		}
	}

	public void OnClickCancelFromTransferConfirm() 
	{
		transferConfirmPopup.SetActive(false);
	}

	public void OnClickTransfer()
	{
		XXP_CASINO_ConfirmAuthentication_C2L_1 packet = new XXP_CASINO_ConfirmAuthentication_C2L_1();
		// Transfer sends change = true with an empty ticket, then closes all popups.
		packet.change = true;
		packet.userNo = GlobalData.PrevSNO;
		packet.ticket = string.Empty;

		NetController.Instance.Send(packet);
		transferConfirmPopup.SetActive(false);
		PopupManager.instance.CloseAllPopups();
		OnClose();
	}

	//-------------------------------------------------------------------------------------------------------------------------------
	private void OnFailedConnect()
	{
		// Error-popup callback that clears the previous-account state, reverts to guest login and
		// leaves the lobby with loading shown.
		PopupManager.instance.ShowLoading(true);

		GlobalData.PrevSNO = 0;
		GlobalData.PrevTicket = string.Empty;
		GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
		NetController.Instance.LeaveLobby();
	}

	//-------------------------------------------------------------------------------------------------------------------------------
	void XXP_CASINO_ChangeAccountInfo_L2C_1(IMessage message)
	{
		PopupManager.instance.ShowLoading(false);

		XXP_CASINO_ChangeAccountInfo_L2C_1 packet = (XXP_CASINO_ChangeAccountInfo_L2C_1)message;

		bonusChip = packet.chip;
		bonusCarat = packet.carat;

		bonusChipText.text = Utility.MoneyToString(bonusChip);
		// Carats are multiplied by 100 before MoneyToString while chips are passed as is, e.g. 5
		// carats are formatted as 500.
		bonusCaratText.text = Utility.MoneyToString(bonusCarat * 100L);

		loginConfirmTitleText.text = string.Format(LanguagePack.GetMultiLingualText("POP_SURE2LOGIN_TITLE"), ("FACEBOOK"));
	}

	//-------------------------------------------------------------------------------------------------------------------------------
	void XXP_CASINO_SwitchAuthentication_L2C_2(IMessage message)
	{
		PopupManager.instance.ShowLoading(false);

		XXP_CASINO_SwitchAuthentication_L2C_2 packet = (XXP_CASINO_SwitchAuthentication_L2C_2)message;

		DebugLog.Print("[ChangeAccount] XXP_CASINO_SwitchAuthentication_L2C_2 : result " + packet.result);

		// Result 1 closes the popup and 2 opens account selection. Result 4 shows the
		// already-logged-in error and any other value the default error; both clear PrevSNO and
		// PrevTicket and run OnFailedConnect from the error popup.
		if (packet.result == 1) // SUCCESS
		{
			OnClose();
		} 
		else if (packet.result == 2) // IS NECESSARY - ASK USER
		{
			DebugLog.Print("[ChangeAccount] SwitchAuthentication - source chip : " + packet.source.chip
				+ ", source carat : " + packet.source.carat + ", sno : " + packet.source.userNo
				+ "\n target chip : " + packet.target.chip + ", target carat : " + packet.target.carat + ", sno : " + packet.target.userNo);
			
			selectAccountPopup.SetActive(true);
			// Chip amounts are shown divided by 100 with integer division.
			currentChip.text = string.Format(LanguagePack.GetMultiLingualText("POP_SETTING_EXISTINGGAMEPLAY_CHIPCARAT"), (packet.source.chip / 100), packet.source.carat);
			existingChip.text = string.Format(LanguagePack.GetMultiLingualText("POP_SETTING_EXISTINGGAMEPLAY_CHIPCARAT"), (packet.target.chip / 100), packet.target.carat);
			lastAccessed.text = string.Format(LanguagePack.GetMultiLingualText("POP_SETTING_EXISTINGGAMEPLAY_LASTACCESS"), Utility.ConvertFromUnixTimestamp(packet.target.lastLoginDate));

			// Both toggles are cleared, then the account with more chips is preselected. Ties go
			// by carats, and equal carats favour the existing account, e.g. source 1000/5 and
			// target 1000/5 selects existing.
			currentAccount.isOn = false;
			existingAccount.isOn = false;

			if (packet.source.chip < packet.target.chip)
			{
				existingAccount.isOn = true; // EXISTING
			} 
			else if (packet.source.chip == packet.target.chip)
			{
				if (packet.source.carat <= packet.target.carat)
				{
					existingAccount.isOn = true; // EXISTING
				} 
				else 
				{
					currentAccount.isOn = true; // CURRENT
				}
			}
			else
			{
				currentAccount.isOn = true; // CURRENT
			}
		}
		else if (packet.result == 4)
		{
			GlobalData.PrevSNO = 0;
			GlobalData.PrevTicket = string.Empty;

			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("POP_LOGIN_FAIL_ALREADYLOGIN"), packet.result, this.OnFailedConnect);
		}
		else
		{
			GlobalData.PrevSNO = 0;
			GlobalData.PrevTicket = string.Empty;

			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("POP_LOGIN_FAIL_DEFAULT"), packet.result, this.OnFailedConnect);
		}
	}

	//-------------------------------------------------------------------------------------------------------------------------------
	void XXP_CASINO_ConfirmAuthentication_L2C_1(IMessage message)
	{
		// The confirmation reply only hides the loading overlay and closes the popup.
		DebugLog.Print("[ChangeAccount] XXP_CASINO_ConfirmAuthentication_L2C_1");

		PopupManager.instance.ShowLoading(false);
		OnClose();
	}

}
