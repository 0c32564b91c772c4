/*
 * Renders the player's own league tab: season title, guide text, league emblems with their top
 * rewards, the player's rank with an animated marker, the promotion/remain/relegation gauge and
 * the player's reward. One league message arrives through SetInfo. SetInfo caches it so OnEnable
 * can redraw without a new request, writes level and ranking into BaccaratLeagueManager statics
 * and cutoff ranks into the popup singleton, then passes the message to the setters. SetMyRank
 * computes tween targets and a rounded rank percentage, which SetRankGauge then uses to pick the
 * highlighted section. MoveMyRank plays those targets as 1.25-second tweens, and OnDisable kills
 * them. Season-end announcements are shown one popup at a time, and each confirm schedules the
 * next.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using CustomSupport;

public class BaccaratLeagueInfoTabMyLeague : MonoBehaviour
{
    public BaccaratLeagueInfoPopup.TabType _currentType;

    [SerializeField, Tooltip("unactive league mark scale")]
    private Vector2 _unactiveScale = new Vector2();
    [SerializeField, Tooltip("(emblem) List-Object width half")]
    private float _leagueMarkStartPosX = 0f;
    [SerializeField, Tooltip("(unactive emblem) Object  width")]
    private float _defaultLeagueMarkWidth = 0f;
    [SerializeField, Tooltip("(active emblem) Object  width")]
    private float _activeLeagueMarkWidth = 0f;
    [SerializeField]
    private GameObject _emblemListRoot = null;
    [SerializeField]
    private Text _seasonProgressTxt = null;
    [SerializeField]
    private Text _guideContentsTxt = null;
    [SerializeField, Tooltip("ranking gauge start pos(x)")]
    private float _rankGaugeStartX = 0f;
    [SerializeField, Tooltip("ranking gauge width(margin -20)")]
    private float _gaugeMaxWidth = 0f;
    [SerializeField, Tooltip("rank box bottom default pos")]
    private Vector3 _myRankBottomDefaultPos = new Vector3();
    [SerializeField, Tooltip("rank box bottom moving range max(x)")]
    private float _myRankBottomRangeMax = 0f;
    [SerializeField]
    private Animator _myRankSlider = null;
    [SerializeField]
    private Scrollbar _myRankBox = null;
    [SerializeField]
    private RectTransform _myRankBottom = null;
    [SerializeField]
    private Text _myRankTxt = null;
    [SerializeField]
    private RectTransform _relegationGauge = null;
    [SerializeField]
    private Text _relegationRankTxt = null;
    [SerializeField]
    private Text _relegationTxt = null;
    [SerializeField]
    private RectTransform _remainGauge = null;
    [SerializeField]
    private Text _remainRankTxt = null;
    [SerializeField]
    private Text _remainTxt = null;
    [SerializeField]
    private RectTransform _promotionGauge = null;
    [SerializeField]
    private Text _promotionRankTxt = null;
    [SerializeField]
    private Text _promotionTxt = null;
    [SerializeField]
    private RectTransform _activeCutOffBox = null;
    [SerializeField]
    private Text _myRewardChipTxt = null;
    [SerializeField]
    private Text _myRewardCaratTxt = null;
    [SerializeField]
    private GameObject _myRewardCarat = null;
    [SerializeField]
    private List<BaccaratLeagueSimpleDataItem> _leagueSimpleDataItemList = new List<BaccaratLeagueSimpleDataItem>();
    [SerializeField]
    private GameObject _offSeasonBg = null;
    [SerializeField]
    private Text _textEffect = null;

    /// <summary>
    /// True once SetInfo has run; OnEnable then redraws from _myLeagueInfo instead of sending a
    /// request.
    /// </summary>
    private bool _requestMyLeague = false;

    /// <summary>
    /// End values computed by SetMyRank and consumed by MoveMyRank; both stay 0 until SetMyRank
    /// runs and keep their previous values while the season is not running.
    /// </summary>
    private float _targetRankingBoxValue = 0f;
    private float _targetRankingBottomPosX = 0f;

    /// <summary>
    /// Level of the last top-reward entry, compared with the player's level in the two-player case
    /// of SetMyRank.
    /// </summary>
    private uint _currentTopLeague = 0;

    private XXP_BACCARAT_GetMyLeague_L2C_1 _myLeagueInfo = null;
    /// <summary>
    /// Pending season-end announcements, shown head first; each confirm removes index 0.
    /// </summary>
    private List<_BACCARAT_LEAGUE_ANNOUNCEMENT> _announcementList = new List<_BACCARAT_LEAGUE_ANNOUNCEMENT>();

    #region =========== Set ===========
    void Awake()
    {
        _requestMyLeague = false;
    }
    void OnEnable()
    {
        // The off-season background covers the tab until SetInfo sets it from the season flag.
        _offSeasonBg.SetActive(true);
        if (_requestMyLeague == true)
        {
            // Redraws from the cached message, which also rebuilds the tween targets after
            // OnDisable reset the box and animator.
            SetInfo(_myLeagueInfo);
        }
        else
        {
            if (BaccaratLeagueInfoPopup.instance != null)
            {
                // Without cached data a request is sent through the popup if one exists; nothing
                // else is drawn here.
                BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetMyLeague_C2L_1();
            }
        }
    }
    /// <summary>
    /// Resets the box and animator so the next show starts from 0. Only this tab's rank tweens
    /// are killed.
    /// </summary>
    void OnDisable()
    {
        // Killing the box tween fires its OnKill, which restores the effect volume MoveMyRank may
        // have muted.
        DOTween.Kill(this);
        // DOAnchorPos3D targets the RectTransform rather than this, so Kill(this) above does not
        // reach the marker tween.
        _myRankBottom.DOKill();
        _myRankBox.value = 0;
        _myRankSlider.SetBool("endMoving", false);

        if (_textEffect != null)
        {
            _textEffect.transform.localScale = Vector3.one;
        }
    }

    public void SetInfo(XXP_BACCARAT_GetMyLeague_L2C_1 msg)
    {
        _requestMyLeague = true;
        _myLeagueInfo = msg;

        // These statics are read back by SetMyRank (level) and MoveMyRank (ranking), so they must
        // be written before those run.
        BaccaratLeagueManager._currentMyLeaugeLevel = msg.level;
        BaccaratLeagueManager._currentMyRanking = msg.ranking;
        // With an empty list _currentTopLeague keeps its previous value; otherwise the last
        // entry's level is taken.
        if (msg.topRewardInfos.Count != 0)
        {
            _currentTopLeague = msg.topRewardInfos[msg.topRewardInfos.Count - 1].level;
        }

        // Uses the manager's season flag, while the season and guide texts below use
        // msg.isRunning.
        _offSeasonBg.SetActive(!BaccaratLeagueManager._seasonRunning);

        _emblemListRoot.gameObject.SetActive(true);

        #region cutoff init
        // Results go into the popup singleton, not into this tab.
        CheckCutOff(msg.ranking, msg.totalRankers, msg.upgradeRange, msg.keepUpRange, msg.downgradeRange);
        #endregion
        #region top reward init

        SetLeagueTopRewardData(msg.topRewardInfos);
        #endregion
        #region season in progress
        SetSeasonInProgress(msg.seasonTitle, msg.isRunning);
        #endregion
        #region guide contents
        SetGuideContents(msg.ranking, msg.isRunning);
        #endregion
        #region rank gauge & my rank
        if (BaccaratLeagueManager._seasonRunning == true)
        {
            // SetMyRank must run first. It returns the rounded rank percentage (100 when unranked
            // or out of range), and SetRankGauge uses that value to choose the highlighted
            // section.
            uint cutoff = SetMyRank(msg.ranking, msg.totalRankers, msg.upgradeRange, msg.keepUpRange, msg.downgradeRange);
            SetRankGauge(msg.upgradeRange, msg.keepUpRange, msg.downgradeRange, cutoff);
            SetMyReward(msg.rewardChip, msg.rewardCarat);
        }
        else
        {
            // Out of season the rank box is hidden, and the gauge and reward keep whatever a
            // previous call set.
            _myRankBox.gameObject.SetActive(false);
        }
        #endregion
        #region set my league
        // Selection and layout do not depend on the lock state set by SetLeagueTopRewardData.
        SetMyLeague(msg.level);
        #endregion
        #region season end
        _announcementList.Clear();

        // The first announcement is shown now; each confirm drops it and, if more remain, reopens
        // after 0.25 s through OnSystemPopupColose.
        if (msg.announcementList.Count != 0)
        {
            _announcementList = msg.announcementList;
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Notice, string.Empty, _announcementList[0].message, LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK"),
()=>
                                                  {
                                                      _announcementList.RemoveAt(0);
                                                      if (_announcementList.Count == 0)
                                                      {
                                                          return;
                                                      }

                                                      // Invoke finds the method by its exact name string,
                                                      // so renaming OnSystemPopupColose breaks the chain.
                                                      Invoke("OnSystemPopupColose", 0.25f);
                                                  });
        }
        #endregion
    }

    /// <summary>
    /// Places the player in a section by rank percentage and turns the three percentage bounds into
    /// cutoff ranks, all stored on the popup singleton. Example: rank 12 of 200 is 6%, so with
    /// upgradeRange 10 the player is in Promotion.
    /// </summary>
    void CheckCutOff(uint ranking, uint totalRankers, uint upgradeRange, uint keepUpRange, uint downgradeRange)
    {
        // cutoff Color
        float per = ((float)ranking / totalRankers) * 100;
        // Ranges are cumulative upper bounds tested in order with strict <, so a rank exactly on a
        // bound goes to the next section: 20 of 200 is 10%, which is Remain with upgradeRange 10.
        // When totalRankers is 0 the ratio is infinity or NaN, no test passes, and Relegation is
        // chosen.
        if (per < upgradeRange)
        {
            BaccaratLeagueInfoPopup.instance._currentCutOff = BaccaratLeagueInfoPopup.CutOff.Promotion;
        }
        else if (per < keepUpRange)
        {
            BaccaratLeagueInfoPopup.instance._currentCutOff = BaccaratLeagueInfoPopup.CutOff.Remain;
        }
        else
        {
            BaccaratLeagueInfoPopup.instance._currentCutOff = BaccaratLeagueInfoPopup.CutOff.Relegation;
        }

        // cutoff Ranking
        float cutoffOverLapWeight = 0.99f;
        // The 0.99 weight, added to the rank, pushes a fractional bound up to the next whole rank.
        // Example: 15 rankers, upgradeRange 10 gives 1.5 + 0.99 = 2.49, truncated to 2; 200 rankers
        // gives 20.99, truncated to 20. Bounds of 0 and 100 get no weight, so 100 maps to exactly totalRankers.
        float upGrade = (upgradeRange.Equals(0u) || upgradeRange.Equals(100u)) ? 0 : cutoffOverLapWeight;
        float keepUp = (keepUpRange.Equals(0u) || keepUpRange.Equals(100u)) ? 0 : cutoffOverLapWeight;
        float downGrade = (downgradeRange.Equals(0u) || downgradeRange.Equals(100u)) ? 0 : cutoffOverLapWeight;

        // A range of 0 gives cutoff rank 0; otherwise the rank is totalRankers * range / 100 plus
        // the weight, truncated by the uint cast.
        BaccaratLeagueInfoPopup.instance._promotionCutOffRank = upgradeRange == 0 ? 0 : (uint)((float)totalRankers * upgradeRange / 100 + upGrade);
        BaccaratLeagueInfoPopup.instance._remainCutOffRank = keepUpRange == 0 ? 0 : (uint)((float)totalRankers * keepUpRange / 100 + keepUp);
        BaccaratLeagueInfoPopup.instance._relegationCutOffRank = downgradeRange == 0 ? 0 : (uint)((float)totalRankers * downgradeRange / 100 + downGrade);
    }

    /// <summary>
    /// Clears the manager's league name list and relocks every emblem, then fills and unlocks items
    /// in list order, one per reward entry; emblems past the last entry stay locked.
    /// </summary>
    void SetLeagueTopRewardData(List<_BACCARAT_LEAGUE_TOP_REWARD_INFO> topRewardInfos)
    {
        BaccaratLeagueManager._leagueTitleList.Clear();
        _leagueSimpleDataItemList.ForEach(item =>
            {
                item.SetLock(true);
            });

        int index = 0;
        topRewardInfos.ForEach(info =>
            {
                // Entries beyond the item count are only logged, and index advances only when an
                // item was filled.
                if (index < _leagueSimpleDataItemList.Count)
                {
                    BaccaratLeagueManager.AddLeagueName(info.level);
                    _leagueSimpleDataItemList[index].SetInfo(info.level, info.topRewardChip, info.topRewardCarat);
                    _leagueSimpleDataItemList[index++].SetLock(false);
                }
                else
                {
                    UnityEngine.DebugLog.Warning("BaccaratLeagueInfoTabMyLeague.SetLeagueTopRewardData, index >= _leagueSimpleDataItemList.Count");
                }
            });
    }

    /// <summary>
    /// Picks the running or ended format and inserts seasonTitle at its first placeholder.
    /// </summary>
    void SetSeasonInProgress(string seasonTitle, bool isRunning)
    {
        if (isRunning == true)
        {
            _seasonProgressTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_4"), seasonTitle);
        }
        else
        {
            _seasonProgressTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_16"), seasonTitle);
        }
    }

    void SetGuideContents(uint ranking, bool isRunning)
    {
        _guideContentsTxt.gameObject.SetActive(true);
        if (isRunning == true)
        {
            _guideContentsTxt.text = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_9");
        }
        else
        {
            _guideContentsTxt.text = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_11");
        }
    }

    /// <summary>
    /// Sets the rank text and colour and the box and marker targets, and returns a rank percentage
    /// from 0 to 100 for SetRankGauge. rank and max arrive as floats converted from the message's
    /// uints.
    /// </summary>
    uint SetMyRank(float rank, float max, uint promotionRange, uint remainRange, uint relegationRange)
    {
        // An out-of-range rank shows N/A with both targets at the bottom and returns 100, so the
        // gauge picks its section as it would for last place.
        if (rank > max)
        {
            _myRankSlider.gameObject.SetActive(true);
            _targetRankingBoxValue = 0;
            _targetRankingBottomPosX = -_myRankBottomRangeMax;
            _myRankTxt.text = "N/A";
            UnityEngine.DebugLog.Error("BaccaratLeagueInfoTabMyLeague.SetMyRank, rank is biggest than max");
            return 100;
        }

        // Rank 0 is unranked: the box and marker are placed at the bottom at once, the text is
        // "-", and 100 is returned as for last place.
        if (rank == 0)
        {
            _myRankSlider.gameObject.SetActive(true);
            _targetRankingBoxValue = 0;
            _targetRankingBottomPosX = -_myRankBottomRangeMax;
            _myRankTxt.text = "-";
            _myRankBox.value = 0;
            _myRankBottom.anchoredPosition3D = new Vector3(-_myRankBottomRangeMax, _myRankBottomDefaultPos.y, _myRankBottomDefaultPos.z);
            return 100;
        }

        // Ranks up to 100 show as the number; larger ranks show the share of max, floored to one
        // decimal. Example: rank 123 of 1000 gives floor(123) / 10 = 12.3%.
        if (rank <= 100)
        {
            _myRankTxt.text = rank.ToString();
        }
        else
        {
            _myRankTxt.text = ((Mathf.Floor(rank / max * 1000) / 10).ToString() + "%");
        }

        // 유일한 레전드
        if (BaccaratLeagueManager._currentMyLeaugeLevel != 0)
        {
            // Outside league level 0, a sole player and the second of two in the top league skip
            // the position math. Both aim the box at 1 - promotionRange / 100 (0.8 for 20), centre
            // the marker, and return remainRange, which highlights the remain section whenever
            // remainRange exceeds promotionRange.
            if (rank == 1 && rank == max)
            {
                _targetRankingBoxValue = 1 - (promotionRange / 100f);
                _targetRankingBottomPosX = _myRankBottomDefaultPos.x;
                _myRankTxt.color = _remainTxt.color;
                _myRankSlider.gameObject.SetActive(true);
                _myRankSlider.enabled = true;
                // 결과적으론 아래로직으로 나오는데 if에 묶어줌. 밑에는 일반 유저
                return remainRange;
            }
            else if (max == 2 && rank == 2 && BaccaratLeagueManager._currentMyLeaugeLevel == _currentTopLeague)
            {
                // 마지막+1 2명일경우 처리
                _targetRankingBoxValue = 1 - (promotionRange / 100f);
                _targetRankingBottomPosX = _myRankBottomDefaultPos.x;
                _myRankTxt.color = _remainTxt.color;
                _myRankSlider.gameObject.SetActive(true);
                _myRankSlider.enabled = true;
                // 결과적으론 아래로직으로 나오는데 if에 묶어줌. 밑에는 일반 유저
                return remainRange;
            }
        }

        // 처음에 무조건 0위치에서 출발
        _myRankBox.value = 0;
        // Box and marker are snapped to the last-place position before the targets are computed,
        // so MoveMyRank animates up from there.
        _myRankBottom.anchoredPosition3D = new Vector3(-_myRankBottomRangeMax, _myRankBottomDefaultPos.y, _myRankBottomDefaultPos.z);

        // Fraction of max: near 0 for top ranks, 1 for last place.
        float percentBase = (rank / max);
        // 처음
        if (rank == 1)
        {
            // First and last place pin the box and marker to their extremes and force percentBase
            // to 0 or 1, so the returned percentage is 0 or 100.
            percentBase = 0;
            _targetRankingBoxValue = 1f;
            _targetRankingBottomPosX = _myRankBottomRangeMax;
        }
        // 마지막
        else if (rank == max)
        {
            percentBase = 1;
            _targetRankingBoxValue = 0f;
            _targetRankingBottomPosX = -_myRankBottomRangeMax;
        }
        else
        {
            // 0.156 ~ 0.844 중앙 1/3 비율. 랭킹 시스템 팝업에서 사용하는 수치
            float promotionPoint = 0.844f;
            float relegationPoint = 0.156f;

            // 상위 구간
            if (percentBase < relegationPoint)
            {
                // In the top band the box stays at 1 and only the marker slides, from +range at 0
                // down to 0 at 0.156. Example: range 100 and percentBase 0.078 give 100 - 100 *
                // 0.5 = 50.
                _targetRankingBoxValue = 1.0f;
                _targetRankingBottomPosX = _myRankBottomRangeMax - ((_myRankBottomRangeMax) * (percentBase / relegationPoint));
            }
            // 하위 구간
            else if (percentBase > promotionPoint)
            {
                // In the bottom band the box stays at 0 and the marker slides from 0 toward
                // -range; 0.156 also serves as this band's width (1 - 0.844). Example: range 100
                // and percentBase 0.922 give -100 * (0.078 / 0.156) = -50.
                _targetRankingBoxValue = 0.0f;
                _targetRankingBottomPosX = -_myRankBottomRangeMax * ((percentBase - promotionPoint) / relegationPoint);
            }
            // 중앙
            else
            {
                // The middle band maps linearly from box value 1 at 0.156 to 0 at 0.844 with the
                // marker centred, so the bands join without a jump. Example: 0.5 gives (0.5 -
                // 0.156) / 0.688 = 0.5.
                _targetRankingBoxValue = ((1 - percentBase) - relegationPoint) / (promotionPoint - relegationPoint);
                _targetRankingBottomPosX = _myRankBottomDefaultPos.x;
            }
        }

        // The rounded percentage is tested with <= against the cumulative ranges, and a zero range
        // skips its section. Example: rank 3 of 20 is 15, which gets the promotion colour with
        // promotionRange 15.
        uint cutOff = (uint)Mathf.RoundToInt(percentBase * 100);
        // 승급
        if (promotionRange != 0u && cutOff <= promotionRange)
        {
            _myRankTxt.color = _promotionTxt.color;
        }
        // 잔류
        else if (remainRange != 0u && cutOff <= remainRange)
        {
            _myRankTxt.color = _remainTxt.color;
        }
        // 강등(가장 아래임)
        else
        {
            _myRankTxt.color = _relegationTxt.color;
        }

        _myRankSlider.gameObject.SetActive(true);
        _myRankSlider.enabled = true;
        return cutOff;
    }

    /// <summary>
    /// Lays out up to three gauge sections from the right end leftward (promotion, remain,
    /// relegation), each sized by its share of the cumulative ranges, labels them, and moves the
    /// highlight box onto the section holding myRankPer. All nine elements are hidden first so
    /// unused sections stay off.
    /// </summary>
    void SetRankGauge(uint promotionRange, uint remainRange, uint relegationRange, uint myRankPer)
    {
        _relegationGauge.gameObject.SetActive(false);
        _relegationRankTxt.gameObject.SetActive(false);
        _relegationTxt.gameObject.SetActive(false);
        _remainGauge.gameObject.SetActive(false);
        _remainRankTxt.gameObject.SetActive(false);
        _remainTxt.gameObject.SetActive(false);
        _promotionGauge.gameObject.SetActive(false);
        _promotionRankTxt.gameObject.SetActive(false);
        _promotionTxt.gameObject.SetActive(false);

        // 100%승급 -> 전원승급
        if (promotionRange == 100)
        {
            // When everyone is promoted, a single full-width promotion section labelled from 0 to
            // 100 is highlighted, and the other sections stay hidden.
            _promotionTxt.gameObject.SetActive(true);

            // gauge
            _promotionGauge.gameObject.SetActive(true);
            _promotionGauge.anchoredPosition3D = new Vector3(_rankGaugeStartX, _promotionGauge.anchoredPosition3D.y, _promotionGauge.anchoredPosition3D.z);
            _promotionGauge.sizeDelta = new Vector2(_gaugeMaxWidth, _promotionGauge.sizeDelta.y);

            // promotionRankTxt
            _promotionRankTxt.gameObject.SetActive(true);
            _promotionRankTxt.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(_rankGaugeStartX, _promotionGauge.anchoredPosition3D.y, _promotionGauge.anchoredPosition3D.z);
            _promotionRankTxt.GetComponent<RectTransform>().sizeDelta = _promotionTxt.GetComponent<RectTransform>().sizeDelta = _promotionGauge.sizeDelta;
            _promotionRankTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_13"), promotionRange.ToString(), "0");
            // promotionTxt
            _promotionTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(_promotionRankTxt.GetComponent<RectTransform>().anchoredPosition3D.x, 55);

            // activeCutOffBox
            _activeCutOffBox.anchoredPosition3D = _promotionGauge.anchoredPosition3D;
            _activeCutOffBox.sizeDelta = _promotionGauge.sizeDelta;

            return;
        }

        // promotion
        // 승급gauge (1 ~ promotionRange)
        if (promotionRange == 0)
        {
            _promotionRankTxt.gameObject.SetActive(false);
        }

        float posX = _rankGaugeStartX;
        float gaugeWidth = 0;
        if (promotionRange != 0)
        {
            // gauge
            _promotionGauge.gameObject.SetActive(true);
            // Promotion width is its share of the full width, placed so its right edge meets the
            // gauge's right end. Example: width 600 and range 10 give 60 at start + 540.
            gaugeWidth = _gaugeMaxWidth * promotionRange * 0.01f;
            posX = _rankGaugeStartX + (_gaugeMaxWidth - gaugeWidth);
            _promotionGauge.anchoredPosition3D = new Vector3(posX, _promotionGauge.anchoredPosition3D.y, _promotionGauge.anchoredPosition3D.z);
            _promotionGauge.sizeDelta = new Vector2(gaugeWidth, _promotionGauge.sizeDelta.y);

            // promotionRankTxt
            _promotionRankTxt.gameObject.SetActive(true);
            _promotionRankTxt.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(posX, _promotionGauge.anchoredPosition3D.y, _promotionGauge.anchoredPosition3D.z);
            _promotionRankTxt.GetComponent<RectTransform>().sizeDelta = _promotionTxt.GetComponent<RectTransform>().sizeDelta = _promotionGauge.sizeDelta;
            _promotionRankTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_13"), promotionRange.ToString(), "0");

            // promotionTxt
            _promotionTxt.gameObject.SetActive(true);
            _promotionTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(_promotionRankTxt.GetComponent<RectTransform>().anchoredPosition3D.x, 55);
        }

        // 잔류
        // 잔류gauge (promotionRange + 1 ~ remainRange)
        if (remainRange != 0)
        {
            // gauge
            _remainGauge.gameObject.SetActive(true);
            // Remain covers remainRange minus the promotion share, placed directly left of
            // promotion. Example: width 600, promotion 10 and remain 60 give 360 - 60 = 300 at
            // start + 240.
            float promoRange = gaugeWidth;
            gaugeWidth = ((_gaugeMaxWidth * remainRange * 0.01f) - promoRange);
            posX = _rankGaugeStartX + (_gaugeMaxWidth - (gaugeWidth + promoRange));
            _remainGauge.anchoredPosition3D = new Vector3(posX, _remainGauge.anchoredPosition3D.y, _remainGauge.anchoredPosition3D.z);
            _remainGauge.sizeDelta = new Vector2(gaugeWidth, _remainGauge.sizeDelta.y);

            // remainRankTxt
            _remainRankTxt.gameObject.SetActive(true);
            _remainRankTxt.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(posX, _remainGauge.anchoredPosition3D.y, _remainGauge.anchoredPosition3D.z);
            _remainRankTxt.GetComponent<RectTransform>().sizeDelta = _remainTxt.GetComponent<RectTransform>().sizeDelta = _remainGauge.sizeDelta;
            // The label runs from promotionRange + 1 up to remainRange, or from 0 when there is no
            // promotion section.
            _remainRankTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_13"), remainRange.ToString(), (promotionRange > 0) ? (promotionRange + 1).ToString() : promotionRange.ToString());

            // remainTxt
            _remainTxt.gameObject.SetActive(true);
            _remainTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(_remainRankTxt.GetComponent<RectTransform>().anchoredPosition3D.x, 55);

            // gaugeWidth becomes the cumulative width so far (360 in the example) for the
            // relegation section to subtract.
            gaugeWidth += promoRange;
        }

        // 강등
        // 강등gauge (remainRange + 1 ~ max)
        if (relegationRange != 0)
        {
            _relegationGauge.gameObject.SetActive(true);
            _relegationRankTxt.gameObject.SetActive(true);
            _relegationTxt.gameObject.SetActive(true);
            // Relegation takes what remains of its cumulative share: with range 100 in the
            // example, 600 - 360 = 240. Its anchored position is left as it is.
            gaugeWidth = ((_gaugeMaxWidth * relegationRange * 0.01f) - gaugeWidth);
            _relegationGauge.sizeDelta = new Vector2(gaugeWidth, _relegationGauge.sizeDelta.y);

            // relegationRankTxt
            _relegationRankTxt.GetComponent<RectTransform>().sizeDelta = _relegationTxt.GetComponent<RectTransform>().sizeDelta = _relegationGauge.sizeDelta;
            _relegationRankTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_13"), relegationRange.ToString(), (remainRange > 0) ? (remainRange + 1).ToString() : remainRange.ToString());
            _relegationTxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(_relegationRankTxt.GetComponent<RectTransform>().anchoredPosition3D.x, 55);
        }
        else
        {
            // Without a relegation section, the remain label takes the relegation label's
            // position.
            _remainTxt.GetComponent<RectTransform>().anchoredPosition3D = _relegationTxt.GetComponent<RectTransform>().anchoredPosition3D;
        }

        // Uses the same <= test as the rank colour in SetMyRank, so the highlighted section
        // matches the colour; any other percentage takes the relegation gauge's rect.
        if (promotionRange != 0 && myRankPer <= promotionRange)
        {
            _activeCutOffBox.anchoredPosition3D = _promotionGauge.anchoredPosition3D;
            _activeCutOffBox.sizeDelta = _promotionGauge.sizeDelta;
        }
        else if (remainRange != 0 && myRankPer <= remainRange)
        {
            _activeCutOffBox.anchoredPosition3D = _remainGauge.anchoredPosition3D;
            _activeCutOffBox.sizeDelta = _remainGauge.sizeDelta;
        }
        else
        {
            _activeCutOffBox.anchoredPosition3D = _relegationGauge.anchoredPosition3D;
            _activeCutOffBox.sizeDelta = _relegationGauge.sizeDelta;
        }
    }

    /// <summary>
    /// A zero chip reward shows "-", a zero carat reward hides the carat group, and carats are
    /// shown with thousands separators.
    /// </summary>
    void SetMyReward(long chip, long carat)
    {
        if (chip != 0)
        {
            _myRewardChipTxt.text = Utility.MoneyToString(chip);
        }
        else
        {
            _myRewardChipTxt.text = "-";
        }

        if (carat != 0)
        {
            _myRewardCarat.SetActive(true);
            _myRewardCaratTxt.text = carat.ToString("N0");
        }
        else
        {
            _myRewardCarat.SetActive(false);
        }
    }

    /// <summary>
    /// Shrinks every emblem, selects the level's emblem at full scale, then repositions all emblems
    /// left to right. Example: start -300, widths 100 and 150, level 1 give x = -300, -200, -50, 50
    /// for four items.
    /// </summary>
    void SetMyLeague(uint leagueLevel)
    {
        _leagueSimpleDataItemList.ForEach(item =>
                                          {
                                              item.SetSelect(false);
                                              item.transform.localScale = _unactiveScale;
                                          });

        _leagueSimpleDataItemList[(int)leagueLevel].SetSelect(true);
        _leagueSimpleDataItemList[(int)leagueLevel].transform.localScale = Vector2.one;
        int index = 0;
        float startPos = _leagueMarkStartPosX;

        _leagueSimpleDataItemList.ForEach(item =>
                                          {
                                              Vector3 itemPos = item.transform.localPosition;
                                              itemPos.x = startPos;
                                              item.transform.localPosition = itemPos;
                                              if (index != (int)leagueLevel)
                                              {
                                                  startPos += _defaultLeagueMarkWidth;
                                              }
                                              else
                                              {
                                                  startPos += _activeLeagueMarkWidth;
                                              }

                                              index += 1;
                                          });
    }
    #endregion

    #region =========== Action ===========

    /// <summary>
    /// Snaps only the box to 0; the marker and animator are left unchanged.
    /// </summary>
    public void InitMyRank()
    {
        _myRankBox.value = 0;
    }

    /// <summary>
    /// Plays the targets from the last SetMyRank: over 1.25 s the box tweens from 0 and the marker
    /// from its current position. The box tween is targeted at this, so OnDisable can kill it.
    /// </summary>
    public void MoveMyRank()
    {
        _myRankSlider.SetBool("endMoving", false);

        Speaker.instance.Play(SoundTag.Drametor_Baccarat_League_MyRank);

        // Saved before muting, so the restore returns the player's own setting.
        float volume = Speaker.instance.EffectVolume;
        // An unranked player hears no rank sound. The effect volume is muted, then restored when
        // the tween ends.
        if (BaccaratLeagueManager._currentMyRanking == 0)
        {
            Speaker.instance.EffectVolume = 0f;
        }

        // OnKill runs on completion as well as on an early kill, so the saved volume is restored
        // either way.
        DOTween.To((f) =>
                   {
                       _myRankBox.value = f;
                   }, 0, _targetRankingBoxValue, 1.25f)
                .SetTarget(this)
                .OnComplete(() =>
                            {
                                _myRankSlider.SetBool("endMoving", true);
                            })
                .OnKill(() =>
                        {
                            Speaker.instance.EffectVolume = volume;
                        });

        _myRankBottom.DOAnchorPos3D(new Vector3(_targetRankingBottomPosX, _myRankBottomDefaultPos.y, _myRankBottomDefaultPos.z), 1.25f);
    }

    /// <summary>
    /// Enters the baccarat lobby and flags the VIP room when chips are at least three times the VIP
    /// minimum. Example: with a minimum of 1,000, 3,000 chips qualify and 2,999 do not.
    /// </summary>
    public void OnBaccaratPlay()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        GlobalData.IsBaccaratOnVIPRoom = GlobalData.Chips < (GlobalData.BaccaratVIPStakeInfo.minChip * 3) ? false : true;
        GlobalData.IsPlayedBaccarat = true;
        SystemScript.LoadLevel(SceneType.BaccaratLobby, string.Empty, false);
    }
    #endregion

    #region =========== System Popup Event ===========
    /// <summary>
    /// Shows the head of the queue. Its confirm removes that entry and, while entries remain,
    /// reschedules this method by name after 0.25 s, so the queue must be non-empty when this runs.
    /// </summary>
    public void OnSystemPopupColose()
    {
        PopupManager.instance.OpenSystemPopup(SystemPopupType.Notice, string.Empty, _announcementList[0].message, LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK"),
                                              () =>
                                              {
                                                  _announcementList.RemoveAt(0);
                                                  if (_announcementList.Count == 0)
                                                  {
                                                      return;
                                                  }

                                                  Invoke("OnSystemPopupColose", 0.25f);
                                              });
    }
    #endregion
}
