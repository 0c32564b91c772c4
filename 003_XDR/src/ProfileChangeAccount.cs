/*
 * Shows the VIP and account-link buttons of the viewer's own profile and opens their popups. The
 * VIP button is active only for the own profile. SetGuset, called with each profile reply, shows
 * facebookBtn only when that VIP button is active, the stage is the casino lobby, the user is a
 * guest, and the country index is not KR.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileChangeAccount : MonoBehaviour
{
    public Button facebookBtn;
    public Button vipBtn;

    public void Init(bool isMe)
    {
        vipBtn.gameObject.SetActive(isMe);
        facebookBtn.gameObject.SetActive(false);
    }

    public void SetGuset(bool isGuest)
    {
        if (vipBtn.gameObject.activeSelf)
        {
            if (Casino._currentStage == Casino.STAGE.CasinoLobby)
            {
                facebookBtn.gameObject.SetActive(true);
                facebookBtn.gameObject.SetActive(isGuest);
            }

            if (facebookBtn.gameObject.activeSelf)
            {
                facebookBtn.gameObject.SetActive((GlobalData.CountryIndex == CountryMark.CountryType.KR) == false);
            }
        }
    }

    public void SetChip(long chip)
    {

    }

    public void OnClickVIP()
    {
        PopupManager.instance.OpenPopup(PopupType.VIPPopup);
        ToastAnalyticsController.TraceEvent("ENTER_POP", "ENTER_VIP", "PROFILE_VIPBTN", string.Empty, 0.0);
    }

    /// <summary>
    /// [Facebook로 연결하기] 버튼.
    /// </summary>
    public void OnClickChangeAccount()
    {
        PopupManager.instance.OpenPopup(PopupType.ChangeAccountPopup);
    }
}
