/*
 * Fills the history tab of the league screen. The first time the tab is enabled, it asks the
 * league popup's static instance to request history. The response comes back through SetInfo and
 * fills a fixed set of best-record slots from the summary list and a recycled scroll list from the
 * detail list. _requestRecordData stops further requests once data has arrived.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaccaratLeagueInfoTabHistory : MonoBehaviour
{
	public BaccaratLeagueInfoPopup.TabType _currentType = BaccaratLeagueInfoPopup.TabType.History;

	[SerializeField] List<BaccaratLeagueBestRecordItem> _bestRecordDataList = new List<BaccaratLeagueBestRecordItem>();
	[SerializeField] ReuseScrollRect _latestRecordDataListViewr = null;

	/// <summary>
	/// Stays false until the first SetInfo and stays true for the rest of this component's
	/// lifetime.
	/// </summary>
	bool _requestRecordData;
	
	void Awake()
	{
		_requestRecordData = false;
	}

	void OnEnable()
	{
		// BaccaratLeagueInfoPopup.instance must already be set here, which that popup's Awake
		// does.
		if(!_requestRecordData)
		{
			BaccaratLeagueInfoPopup.instance.Send_XXP_BACCARAT_GetLeagueHistory_C2L_1();
		}
	}

	public void SetInfo(XXP_BACCARAT_GetLeagueHistory_L2C_1 msg)
	{
		_requestRecordData = true;
		SetRecordDataList(msg.summaryList);
		SetLeagueDetailDataList(msg.detailList);
	}

	public void SetRecordDataList(List<_BACCARAT_LEAGUE_HISTORY_SUMMARY> summaryList)
	{
		// Every slot is reset first. With 4 slots and 2 summaries, slots 2 and 3 stay reset; with
		// 4 slots and 6 summaries, the last 2 summaries are dropped with one warning each.
		_bestRecordDataList.ForEach(delegate(BaccaratLeagueBestRecordItem record)
			{
				record.Reset();
			});

		int index = 0;
		summaryList.ForEach(
			delegate(_BACCARAT_LEAGUE_HISTORY_SUMMARY summary)
			{
				if(index < _bestRecordDataList.Count)
				{
					var item = _bestRecordDataList[index++].GetComponent<BaccaratLeagueBestRecordItem>();
					item.SetRecord(summary.level, summary.participationCount, summary.bestRecordRanking, summary.bestRecordPercent);
				}
				else
				{
					DebugLog.Warning("BaccaratLeagueInfoTabHistory.SetRecordDataList, index >= _bestRecordDataList.Count");
				}
			});
	}

	public void SetLeagueDetailDataList(List<_BACCARAT_LEAGUE_HISTORY_DETAIL> detailList)
	{
		// Without a viewer the detail list is ignored.
		if( null == _latestRecordDataListViewr ) return;

		// Counter for the next detail entry; it advances once per callback call, independently of
		// the index the viewer passes.
		int detailListIdx = 0;
		_latestRecordDataListViewr.Clear();
		_latestRecordDataListViewr.Init(
			detailList.Count,
			delegate( ReuseScrollRectItem item, int index )
			{
				if(detailListIdx < detailList.Count)
				{
					// 번갈아가면서 배경색 다르게 보여주기 위해 홀수/짝수 인덱스에 대한 배경 활성여부 설정함
					var lastestRecordItem = (item as BaccaratLeagueLatestRecordItem);
					lastestRecordItem.SetBackground(index % 2 == 1);
					// The ++ on the last argument advances the counter only after all seven fields
					// of the same entry are read, because C# evaluates arguments left to right.
					lastestRecordItem.SetRecord(	detailList[detailListIdx].seasonTitle,
													detailList[detailListIdx].level,
													detailList[detailListIdx].rankingPoint,
													detailList[detailListIdx].ranking,
													detailList[detailListIdx].percent,
													detailList[detailListIdx].rewardChip,
													detailList[detailListIdx++].rewardCarat	);
					lastestRecordItem.Index = index;
					lastestRecordItem.Item = lastestRecordItem.gameObject;
				}
				else
				{
					DebugLog.Warning("BaccaratLeagueInfoTabHistory.SetLeagueDetailDataList, detailListIdx >= detailList.Count");
				}
			});
	}
}
