/*
 * Shows the ranking list for one baccarat league and pages it in from the server as the user pulls
 * past either end of the scroll view. OnEnable, OnSelectedLeague and OnMyRanking reset the paging
 * state and send the first request. SetInfo receives each page and appends or prepends it,
 * updating the top and bottom ranking offsets. OnScrollRectScrolled uses those offsets to request
 * the next page. _scrollRectEnd and the disabled ScrollRect act as the in-flight guard between a
 * request and its SetInfo reply, and SetInfo clears them.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.Linq;

public class BaccaratLeagueInfoTabRank : MonoBehaviour
{
    /// <summary>
    /// Records which end of the loaded list the pending page belongs to, so SetInfo knows whether
    /// to append it or prepend it.
    /// </summary>
    enum RequestRanker
    {
        Top,
        Bottom
    }

    [SerializeField]
    private Dropdown _leagueList;
    [SerializeField]
    private ReuseScrollRect _rankerListViewer;
    [SerializeField]
    private Button _cutOffBtn;
    [SerializeField]
    private Button _requestMyRankBtn;
    [SerializeField]
    private GameObject _offSeasonBg;
    [SerializeField]
    private Text _offSeasonTxt;
    /// <summary>
    /// Number of rows that fit on screen. It is used only to work out the scroll targets in
    /// SetInfo.
    /// </summary>
    [SerializeField]
    private uint _visibleItemCount;

    private ScrollRect _rankerListScrollRect;
    /// <summary>
    /// Set to true by the first non-empty page and never cleared here, so a later OnEnable keeps
    /// the loaded list instead of reloading it.
    /// </summary>
    private bool _requestRankData;
    private List<_BACCARAT_LEAGUE_RANKING_INFO> _rankingInfos = new List<_BACCARAT_LEAGUE_RANKING_INFO>();
    private bool _requestMyRank;
    private bool _scrollRectEnd;
    private uint _selectLeagueLevel;
    private RequestRanker _requestRanker = RequestRanker.Bottom;
    /// <summary>
    /// Ranking of the first loaded row. Top paging stops once this reaches 1.
    /// </summary>
    private uint _rankerOffsetTop = 1;
    /// <summary>
    /// Ranking of the last loaded row. The next bottom page starts one past it.
    /// </summary>
    private uint _rankerOffsetBottom = 1;
    /// <summary>
    /// Page size. SetInfo replaces it with the size of the first page received, and the reset paths
    /// set it back to 50.
    /// </summary>
    private uint _requestRankerCount = 50;
    /// <summary>
    /// Row count of the most recent reply. Bottom paging continues only while this is not larger
    /// than the page size.
    /// </summary>
    private uint _lastReceiveRankerCount;

    public BaccaratLeagueInfoPopup.TabType _currentType = BaccaratLeagueInfoPopup.TabType.Rank;


    void Awake()
    {
        if (null == _leagueList)
            return;

        _requestRankData = false;
        _leagueList.ClearOptions();
        List<string> leagueTitleList = new List<string>();
        // League titles are added only when NetController.Instance exists. Elsewhere a dropdown
        // index is treated as a league level.
        if (null != NetController.Instance)
        {
            for (uint i = 0; i < BaccaratLeagueManager._leagueTitleList.Count; i++)
            {
                leagueTitleList.Add(BaccaratLeagueManager._leagueTitleList[i]);
            }
        }
        _leagueList.AddOptions(leagueTitleList);
        _leagueList.onValueChanged.AddListener(OnSelectedLeague);

        _rankerListScrollRect = _rankerListViewer.gameObject.GetComponent<ScrollRect>();
        _rankerListScrollRect.onValueChanged.AddListener(OnScrollRectScrolled);
    }

    void OnEnable()
    {
        _offSeasonBg.SetActive(!BaccaratLeagueManager._seasonRunning);
        _offSeasonTxt.text = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_SEASON_END_COVER");
        if (_requestRankData)
            return;

        if (0 == BaccaratLeagueManager._currentMyRanking)
        {
            // Not request My Ranking If not participated in League.
            _requestMyRankBtn.interactable = false;
        }
        else
        {
            _requestMyRankBtn.interactable = true;
        }
        _rankingInfos.Clear();
        _requestMyRank = false;
        _scrollRectEnd = false;
        _rankerOffsetTop = 1;
        _rankerOffsetBottom = 1;
        _lastReceiveRankerCount = 0u;
        // The selected level is stored before the dropdown value changes, because that change can
        // invoke OnSelectedLeague, which returns early when the level matches.
        _selectLeagueLevel = BaccaratLeagueManager._currentMyLeaugeLevel;
        _leagueList.value = (int)(BaccaratLeagueManager._currentMyLeaugeLevel);
        _cutOffBtn.gameObject.SetActive(true);
        if (BaccaratLeagueManager._seasonRunning)
        {
            // The first request starts at ranking 1 (_rankerOffsetBottom was just reset) and asks
            // for the page size of the player's own league.
            BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetRankingList_C2L_1(_rankerOffsetBottom, _requestRankerCount, false, _selectLeagueLevel);
        }
        else
        {
            _cutOffBtn.gameObject.SetActive(false);
            _requestMyRankBtn.gameObject.SetActive(false);
        }
    }

    public void SetInfo(List<_BACCARAT_LEAGUE_RANKING_INFO> rankingInfos)
    {
        if (null == _rankerListViewer)
            return;

        // An empty reply ends paging. _lastReceiveRankerCount is set one above the page size (50
        // gives 51), so the bottom check in OnScrollRectScrolled fails and no further bottom
        // request is sent.
        if (rankingInfos.Count == 0)
        {
            _requestMyRank = false;
            _scrollRectEnd = false;
            _requestRanker = RequestRanker.Bottom;
            _rankerListScrollRect.enabled = true;
            _lastReceiveRankerCount = _requestRankerCount + 1u;
            if (!BaccaratLeagueManager._seasonRunning) return;
            // The no-ranking cover appears only during a running season, when nothing at all has
            // been loaded.
            if (_rankingInfos.Count == 0)
            {
                _offSeasonBg.SetActive(true);
                _offSeasonTxt.text = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_RANK_10");
            }
            return;
        }

        _requestRankData = true;

        if (null != NetController.Instance)
        {
            PopupManager.instance.ShowLoading(true);
        }

        _lastReceiveRankerCount = (uint)(rankingInfos.Count);

        if (_rankingInfos.Count == 0)
        {
            // The size of the first page becomes the page size for later requests. For example, a
            // first reply of 30 rows makes every following request ask for 30.
            _requestRankerCount = (uint)(rankingInfos.Count);
            _rankingInfos.AddRange(rankingInfos);
            _rankerListViewer.Clear();
            _rankerListViewer.Init(_rankingInfos.Count, (item, index) => {

                var rankerItem = item as BaccaratLeagueRankerItem;
                rankerItem.SetRanker(_rankingInfos[index]);
                rankerItem.Index = index;
                rankerItem.Item = rankerItem.gameObject;
            });
        }
        else
        {
            if (_requestRanker == RequestRanker.Bottom)
            {
                _rankingInfos.AddRange(rankingInfos);
            }
            else
            {
                // A Top page is prepended by copying the current rows, clearing the list, and
                // adding the new rows ahead of the copy.
                var tempArray = _rankingInfos.GetRange(0, _rankingInfos.Count);
                _rankingInfos.Clear();
                _rankingInfos.AddRange(rankingInfos);
                _rankingInfos.AddRange(tempArray);
            }

            for (var i = 0; i < rankingInfos.Count; i++)
            {
                _rankerListViewer.AddItem(false);
            }

            _rankerListViewer.UpdateItem();

            if (_requestRanker == RequestRanker.Top)
            {
                // After a prepend, the view jumps so the last screenful of new rows is shown just
                // above the old ones. For example, 50 new rows with 8 visible gives index 42, and
                // fewer new rows than visible clamps to 0.
                int toIdx = (int)rankingInfos.Count - (int)_visibleItemCount;
                if (toIdx < 0)
                    toIdx = 0;
                _rankerListViewer.MoveTo(toIdx, true);
            }
        }

        if (_rankingInfos.Count > 0)
        {
            // The offsets are read from the first and last rows, which assumes the server returns
            // rows in ranking order.
            _rankerOffsetTop = _rankingInfos[0].ranking;
            _rankerOffsetBottom = _rankingInfos[_rankingInfos.Count-1].ranking;
            DebugLog.Print("SetInfo, _currentRankerOffsetTop=" + _rankerOffsetTop + ", _currentRankerOffsetBottom=" + _rankerOffsetBottom);
        }

        if (_requestMyRank)
        {
            _leagueList.value = (int)BaccaratLeagueManager._currentMyLeaugeLevel;
            if (_requestRankerCount > _visibleItemCount)
            {
                // This places the player's row in view. With a page of 50, offsets 101 to 150, 8
                // visible rows and my ranking 120: 127 is within 150, so the target is 50 - (150 -
                // 120) - 2 = 18. With my ranking 145, 152 exceeds 150, so the target is 50 - 8 =
                // 42.
                if (BaccaratLeagueManager._currentMyRanking - 1 <= _rankerOffsetTop)
                {
                    _rankerListViewer.MoveTo(0, true);
                }
                else if (BaccaratLeagueManager._currentMyRanking + _visibleItemCount- 1 <= _rankerOffsetBottom)
                {
                    _rankerListViewer.MoveTo((int)(_requestRankerCount - (_rankerOffsetBottom - BaccaratLeagueManager._currentMyRanking)) - 2, true);
                }
                else
                {
                    _rankerListViewer.MoveTo((int)(_requestRankerCount - _visibleItemCount), true);
                }
            }
            else
            {
                _rankerListViewer.MoveTo(0, true);
            }
            
        }

        // Clearing the guard and re-enabling the ScrollRect allows the next edge pull to send a
        // request.
        _requestMyRank = false;
        _scrollRectEnd = false;
        _requestRanker = RequestRanker.Bottom;    
        _rankerListScrollRect.enabled = true;

        if (null != NetController.Instance)
        {
            PopupManager.instance.ShowLoading(false);
        }
    }

    public void OnCutoffRanking()
    {
        string noticeMsg = string.Empty;
        // Each cutoff line is added only when its cutoff rank is above zero. When none is set, a
        // single fallback message is used instead.
        if (0 < BaccaratLeagueInfoPopup.instance._promotionCutOffRank)
        {
            noticeMsg = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_RANK_7"), BaccaratLeagueInfoPopup.instance._promotionCutOffRank);
        }
        if (0 < BaccaratLeagueInfoPopup.instance._remainCutOffRank)
        {
            noticeMsg += "\n" + string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_RANK_8"), BaccaratLeagueInfoPopup.instance._remainCutOffRank);
        }
        if (0 < BaccaratLeagueInfoPopup.instance._relegationCutOffRank)
        {
            // The relegation line prints the remain cutoff plus one, not _relegationCutOffRank.
            noticeMsg += "\n" + string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_RANK_9"), BaccaratLeagueInfoPopup.instance._remainCutOffRank + 1);
        }
        if (noticeMsg.Equals(string.Empty))
        {
            noticeMsg = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_17");
        }
        PopupManager.instance.OpenSystemPopup(SystemPopupType.Notice, string.Empty, noticeMsg, LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK"), null);
    }

    public void OnMyRanking()
    {
        _rankerListViewer.Clear();
        _rankingInfos.Clear();
        // Scrolling is disabled and the guard is set so that scroll events during the reload
        // cannot start paging.
        _rankerListScrollRect.enabled = false;
        _requestMyRank = true;
        _scrollRectEnd = true;
        _requestRanker = RequestRanker.Bottom;
        _rankerOffsetTop = 1;
        _rankerOffsetBottom = 1;
        _requestRankerCount = 50u;
        _lastReceiveRankerCount = 0u;
        _selectLeagueLevel = BaccaratLeagueManager._currentMyLeaugeLevel;
        _leagueList.value = (int)(BaccaratLeagueManager._currentMyLeaugeLevel);
        if (!BaccaratLeagueManager._seasonRunning)
            return;
        _offSeasonBg.SetActive(false);
        _cutOffBtn.gameObject.SetActive(true);
        // Offset 0 with the flag set to true asks for the page around the player's own rank.
        // SetInfo then positions the view because _requestMyRank is true.
        BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetRankingList_C2L_1(0, _requestRankerCount, true, _selectLeagueLevel);
    }

    public void OnSelectedLeague(int index)
    {
        uint selectLeagueLevel = BaccaratLeagueManager.GetLeagueLevel(_leagueList.options[index].text);
        // Picking the league that is already shown does nothing. This also absorbs the callbacks
        // caused by setting _leagueList.value in code.
        if (_selectLeagueLevel == selectLeagueLevel) return;
        _rankerListViewer.Clear();
        _rankingInfos.Clear();
        _rankerListScrollRect.enabled = false;
        _requestMyRank = false;
        _scrollRectEnd = true;
        _requestRanker = RequestRanker.Bottom;
        _selectLeagueLevel = selectLeagueLevel;
        _rankerOffsetTop = 1;
        _rankerOffsetBottom = 1;
        _requestRankerCount = 50u;
        _lastReceiveRankerCount = 0u;
        if (!BaccaratLeagueManager._seasonRunning)
            return;
        _offSeasonBg.SetActive(false);
        // The cut-off button is shown only while the player's own league is selected.
        _cutOffBtn.gameObject.SetActive(_selectLeagueLevel == BaccaratLeagueManager._currentMyLeaugeLevel);
        BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetRankingList_C2L_1(_rankerOffsetBottom, _requestRankerCount, false, _selectLeagueLevel);
    }

    private void OnScrollRectScrolled(Vector2 position)
    {
        if (_scrollRectEnd)
            return;

        // For a vertical ScrollRect, a normalized y above 1 means the view is pulled past the top,
        // and a y below 0 means it is pulled past the bottom.
        if (position.y > 1.0f)
        {
            if (_rankerOffsetTop > 1)
            {
                _rankerListScrollRect.enabled = false;
                _scrollRectEnd = true;
                _requestRanker = RequestRanker.Top;
                var count = _requestRankerCount;
                // The unsigned difference is cast to int, so a short gap becomes negative. For
                // example, top 31 with page 50 gives -19, so 30 rows are requested from ranking 1.
                // Top 101 requests 50 rows from ranking 51.
                if ((int)(_rankerOffsetTop - _requestRankerCount) <= 0)
                {
                    count = _rankerOffsetTop - 1;
                    _rankerOffsetTop = 1;
                }
                else
                {
                    _rankerOffsetTop -= _requestRankerCount;
                }
                BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetRankingList_C2L_1(_rankerOffsetTop, count, false, _selectLeagueLevel);

            }
            else
            {
                _rankerListScrollRect.enabled = true;
            }
        }
        else if (position.y < 0)
        {
            // A reply no larger than the page size keeps bottom paging open. After an empty reply,
            // SetInfo has pushed this count above the page size.
            if (_lastReceiveRankerCount <= _requestRankerCount)
            {
                _rankerListScrollRect.enabled = false;
                _scrollRectEnd = true;
                _requestRanker = RequestRanker.Bottom;
                BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetRankingList_C2L_1(_rankerOffsetBottom + 1, _requestRankerCount, false, _selectLeagueLevel);
            }
            else
            {
                _rankerListScrollRect.enabled = true;
            }
        }
    }
}
