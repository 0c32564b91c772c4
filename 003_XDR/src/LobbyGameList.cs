/*
 * Drives the lobby game list UI: on wake it lowers the scroll wheel speed, the Facebook and invite
 * buttons open popups, and the high-roller effect shows only while the list's horizontal scroll
 * position is left of a set threshold.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class LobbyGameList : MonoBehaviour
{
    [SerializeField] private ScrollRect gameListScrollRect;
    [SerializeField] private GameObject highRollerEff;
    [SerializeField] [Range(0f, 1f)] private float hideEffScrollPos;

    void Awake()
    {
        gameListScrollRect.scrollSensitivity = 0.1f;
    }

    public void OnClickQQShare()
    {
    }

    public void OnClickFacebookLogin()
    {
        if(GlobalData.LoginType != HSPCore.HSPOAuthProviderType.FACEBOOK && GlobalData.CountryIndex != 1)
        {
            PopupManager.instance.OpenPopup(PopupType.ChangeAccountPopup);
        }
    }

    public void OnClickInvite()
    {
        ToastAnalyticsController.TraceEvent("INVITE", "MYFRIEND_INVITE", string.Empty, string.Empty, 0);
        PopupManager.instance.OpenPopup(PopupType.InvitePopup);
    }

    //group btn open 버튼 관련
    enum _GroupBtnState
    {
        HIDE,
        REWARDSHOP,
        HIDE_REWARDSHOP
    }

    public void OnCallbackScrollValueChange(Vector2 pos)
    {
        // The position is normalized from 0 to 1; with a threshold of 0.3, x = 0.2 keeps the
        // effect visible and x = 0.5 hides it.
        highRollerEff.SetActive(pos.x < hideEffScrollPos);
    }
}
