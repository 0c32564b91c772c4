/*
 * Fills one row of a player's past league records: season, league name, ranking points, placement
 * and the chip and carat rewards. SetRecord is the single entry point and hands each value to a
 * private setter.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class BaccaratLeagueLatestRecordItem : ReuseScrollRectItem
{
	[SerializeField]
	private Image _backgroundImg;
	[SerializeField]
	private Text _seasonTitleTxt;
	[SerializeField]
	private Text _leagueTitleTxt;
	[SerializeField]
	private Text _rankingPointTxt;
	[SerializeField]
	private Text _rankingTxt;
	[SerializeField]
	private Text _rewardChipTxt;
	[SerializeField]
	private Text _rewardCaratTxt;
    
	/// <summary>
	/// Only even rows get the dark tint. For odd rows the color is left as it is.
	/// </summary>
	public void SetBackground(bool odd)
	{
		if (!odd)
		{
            _backgroundImg.color = new Color(0f, 0f, 0f, 0.19f);
		}
	}
	public void SetRecord(string seasonTitle, uint leagueLevel, long rankingPoint, uint recordRanking,double recordPercent,long rewardChip, long rewardCarat)
	{
		SetSeason(seasonTitle);
		SetLeague(leagueLevel);
		SetRankingPoint(rankingPoint);
		SetRanking(recordRanking,recordPercent);
		SetReward(rewardChip, rewardCarat);
	}
	private void SetSeason(string seasonTitle)
	{
		_seasonTitleTxt.text = seasonTitle;
	}
	private void SetLeague(uint leagueLevel)
	{
		_leagueTitleTxt.text =  BaccaratLeagueManager.GetLeagueName(leagueLevel);
	}
	private void SetRankingPoint(long point)
	{
		_rankingPointTxt.text = point.ToString("N0");
	}
	private void SetRanking(uint recordRanking, double recordPercent)
	{
		// A ranking of 0 shows "-". Rankings 1 to 3 pick a key by appending ranking + 1 to
		// "BACCARAT_LEAGUE_HISTORY_1", so ranking 2 reads "BACCARAT_LEAGUE_HISTORY_13". Rankings 4
		// to 100 share one format. Anything above 100 shows the percent to one decimal place
		// instead.
		if(recordRanking.Equals(0u))
		{
			_rankingTxt.text = "-";
		}
		else if(recordRanking <= 100)
		{
			if(recordRanking < 4)
			{
				_rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_1" + (recordRanking + 1).ToString()),recordRanking.ToString());
			}
			else
			{
				_rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_15"),recordRanking.ToString()); 
			}
		}
		else
		{
			_rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_15"), recordPercent.ToString("F1"));
		}
	}
	private void SetReward(long chip, long carat)
	{
		_rewardChipTxt.text = Utility.MoneyToString( chip);
		_rewardCaratTxt.text = carat.ToString("N0");
	}
}
