/*
 * Runs a friends popup with a friends tab and a pending-requests tab. Each tab has a
 * ReuseScrollRect that binds recycled rows to a data list through a callback. Choosing a tab sends
 * a list request at offset 0. Server replies come back in methods named after the messages: offset
 * 0 replaces the list, and a later offset appends rows. Scrolling near the end asks for the next
 * page of getListCount rows until the received count reaches the server total. The downloading
 * property stops overlapping requests and drives the loading indicator. The request badge follows
 * the pending count, which is requested on Show, close, accept and deny. The methods at the end
 * feed locally built replies into the same handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;
using System;
using System.Collections.Generic;

public class FriendsListPopup : PopupBase
{
    /// <summary>
    /// The values match the toggle indexes checked in OnChangeToggle. SEARCH has no list request.
    /// </summary>
    public enum TabType
    {
        FRIEND,
        REQUESTS,
        SEARCH
    }

    public GameObject friendsTab;
    public GameObject requestsTab;
    public SearchFriendsTab searchTab;
    public GameObject _newRequestBadge;

    public ReuseScrollRect friendsList;
    public ReuseScrollRect requestsList;
    public Scrollbar friendsListScrollbar;
    public Scrollbar requestsListSlider;

    public FriendsListItem friendsListItem;
    public RequestFriendListItem requestsListItem;
    /// <summary>
    /// A row sets this when it sends a gift, so the gift reply refreshes that row.
    /// </summary>
    public FriendsListItem giftSentFriendsListItem;

    public Text noFriendsText;
    public Text noRequestsText;

    public GameObject inviteButton;
    public Text inviteButtonText;

    /// <summary>
    /// Number of rows received so far. The next page request uses it as its offset.
    /// </summary>
    protected uint _friendsListOffset = 0;
    protected uint _requestsListOffset = 0;

    protected List<XXP_CASINO_Person_2> _friendsDataList = new List<XXP_CASINO_Person_2>();
    protected List<XXP_CASINO_Person_2> _requestsDataList = new List<XXP_CASINO_Person_2>();

    /// <summary>
    /// Backing field for the downloading property.
    /// </summary>
    private bool _downloading = false;
    /// <summary>
    /// Page size sent as count in each list request.
    /// </summary>
    public uint getListCount = 30;
    /// <summary>
    /// Set when the last page has arrived. Both tabs share it, and each reset clears it.
    /// </summary>
    private bool _isLast = false;

    void Start()
    {
        // The lists are empty at this point, so both scroll views start with zero rows.
        SetFriendsScrollInit(_friendsDataList.Count);
        SetRequestsScrollInit(_requestsDataList.Count);
    }

    public void SetFriendsScrollInit(int count)
    {
        friendsList.Clear();
        // The callback binds a recycled row to the entry at its index, so _friendsDataList must
        // hold at least count entries.
        friendsList.Init(count, (item, index) => 
        {
            FriendsListItem itm = (FriendsListItem)item;
            itm.Reset(_friendsDataList[index], this);
        });
    }

    public void SetRequestsScrollInit(int count)
    {
        requestsList.Clear();
        requestsList.Init(count, (item, index) =>
        {
            RequestFriendListItem itm = (RequestFriendListItem)item;
            itm.Reset(_requestsDataList[index], this);
        });
    }

    public override void Show()
    {
        base.Show();

        // 인원수를 업데이트한다
        XXP_CASINO_GetFriendProposedFromCount_C2L_1 msg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
        NetController.Instance.Send(msg);

        SelectToggle((int)TabType.FRIEND);
    }

    public override void OnClose()
    {
        base.OnClose();

        // 인원수를 업데이트한다
        XXP_CASINO_GetFriendProposedFromCount_C2L_1 msg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
        NetController.Instance.Send(msg);

        // The GameObject is deactivated after base.OnClose, and any loading indicator left by an
        // unanswered request is hidden.
        gameObject.SetActive(false);
        PopupManager.instance.ShowLoading(false);
    }

    private void SendGetFriendsList(uint offset = 0)
    {
        // Setting the property also shows the loading indicator. The reply handler clears it.
        downloading = true;
        XXP_CASINO_GetFriendList_C2L_2 msg = new XXP_CASINO_GetFriendList_C2L_2();
        msg.count = getListCount;
        msg.offset = offset;
        NetController.Instance.Send(msg);

        // Past 100 cached photos, unused ones are unloaded before the new page brings more.
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();

        // The no-friends text is hidden while the request is pending. The reply shows it again
        // only for an empty first page.
        noFriendsText.gameObject.SetActive(false); // 최초 리스트 갱신하는 동안 보여 줄 로딩 텍스트 비활성화
    }

    private void SendGetRequestsList(uint offset = 0)
    {
        downloading = true;
        XXP_CASINO_GetFriendProposedFromList_C2L_2 msg = new XXP_CASINO_GetFriendProposedFromList_C2L_2();
        msg.count = getListCount;
        msg.offset = offset;
        NetController.Instance.Send(msg);

        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();

        noRequestsText.gameObject.SetActive(false); // 최초 리스트 갱신하는 동안 보여 줄 로딩 텍스트 비활성화
    }

    public void OnClickFriendsTab()
    {
        OnFriendsTab();

        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();
    }

    public override void OnChangeToggle(bool inOn)
    {
        base.OnChangeToggle(inOn);

        if (inOn)
        {
            // Only a toggle being switched on loads data. Switching off does nothing here.
            if (_selectedToggleIndex == (int)TabType.FRIEND)
            {
                OnClickFriendsTab();
            }
            else if (_selectedToggleIndex == (int)TabType.REQUESTS)
            {
                OnClickRequestsTab();
            }
        }
    }

    private void OnFriendsTab()
    {
        SendGetFriendsList(0);
    }

    public void OnClickRequestsTab()
    {
        OnRequestsTab();

        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();
    }

    private void OnRequestsTab()
    {
        SendGetRequestsList(0);
    }

    public void OnClickSearchTab()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        if (searchTab.gameObject.activeSelf)
            return;

        // The photo cache is trimmed only when the search tab was not already showing.
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();
    }


    public void OnClickInviteFriends()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        ToastAnalyticsController.TraceEvent("INVITE", "MYFRIEND_INVITE");
        PopupManager.instance.OpenPopup(PopupType.InvitePopup);
    }

    void XXP_CASINO_SendGiftFriend_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_SendGiftFriend_L2C_1 msg = (XXP_CASINO_SendGiftFriend_L2C_1)message;
        // A non-zero result shows an error and leaves the row in its loading state.
        if (msg.result != 0)
        {
            PopupManager.instance.OpenErrorPopup("Failed to send this gift. Please try again", msg.result);
            return;
        }

        // The reply is matched to a loaded friend by user number. A friend who is not in the list
        // is ignored.
        XXP_CASINO_Person_2 user = _friendsDataList.Find(o => o.userNo == msg.recipientUserNo);
        if (user == null)
            return;

        user.lastGiftSentYmdt = msg.lastGiftSentYmdt;
        // The stored row is reset with the new send time, which restarts its countdown.
        giftSentFriendsListItem.Reset(user, this);
    }

    void XXP_CASINO_AcceptFriend_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetFriendProposedFromCount_C2L_1 msg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
        NetController.Instance.Send(msg);
    }

    void XXP_CASINO_DenyFriend_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetFriendProposedFromCount_C2L_1 msg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
        NetController.Instance.Send(msg);
    }

    public void RemoveRequestListItem(XXP_CASINO_Person_2 data)
    {
        float prevScroll = requestsListSlider.value;
        DebugLog.Warning("prevScroll = " + prevScroll);

        // The offset drops only when the item was really in the list. With 30 rows received and
        // one accepted, the next page request starts at 29.
        if (_requestsDataList.Remove(data))
            _requestsListOffset--;

        // The scroll position is read before the list is rebuilt and restored afterwards, so the
        // view stays near where it was.
        float curScroll = requestsListSlider.value;

        requestsList.Clear();
        SetRequestsScrollInit(_requestsDataList.Count);

        requestsList.GetComponent<ScrollRect>().verticalNormalizedPosition = curScroll;
        requestsListSlider.value = curScroll;
    }

    void ResetFriendsList()
    {
        friendsList.Clear();
        _friendsDataList.Clear();
        _friendsListOffset = 0;
        _isLast = false;
    }

    void ResetRequestsList()
    {
        requestsList.Clear();
        _requestsDataList.Clear();
        _requestsListOffset = 0;
        _isLast = false;
    }

    public bool downloading
    {
        get { return this._downloading; }
        // Every change also shows or hides the loading indicator through PopupManager.
        set
        {
            this._downloading = value;
            PopupManager.instance.ShowLoading(value);
        }
    }

    public void OnFriendsListScroll()
    {
        // A scrollbar value below 0.25 counts as near the end. Example: at 0.2, with no request
        // pending and more rows left, the page at the current offset is requested.
        if(friendsListScrollbar.value < 0.25 && downloading == false && _isLast == false)
        {
            SendGetFriendsList(_friendsListOffset);
            downloading = true;
        }
    }

    public void OnRequestsListScroll()
    {
        if (requestsListSlider.value < 0.25 && downloading == false && _isLast == false)
        {
            SendGetRequestsList(_requestsListOffset);
            downloading = true;
        }
    }

    // 이하 서버 메세지 처리

    void XXP_CASINO_GetFriendList_L2C_2(XDR.IMessage message)
    {
        PopupManager.instance.ShowLoading(false);

        XXP_CASINO_GetFriendList_L2C_2 msg = (XXP_CASINO_GetFriendList_L2C_2)message;

        // 항목 추가가 아닌 처음부터 새로 가져오는 것일 경우
        if (msg.offset == 0)
        {
            // A first page clears the old rows, the data and the offset before the new data is
            // taken.
            ResetFriendsList();

            if (msg.users.Count != 0)
            {
                // The message's own list becomes the backing list, so later pages are appended to
                // it.
                _friendsDataList = msg.users;
                SetFriendsScrollInit(msg.users.Count);
            }
            else
            {
                // An empty first page shows the no-friends text and marks the list as finished.
                noFriendsText.gameObject.SetActive(true);
                _isLast = true;
                return;
            }
        }
        else
        {
            // Later pages are appended, and one row is added to the scroll view for each received
            // user.
            _friendsDataList.AddRange(msg.users);
            for (int i = 0; i < msg.users.Count; ++i)
                friendsList.AddItem(true); // 중간에 하나씩 추가
        }
        _friendsListOffset += (uint)msg.users.Count;

        // Example: with a total of 45 and a page size of 30, the first page sets the offset to 30.
        // The second page adds 15 to reach 45 and sets _isLast.
        if (_friendsListOffset >= msg.totalCount) // 가져올 도전자 리스트 마지막 도달 시 더 이상 요청 X
            _isLast = true;

        downloading = false;

    }

    void XXP_CASINO_GetFriendProposedFromList_L2C_2(XDR.IMessage message)
    {
        PopupManager.instance.ShowLoading(false);

        XXP_CASINO_GetFriendProposedFromList_L2C_2 msg = (XXP_CASINO_GetFriendProposedFromList_L2C_2)message;

        // 항목 추가가 아닌 처음부터 새로 가져오는 것일 경우
        if (msg.offset == 0)
        {
            ResetRequestsList();

            if (msg.users.Count != 0)
            {
                _requestsDataList = msg.users;
                SetRequestsScrollInit(msg.users.Count);
            }
            else
            {
                // Same empty-page handling as the friends list, with the no-requests text.
                noRequestsText.gameObject.SetActive(true);
                _isLast = true;
                return;
            }
        }
        else
        {
            _requestsDataList.AddRange(msg.users);
            for (int i = 0; i < msg.users.Count; ++i)
                requestsList.AddItem(true); // 중간에 하나씩 추가
        }
        // The next offset counts rows received; rows removed by accept or reject are subtracted
        // in RemoveRequestListItem.
        _requestsListOffset += (uint)msg.users.Count;

        if (_requestsListOffset >= msg.totalCount) // 가져올 도전자 리스트 마지막 도달 시 더 이상 요청 X
            _isLast = true;

        downloading = false;
    }

    void XXP_CASINO_GetFriendProposedFromCount_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetFriendProposedFromCount_L2C_1 msg = (XXP_CASINO_GetFriendProposedFromCount_L2C_1)message;
        // The badge shows while the server reports at least one pending request.
        if (msg.count > 0)
        {
            _newRequestBadge.SetActive(true);
        }
        else
        {
            _newRequestBadge.SetActive(false);
        }
    }

    void XXP_CASINO_FindUser_L2C_2(XDR.IMessage message)
    {
        searchTab.OnGetSearchResult(message as XXP_CASINO_FindUser_L2C_2);
    }
    
    void XXP_CASINO_DismissFriend_L2C_1(XDR.IMessage message)
    {
        // A dismissal reloads the friends list from the start only while the friends tab is
        // active.
        if (friendsTab.gameObject.activeSelf)
            SendGetFriendsList(0);
    }


    // 더미 테스트용

    public void OnClickGetFriendsList1()
    {
        // Builds ten online users numbered 0 to 9 at offset 0 and passes them to the reply handler
        // as a first page. OnClickGetFriendsList2 builds the same list.
        XXP_CASINO_GetFriendList_L2C_2 msg = new XXP_CASINO_GetFriendList_L2C_2();
        msg.totalCount = 30;
        msg.offset = 0;
        for (int i = 0; i < 10; i++)
        {
            XXP_CASINO_Person_2 person = new XXP_CASINO_Person_2();
            person.userNo = msg.offset + (uint)i;
            person.isGuest = false;
            person.nickName = (person.userNo + 0).ToString();
            person.statusMessage = "";
            person.photoURL = "";
            person.lastLoginDate = 0;
            person.isOnLine = true;
            person.countryCode = "";
            // The send time is set to now, so these rows start out waiting for giftInterval.
            person.lastGiftSentYmdt = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            msg.users.Add(person);
        }
        this.XXP_CASINO_GetFriendList_L2C_2(msg);
    }

    public void OnClickGetFriendsList2()
    {
        XXP_CASINO_GetFriendList_L2C_2 msg = new XXP_CASINO_GetFriendList_L2C_2();
        msg.totalCount = 30;
        msg.offset = 0;
        for (int i = 0; i < 10; i++)
        {
            XXP_CASINO_Person_2 person = new XXP_CASINO_Person_2();
            person.userNo = msg.offset + (uint)i;
            person.isGuest = false;
            person.nickName = (person.userNo + 0).ToString();
            person.statusMessage = "";
            person.photoURL = "";
            person.lastLoginDate = 0;
            person.isOnLine = true;
            person.countryCode = "";
            person.lastGiftSentYmdt = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            msg.users.Add(person);
        }
        this.XXP_CASINO_GetFriendList_L2C_2(msg);
    }

    public void OnClickAddRequest()
    {
        // Builds ten request users at offset 0 for the request reply handler. No gift time is set
        // on them.
        XXP_CASINO_GetFriendProposedFromList_L2C_2 msg = new XXP_CASINO_GetFriendProposedFromList_L2C_2();
        msg.totalCount = 30;
        msg.offset = 0;
        for (int i = 0; i < 10; i++)
        {
            XXP_CASINO_Person_2 person = new XXP_CASINO_Person_2();
            person.userNo = msg.offset + (uint)i;
            person.isGuest = false;
            person.nickName = (person.userNo + 0).ToString();
            person.statusMessage = "";
            person.photoURL = "";
            person.lastLoginDate = 0;
            person.isOnLine = true;
            person.countryCode = "";
            msg.users.Add(person);
        }
        this.XXP_CASINO_GetFriendProposedFromList_L2C_2(msg);
    }

    public void OnClickRevmoeRequest()
    {
        // Removes the last request, which needs at least one request in the list.
        RemoveRequestListItem(_requestsDataList[_requestsDataList.Count - 1]);
    }

    public void OnClickTestScroll()
    {
        // Moves the requests scrollbar to 0, below the 0.25 threshold used by
        // OnRequestsListScroll.
        requestsListSlider.value = 0f;
    }
}
