/*
 * Shows one leaderboard tab as a recycled scroll list. The tab's type picks a factor and a period
 * from fixed tables, and combobox choices change the factor or the past/friends flags before
 * requesting again. _Request clears the list and inserts a placeholder row for the local user at
 * index 0. It then sends either a global request (the user's surrounding rank plus one page) or a
 * friends request. Response handlers append rows after the placeholder, refresh row 0 when the
 * local user's rank appears, rebuild the scroll view and clear _isRequest, which blocks
 * overlapping requests until then.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class RankingList : MonoBehaviour
{
    /// <summary>
    /// Used as a row index into _periods and _factors, so its integer value must be 0 to 4.
    /// </summary>
    public RankingPopup.TabType type;

    public ReuseScrollRect reuseScrollRect;

    public Text descTxt;

    /// <summary>
    /// Page size sent with each ranking request, and also the cached-photo count above which unused
    /// photos are unloaded.
    /// </summary>
    private const int PAGE_SIZE = 100;


    /// <summary>
    /// Row model behind the scroll view; once _Request has run, entry 0 is the local user's row.
    /// </summary>
    private List<RankingListItemData> _listItemData = new List<RankingListItemData>();
    private char[] _periods = new char[] { 'T', 'T', 'W', 'W', 'W' };
    /// <summary>
    /// One row per tab type; column 0 is used by default and for the HOLDEM filter, column 1 for
    /// the BACCARAT filter.
    /// </summary>
    private int[,] _factors = new int[,] { { 10001, 10001 }, { 10004, 10004 }, { 10002, 11002 }, { 10003, 11003 }, { 10004, 10004 } };
    /// <summary>
    /// Start offset of the requested page; reset to 1 on every _Request.
    /// </summary>
    private int _request_offset = 1;
    private int _factor;
    private sbyte _period;
    private bool _filter_friend = false;
    private bool _filter_past = false;
    private string _dateFormat;
    private bool _isChip = false;

    /// <summary>
    /// Set when a request is sent and cleared by the ranking or friends reply, OnEnable or OnClose;
    /// while set, _Request does nothing.
    /// </summary>
    private bool _isRequest = false;

    Color _comboboxDefaultColor = new Color(0.73f, 0.73f, 0.73f, 1f);

    void Awake()
    {
        // Seeds the factor from column 0; _isChip below is derived from this column-0 value, here
        // in Awake only.
        _factor = _factors[(int)this.type, 0];
        // Convert.ToSByte on a char yields its character code, so the period sent is the code of
        // 'T' or 'W'.
        _period = Convert.ToSByte(_periods[(int)this.type]);
        // The key is built from the enum name, e.g. TOPCHIP gives POP_LEADERBOARD_TOPCHIP_SUB_MB.
        _dateFormat = LanguagePack.GetMultiLingualText("POP_LEADERBOARD_" + this.type.ToString() + "_SUB_MB");
        _SetDesc();
        if (_factor != 10004)
            _isChip = true;
    }

    void OnEnable()
    {
        // Clears a flag left set if the object was disabled before a reply arrived, so the next
        // _Request is not blocked.
        _isRequest = false;
        _SetDesc();
    }

    void OnDisable()
    {
    }

    public void OnClose()
    {
        // Restores the tab's default factor and filters so the next open starts from the
        // unfiltered current ranking.
        _factor = _factors[(int)this.type, 0];
        _filter_friend = false;
        _filter_past = false;
        _isRequest = false;
    }
    
    public void OnComboboxSelected(ComboBox c)
    {
        // Only the first two items are reset to the grey default colour; the selected one is then
        // highlighted white.
        c.items[0].textComponent.color = _comboboxDefaultColor;
        c.items[1].textComponent.color = _comboboxDefaultColor;

        c.state = ComboBox.PanelState.Closing;
        c.selected.textComponent.color = Color.white;

        // intData holds a RankingPopup.FilterType value; week and scope choices set flags, and
        // game choices pick the _factors column.
        int idx = c.selected.intData;
        string logEvent= string.Empty;
        switch (idx)
        {
            case (int)RankingPopup.FilterType.CURRENT:
                _filter_past = false;
                logEvent = "FILTER_WEEK";
                break;
            case (int)RankingPopup.FilterType.LASTWEEK:
                _filter_past = true;
                logEvent = "FILTER_WEEK";
                break;

            case (int)RankingPopup.FilterType.GLOBAL:
                _filter_friend = false;
                logEvent = "FILTER_GLOBAL";
                break;
            case (int)RankingPopup.FilterType.FRIENDS:
                _filter_friend = true;
                logEvent = "FILTER_GLOBAL";
                break;

            // Game choices leave logEvent empty, so they refresh the list without an analytics
            // event.
            case (int)RankingPopup.FilterType.HOLDEM:
                _factor = _factors[(int)this.type, 0];
                break;
            case (int)RankingPopup.FilterType.BACCARAT:
                _factor = _factors[(int)this.type, 1];
                break;
        }

        if(c.selected != null)
        {
            // When the tab is hidden, the new filter state is kept but nothing is redrawn or
            // requested.
            if (this.gameObject.activeSelf == false)
                return;

            _SetDesc();

            if (!string.IsNullOrEmpty(logEvent))
            {
                // The status sent is the enum member name, e.g. LASTWEEK, which tells the two
                // FILTER_WEEK cases apart.
                string strStatus = Enum.GetName(typeof(RankingPopup.FilterType), idx);
                ToastAnalyticsController.TraceEvent("LEADERBOARD", logEvent, strStatus, this.type.ToString(), 0);
            }

            _Request();
        }
    }

    void _SetDesc()
    {
        if (descTxt == null)
            return;

        // Chip and liked tabs show the localized text as is; other tabs fill it with the start and
        // end of a weekly window.
        if (this.type == RankingPopup.TabType.TOPCHIP || this.type == RankingPopup.TabType.TOPLIKED)
        {
            descTxt.text = _dateFormat;
        }
        else
        {
            // Date time of end of period return parameter of server
            DateTime timeApplyEnd = DateTime.UtcNow.Date.Add(new TimeSpan(16, 0, 0));
            // DayOfWeek counts Sunday as 0, so subtracting it lands on the latest Sunday at 16:00
            // UTC. For example, on a Wednesday duration is 3 and the window runs from that Sunday
            // to the next; with _filter_past, duration is 10, giving the week before.
            int duration = (int)timeApplyEnd.DayOfWeek;
            if (_filter_past == true)
                duration += 7;
            // Both ends use the current culture's general date/time format; only the end carries
            // the (UTC) suffix.
            descTxt.text = string.Format(_dateFormat, timeApplyEnd.AddDays(duration * -1).ToString("G"), timeApplyEnd.AddDays(-duration + 7).ToString("G") + " (UTC)");
        }
    }

    void _Request()
    {
        DebugLog.Print("[_Request]>>>>> ");
        // activeSelf 필요 : 레벨스크립트를 검사하므로 안해줄 경우 OnEnable에서 호출되어 회전이동시 무조건 요청됨
        if (gameObject.activeSelf == false)
            return;

        if (_isRequest == true)
            return;

        _isRequest = true;

        // Every request restarts from the first page and empties both the view and the data before
        // the placeholder row is added.
        _request_offset = 1;
        reuseScrollRect.Clear();
        _listItemData.Clear();

        // Must run after the clear so the local user's row sits at index 0, where _SetMyRank
        // writes.
        _SetMyRankDefault();

        if (_filter_friend)
            _Request_RankingFriends();
        else
            _Request_Ranking();
    }

    void _OnScrollCompleted(RankingListItemData data)
    {
    }

    void _Request_Ranking()
    {
        // Frees photo memory before a new page loads once more than a page's worth of photos are
        // cached.
        if (PhotoScript.CachedPhotoCount() > PAGE_SIZE)
        {
            PhotoScript.UnloadUnusedPhoto();
        }

        PopupManager.instance.ShowLoading(true);
        List<XDR.IMessage> packets = new List<XDR.IMessage>();
        //[packets.Add -> NetController.Instance.Send] 으로 하면 패킷 1(MyRank)의 응답시 패킷 2(Ranking)이 보내짐(서버:싱크 이루어졌을시)
        //[NetController.Instance.Send(XDR.IMessage...)] 로 하면 패킷 1(MyRank) 패킷 2(Ranking) 둘다 전송(서버:싱크 이루어지지 않았을 시)
        packets.Add(LobbyPacket.MakeMessage_RankingListAround(_factor, _period, _filter_past, 0, 0));
        // The surrounding-rank reply updates row 0; the page reply appends rows, rebuilds the list
        // and ends the request.
        packets.Add(LobbyPacket.MakeMessage_Ranking(_factor, _period, _filter_past, _request_offset, PAGE_SIZE));
        LobbyPacketHandler.Send(packets.ToArray());
    }

    void _Request_RankingFriends()
    {
        if (PhotoScript.CachedPhotoCount() > PAGE_SIZE)
        {
            PhotoScript.UnloadUnusedPhoto();
        }

        PopupManager.instance.ShowLoading(true);
        // Friends mode sends no surrounding-rank request, so row 0 gets a real rank only if the
        // local user is in the returned list.
        NetController.Instance.Send(LobbyPacket.MakeMessage_RankingListFriends(_factor, _period, _filter_past, _request_offset, PAGE_SIZE));
    }

    void XXP_CASINO_GetRankingListAround_L2C_2(XDR.IMessage message)
    {
        XXP_CASINO_GetRankingListAround_L2C_2 msg = message as XXP_CASINO_GetRankingListAround_L2C_2;

        // Each entry overwrites row 0's grade and score, so with several entries the last one
        // wins.
        for (int i = 0; i < msg.rankingList.Count; i++)
        {
            _SetMyRank(msg.rankingList[i]);
        }
    }


    void SetScrollInit(int count)
    {
        if (reuseScrollRect != null)
        {
            reuseScrollRect.Clear();
            // Binds each visible item to the row at its index, so the count must equal
            // _listItemData.Count, row 0 included.
            reuseScrollRect.Init(count, (item, index) =>
            {
                RankingListItem listItem = item as RankingListItem;
                listItem.Reset(_listItemData[index]);
            });
        }
    }

    void XXP_CASINO_GetRanking_L2C_2(XDR.IMessage message)
    {
        XXP_CASINO_GetRanking_L2C_2 msg = message as XXP_CASINO_GetRanking_L2C_2;

        // Appends rows after the placeholder in server order; the loading overlay and _isRequest
        // are cleared only here and in the friends reply.
        for (int i = 0; i < msg.rankingList.Count; i++)
        {
            _SetRank(msg.rankingList[i]);
        }
        SetScrollInit(_listItemData.Count);
        PopupManager.instance.ShowLoading(false);
        _isRequest = false;
    }

    void XXP_CASINO_GetRankingListFriends_L2C_2(XDR.IMessage message)
    {
        XXP_CASINO_GetRankingListFriends_L2C_2 msg = message as XXP_CASINO_GetRankingListFriends_L2C_2;

        // Same flow as the global page reply: append, rebuild, then end the request.
        for (int i = 0; i < msg.rankingList.Count; i++)
        {
            _SetRank(msg.rankingList[i]);
        }

        SetScrollInit(_listItemData.Count);
        PopupManager.instance.ShowLoading(false);
        _isRequest = false;
    }

    void _SetRank(XXP_CASINO_Ranking_2 rank)
    {
        RankingListItemData itemData = new RankingListItemData();
        itemData.user = rank.user;
        itemData.grade = rank.grade;
        itemData.score = rank.score;
        // The index is the row position at append time, so the first server row gets 1 because the
        // placeholder occupies 0.
        itemData.index = _listItemData.Count;
        itemData.isChip = _isChip;

        _listItemData.Add(itemData);

        // The local user's own entry appears both as a normal row and copied into row 0.
        if (rank.user.userNo == GlobalData.UserNo)
            _SetMyRank(rank);
    }

    void _SetMyRankDefault()
    {
        // Placeholder built from the local profile with grade and score 0, shown until a rank
        // reply fills them in.
        RankingListItemData itemData = new RankingListItemData();
        XXP_CASINO_Person_2 user = new XXP_CASINO_Person_2();
        user.photoURL = GlobalData.PhotoURL;
        user.nickName = GlobalData.Nick;
        user.userNo = GlobalData.UserNo;
        user.countryCode = GlobalData.CountryCode;
        user.vipClass = (sbyte)GlobalData.VipClass;
        itemData.user = user;
        itemData.index = 0;
        itemData.isMe = true;
        itemData.isChip = _isChip;
        itemData.grade = 0;
        itemData.score = 0;
                                
        _listItemData.Add(itemData);
    }

    void _SetMyRank(XXP_CASINO_Ranking_2 rank)
    {
        // Mutates the existing row object in place and then redraws the items; relies on
        // _SetMyRankDefault having added row 0.
        RankingListItemData itemData = _listItemData[0];
        itemData.grade = rank.grade;
        itemData.score = rank.score;

        reuseScrollRect.UpdateItem();
    }
}

/// <summary>
/// One leaderboard row; isMe marks the local user's placeholder, and isChip is copied from the
/// list's _isChip.
/// </summary>
public class RankingListItemData
{
    public int index;
    public XXP_CASINO_Person_2 user;
    public int grade;
    public double score;
    public bool isMe;
    public bool isChip;

    public Action<RankingListItemData> callBackScrollCompleted;
}
