/*
 * Switches an invite popup between the friend-invite tab and the recommend tab, and passes server
 * replies to whichever tab is showing. On enable, it opens the invite tab for users logged in with
 * the FACEBOOK provider; for other users it hides the invite toggle and opens the recommend tab.
 * The selected tab's toggle is made non-interactable so it cannot be clicked again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvitePopup : PopupBase
{
    public Toggle inviteButton;
    public Toggle recommandButton;
    public InviteFriendsTab inviteTab;
    public RecommendTab recommandTab;

    public Text inviteTxt;
    public Text recommandTxt;

    public Color tabTxtColor = new Color(1f, 1f, 1f);
    public Color tabTxtSelectedColor = new Color(1f, 1f, 1f);
    
    void Start()
    {
        // Only the invite toggle has a listener; its on and off states select the two tabs.
        inviteButton.onValueChanged.AddListener(OnClickInviteTab);
    }

    /// <summary>
    /// Start registers the toggle listener after the first OnEnable, so the first opening sets the
    /// toggles without firing OnClickInviteTab.
    /// </summary>
    void OnEnable()
    {
        if(GlobalData.LoginType == HSPCore.HSPOAuthProviderType.FACEBOOK)
        {
            inviteButton.isOn = true;
            recommandButton.isOn = false;
            inviteButton.interactable = false;
            inviteTab.gameObject.SetActive(true);
            recommandTab.gameObject.SetActive(false);
            inviteTab.ShowTab();

            SetInviteTabTxt(true);
        }
        else
        {
            // Invite tab 비노출
            inviteButton.gameObject.SetActive(false);

            recommandButton.isOn = true;
            recommandButton.interactable = false;
            inviteTab.gameObject.SetActive(false);
            recommandTab.gameObject.SetActive(true);
            recommandTab.ShowTab();

            SetInviteTabTxt(false);
        }
    }
    
    public void OnClickInviteTab(bool tf)
    {
        if (tf)
        {
            // Returns early when the tab is already showing, so its data is not requested again.
            if (inviteTab.gameObject.activeSelf)
                return;

            inviteButton.interactable = false;
            recommandButton.interactable = true;
            inviteTab.gameObject.SetActive(true);
            recommandTab.gameObject.SetActive(false);
            inviteTab.ShowTab();
        }
        else
        {
            if (recommandTab.gameObject.activeSelf)
                return;

            inviteButton.interactable = true;
            recommandButton.interactable = false;
            inviteTab.gameObject.SetActive(false);
            recommandTab.gameObject.SetActive(true);
            recommandTab.ShowTab();
        }

        SetInviteTabTxt(tf);
    }

    /// <summary>
    /// True highlights the invite label and dims the recommend label; false does the reverse.
    /// </summary>
    void SetInviteTabTxt( bool tf )
    {
        if ( tf )
        {
            inviteTxt.color = tabTxtSelectedColor;
            recommandTxt.color = tabTxtColor;
        }
        else
        {
            inviteTxt.color = tabTxtColor;
            recommandTxt.color = tabTxtSelectedColor;
        }
    }
    
    public void XXP_CASINO_InviteFacebookFriends_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_InviteFacebookFriends_L2C_1 msg = (XXP_CASINO_InviteFacebookFriends_L2C_1)message;
        // Replies that arrive while the invite tab is hidden are dropped.
        if (inviteTab.gameObject.activeSelf)
        {
            inviteTab.ShowResultPopup(msg.friendCount, msg.rewardChip);
        }
    }

    public void XXP_CASINO_GetFriendRecommendList_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetFriendRecommendList_L2C_1 msg = (XXP_CASINO_GetFriendRecommendList_L2C_1)message;
        if (recommandTab.gameObject.activeSelf)
        {
            recommandTab.OnRecommendList(msg);
        }
    }

    public void XXP_CASINO_ProposeFriend_L2C_1(XDR.IMessage message)
    {
        var msg = (XXP_CASINO_ProposeFriend_L2C_1)message;
        // Records the user number the server confirmed as a proposed friend in
        // GlobalData.AddedSNOList.
        GlobalData.AddedSNOList.Add(msg.opponentUserNo);
    }
}
