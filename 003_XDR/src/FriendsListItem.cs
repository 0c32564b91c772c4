/*
 * Fills one row of a recycled friends list. Reset stores the friend given by FriendsListPopup in
 * slot 0, and SetData then fills the name, VIP class, photo, online state and gift control. A gift
 * is allowed again once more than giftInterval seconds have passed since lastGiftSentYmdt, both
 * counted in Unix seconds. Until then, a repeating _UpdateTime call shows the remaining time each
 * second and switches back to the send button when the wait ends. OnClickSendGift registers the
 * row with the popup so the server reply can refresh it, and disabling the row stops its
 * coroutines and repeating calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using XDR;
using DG.Tweening;

/// <summary>
/// Serializable, so the UI references for one friend slot can be assigned in the inspector.
/// </summary>
[Serializable]
public class FriendState
{
    public Text name;
    public PhotoScript photoScript;
    public Image onlineMark;
    public Image offlineMark;
    public Text stateText;
    public Button channelPrivateChatBtn;
    public Button sendGiftButton;
    public GameObject giftTimeRoot;
    public Text giftRemainTime;
    public VIPClassListItem vipClassListItem;
}

public class FriendsListItem : ReuseScrollRectItem
{
    /// <summary>
    /// Static, so one gift wait in seconds applies to every row. At 0, a gift is possible as soon
    /// as any time has passed since the last one.
    /// </summary>
    public static long giftInterval = 0;
    /// <summary>
    /// Only index 0 is filled by SetData and read by the gift and left-side click handlers.
    /// </summary>
    public FriendState[] _friend = new FriendState[1];
    public GameObject rightSide;
    /// <summary>
    /// Has two slots, but Reset writes only index 0. Index 1 is read only by the right-side
    /// methods.
    /// </summary>
    private XXP_CASINO_Person_2[] _friendData = new XXP_CASINO_Person_2[2];
    protected bool _photoDownload = false;
    protected FriendsListPopup _listPopup = null;
    /// <summary>
    /// Seconds left until the next gift. SetData and _UpdateTime both write it.
    /// </summary>
    private long remainSeconds;

    // Use this for initialization
    void Awake()
    {
        _friend[0].photoScript.SetDefaultPhoto();
    }

    public void OnDisable()
    {
        // CancelInvoke also stops the repeating _UpdateTime timer, so a hidden or recycled row
        // does not keep updating its countdown.
        this.StopAllCoroutines();
        this.CancelInvoke();
    }

    public bool IsOnline()
    {
        // _friendData has length 2; slot 1 is never filled by Reset, so it stays null and only
        // slot 0 decides.
        if (_friendData[0] != null && _friendData[0].isOnLine || _friendData[1] != null && _friendData[1].isOnLine)
            return true;

        return false;
    }

    public void ShowOnlineOnly()
    {
        // Index 1 is read here; it is never filled by Reset, so the right side stays hidden.
        if (_friendData[1] == null || (_friendData[1] != null && _friendData[1].isOnLine == false))
            rightSide.SetActive(false);
        else
            rightSide.SetActive(true);
    }
    
    public void ShowAllFriends()
    {
        if (_friendData[1] == null)
            rightSide.SetActive(false);
        else
            rightSide.SetActive(true);
    }

    private void SetPhoto(int index)
    {
        // Any download still running for the row's previous friend is stopped before the default
        // photo is shown again.
        _friend[index].photoScript.StopAllCoroutines();
        _friend[index].photoScript.SetDefaultPhoto();
        string url = _friendData[index].photoURL;
        // Only http or https URLs are downloaded. Any other value keeps the default photo set just
        // above.
        if (url.StartsWith("http://") || url.StartsWith("https://"))
        {
            // The default-photo address is not downloaded. A row whose GameObject is inactive also
            // skips the download, because a coroutine cannot start there.
            if (url != "http://ds.photohost.example/common/resources/photo_default.png" && gameObject.activeSelf)
                _friend[index].photoScript.StartCoroutine("_DownloadPhoto", url);
        }
    }

    public void SetData()
    {
        _photoDownload = false;

        // The loop covers slot 0 only.
        for (int i = 0; i < 1; i++)
        {
            if (_friendData[i] != null)
            {
                _friend[i].vipClassListItem.SetVIPClass(_friendData[i].vipClass);

                _friend[i].name.text = _friendData[i].nickName;
                SetPhoto(i);
                if (_friendData[i].isOnLine)
                {
                    _friend[i].onlineMark.gameObject.SetActive(true);
                    _friend[i].offlineMark.gameObject.SetActive(false);
                    // While online, the private chat button is shown unless channel chat is hidden
                    // globally.
                    _friend[i].channelPrivateChatBtn.gameObject.SetActive(!GlobalData.HideChannelChat);
                    _friend[i].stateText.text = LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_ONLINE");
                    _friend[i].photoScript.GetComponent<RawImage>().color = Color.white;
                }
                else
                {
                    _friend[i].onlineMark.gameObject.SetActive(false);
                    _friend[i].offlineMark.gameObject.SetActive(true);
                    _friend[i].channelPrivateChatBtn.gameObject.SetActive(false);
                    _friend[i].stateText.text = GetTimeSinceLastLogin(_friendData[i].lastLoginDate);
                    // Offline friends get the photo at half alpha. Online friends get plain white
                    // above.
                    _friend[i].photoScript.GetComponent<RawImage>().color = new Color(1f, 1f, 1f, 0.5f);
                }

                // The gift check always reads slot 0, which is the slot this loop fills.
                if (IsGiftSendPossible())
                {
                    _friend[i].sendGiftButton.gameObject.SetActive(true);
                    _friend[i].giftTimeRoot.SetActive(false);
                }
                else
                {
                    _friend[i].sendGiftButton.gameObject.SetActive(false);
                    _friend[i].giftTimeRoot.SetActive(true);

                    // Example: last gift at 1000, interval 86400 and now 50000 gives 1000 + 86400
                    // - 50000 = 37400 seconds. TimeSpan shows this as 10:23:20.
                    remainSeconds = _friendData[i].lastGiftSentYmdt+ giftInterval - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                    TimeSpan time = TimeSpan.FromSeconds(remainSeconds);
                    _friend[i].giftRemainTime.text = time.ToString();

                    // The first update runs almost at once and then repeats every second until
                    // _UpdateTime sees the wait is over.
                    InvokeRepeating("_UpdateTime", 0.0001f, 1f);
                }
            }
        }
    }

    void _UpdateTime()
    {
        if (IsGiftSendPossible())
        {
            // CancelInvoke stops every pending invoke on this component, which ends the repeating
            // timer.
            CancelInvoke();
            _friend[0].sendGiftButton.gameObject.SetActive(true);
            _friend[0].giftTimeRoot.SetActive(false);
        }
        else
        {
            // Recomputed each tick from the current UTC time, with the same formula as SetData.
            remainSeconds = _friendData[0].lastGiftSentYmdt + giftInterval - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            TimeSpan time = TimeSpan.FromSeconds(remainSeconds);
            _friend[0].giftRemainTime.text = time.ToString();
        }
    }

    public bool IsGiftSendPossible()
    {
        // Strict comparison. With an interval of 60 and the last gift at 1000, the check passes
        // only after 1060 seconds.
        if ((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - _friendData[0].lastGiftSentYmdt > giftInterval)
            return true;
        
        return false;
    }

    private string GetTimeSinceLastLogin(long lastLoginTime)
    {
        // lastLoginTime is taken as Unix seconds. Multiplying by 10,000,000 turns it into ticks so
        // it can be subtracted from the ticks elapsed since 1970.
        TimeSpan time = new TimeSpan((DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks - lastLoginTime * 10000000);
        // Example: 90 minutes fails this test and takes the hour branch, where time.Hours is 1 and
        // the singular text is used.
        if (time.TotalMinutes < 60)
        {
            string text = time.Minutes == 1 ? LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_MIN") : LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_MINS");
            return string.Format(text, time.Minutes);
        }
        else if (time.TotalDays < 1)
        {
            string text = time.Hours == 1 ? LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_HOUR") : LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_HOURS");
            return string.Format(text, time.Hours);
        }
        else if (time.TotalDays < 7)
        {
            string text = time.Days == 1 ? LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_DAY") : LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_DAYS");
            return string.Format(text, time.Days);
        }
        else if (time.TotalDays < 7 * 4)
        {
            // Example: 20 days gives 20 / 7 = 2 weeks. At 28 days or more the inactive text is
            // returned.
            int weeks = (int)time.TotalDays / 7;
            string text = weeks == 1 ? LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_WEEK") : LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_WEEKS");
            return string.Format(text, weeks);
        }
        else
            return LanguagePack.GetMultiLingualText("POP_MYFRIEND_FRIEND_STATUS_LASTVISIT_INACTIVE");
    }

    public void Reset(XXP_CASINO_Person_2 data, FriendsListPopup listPopup)
    {
        _listPopup = listPopup;

        // Rows are reused by the scroll list, so this replaces whatever friend the row showed
        // before.
        _friendData[0] = data;

        DebugLog.Print("lastGiftSentYmdt = " + _friendData[0].lastGiftSentYmdt);

        SetData();
    }

    public void OnClickLeftFriend()
    {
        if (_friendData[0] == null)
            return;

        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _friendData[0].userNo);
    }

    public void OnClickRightFriend()
    {
        if (_friendData[1] == null)
            return;

        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _friendData[1].userNo);
    }

    public void OnClickSendGift()
    {
        // The popup keeps this row so its gift reply handler can call Reset on it with the new
        // send time.
        _listPopup.giftSentFriendsListItem = this;

        // 선물 전송 요청 - 받기전에 떨어 질수도 있으므로 일단 보낸다
        XXP_CASINO_SendGiftFriend_C2L_1 msg = new XXP_CASINO_SendGiftFriend_C2L_1();
        msg.recipientUserNo = _friendData[0].userNo;
        msg.message = string.Empty;
        NetController.Instance.Send(msg);

        // The button is swapped for loading text at once. The countdown only appears when the
        // reply triggers Reset.
        _friend[0].sendGiftButton.gameObject.SetActive(false);
        _friend[0].giftTimeRoot.SetActive(true);
        _friend[0].giftRemainTime.text = LanguagePack.GetMultiLingualText("FRIEND_FRIEND_SENDGIFT_LOADING");
    }
    
    public void OnClickLeftChannelPrivateChat()
    {
        if (_friendData[0] == null)
            return;

        PopupManager.instance.OpenPopup(PopupType.ChannelChatPopup);
        PopupManager.instance.SetChannelPrivateChat(_friendData[0].userNo, _friendData[0].nickName);
        // After the chat opens, the friends list popup is closed.
        PopupBase popup = PopupManager.instance.GetPopup(PopupType.FriendsListPopup);
        popup.OnClose();
    }

    public void OnClickRightChannelPrivateChat()
    {
        if (_friendData[1] == null)
            return;

        PopupManager.instance.OpenPopup(PopupType.ChannelChatPopup);
        PopupManager.instance.SetChannelPrivateChat(_friendData[1].userNo, _friendData[1].nickName);
        PopupBase popup = PopupManager.instance.GetPopup(PopupType.FriendsListPopup);
        popup.OnClose();
    }

}
