/*
 * Drives the leaderboard popup: five tabs (TabType) and three two-item filter combo boxes (period,
 * group and game). Their items carry FilterType values as int data. Every combo box notifies the
 * RankingList of every tab panel, and tab switches or the refresh button send a _Request message
 * to the selected panel. The game filter is shown only on win tabs, and the period filter is
 * locked on the top-chip tab. Each refresh starts a cooldown of _refreshDelay seconds, counted
 * down by a repeating Invoke.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankingFilterData
{
    public bool friend;
    public bool past;
    public int game;
}

public class RankingPopup : PopupBase
{
    public enum TabType
    {
        TOPCHIP,
        TOPLIKED,
        BIGWIN,
        TOTALWIN,
        RISINGSTAR,
    }

    /// <summary>
    /// All three combo boxes take their data from this one enum, so each item value is unique
    /// across the boxes.
    /// </summary>
    public enum FilterType
    {
        HOLDEM,
        BACCARAT,
        CURRENT,
        LASTWEEK,
        GLOBAL,
        FRIENDS,
    }

    [SerializeField]
    public ComboBox _periodCombobox;
    [SerializeField]
    public ComboBox _groupCombobox;
    [SerializeField]
    public ComboBox _gameCombobox;

    public Button refreshBtn;
    public Text refreshTxt;

    /// <summary>
    /// Cooldown length in seconds after a refresh, and the seconds left in the current countdown.
    /// </summary>
    private int _refreshDelay = 5;
    private int _refreshCount = 5;

    void OnDisable()
    {
        // Stops the repeating RefreshCountDown so it does not keep ticking while the popup is
        // hidden.
        CancelInvoke();
    }
    
    void OnDestroy()
    {
        UnRegisterCombobox();
    }

    public override void Show()
    {
        base.Show();
        // SetFilters must run before the SetSelectedWhereData calls so the items exist when they
        // are selected.
        SetFilters();
        _groupCombobox.SetSelectedWhereData((int)FilterType.GLOBAL);
        _gameCombobox.SetSelectedWhereData((int)FilterType.HOLDEM);
        SetRefreshEnable();
        SelectToggle((int)TabType.TOPCHIP);
    }

    public override void OnClose()
    {
        base.OnClose();
        // Each panel in _togglePanelList must carry a RankingList component for this loop and for
        // RegisterCombobox.
        for (int i = 0; i < _togglePanelList.Count; ++i)
        {
            RankingList rankingList = _togglePanelList[i].gameObject.GetComponent<RankingList>();
            rankingList.OnClose();
        }
        
        ToastAnalyticsController.TraceEvent("LEADERBOARD", "CLOSE", string.Empty, string.Empty, 0);
    }

    void SetFilters()
    {
        // A non-empty period box means all three boxes were registered on an earlier Show, so
        // registering again is skipped, and only the period and group dropdowns are set to
        // Closing.
        if (_periodCombobox.items.Count > 0)
        {
            _periodCombobox.state = ComboBox.PanelState.Closing;
            _groupCombobox.state = ComboBox.PanelState.Closing;
            return;
        }

        RegisterCombobox(_periodCombobox, FilterType.CURRENT, FilterType.LASTWEEK,
            "POP_LEADERBOARD_BTN_THISWEEK", "POP_LEADERBOARD_BTN_LASTWEEK");
        RegisterCombobox(_groupCombobox, FilterType.GLOBAL, FilterType.FRIENDS,
            "POP_LEADERBOARD_FILTER_GLOBAL", "POP_LEADERBOARD_FILTER_FRIENDS");
        RegisterCombobox(_gameCombobox, FilterType.HOLDEM, FilterType.BACCARAT, 
            "POP_PROFILE_OTHER_PLAYINGTH", "BACCARAT_LOBBY_GAMETITLE");
    }

    /// <summary>
    /// Adds two localized items, selects the first, then subscribes the RankingList of every tab
    /// panel, not only the visible one. Because list is declared inside the loop, each lambda keeps
    /// its own panel.
    /// </summary>
    void RegisterCombobox(ComboBox cb, FilterType f1, FilterType f2, string languageKey1, string languageKey2)
    {
        cb.AddItem(LanguagePack.GetMultiLingualText(languageKey1), (int)f1);
        cb.AddItem(LanguagePack.GetMultiLingualText(languageKey2), (int)f2);
        cb.SetSelectedWhereData((int)f1);
        for (int i = 0; i < _togglePanelList.Count; ++i)
        {
            RankingList list = _togglePanelList[i].gameObject.GetComponent<RankingList>();
            cb.onSelectionChanged.AddListener(() => { list.OnComboboxSelected(cb); });
        }
    }

    void UnRegisterCombobox()
    {
        _periodCombobox.onSelectionChanged.RemoveAllListeners();
        _groupCombobox.onSelectionChanged.RemoveAllListeners();
        _gameCombobox.onSelectionChanged.RemoveAllListeners();
    }

    public override void OnChangeToggle(bool inOn)
    {
        base.OnChangeToggle(inOn);

        if (inOn)
        {
            // If the period was LASTWEEK, it is set back to CURRENT instead of sending the request
            // here; otherwise the selected panel gets a _Request message directly.
            if(_periodCombobox.selected.intData == (int)FilterType.LASTWEEK)
            {
                _periodCombobox.SetSelectedWhereData((int)FilterType.CURRENT);
            }
            else
            {
                _togglePanelList[_selectedToggleIndex].gameObject.SendMessage("_Request");
            }

            // The period filter cannot be used on the top-chip tab, and its header image is hidden
            // there.
            if(_selectedToggleIndex == (int)TabType.TOPCHIP)
            {
                _periodCombobox.header.buttonComponent.interactable = false;
                _periodCombobox.header.imageComponent.gameObject.SetActive(false);
            }
            else
            {
                _periodCombobox.header.buttonComponent.interactable = true;
                _periodCombobox.header.imageComponent.gameObject.SetActive(true);
            }

            // The tab name comes from the toggle index, so toggle order must match TabType. Only
            // names containing WIN (BIGWIN and TOTALWIN) show the game filter.
            string trackData = System.Enum.GetName(typeof(TabType), _selectedToggleIndex);
            _gameCombobox.gameObject.SetActive(trackData.Contains("WIN"));
            ToastAnalyticsController.TraceEvent("LEADERBOARD", "TAP_" + trackData, string.Empty, string.Empty, 0);
        }
        // Runs for both on and off, so open dropdowns close on every toggle change.
        _periodCombobox.state = ComboBox.PanelState.Closing;
        _groupCombobox.state = ComboBox.PanelState.Closing;
    }

    /// <summary>
    /// Shows either the refresh button or the countdown text, and in both cases resets the counter
    /// to _refreshDelay.
    /// </summary>
    private void SetRefreshEnable(bool enable = true)
    {
        refreshBtn.gameObject.SetActive(enable);
        refreshTxt.gameObject.SetActive(!enable);
        _refreshCount = _refreshDelay;
        refreshTxt.text = _refreshCount.ToString();
    }

    /// <summary>
    /// Called once per second. With a delay of 5, the text goes 5, 4, 3, 2, 1, 0, and at 0 the
    /// repetition is cancelled and the button is shown again. CancelInvoke with no arguments
    /// cancels every pending Invoke on this component.
    /// </summary>
    void RefreshCountDown()
    {
        _refreshCount--;
        refreshTxt.text = _refreshCount.ToString();
        if(_refreshCount <= 0)
        {
            CancelInvoke();
            SetRefreshEnable();
        }
    }
    
    public void OnClickShopBtn()
    {
        PopupManager.instance.OpenPopup(PopupType.ShopPopup);
        ToastAnalyticsController.TraceEvent("LEADERBOARD", "NOTICEBOARD", string.Empty, string.Empty, 0);
        
    }
    public void OnClickRefreshBtn()
    {
        ToastAnalyticsController.TraceEvent("LEADERBOARD", "REFRESH", string.Empty, string.Empty, 0);
        _togglePanelList[_selectedToggleIndex].gameObject.SendMessage("_Request");
        SetRefreshEnable(false);
        // The first tick comes one second after the click and repeats every second.
        InvokeRepeating("RefreshCountDown", 1, 1);
    }
}
