/*
 * Shows one mailbox list, received or sent, in a reusable scroll view and updates it from server
 * replies. On enable it resets paging and asks for new-mail counts, first for the user inbox and
 * then for the admin inbox. The admin count reply then triggers the first page request. Later
 * pages are requested when the scroll overshoots the bottom and fewer mails are loaded than the
 * server total. Page replies rebuild the data list on page 1 and append rows otherwise. Claim and
 * collect-all replies mark matching entries as acquired and then ask for the count again.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class MessageBoxList : MonoBehaviour
{
    public MessageBoxPopup.INBOXTYPE inboxType = MessageBoxPopup.INBOXTYPE.user;
    /// <summary>
    /// Filled into the gift-limit popup text; this class does not itself count mails against it.
    /// </summary>
    public const int DAILY_MAIL_LIMITED_COUNT = 50;
    /// <summary>
    /// Defaults to 100 and is replaced in Awake when GlobalData.MailPageSize is nonzero. Row
    /// indices and the loaded-mail estimate both multiply by it, so it has to match the page size
    /// sent to the server.
    /// </summary>
    private int PAGE_SIZE = 100;

    public MessageBoxPopup.TabType type;
    public Text noTxt;
    public Button collectAllBtn;
    public ReuseScrollRect reuseScrollRect;
    private ScrollRect _scrollRect;
    private List<MessageBoxListItemData> _listItemData = new List<MessageBoxListItemData>();

    /// <summary>
    /// The server's total from the latest page reply; 0 shows the empty-inbox text.
    /// </summary>
    private uint _totalCount;
    /// <summary>
    /// The 1-based page last requested; it is incremented before the next page is requested.
    /// </summary>
    private int _pageNo = 1;
    /// <summary>
    /// Mails in the latest page only, not the running total.
    /// </summary>
    private int _mailCount;
    /// <summary>
    /// True while a next-page request is pending, so repeated scroll callbacks don't request again.
    /// </summary>
    private bool _isScrollEnd = false;

    /// <summary>
    /// Blocks overlapping page requests; each page reply clears it.
    /// </summary>
    private bool _requestMails = false;
    /// <summary>
    /// True only during the startup count chain. Count replies that follow a claim see false and
    /// just hide the loading indicator.
    /// </summary>
    private bool _isRequestNewMail = false;
    /// <summary>
    /// The step of the startup chain: none becomes user, then admin. Admin stays admin.
    /// </summary>
    private MessageBoxPopup.INBOXTYPE _reqMailCountInboxType = MessageBoxPopup.INBOXTYPE.none;

    #region Monobehaviour
    void Awake ()
    {
        _scrollRect = reuseScrollRect.gameObject.GetComponent<ScrollRect>();
        _scrollRect.onValueChanged.AddListener(OnScrollRectScrolled);

        PAGE_SIZE = GlobalData.MailPageSize == 0 ? PAGE_SIZE : (int)GlobalData.MailPageSize;

        _requestMails = false;
    }

    void Start()
    {
        ResetCollectAllBtn();
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Every time the list is shown, paging starts again at page 1 with empty data. The scroll view
    /// itself is rebuilt when the page-1 reply arrives.
    /// </summary>
    void OnEnable()
    {
        _pageNo = 1;
        _totalCount = 0;
        _mailCount = 0;
        _isScrollEnd = false;
        _listItemData.Clear();
        _isRequestNewMail = false;
        _reqMailCountInboxType = MessageBoxPopup.INBOXTYPE.none;

        _RequestMailCount();
    }
    #endregion
    #region private methods
    /// <summary>
    /// For the user inbox, collect-all stays disabled once GlobalData.dailyCollectAll is set, which
    /// happens when collect-all hits the daily limit. Other inboxes always leave it enabled.
    /// </summary>
    private void ResetCollectAllBtn()
    {
        if (collectAllBtn)
        {
            if (inboxType == MessageBoxPopup.INBOXTYPE.user)
            {
                if (GlobalData.dailyCollectAll)
                    collectAllBtn.interactable = false;
                else
                    collectAllBtn.interactable = true;
            }
            else
            {
                collectAllBtn.interactable = true;
            }
        }
    }

    private void OnScrollRectScrolled(Vector2 position)
    {
        // A normalized y below 0 means the content was dragged past the bottom.
        if (position.y < 0) //스크롤이 밑으로 다 내려갔다
        {
            if (!_isScrollEnd)
            {                
                // This assumes every earlier page was full. For example, with PAGE_SIZE 100 and 37
                // mails on page 2, the estimate is 100 + 37 = 137. If the total is 250, page 3 is
                // requested; if it is 137, nothing is requested.
                int tmp = (_pageNo - 1) * PAGE_SIZE + _mailCount; //지금까지 받은 총 메일개수
                if (tmp < _totalCount) //서버에서 온 총 메일개수와 비교
                {
                    DebugLog.Warning("page request!!!!!!");
                    // Scrolling is disabled and _isScrollEnd set until the page reply re-enables
                    // both.
                    _scrollRect.enabled = false;
                    _isScrollEnd = true;
                    _pageNo++;
                    _Request();
                }
                else
                {
                    _scrollRect.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Advances the startup chain one step and sets _isRequestNewMail, so the count reply continues
    /// the chain.
    /// </summary>
    private void _RequestMailCount()
    {
        if (_reqMailCountInboxType == MessageBoxPopup.INBOXTYPE.none)
        {
            _reqMailCountInboxType = MessageBoxPopup.INBOXTYPE.user;
        }
        else if (_reqMailCountInboxType == MessageBoxPopup.INBOXTYPE.user)
        {
            _reqMailCountInboxType = MessageBoxPopup.INBOXTYPE.admin;
        }
        _isRequestNewMail = true;
        PopupManager.instance.ShowLoading(true);
        NetController.Instance.Send(LobbyPacket.MakeMessage_NewMailCount2((short)_reqMailCountInboxType));
    }

    /// <summary>
    /// Used after claims. It clears _isRequestNewMail, so the reply only hides the loading
    /// indicator and does not reload the list.
    /// </summary>
    private void _RequestMailCount(MessageBoxPopup.INBOXTYPE type)
    {
        _isRequestNewMail = false;
        PopupManager.instance.ShowLoading(true);
        NetController.Instance.Send(LobbyPacket.MakeMessage_NewMailCount2((short)type));
    }

    /// <summary>
    /// Does nothing while a page request is unanswered; the page reply handlers clear
    /// _requestMails.
    /// </summary>
    private void _Request()
    {
        if (_requestMails)
            return;

        _requestMails = true;
        if (type == MessageBoxPopup.TabType.SENT)
        {
            _Request_SentMails();
        }
        else
        {
            _Request_ReceivedMails();
        }
    }

    private void _Request_ReceivedMails()
    {
        // Trims the photo cache once it holds more than 100 photos, before more rows load photos.
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();

        PopupManager.instance.ShowLoading(true);

        NetController.Instance.Send(LobbyPacket.MakeMessage_ReceivedMails4((short)inboxType, _pageNo, PAGE_SIZE));
    }

    private void _Request_SentMails()
    {
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();

        PopupManager.instance.ShowLoading(true);

        NetController.Instance.Send(LobbyPacket.MakeMessage_SentMails(_pageNo, PAGE_SIZE));
    }

    /// <summary>
    /// Its signature matches callBackGet. The reply goes to
    /// XXP_CASINO_TakeAttachFromReceivedMail_L2C_2.
    /// </summary>
    private void _Request_TakeAttachFromReceivedMail(int index, long mailNo, long senderUserNo)
    {
        NetController.Instance.Send(LobbyPacket.MakeMessage_TakeAttachFromReceivedMail2((short)inboxType, mailNo, senderUserNo));
    }

    /// <summary>
    /// Rebuilds every row. The delegate binds row index to _listItemData[index], so list order must
    /// match row order. Cast or index errors are logged rather than thrown.
    /// </summary>
    private void SetScrollInit(int count)
    {
        if (reuseScrollRect != null)
        {
            reuseScrollRect.Clear();
            reuseScrollRect.Init(count, delegate (ReuseScrollRectItem item, int index)
            {
                try
                {
                    MessageBoxListItem scrollItem = (MessageBoxListItem)item;
                    scrollItem.Reset(_listItemData[index]);
                }
                catch (Exception e)
                {
                    DebugLog.Warning(e);
                }
            });
        }
    }

    /// <summary>
    /// Asks the server to take every attachment in this inbox. The reply goes to
    /// XXP_CASINO_GetAllOfReceivedMails_L2C_3.
    /// </summary>
    public void OnCollect()
    {
        PopupManager.instance.ShowLoading(true);
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_GetAllOfReceivedMails3((short)inboxType));
    }
    #endregion

    #region Receive
    private void XXP_CASINO_GetNewMailCount_L2C_2(IMessage message)
    {
        Utility.MakeClassLog(message, 0, null, false);
        
        // Replies to counts requested after a claim end here.
        if(_isRequestNewMail == false)
        {
            PopupManager.instance.ShowLoading(false);
            return;
        }
        
        // After the user count, the admin count is requested. After the admin count, the first
        // page is requested.
        if (_reqMailCountInboxType == MessageBoxPopup.INBOXTYPE.user)
        {
            _RequestMailCount();
        }
        else
        {
            _Request();
        }
    }

    private void XXP_CASINO_GetReceivedMails_L2C_4(IMessage message)
    {
        Utility.MakeClassLog(message, 0, null, false);

        _requestMails = false;

        XXP_CASINO_GetReceivedMails_L2C_4 msg = (XXP_CASINO_GetReceivedMails_L2C_4)message;

        // Page 1 means a fresh list, so earlier data is dropped.
        if (msg.pageNo == 1)
        {
            _listItemData.Clear();//page가 1이면 새로 받은 메세지인거임 that means you need to clear list
        }
        
        _totalCount = msg.totalCount; //총 메일개수
        _mailCount = msg.mails.Count; //넘어온 메일개수
        _SetNoMessage(_totalCount);

        for(int i=0; i< msg.mails.Count; i++)
        {
            MessageBoxListItemData data = new MessageBoxListItemData();
            // The index is global across pages. For example, page 3 with PAGE_SIZE 100 and i 5
            // gives index 205.
            int index = (int)(msg.pageNo - 1) * PAGE_SIZE + i;
            data.index = index;
            data.pageNo = msg.pageNo;
            data.mailCount = msg.mails.Count;
            data.totalCount = msg.totalCount;
            data.SetMailData(msg.mails[i]);
            data.isInbox = true;
            // Sent mails get no callback, so their get button does nothing.
            data.callBackGet = _Request_TakeAttachFromReceivedMail;
            _listItemData.Add(data);
            // Later pages append rows one at a time. Page 1 builds all rows at once below.
            if(data.pageNo != 1)
            {
                reuseScrollRect.AddItem(true);
            }
        }

        if (msg.pageNo == 1)
        {
            SetScrollInit(_listItemData.Count);
        }
        else
        {
            // Re-enables scrolling and allows the next page to be triggered.
            _scrollRect.enabled = true;
            _isScrollEnd = false;
        }
        
        PopupManager.instance.ShowLoading(false);
    }

    /// <summary>
    /// Works the same as the received-mail handler, but marks entries as not inbox and attaches no
    /// claim callback.
    /// </summary>
    private void XXP_CASINO_GetSentMails_L2C_2(IMessage message)
    {
        Utility.MakeClassLog(message, 0, null, false);

        _requestMails = false;

        XXP_CASINO_GetSentMails_L2C_2 msg = (XXP_CASINO_GetSentMails_L2C_2)message;

        if (msg.pageNo == 1)
        {
            _listItemData.Clear();
        }

        _totalCount = msg.totalCount;
        _mailCount = msg.mails.Count;
        _SetNoMessage(_totalCount);

        for (int i = 0; i < msg.mails.Count; i++)
        {
            MessageBoxListItemData data = new MessageBoxListItemData();
            int index = (int)(msg.pageNo - 1) * PAGE_SIZE + i;
            data.index = index;
            data.pageNo = msg.pageNo;
            data.totalCount = msg.totalCount;
            data.SetMailData(msg.mails[i]);
            data.mailCount = msg.mails.Count;
            data.isInbox = false;
            _listItemData.Add(data);
            if (data.pageNo != 1)
            {
                reuseScrollRect.AddItem(true);
            }
        }

        if (msg.pageNo == 1)
        {
            SetScrollInit(_listItemData.Count);                        
        }
        else
        {
            _scrollRect.enabled = true;
            _isScrollEnd = false;
        }

        PopupManager.instance.ShowLoading(false);
    }

    private void XXP_CASINO_TakeAttachFromReceivedMail_L2C_2(IMessage message)
    { //어셋가져와서 메일 받기
        XXP_CASINO_TakeAttachFromReceivedMail_L2C_2 msg = (XXP_CASINO_TakeAttachFromReceivedMail_L2C_2)message;
        DebugLog.Print("mailNo " + msg.mailNo);
        
        try
        {
            // A match needs both the mail number and the sender's user number.
            MessageBoxListItemData data = _listItemData.Find(s => s.mail.mailNo == msg.mailNo && s.mail.opponent.userNo == msg.senderUserNo); //어셋 가져온 메일UserNo와 어셋주는 유저 번호가 맞으면
            if (data != null) //그런 유저가 존재한다면
            {
                // Marked as acquired first. A chip value of -1 below reverts this.
                data.mail.aquired = true; //칩이나 다이아 수령이 됨.
                if (data.itemObject)
                {
                    data.itemObject.getBtn.enabled = true;
                }
                DebugLog.Print("msg.chip " + msg.chip);
                // -1 means the daily limit was hit. The flag is reverted, the rows are refreshed,
                // and the limit popup is shown.
                if (msg.chip == -1)
                {
                    data.mail.aquired = false;
                    reuseScrollRect.UpdateItem();
                    PopupManager.instance.OpenErrorPopup(string.Format(LanguagePack.GetMultiLingualText("MESSAGE_INBOX_GIFTLIMITS_POPUP_1"), DAILY_MAIL_LIMITED_COUNT), 0, null);

                }
                data.itemObject.SetAquired(data.mail.aquired);
                DebugLog.Print("data index " + data.index);
            }
            else
            {
                DebugLog.Warning(msg.GetName() + ", MessageBoxListItemData is null");
            }
        }
        catch (Exception e)
        {
            DebugLog.Warning(e);
        }

        // Refreshes the count without reloading the list.
        _RequestMailCount(inboxType);
    }

    private void XXP_CASINO_GetAllOfReceivedMails_L2C_3(IMessage message)
    {
        XXP_CASINO_GetAllOfReceivedMails_L2C_3 msg = (XXP_CASINO_GetAllOfReceivedMails_L2C_3)message;

        try
        {
            DebugLog.Warning(msg.GetName() + ", msg recv count = " + msg.receivedMails.Count);
            DebugLog.Warning(msg.GetName() + ", msg limit count = " + msg.limitOverMails.Count);
            DebugLog.Warning(msg.GetName() + ", msg failed count = " + msg.failedMails.Count);

            string message1 = string.Empty;
            // The limit popup appears only when nothing was received, some mails were over the
            // limit, and this is not the admin inbox. It also locks collect-all for the day.
            if (msg.receivedMails.Count == 0 && msg.limitOverMails.Count > 0 && inboxType != MessageBoxPopup.INBOXTYPE.admin)
            {
                message1 = string.Format(LanguagePack.GetMultiLingualText("MESSAGE_INBOX_GIFTLIMITS_POPUP_1"), DAILY_MAIL_LIMITED_COUNT);
                GlobalData.dailyCollectAll = true;
                ResetCollectAllBtn();
            }
            else if (msg.failedMails.Count > 0)
            {
                message1 = LanguagePack.GetMultiLingualText("MESSAGE_INBOX_ERROR_POPUP_1");
            }

            List<XXP_CASINO_MailKeys_2> mails = msg.receivedMails;
            for (int i = 0; i < mails.Count; i++)
            {
                MessageBoxListItemData data = _listItemData.Find(s => s.mail.mailNo == mails[i].mailNo && s.mail.opponent.userNo == mails[i].useNo);
                if (data != null)
                {
                    data.mail.aquired = true;
                    DebugLog.Warning(msg.GetName() + ", itemObject index = " + i + ", mn = " + mails[i].mailNo + ", nick = " + mails[i].useNo);
                    // An entry whose row isn't bound keeps acquired in its data, and Reset shows
                    // it when the row is bound.
                    if (data.itemObject != null)
                    {
                        data.itemObject.SetAquired(data.mail.aquired);
                    }
                    else
                        DebugLog.Warning("data.itemObject is null index = " + i);
                }
                else
                {
                    DebugLog.Warning(msg.GetName() + ", MessageBoxListItemData is null, index = " + i);
                }
            }

            if (!message1.Equals(string.Empty))
                PopupManager.instance.OpenErrorPopup(message1, 0, null);
        }
        catch (Exception e)
        {
            DebugLog.Warning(e);
        }
        PopupManager.instance.ShowLoading(false);
        _RequestMailCount(inboxType);
    }

    /// <summary>
    /// totalCount is unsigned, so this is the zero case. The text fades to full alpha in 0.1 s,
    /// then ShowNoMessage fades it out. StopCoroutine by name stops an earlier fade-out first.
    /// </summary>
    private void _SetNoMessage(uint totalCount)
    {
        if (totalCount <= 0)
        {
            if (!noTxt.gameObject.activeSelf)
                noTxt.gameObject.SetActive(true);

            StopCoroutine("ShowNoMessage");

            noTxt.DOFade(1f, 0.1f).OnComplete(() => StartCoroutine("ShowNoMessage"));
        }
        else
        {
            noTxt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Waits 1 s, then moves the alpha toward 0 by a deltaTime fraction each frame for up to 2 s.
    /// At the end it snaps to fully transparent, since the lerp alone doesn't reach 0.
    /// </summary>
    private IEnumerator ShowNoMessage()
    {
        yield return new WaitForSeconds(1f);
        float current = 0f;
        float duration = 2f;

        Color dest = noTxt.color;
        dest.a = 0f;
        while (current <= duration)
        {
            noTxt.color = Color.Lerp(noTxt.color, dest, Time.deltaTime);
            current += Time.deltaTime;
            if (current >= duration)
            {
                current = duration;
                noTxt.color = dest;
                break;
            }

            yield return null;
        }
    }
    #endregion

    void StartShowNoMessage()
    {
        StartCoroutine("ShowNoMessage");
    }
}
