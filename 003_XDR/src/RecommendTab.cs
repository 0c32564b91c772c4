using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;
using XDR;

/// <summary>
/// Suggests friends from the server, global or filtered by the player's country, shown two per
/// scroll row.
/// </summary>
public class RecommendTab : MonoBehaviour
{
    #region UI Components

    public ReuseScrollRect friendsList;
    public Scrollbar scrollbar;
    public Text noFriendsText;

    #endregion

    #region private properties

    /// <summary>
    /// 등록된 소셜 유저의 리스트
    /// </summary>
    private List<FriendItemData> _dataList = new List<FriendItemData>();

    /// <summary>
    /// 서버에 추가적인 유저 목록을 요청한 상태인지 나타내는 플래그
    /// </summary>
    private bool _isDownloading = false;
    public Toggle globalButton;
    public Toggle countryButton;
    public Text countryText;

    #endregion

    #region public methods

    // Use this for initialization
    void Start()
    {
        // 스크롤뷰의 스크롤 변화에 맞춰 OnScrollValueChanged를 호출하도록 이벤트 리스너 추가
        scrollbar.onValueChanged.AddListener(OnScrollValueChanged);
        globalButton.onValueChanged.AddListener(OnClickGlobal);
        countryButton.onValueChanged.AddListener(OnClickCountry);
        // "ZZ", "zz" or an empty code means no usable country, so the country filter toggle is
        // hidden and only global suggestions remain.
        if (GlobalData.CountryCode == "ZZ" || GlobalData.CountryCode == string.Empty || GlobalData.CountryCode == "zz")
        {
            countryButton.gameObject.SetActive(false);
        }
        else
        {
            countryText.text = LanguagePack.GetMultiLingualText("REWARDS_POPUP_FILLING_COUNTRY") + "(" + GlobalData.CountryCode + ")";
            countryButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Order matters: setting isOn fires OnClickGlobal if the value changes, which sends the global
    /// request; otherwise a single global request is sent here afterwards.
    /// </summary>
    public void ShowTab()
    {
        ClearList();
        _isDownloading = false;
        globalButton.isOn = true;
        countryButton.isOn = false;
        globalButton.interactable = false;
        countryButton.interactable = true;
        if (!_isDownloading)
            RequestFriendsList();
    }

    public void OnDisable()
    {
    }

    public void OnRecommendList(XXP_CASINO_GetFriendRecommendList_L2C_1 message)
    {
        // Replies that arrive after the tab was hidden are dropped, after the loading indicator and
        // download flag are reset.
        if (!gameObject.activeSelf)
        {
            _isDownloading = false;
            PopupManager.instance.ShowLoading(false);
            return;
        }

        // Frees cached photos once more than 100 are held, before new profile photos start
        // loading.
        if (PhotoScript.CachedPhotoCount() > 100)
            PhotoScript.UnloadUnusedPhoto();

        foreach (XXP_CASINO_GetProfile_L2C_2 person in message.recommendList)
        {
            // List<long>.Find returns 0 when nothing matches, so this keeps only users not already
            // added; it relies on no real user number being 0.
            if (GlobalData.AddedSNOList.Find(t => t == person.userNo) == 0)
            {
                FriendItemData item = new FriendItemData();
                item.name = person.nickName;
                item.photoURL = person.photoURL;
                item.sno = person.userNo;

                _dataList.Add(item);
            }
        }

        // Items are appended to whatever is already in _dataList, so the caller must clear it
        // first to avoid duplicates.
        if (_dataList.Count != 0)
        {
            SetItems();
            noFriendsText.gameObject.SetActive(false);
        }
        else
            noFriendsText.gameObject.SetActive(true);

        _isDownloading = false;
        PopupManager.instance.ShowLoading(false);
    }

    #endregion

    #region private methods

    /// <summary>
    /// 이미 추가된 유저를 제외한 유저의 리스트를 서버에 요청
    /// </summary>
    public void RequestFriendsList()
    {
        XXP_CASINO_GetFriendRecommendList_C2L_1 packet = new XXP_CASINO_GetFriendRecommendList_C2L_1();
        // A random offset from 0 to 269 with 30 per request gives a different window of
        // suggestions on each request.
        packet.offset = UnityEngine.Random.Range(0, 270);
        packet.count = 30;
        // An empty country code asks for worldwide suggestions.
        packet.countryCode = globalButton.isOn ? string.Empty : GlobalData.CountryCode;
        DebugLog.Print("RequestFriendsList - Country Code : " + packet.countryCode + ", offset : " + packet.offset);
        NetController.Instance.Send(packet);
        _isDownloading = true;
        PopupManager.instance.ShowLoading(true);
    }

    // set list on the scroll view
    private void SetItems()
    {
        // 스크롤뷰 초기화
        friendsList.Clear();
        // 한 줄에 2개? / 그럼 박스 한개의 크기에 맞춰 줄의 개수만큼으로
        friendsList.Init(_dataList.Count % 2 == 0 ? _dataList.Count / 2 : _dataList.Count / 2 + 1, delegate (ReuseScrollRectItem item, int index)
        {
            // Row index maps to items index*2 and index*2+1; e.g. 5 items give rows 0..2, and row
            // 2 shows item 4 with an empty second slot.
            RecommendFriendItem casted = (RecommendFriendItem)item;
            if (_dataList.Count > index * 2 + 1)
                casted.Reset(index, _dataList[index * 2], _dataList[index * 2 + 1]);
            else
                casted.Reset(index, _dataList[index * 2], null);
        });
    }

    // 스크롤뷰의 스크롤 변화에 맞춰 호출되는 메소드 
    private void OnScrollValueChanged(float value)
    {
        // 스크롤이 얼마나 내려갔는지의 값, 80% 이상 내려갔다면 리스트의 끝. 이 메소드는 스크롤바가 움직일 때마다 호출된다.
        if (value > 0.8f && !_isDownloading)
        {
        }
    }

    private void ClearList()
    {
        friendsList.Clear();
        _dataList.Clear();
        noFriendsText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the toggle turned on reacts; the switched-on toggle is made non-interactive so it can't
    /// be turned off again by a click.
    /// </summary>
    public void OnClickGlobal(bool tf)
    {
        if (tf)
        {
            globalButton.interactable = false;
            countryButton.interactable = true;
            ClearList();
            RequestFriendsList();
        }
    }

    /// <summary>
    /// Same pattern as OnClickGlobal, with the roles of the two toggles swapped.
    /// </summary>
    public void OnClickCountry(bool tf)
    {
        if (tf)
        {
            countryButton.interactable = false;
            globalButton.interactable = true;
            ClearList();
            RequestFriendsList();
        }
    }

    //Test methods
    public void Test1()
    {
    }

    public void Test2()
    {
    }

    public void Test3()
    {
    }

    public void Test4()
    {
        for(int i = 0; i < 30; i++)
        {
            FriendItemData item = new FriendItemData();
            item.name = i.ToString();
            item.photoURL = "Test";
            _dataList.Add(item);
        }
        SetItems();
    }

    public void Test5()
    {
        for (int i = 0; i < 30; i++)
        {
            FriendItemData item = new FriendItemData();
            item.name = (i + 30).ToString();
            item.photoURL = "Test";
            _dataList.Add(item);
        }
        SetItems();
    }

    #endregion
}
