/*
 * Shows the reward table for a league chosen from a dropdown. Replies are cached per league level,
 * so revisiting a league does not send another request. SetRewardInfoItem splits the entries into
 * rank-range rows and percent rows, sorts each by rankingStart, and writes them in order into a
 * fixed list of prebuilt items, rank rows first.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.Linq;

public class BaccaratLeaguePayTablePopup : PopupBase
{
    [SerializeField]
    private Dropdown _leagueList;
    [SerializeField]
    private List<BaccaratLeagueRewardInfoItem> _rewardInfoItemList = new List<BaccaratLeagueRewardInfoItem>();
    private uint _currentLeagueLevel;
    /// <summary>
    /// Cache of reward replies keyed by league level. Each level keeps only the first reply stored
    /// for it.
    /// </summary>
    private Dictionary<uint, XXP_BACCARAT_GetLeagueRewardInfo_L2C_1> _rewardInfoTable = new Dictionary<uint, XXP_BACCARAT_GetLeagueRewardInfo_L2C_1>();

    void Awake()
    {
        if (null == _leagueList)
            return;

        _leagueList.ClearOptions();
        List<string> leagueTitleList = new List<string>();
        if (null != NetController.Instance)
        {
            for (uint i = 0; i < BaccaratLeagueManager._leagueTitleList.Count; i++)
            {
                leagueTitleList.Add(BaccaratLeagueManager._leagueTitleList[i]);
            }
        }
        _leagueList.AddOptions(leagueTitleList);
        _leagueList.onValueChanged.AddListener(OnSelectedLeague);
    }

    public void SetRewardInfoItem(XXP_BACCARAT_GetLeagueRewardInfo_L2C_1 infos)
    {
        // The reply is cached under the level that is current when it arrives. The selection must
        // therefore not change between sending the request and receiving the reply.
        if(!_rewardInfoTable.ContainsKey(_currentLeagueLevel))
        {
            _rewardInfoTable.Add(_currentLeagueLevel, infos);
        }

        var rewardRanking = new List<_BACCARAT_LEAGUE_REWARD_INFO>();
        var rewardPercent = new List<_BACCARAT_LEAGUE_REWARD_INFO>();

        infos.rewardInfos.ForEach((info) =>
        {
            // A rangeType of 0 marks a rank-range entry. Any other value is treated as a percent
            // entry.
            if (info.rangeType == 0)
            {
                rewardRanking.Add(info);
            }
            else
            {
                rewardPercent.Add(info);
            }
        });

        rewardRanking.Sort((r1, r2) =>
        {
            return r1.rankingStart.CompareTo(r2.rankingStart);
        });

        rewardPercent.Sort((r1, r2) =>
        {
            return r1.rankingStart.CompareTo(r2.rankingStart);
        });

        // index is shared by both loops, so percent rows continue right after the last rank row.
        var index = 0;
        rewardRanking.ForEach((ranking) =>
        {
            if (index < _rewardInfoItemList.Count)
            {
                var item = _rewardInfoItemList[index++].GetComponent<BaccaratLeagueRewardInfoItem>();
                item.SetInfo(ranking.rankingStart, ranking.rankingEnd, ranking.rangeType, ranking.rewardChip, ranking.rewardCarat);
            }
            else
            {
                DebugLog.Warning("BaccaratLeaguePayTablePopup.SetRewardInfoItem, index >= _rewardInfoItemList.Count");
            }
        });

        rewardPercent.ForEach((percent) =>
        {
            // The first percent row uses the shorter SetInfo overload. Its start is one past the
            // last rank range. For example, if the ranks end at 100, the row starts at 101, and it
            // ends at that entry's rankingEnd.
            if (index == rewardRanking.Count)
            {
                var item = _rewardInfoItemList[index++].GetComponent<BaccaratLeagueRewardInfoItem>();
                item.SetInfo(rewardRanking[rewardRanking.Count - 1].rankingEnd + 1, percent.rankingEnd, percent.rewardChip, percent.rewardCarat);
            }
            else if (index < _rewardInfoItemList.Count)
            {
                var item = _rewardInfoItemList[index++].GetComponent<BaccaratLeagueRewardInfoItem>();
                item.SetInfo(percent.rankingStart, percent.rankingEnd, percent.rangeType, percent.rewardChip, percent.rewardCarat);
            }
            else
            {
                DebugLog.Warning("BaccaratLeaguePayTablePopup.SetRewardInfoItem, index >= _rewardInfoItemList.Count");
            }
        });
    }
    public bool ContainRewardInfo(uint leagueLevel)
    {
        return _rewardInfoTable.ContainsKey(leagueLevel);
    }
    /// <summary>
    /// Setting the dropdown value can trigger OnSelectedLeague, which then resolves the level from
    /// the option text.
    /// </summary>
    public void SetSelectedLeague(uint leagueLevel)
    {
        _currentLeagueLevel = leagueLevel;
        _leagueList.value = (int)(_currentLeagueLevel);
    }
    public void SetRewardInfo(uint leagueLevel)
    {
        _currentLeagueLevel = leagueLevel;
        // An uncached level sets the dropdown and sends a request, and the reply later comes back
        // through SetRewardInfoItem. A cached level is drawn straight away.
        if (!_rewardInfoTable.ContainsKey(leagueLevel))
        {
            SetSelectedLeague(_currentLeagueLevel);
            BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetLeagueRewardInfo_C2L_1(_currentLeagueLevel);
        }
        else
        {
            _leagueList.value = (int)(_currentLeagueLevel);
            SetRewardInfoItem(_rewardInfoTable[_currentLeagueLevel]);
        }
    }
    public void OnSelectedLeague(int index)
    {
        DebugLog.Print("OnSelectedLeague, Index : " + index + ", text : " + _leagueList.options[index].text);
        _currentLeagueLevel = BaccaratLeagueManager.GetLeagueLevel(_leagueList.options[index].text);
        if (ContainRewardInfo(_currentLeagueLevel))
        {
            SetRewardInfo(_currentLeagueLevel);
        }
        else
        {
            BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetLeagueRewardInfo_C2L_1(_currentLeagueLevel);
        }
    }
}
