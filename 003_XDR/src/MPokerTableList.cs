/*
 * Drives the poker lobby's table list: sort buttons, three filter dropdowns, a hide-full-tables
 * toggle and paged loading on scroll. Each user action ends in pokerLobby.RequestTableList with
 * the current sort option and an offset. The reply comes back through OnGetTableList, which
 * rebuilds the rows when the offset is 0 and appends to them otherwise. Filter choices are written
 * onto pokerLobby's selected fields, which UpdateFilterTexts and the dropdowns read back. The
 * offset, isLast and downloading fields tie scrolling to replies: the next page is requested only
 * after the previous reply has cleared downloading, and only while the server has not reported the
 * last page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

public class MPokerTableList : MonoBehaviour
{
    #region instanciate
    /// <summary>
    /// Holds the object whose Awake ran last; it is read through the instance property.
    /// </summary>
    private static MPokerTableList _instance = null;
    public static MPokerTableList instance { get { return _instance; } }
    #endregion

    #region components
    public MPokerTableListItem _tableItem;
    public GameObject _tableContents;
    public Scrollbar _tableScrollBar;
    public Toggle hideFullTableBtn;
    #endregion

    #region filter
    protected enum SORT_OPTION : int
    {
        NONE = 0,
        STAKE_ASC = 1,
        STAKE_DESC = 2,
        SPEED_ASC = 3,
        SPEED_DESC = 4,
        SEATS_ASC = 5,
        SEATS_DESC = 6,
    }

    /// <summary>
    /// Sent with every request. OnAllTableView and OnRefresh reset it to NONE.
    /// </summary>
    protected SORT_OPTION _sortingOption = SORT_OPTION.NONE;
    /// <summary>
    /// Each column keeps its own direction toggle: 0 before its first click, -1 after an ascending
    /// request and 1 after a descending one. Switching columns therefore resumes that column's last
    /// direction.
    /// </summary>
    private int _stakeSortOrder = 0;
    private int _speedSortOrder = 0;
    private int _seatSortOrder = 0;
    public Text stake;
    public Text speed;
    public Text seat;
    public PokerTableListStakesFilter stakeOption;
    public PokerTableListFilter speedOption;
    public PokerTableListFilter seatsOption;
    #endregion

    #region table_list
    /// <summary>
    /// Holds the row objects created for the list, parallel to tableInfoList, so that ResetList can
    /// destroy them.
    /// </summary>
    List<GameObject> _tableItemList = new List<GameObject>();
    public List<_POKER_TABLE_INFO> tableInfoList = new List<_POKER_TABLE_INFO>();
    public MPokerLobby pokerLobby;
    /// <summary>
    /// Counts the rows actually added so far; OnTableListScroll passes it as the starting point of
    /// the next page.
    /// </summary>
    public int offset { get; private set; }
    public bool isLast { get; private set; }
    #endregion

    /// <summary>
    /// Only one instance is kept. If one already exists, the older object is destroyed and this one
    /// registers in its place.
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance)
        {
            Logger.LogError("[PokerTableList] Failed to instanciate. instance already exist.");
            Destroy(_instance.gameObject);
            _instance = this;
            return;
        }

        _instance = this;
    }

    protected virtual void Start()
    {
        UpdateFilterTexts();
    }

    private void OnEnable()
    {
        HideAllFilters();

        // Each time the list is shown, any open dropdown is closed and the toggle is synced with
        // the setting saved for this game type.
        hideFullTableBtn.isOn = PokerTableListConfig.GetHideFullTable(pokerLobby.gameType);
    }

    void OnClickBack()
    {
        DebugLog.Warning("MPokerTableList - OnClickBack");
    }

    void ChangeGameTab()
    {
        _stakeSortOrder = 0;
        _speedSortOrder = 0;
        _seatSortOrder = 0;
    }

    #region filter_options
    public void OnSortStake()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Example: the first click finds 0, requests STAKE_ASC and stores -1. The next click finds
        // -1, requests STAKE_DESC and stores 1. A third click goes back to ascending. Every sort
        // change restarts at offset 0.
        if (_stakeSortOrder < 0)
        {
            _stakeSortOrder = 1;
            _sortingOption = SORT_OPTION.STAKE_DESC;
        }
        else
        {
            _stakeSortOrder = -1;
            _sortingOption = SORT_OPTION.STAKE_ASC;
        }
        pokerLobby.RequestTableList((int)_sortingOption, 0);
    }

    public void OnSortSpeed()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Uses the same two-state toggle as OnSortStake, on the speed column.
        if (_speedSortOrder < 0)
        {
            _speedSortOrder = 1;
            _sortingOption = SORT_OPTION.SPEED_DESC;
        }
        else
        {
            _speedSortOrder = -1;
            _sortingOption = SORT_OPTION.SPEED_ASC;
        }
        pokerLobby.RequestTableList((int)_sortingOption, 0);
    }

    public void OnSortSeats()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Uses the same two-state toggle as OnSortStake, on the seats column.
        if (_seatSortOrder < 0)
        {
            _seatSortOrder = 1;
            _sortingOption = SORT_OPTION.SEATS_DESC;
        }
        else
        {
            _seatSortOrder = -1;
            _sortingOption = SORT_OPTION.SEATS_ASC;
        }
        pokerLobby.RequestTableList((int)_sortingOption, 0);
    }

    public void OnStakesFilter()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // The state is read before HideAllFilters runs, so a second click on the same header
        // closes its dropdown, while a click on another header switches to that one.
        bool isActive = stakeOption.gameObject.activeSelf;
        HideAllFilters();
        stakeOption.gameObject.SetActive(!isActive);

        // A stake value that is not found in stakesList marks the first button.
        stakeOption.SetChoicedMark(PokerTableListConfig.FindStakesValueToIndex(pokerLobby.selectedFilterStakes));
    }

    public void OnSpeedFilter()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        bool isActive = speedOption.gameObject.activeSelf;
        HideAllFilters();
        speedOption.gameObject.SetActive(!isActive);

        speedOption.SetChoicedMark(pokerLobby.selectedFilterSpeedIndex);
    }

    public void OnSeatsFilter()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        bool isActive = seatsOption.gameObject.activeSelf;
        HideAllFilters();
        seatsOption.gameObject.SetActive(!isActive);

        seatsOption.SetChoicedMark(PokerTableListConfig.FindSeatIndex(pokerLobby.gameType, pokerLobby.selectedFilterSeatSize));
    }

    public void OnClickFilterItem(PokerConfig.FilterIndex filterIndex, int optionValue)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        switch (filterIndex)
        {
            case PokerConfig.FilterIndex.Speed:
                pokerLobby.selectedFilterSpeedIndex = optionValue;
                break;
            case PokerConfig.FilterIndex.Seats:
                // For seats, optionValue is a position in the current game type's seatsValues row,
                // and the seat count found there is stored rather than the position. For stakes,
                // it is a position in stakesList.
                pokerLobby.selectedFilterSeatSize = PokerTableListConfig.seatsValues[(int)pokerLobby.gameType][optionValue];
                break;
            case PokerConfig.FilterIndex.Stakes:
                pokerLobby.selectedFilterStakes = PokerTableListConfig.stakesList[optionValue];
                break;
        }

        Logger.Log(System.Reflection.MethodBase.GetCurrentMethod().ToString() + " filter index : " + filterIndex + " optionIndex : " + optionValue);

        UpdateFilterTexts();
        HideAllFilters();

        // Only filter enum values below 9 trigger a new first-page request; the current sort
        // option is kept.
        if ((int)filterIndex < 9)
        {
            pokerLobby.RequestTableList((int)_sortingOption, 0);
        }
    }

    public void OnClickBGButton()
    {
        HideAllFilters();
    }

    public void UpdateFilterTexts()
    {
        // Each label is the localized caption followed by the current choice in a rich-text color
        // span; a stake or seat value of 0 shows the "all" text.
        stake.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES") + "  <color=#ffd06a>" + PokerTableListConfig.FindStakeText(pokerLobby.selectedFilterStakes, false) + "</color>";
        speed.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SPEED") + "  <color=#ffd06a>" + PokerTableListConfig.speedText[pokerLobby.selectedFilterSpeedIndex] + "</color>";
        seat.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SEATS") + "  <color=#ffd06a>" + PokerTableListConfig.FindSeatText(pokerLobby.gameType, pokerLobby.selectedFilterSeatSize) + "</color>";
    }

    public void HideAllFilters()
    {
        stakeOption.gameObject.SetActive(false);
        speedOption.gameObject.SetActive(false);
        seatsOption.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Set from a scroll-triggered request until OnGetTableList runs, so repeat requests are
    /// blocked while the scrollbar stays past the threshold.
    /// </summary>
    bool downloading = false;

    public void OnTableListScroll()
    {
        // Requests the next page at the current offset once the scrollbar value passes 0.75,
        // unless the last page has already arrived or a request is still pending.
        if (_tableScrollBar.value > 0.75f && !isLast && !downloading)
        {
            DebugLog.Print("[OnTableListScroll] RequestRoomList");

            pokerLobby.RequestTableList((int)_sortingOption, offset);
            downloading = true;
        }
    }

    public void OnHideFullTable()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // The flag is saved for this game type first, and then the list is requested again from
        // offset 0.
        PokerTableListConfig.SetHideFullTable(pokerLobby.gameType, hideFullTableBtn.isOn);

        pokerLobby.RequestTableList((int)_sortingOption, 0);
    }


    public void OnAllTableView()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Clears the sort and asks for the first page with sort 0, which is the value of NONE.
        _sortingOption = SORT_OPTION.NONE;
        pokerLobby.RequestTableList(0, 0);
    }

    public void OnRefresh()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Identical to OnAllTableView: the sort is cleared and the first page is requested.
        _sortingOption = SORT_OPTION.NONE;
        pokerLobby.RequestTableList(0, 0);
    }

    #region methods
    protected void ResetList()
    {
        offset = 0;
        isLast = false;
        tableInfoList.Clear();
        foreach (GameObject gameObj in _tableItemList)
        {
            // DestroyImmediate removes the rows at once rather than at the end of the frame,
            // before new rows are parented to the same content object.
            DestroyImmediate(gameObj);
        }
        _tableItemList.Clear();
    }

    /// <summary>
    /// Searches linearly by table number and returns null when no table matches.
    /// </summary>
    _POKER_TABLE GetTableData(long roomNo)
    {
        foreach (var pokerTableInfo in tableInfoList)
        {
            if (pokerTableInfo.table.no == roomNo)
            {
                return pokerTableInfo.table;
            }
        }
        return null;
    }
    #endregion

    public void OnGetTableList(XXP_POKER_GetTableList_L2C_1 msg)
    {
        Logger.Log("OnGetTableList - room count : " + msg.tableInfos.Count);
        HideAllFilters();
        // An offset of 0 marks a fresh list, so the old rows and their data are dropped first.
        if (msg.offset == 0)
        {
            ResetList();
        }
        foreach (var tableInfo in msg.tableInfos)
        {
            // On later pages, a table that is already listed is skipped when it has players
            // (current is not 0); an empty duplicate is added again. Skipped tables do not advance
            // offset, so a page of 20 with 2 skipped tables moves offset by 18.
            if (msg.offset != 0 && tableInfo.table.current != 0 && GetTableData(tableInfo.table.no) != null)
            {
                continue;
            }

            tableInfoList.Add(tableInfo);

            GameObject newItem = Instantiate(_tableItem.gameObject);
            newItem.transform.SetParent(_tableContents.transform);
            _tableItemList.Add(newItem);

            var tableItem = newItem.GetComponent<MPokerTableListItem>();
            tableItem.Set(tableInfo);

            offset++;
        }

        isLast = msg.isLast;

        // Cleared on every reply, including first-page replies to sort or filter requests.
        downloading = false;
    }
}
