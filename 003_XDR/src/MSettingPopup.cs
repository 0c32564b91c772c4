/*
 * Runs a settings popup whose sub-screens are GameObjects in the screens list, switched through
 * ShowScreen by the _SCREEN enum. Awake copies the stored music, sound and notification options
 * into the toggles, colours their on/off labels, fills the account and version texts, sets the
 * panel height and wires the link buttons. Show always reopens on the main settings screen. Toggle
 * handlers write each toggle's new state back into GlobalData. The other handlers play the click
 * sound and then either switch sub-screen or open an external URL.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using static HSPCore;
using NE.Hsp;
using XDR;
using XXP_CASINO;

using System.Collections.Generic;

using UnityEngine.UI;

public class MSettingPopup : PopupBase
{
	/// <summary>
	/// The order must match the _SCREEN values, because ShowScreen indexes this list by the enum
	/// cast to int; for example LANGUAGE (2) activates screens[2].
	/// </summary>
	public List<GameObject> screens;
	public enum _SCREEN
	{
		SETTING =0,
		ACCOUNT,
		LANGUAGE,
		HELP,
		ABOUT,
		OPENSOURCE
	}

	public Toggle btnBGM;
	public Toggle btnSound;
	public Toggle btnNoti;

	public Text onBGM;
	public Text offBGM;
	public Text onSound;
	public Text offSound;
	public Text onNoti;
	public Text offNoti;

	public Text account;
	public Text version;

	public Color activeTextColor;
	public Color inActiveTextColor;
	public RectTransform panelTransform;

	public GameObject notificationListItem;
	public GameObject accountListItem;
	public GameObject sendAppListItem;
	public GameObject helpListItem;
	public GameObject aboutListItem;
	public GameObject rateUsListItem;
	

	public GameObject visitHelpBtn;
	public GameObject visitFanBtn;
	public GameObject tosBtn;
	public GameObject policyBtn;
	public GameObject opensourceBtn;
	public GameObject rateBtn;

	public MSettingPopup ()
	{
	}
	
	#region Scene Load

	void Awake()
	{
		// Toggles are set before the Set*Button calls, because those calls colour the labels from
		// isOn.
		btnBGM.isOn = GlobalData.OptionBGMOn;
		btnSound.isOn = GlobalData.OptionSoundOn;
		btnNoti.isOn = GlobalData.OptionNotificationOn;
		SetMusicButton ();
		SetSoundButton ();
		SetNotiButton ();

		UpdateSettingInfo ();

        // The text is GameVersion, " : " and BuildNumber, with " - Alpha" or " - Dev" added
        // outside release; for example version 1.0 and build 7 in a dev zone give "1.0 : 7 - Dev".
        if (Configuration.Zone == Configuration.Zones.release)
        {
            version.text = NE.Hsp.HSPUnityPlugin.GameVersion + " : " + GlobalData.BuildNumber;
        }
        else if (Configuration.Zone == Configuration.Zones.alpha)
        {
            version.text = NE.Hsp.HSPUnityPlugin.GameVersion + " : " + GlobalData.BuildNumber + " - " + "Alpha";

        }
        else
        {
            version.text = NE.Hsp.HSPUnityPlugin.GameVersion + " : " + GlobalData.BuildNumber + " - " + "Dev";

        }
		// Keeps the current width and fixes the panel height at 900.
		panelTransform.sizeDelta = new Vector2(panelTransform.sizeDelta.x,900f);

		visitHelpBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickVisitHelpPage();});
		visitFanBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickVisitFanPage();});
		tosBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickTOS();});
		policyBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickPolicy();});
		opensourceBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickOpenSourceLicense();});
		rateBtn.GetComponent<Button> ().onClick.AddListener (() => {OnClickRateUs();});
	}

	public override void Show()
	{
		base.Show();
		ShowScreen(_SCREEN.SETTING);
	}

	#endregion


	/// <summary>
	/// When CountryIndex is 1 the label shows the nickname. Otherwise a Facebook login fills the
	/// localized connected text with "FACEBOOK", and any other login type gets the not-connected
	/// text.
	/// </summary>
	void UpdateSettingInfo()
	{
		if (GlobalData.CountryIndex == 1)
		{
			account.text = GlobalData.Nick;
		}
		else
		{
			if(GlobalData.LoginType == HSPOAuthProviderType.FACEBOOK)
			{
				account.text = string.Format (LanguagePack.GetMultiLingualText("POP_SETTING_ACCOUNT_CONNECTED"), "FACEBOOK");
			}
			else
			{
				account.text = LanguagePack.GetMultiLingualText("POP_SETTING_ACCOUNT_NOTCONNECTED");
			}
		}
	}

	void SetMusicButton()
	{
		// Whichever label matches the toggle state gets the active colour and the other gets the
		// inactive colour; the sound and notification versions below work the same way.
		if(btnBGM.isOn)
		{
			onBGM.color = activeTextColor;
			offBGM.color = inActiveTextColor;
		}
		else
		{
			onBGM.color = inActiveTextColor;
			offBGM.color = activeTextColor;
		}
	}

	void SetSoundButton()
	{
		if(btnSound.isOn)
		{
			onSound.color = activeTextColor;
			offSound.color = inActiveTextColor;
		}
		else
		{
			onSound.color = inActiveTextColor;
			offSound.color = activeTextColor;
		}
	}

	void SetNotiButton()
	{
		if(btnNoti.isOn)
		{
			onNoti.color = activeTextColor;
			offNoti.color = inActiveTextColor;
		}
		else
		{
			onNoti.color = inActiveTextColor;
			offNoti.color = activeTextColor;
		}
	}

	#region 버튼 클릭

	public void OnClickMusic()
	{
		// The toggle has already flipped by the time this runs, so labels and the saved option
		// follow its new isOn. Music is restarted only when it is switched on; switching it off
		// calls nothing here.
		SetMusicButton ();
		GlobalData.OptionBGMOn = btnBGM.isOn;
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		if(btnBGM.isOn) Speaker.instance.PlayMusic (SoundTag.G_CASINO_BGM);
	}

	public void OnClickSound()
	{
		SetSoundButton ();
		GlobalData.OptionSoundOn = btnSound.isOn;
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
	}

	public void OnClickNoti()
	{
		SetNotiButton ();
		GlobalData.OptionNotificationOn = btnNoti.isOn;
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
	}

	public void OnClickAccount()
	{
		// Accounts with CountryIndex 1 cannot open the account screen; this matches the
		// nickname-only label in UpdateSettingInfo.
		if(GlobalData.CountryIndex == 1)
		{
			return;
		}

		// Facebook logins open the account sub-screen and guest logins open the change-account
		// popup; any other login type does nothing, not even the click sound.
		if(GlobalData.LoginType == HSPOAuthProviderType.FACEBOOK){
			Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
			ShowScreen(_SCREEN.ACCOUNT);
		}
		if(GlobalData.LoginType == HSPOAuthProviderType.GUEST){
			Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
			PopupManager.instance.OpenPopup (PopupType.ChangeAccountPopup);
		}
	}

	public void OnClickLanguage()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		ShowScreen(_SCREEN.LANGUAGE);
	}

	public void OnClickSendApp()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		ToastAnalyticsController.TraceEvent ("INVITE", "SETTING_SENDAPP", string.Empty, string.Empty, 0);
		string url = string.Empty;

		// On Android the sms URI has an empty recipient and a body of the localized message, " : "
		// and the send-app URL. On iPhone it opens a bare "sms:". Other platforms get only the
		// sound and the analytics event.
		if (Application.platform == RuntimePlatform.Android) {
			url = string.Format ("sms:{0}?body={1}", string.Empty, LanguagePack.GetMultiLingualText ("POP_SETTING_SENDAPP_MESSAGE") + " : " + GlobalData.URL_SEND_APP);
			Application.OpenURL (url);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			url = "sms:";
			Application.OpenURL (url);
		}
	}

	public void OnClickHelp()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		ShowScreen(_SCREEN.HELP);
	}

	public void OnClickVisitHelpPage()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		// The nickname is escaped with EscapeDataString so characters like spaces or '&' don't
		// break the query string; UserNo is appended as is, and "#contact" is added as the
		// fragment.
		var url = (GlobalData.URL_SETTING_VISIT_HELP + "?nick=" + System.Uri.EscapeDataString(GlobalData.Nick) + "&num=" + GlobalData.UserNo + "#contact");
		DebugLog.Print ("OnClickVisitHelpPage URL : " + url);
		Application.OpenURL (url);
	}

	public void OnClickVisitFanPage()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		Application.OpenURL (GlobalData.URL_SETTING_VISIT_FANPAGE);
	}
	
	public void OnClickAbout()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		ShowScreen(_SCREEN.ABOUT);
	}

	public void OnClickOpenSourceLicense()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		ShowScreen(_SCREEN.OPENSOURCE);
	}

	public void OnClickRateUs()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		// Uses the same URL that OnClickSendApp puts into its message.
		Application.OpenURL (GlobalData.URL_SEND_APP);
	}

	
	public void OnClickTOS()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		Application.OpenURL (GlobalData.URL_SETTING_TERM_OF_SERVICE);
	}

	public void OnClickPolicy()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		Application.OpenURL (GlobalData.URL_SETTING_PRIVACY_POLICY);
	}

	public void OnClickOPLLink()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		Application.OpenURL (GlobalData.URL_SETTING_OPEN_SOURCE_LINK);
	}

	#endregion

	void ShowScreen(_SCREEN index)
	{
		// Every screen is hidden first so that exactly one stays active. An index past the end of
		// screens throws after everything has already been hidden.
		foreach(GameObject go in screens)
		{
			go.SetActive(false);
		}
		
		screens[(int)index].SetActive(true);
	}

	public void	OnClickPrevToSetting()
	{
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
		ShowScreen(_SCREEN.SETTING);
	}

	/// <summary>
	/// The message content is ignored; the handler only rebuilds the account label from current
	/// GlobalData.
	/// </summary>
	void XXP_CASINO_ConfirmAuthentication_L2C_1 (IMessage message)
	{
		UpdateSettingInfo();
	}
}
