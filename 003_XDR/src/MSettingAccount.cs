/*
 * Fills the account settings panel from GlobalData each time it is enabled, so the user number and
 * name are read fresh on every opening. The connected label formats its localized text with the
 * fixed string FACEBOOK. Logging out clears the stored previous SNO and ticket and then leaves the
 * lobby.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSettingAccount : MonoBehaviour
{
    #region VARS

    [SerializeField] public Text userNo;
    [SerializeField] public Text connectedName;
    [SerializeField] public Text connected;

    #endregion  // VARS
    
    void OnEnable()
    {
        UpdateAccountInfo();
    }

    void UpdateAccountInfo()
    {
        userNo.text = GlobalData.UserNo.ToString();
        connectedName.text = GlobalData.Nick;
        connected.text = string.Format(LanguagePack.GetMultiLingualText("POP_SETTING_ACCOUNT_CONNECTED"), "FACEBOOK");

        UpdateLoginIcon();

        DebugLog.Print("[SettingAccount] UserNo : " + GlobalData.UserNo + ", Name : " + GlobalData.Nick + ", LoginType : " + GlobalData.LoginType);
    }

    void UpdateLoginIcon()
    {

    }

    public void OnClickLogOut()
    {
        // A loading overlay is shown and the popup manager is put into switch-account mode before
        // the lobby is left.
        PopupManager.instance.ShowLoading(true);
        PopupManager.instance.SetSwitchAccount();

        GlobalData.PrevSNO = 0;
        GlobalData.PrevTicket = string.Empty;

        NetController.Instance.LeaveLobby();
    }

    void OnClickOpenChangeAuthPopup()
    {

    }

    void OnClickCloseAuthPopup()
    {

    }
}
