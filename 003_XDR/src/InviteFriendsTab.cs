/*
 * Lists invitable friends fetched page by page through FB.API, lets the user select them, and
 * sends invites with FB.AppRequest. ShowTab clears the list and asks for the first page. Each
 * callback appends friends not in GlobalData.InvitedIdList to _dataList, stores the paging cursor
 * in _nextToken and rebuilds the two-per-row scroll list. Scrolling near the end, or deleting
 * invited rows, requests the next page with that cursor. After a successful invite, the recipient
 * count goes to the server, the selected ids are recorded as invited and their rows are removed;
 * InvitePopup passes the server's reply to ShowResultPopup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook;
using Facebook.Unity;
using System;

public class InviteFriendsTab : MonoBehaviour
{
    /// <summary>
    /// Single live instance, used by the item cells to update selectedCount.
    /// </summary>
    static InviteFriendsTab _instance = null;
    public static InviteFriendsTab instance { get { return _instance; } }

    public ReuseScrollRect scrollList;
    public Scrollbar scrollbar;
    public Toggle selectAll;
    public Button inviteButton;

    public Text bonusText;
    public Text bonusLimitText;
    public Text noFriendsText;

    public GameObject resultPopup;
    public Text resultTitleText;
    public Text resultContentsText;
    public Text resultButtonText;

    List<FriendItemData> _dataList = new List<FriendItemData>();
    /// <summary>
    /// First-page query; later pages append &amp;after= with the cursor held in _nextToken.
    /// </summary>
    string _defaultQuery = "/me/invitable_friends?limit=30";
    /// <summary>
    /// Cursor for the next page; empty means no further page is known, which stops scroll paging.
    /// </summary>
    string _nextToken = string.Empty;

    /// <summary>
    /// First visible row, saved before a next-page request so SetItems can scroll back to it after
    /// the rebuild.
    /// </summary>
    int currentIdx = 0;

    int _selectedCount = 0;
    public int selectedCount 
    {
        get { return _selectedCount; }
        // Every change also updates the invite button, which is usable only while at least one
        // friend is selected.
        set
        {
            _selectedCount = value;
            inviteButton.interactable = _selectedCount > 0;
        }
    }

    /// <summary>
    /// True from sending an FB.API request until its callback ends, so scrolling does not issue
    /// overlapping page requests.
    /// </summary>
    bool _isDownloading = false;
    
    void Awake()
    {
        // A second instance destroys its own object and leaves the first one registered.
        if(_instance != null)
        {
            DebugLog.Warning("InviteFriendsTab is already created!");
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
    }

    void Start()
    {
        scrollbar.onValueChanged.AddListener(OnScrollValueChanged);
        selectAll.onValueChanged.AddListener(OnClickSelectAll);
        bonusText.text = string.Format(LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_COPY_1"), Utility.MoneyToString(GlobalData.FBInviteReward));
        // The cap shown is the reward times the maximum invite count; a reward of 1000 with a
        // maximum of 50 gives 50000 before MoneyToString formats it.
        bonusLimitText.text = LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_COPY_2") + Utility.MoneyToString(GlobalData.FBInviteReward * GlobalData.FBMaxInviteCount);
        resultPopup.SetActive(false);
        inviteButton.interactable = false;
    }

    public void ShowTab()
    {
        // Resets the selection and the data before the first-page request, so reopening the tab
        // starts from an empty list.
        selectAll.isOn = false;
        selectedCount = 0;
        _dataList.Clear();
        RequestFriendsList();
    }

    private void RequestFriendsList(string query = "")
    {
        // An empty query means a fresh first-page request, so the cursor is dropped as well.
        if (string.IsNullOrEmpty(query))
        {
            query = _defaultQuery;
            _nextToken = string.Empty;
        }

        noFriendsText.gameObject.SetActive(false);

        DebugLog.Print("RequestFriendsList : " + query);
        if (FB.IsInitialized)
        {
            FB.API(query, HttpMethod.GET, GetFriendsListCallBack);
            _isDownloading = true;
            PopupManager.instance.ShowLoading(true);
        }
        else
        {
            // When the SDK is not initialized yet, the same request is issued from the Init
            // completion callback.
            FB.Init(delegate ()
            {
                DebugLog.Print("FB.Init() Completed Again!");
                FB.API(query, HttpMethod.GET, GetFriendsListCallBack);
                _isDownloading = true;
                PopupManager.instance.ShowLoading(true);
            }, null);
        }
    }

    void RequestNextFriendsList()
    {
        // Remembers the first visible row so the rebuilt list returns to it when the next page
        // arrives.
        currentIdx = scrollList.getStartIdx();

        if (!string.IsNullOrEmpty(_nextToken))
        {
            RequestFriendsList(_defaultQuery + "&after=" + _nextToken);
        }
    }

    void SetItems()
    {
        // With no data, only the empty-list label is shown and the existing rows are left as they
        // are.
        if(_dataList.Count == 0)
        {
            DebugLog.Warning("SetItems : data is empty.");
            noFriendsText.gameObject.SetActive(true);
            return;
        }
        noFriendsText.gameObject.SetActive(false);
        scrollList.Clear();
        // The row count is the entry count divided by two, rounded up: 5 entries give 2 + 1 = 3
        // rows, and row 2 pairs entry 4 with null.
        scrollList.Init(((_dataList.Count % 2) == 0) ? _dataList.Count / 2 : (_dataList.Count / 2) + 1, (ReuseScrollRectItem item, int index) =>
        {
            // Row index maps to entries index*2 and index*2+1; rows past the data are left
            // untouched.
            if(_dataList.Count > index * 2)
            {
                var inviteItem = item as InviteFriendItem;
                if(_dataList.Count > (index * 2 + 1))
                {
                    inviteItem.Reset(index, _dataList[index*2], _dataList[index*2+1]);
                }
                else
                {
                    inviteItem.Reset(index, _dataList[index*2], null);
                }
            }
        });
        // Restores the row saved in currentIdx, then rebinds the visible rows.
        scrollList.MoveTo(currentIdx, true);
        scrollList.UpdateItem();
    }

    void DeleteSelectedItems()
    {
        // Called from AppRequestCallback once an invite went out, so every selected friend here
        // has just been invited.
        _dataList.RemoveAll(t => t.selected == true);
        selectedCount = 0;
        // If select-all was on, turning it off fires OnClickSelectAll(false), which clears the
        // remaining flags and refreshes the rows.
        selectAll.isOn = false;
        if(_dataList.Count == 0)
        {
            scrollList.Clear();
        }
        else
        {
            SetItems();
            // With fewer than 20 friends left, the next page is fetched to refill the list,
            // provided a cursor exists.
            if(_dataList.Count < 20)
            {
                RequestNextFriendsList();
            }
        }
    }

    void OnScrollValueChanged(float value)
    {
        // Fetches the next page once the scrollbar passes 0.8, no page request is pending and a
        // cursor exists.
        if (value > 0.8f && !_isDownloading && !string.IsNullOrEmpty(_nextToken))
        {
            RequestNextFriendsList();
        }
    }

    void ShowResultErrorPopup(string error = "")
    {
        resultTitleText.text = LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_POP_ALERT");
        resultContentsText.text = error;
        resultButtonText.text = LanguagePack.GetMultiLingualText("POP_EDIT_OK");
        resultPopup.SetActive(true);
    }

    public void ShowResultPopup(int count, long rewards)
    {
        // A zero count from the server shows the limit message instead of a reward.
        if(count == 0)
        {
            resultContentsText.text = LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_POP_LIMIT");
            resultButtonText.text = LanguagePack.GetMultiLingualText("POP_EDIT_OK");
        }
        else
        {
            resultContentsText.text = string.Format(LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_POP_BONUS"), Utility.MoneyToString(rewards));
            resultButtonText.text = LanguagePack.GetMultiLingualText("POP_DAILY_COLLECT");
        }
        resultTitleText.text = LanguagePack.GetMultiLingualText("INVITE_INVITEFRIENDS_POP_COPY");
        resultPopup.SetActive(true);
    }

    public void GetFriendsListCallBack(IGraphResult result)
    {
        DebugLog.Print("FB.API Result(Invite Friends) : " + result.RawResult);

        // 매번 메모리 차지 막을 목적으로 100개이상 아바타 저장시 언로드.
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();
        try
        {
            if (string.IsNullOrEmpty(result.Error))
            {
                // Parses the raw JSON; a missing key or a value of the wrong shape throws and
                // lands in the catch block below, which logs it.
                var respond = Facebook.MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>;
                var allFriends = respond["data"] as List<object>;
                if(allFriends.Count != 0)
                {
                    foreach(var data in allFriends) {
                        // Find returns null when the id is not in InvitedIdList, so only friends
                        // not yet invited are added below.
                        var friendInfo = data as Dictionary<string, object>;
                        // 이미 초대한 사람인지 확인한다.
                        if (string.IsNullOrEmpty(GlobalData.InvitedIdList.Find(t => t == (string)friendInfo["id"])))
                        {
                            // The photo URL sits at picture.data.url in each friend object.
                            var pictureData = friendInfo["picture"] as Dictionary<string, object>;
                            var pictureInfo = pictureData["data"];
                            var friendData = new FriendItemData();
                            friendData.id = (string)friendInfo["id"];
                            friendData.name = (string)friendInfo["name"];
                            friendData.photoURL = (string)((Dictionary<string, object>)pictureInfo)["url"];
                            // Entries are appended, so pages accumulate until ShowTab clears the
                            // list.
                            _dataList.Add(friendData);
                        }
                        else
                        {
                            DebugLog.Warning("Already invited id : " + (string)friendInfo["id"]);
                        }
                    }

                    // 항목이 더 있다면 next 데이터를 저장한다.
                    if (respond.ContainsKey("paging"))
                    {
                        // _nextToken keeps its old value when the response has no paging section;
                        // when paging has no next link, it is emptied, which ends paging.
                        var paging = respond["paging"] as Dictionary<string, object>;
                        if (paging.ContainsKey("next"))
                        {
                            var cursors = paging["cursors"] as Dictionary<string, object>;
                            _nextToken = (string)cursors["after"];
                            DebugLog.Print("nextToken : " + _nextToken);
                        }
                        else
                        {
                            _nextToken = string.Empty;
                        }
                    }

                    // Rebuilds the whole scroll list from all pages loaded so far.
                    SetItems();
                }
                else
                {
                    DebugLog.Print("FB.API - invitable_friends count is 0");
                    // An empty page only shows the no-friends label; the list is not rebuilt.
                    noFriendsText.gameObject.SetActive(true);
                }
            }
            else
            {
                DebugLog.Warning("FB.API error - invitable_friends : " + result.Error);
                // The SDK error text becomes the popup's content.
                ShowResultErrorPopup(result.Error);
            }
        }
        catch (Exception e)
        {
            DebugLog.Warning("Exception on GetFriendsListCallBack : " + e.ToString());
            _isDownloading = false;
            PopupManager.instance.ShowLoading(false);
        }

        // Runs after both the normal path and the catch block, so the pending flag and the loading
        // indicator are cleared in either case.
        _isDownloading = false;
        PopupManager.instance.ShowLoading(false);
    }

    void AppRequestCallback(IAppRequestResult response)
    {
        DebugLog.Print("FB.AppRequest Result(Invite Friends) : " + response.RawResult);

        var respond = Facebook.MiniJSON.Json.Deserialize(response.RawResult) as Dictionary<string, object>;
        try
        {
            // Only a response holding both a request id and a recipient list counts as sent;
            // otherwise only the loading indicator is hidden.
            if(respond.ContainsKey("request") && respond.ContainsKey("to"))
            {
                var sendList = respond["to"] as List<object>;
                if(sendList.Count != 0)
                {
                    XXP_CASINO_InviteFacebookFriends_C2L_1 msg = new XXP_CASINO_InviteFacebookFriends_C2L_1();
                    // The server gets only how many friends were invited, not their ids; its reply
                    // reaches ShowResultPopup through InvitePopup.
                    msg.friendCount = sendList.Count;
                    NetController.Instance.Send(msg);
                    
                    // Records the selected ids as invited before DeleteSelectedItems removes them,
                    // so later pages skip these friends and later invites exclude them.
                    GlobalData.InvitedIdList.AddRange(_dataList.FindAll(t => t.selected).ConvertAll(t => t.id));
                    DeleteSelectedItems();
                }
                else
                {
                    DebugLog.Warning("[InviteFriendsTab] FB.AppRequest - count is 0!");
                    ShowResultErrorPopup();
                }
            }
        }
        catch (Exception e)
        {
            DebugLog.Warning("Exception on AppRequestCallback : " + e.ToString());
            PopupManager.instance.ShowLoading(false);
        }

        PopupManager.instance.ShowLoading(false);
    }
    
    public void OnClickSelectAll(bool tf)
    {
        // Changes the data and the count. UpdateItem rebinds the visible cells, whose toggles
        // leave selectedCount alone.
        foreach(var data in _dataList)
        {
            data.selected = tf;
        }
        // Everything loaded is now selected, so the count equals the list size; for example, 42
        // loaded friends give 42.
        selectedCount = tf ? _dataList.Count : 0;
        scrollList.UpdateItem();
    }
    public void OnClickInvite()
    {
        // Collects the ids ticked across all loaded pages, not only the visible rows.
        List<string> selectedIds = new List<string>();
        foreach(var data in _dataList)
        {
            if(data.selected)
            {
                selectedIds.Add(data.id);
            }
        }
        if (selectedIds.Count == 0)
            return;

        // Selected ids go as recipients and the already-invited ids as the excludeIds argument;
        // the loading indicator stays shown until AppRequestCallback hides it.
        FB.AppRequest("Come play this great Casino!", selectedIds.ToArray(), null, GlobalData.InvitedIdList.ToArray(), 0, "", "", AppRequestCallback);
        PopupManager.instance.ShowLoading(true);
    }

    public void OnClickCloseResultPopup()
    {
        resultPopup.SetActive(false);
    }

    int testCount = 15;
    public void Test1()
    {
        // Appends testCount entries that have no id and the photo URL "Test", then rebuilds the
        // list.
        for (int i = 0; i < testCount; i++)
        {
            FriendItemData testData = new FriendItemData();
            testData.name = i.ToString();
            testData.photoURL = "Test";
            _dataList.Add(testData);
        }
        SetItems();
    }

    public void Test2()
    {
        for (int i = 0; i < testCount; i++)
        {
            FriendItemData testData = new FriendItemData();
            testData.name = (i+testCount).ToString();
            testData.photoURL = "Test";
            _dataList.Add(testData);
        }
        // Saves the scroll position as RequestNextFriendsList does, so the rebuilt list keeps its
        // place after the extra entries are added.
        currentIdx = scrollList.getStartIdx();
        SetItems();
    }

    public void Test3()
    {

    }

    public void Test4()
    {

    }

    public void Test5()
    {

    }
}
