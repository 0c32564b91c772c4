/*
 * Drives the baccarat league screen. It shows the player's chips and carats, opens the first tab,
 * and exchanges request and response packets with the server for the my-league, ranking, history,
 * system-help and reward-table views. Each Send method builds a request, shows the loading overlay
 * and sends it through NetController. The matching handler, named after its response type, casts
 * the message and logs it when the log level is below WARNING. It then hands the data to a tab
 * panel or popup and hides the overlay. The static instance set in Awake lets tab panels call the
 * Send methods, and the help data and the pay-table popup are kept after their first response so
 * later clicks skip the request.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratLeagueInfoPopup : PopupBase
{
	/// <summary>
	/// Each Awake overwrites this and OnDestroy clears it, so it is null before Awake runs and
	/// after the screen is destroyed; tab panels that read it in OnEnable depend on it being set by
	/// then.
	/// </summary>
	static BaccaratLeagueInfoPopup _instance = null;
	public static BaccaratLeagueInfoPopup instance { get { return _instance; } }

	[SerializeField] Text _currentChipTxt;
	[SerializeField] Text _currentCaratTxt;

	/// <summary>
	/// Cached system-help response, null until the first GetLeagueInfo response arrives; while it
	/// is null, OnHelp sends a request instead of opening the help popup.
	/// </summary>
	XXP_BACCARAT_GetLeagueInfo_L2C_1 _leagueInfoPacket = null;

	public CutOff _currentCutOff = CutOff.Remain;

	/// <summary>
	/// Pay-table popup created by the first reward-info response and reused afterwards; OnPayTable
	/// checks this for null to choose between reshowing it and requesting data.
	/// </summary>
	BaccaratLeaguePayTablePopup _payTablePopup = null;

	void Awake()
	{
		_instance = this;
	}


	/// <summary>
	/// Tab panels are found by position in _togglePanelList: 0 is my league, 1 ranking and 2
	/// history. GetComponent runs on every access, so reordering that list changes which panel each
	/// response reaches.
	/// </summary>
	BaccaratLeagueInfoTabMyLeague _myLeaguePanel
	{
		get { return _togglePanelList[0].GetComponent<BaccaratLeagueInfoTabMyLeague>(); }
	}

	BaccaratLeagueInfoTabRank _rankPanel
	{
		get { return _togglePanelList[1].GetComponent<BaccaratLeagueInfoTabRank>(); }
	}

	BaccaratLeagueInfoTabHistory _historyPanel
	{
		get { return _togglePanelList[2].GetComponent<BaccaratLeagueInfoTabHistory>(); }
	}
	public enum CutOff
	{
		Promotion,
		Remain,
		Relegation
	}

	public enum TabType
	{
		MyLeague,
		Rank,
		History,
		None
	}

	public uint _promotionCutOffRank;
	public uint _remainCutOffRank;
	public uint _relegationCutOffRank;

	// ------------------------------------------------------------------------------------
	void Start()
	{
		// The casino stage is switched first, then the balance labels are filled: chips through
		// Utility.MoneyToString, and carats with the N0 format, which adds group separators (e.g.
		// 1234567 becomes 1,234,567 in a culture that uses commas).
		Casino.OnChangeStage(Casino.STAGE.BaccaratLeague);
		_currentChipTxt.text = Utility.MoneyToString(GlobalData.Chips);
		_currentCaratTxt.text = GlobalData.Carats.ToString("N0");

		// FlushPendingMessage is called only when a NetController exists; the screen still opens
		// its first tab without one.
		if( NetController.Instance != null )
		{
			NetController.Instance.FlushPendingMessage();
		}

		// Show selects toggle 0, the same slot _myLeaguePanel reads.
		Show();
	}

	void OnDestroy()
	{
		// After this, BaccaratLeagueInfoPopup.instance returns null rather than the destroyed
		// object.
		_leagueInfoPacket = null;
		_instance = null;
	}
	// ------------------------------------------------------------------------------------
	public override void Show()
	{
		SelectToggle(0);
	}
	// ------------------------------------------------------------------------------------
	public override void OnClose()
	{
		// While the loading fade object is enabled, the close is ignored entirely: no click sound
		// and no second lobby load.
		if( LoadingSceneManager.instacne.IsEnableFadeObject() ) return;
		
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		SystemScript.LoadLevel(SceneType.Lobby);
	}
	// ------------------------------------------------------------------------------------
	public void OnHelp()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		// With a cached response the help popup opens at once; otherwise only a request goes out,
		// and the GetLeagueInfo response handler opens the popup, so the first click still ends
		// with it shown.
		if(_leagueInfoPacket!=null)
		{
			BaccaratLeagueHelpPopup helpPopup = PopupManager.instance.OpenPopup(PopupType.BaccaratLeagueSystemPopup) as BaccaratLeagueHelpPopup;
			helpPopup.SetSystemInfoItem(_leagueInfoPacket.leagueInfos);
		}
		else
		{
			Send_XXP_BACCARAT_GetLeagueInfo_C2L_1();
		}
	}
	// ------------------------------------------------------------------------------------
	public void OnPayTable()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		// Once the popup exists it is reshown and refilled for the current league level with no
		// new request; on the first click, reward info for that level is requested instead and the
		// response handler creates the popup.
		if(_payTablePopup != null)
		{
			_payTablePopup.Show();
			_payTablePopup.SetRewardInfo(BaccaratLeagueManager._currentMyLeaugeLevel);
		}
		else
		{
			Send_XXP_BACCARAT_GetLeagueRewardInfo_C2L_1(BaccaratLeagueManager._currentMyLeaugeLevel);
		}
	}
	// ------------------------------------------------------------------------------------
	#region Packet_Function

	/************************************************************************/
	/* [CS] BACCARAT_LeagueInitialInfo 정보 요청                              */
	/************************************************************************/
	public void Send_XXP_BACCARAT_GetMyLeague_C2L_1()
	{
		DebugLog.Print("Send_XXP_BACCARAT_GetMyLeague_C2L_1");

		XXP_BACCARAT_GetMyLeague_C2L_1 packet = new XXP_BACCARAT_GetMyLeague_C2L_1();
		// Send pattern shared by every request here: with no NetController nothing is sent and the
		// overlay is not shown; otherwise the overlay stays until the response handler calls
		// ShowLoading(false).
		if( NetController.Instance != null )
		{
			PopupManager.instance.ShowLoading();
			NetController.Instance.Send(packet);
		}
	}

	/************************************************************************/
	/* [CS] BACCARAT_LeagueRankingList 정보 요청                              */
	/************************************************************************/
	public void Send_XXP_BACCARAT_GetRankingList_C2L_1(uint offset, uint count, bool myRanking, uint leagueLevel)
	{
		DebugLog.Print("XXP_BACCARAT_GetRankingList_C2L_1, league:" + leagueLevel);

		XXP_BACCARAT_GetRankingList_C2L_1 packet = new XXP_BACCARAT_GetRankingList_C2L_1();

		// All four arguments are copied straight into the packet with no range checks.
		packet.offset = offset;
		packet.count = count;
		packet.myRankingBase = myRanking;
		packet.level = leagueLevel;

		if( NetController.Instance != null )
		{
			PopupManager.instance.ShowLoading();
			NetController.Instance.Send(packet);
		}

		// This runs even when no NetController exists: once more than 100 photos are cached (e.g.
		// 101), unused photos are unloaded.
		if( PhotoScript.CachedPhotoCount() > 100 )
		{
			PhotoScript.UnloadUnusedPhoto();
		}
	}

	/************************************************************************/
	/* [CS] BACCARAT_LeagueHistoryList 정보 요청                              */
	/************************************************************************/
	public void Send_XXP_BACCARAT_GetLeagueHistory_C2L_1()
	{
		DebugLog.Print("Send_XXP_BACCARAT_GetLeagueHistory_C2L_1");

		XXP_BACCARAT_GetLeagueHistory_C2L_1 packet = new XXP_BACCARAT_GetLeagueHistory_C2L_1();

		if( NetController.Instance != null )
		{
			PopupManager.instance.ShowLoading();
			NetController.Instance.Send(packet);
		}		
	}

	#region# 리그 시스템 안내 정보
	/************************************************************************/
	/* [CS] BACCARAT_System정보 요청 : 리그 시스템 안내 정보 요청              */
	/************************************************************************/
	public void Send_XXP_BACCARAT_GetLeagueInfo_C2L_1()
	{
		DebugLog.Print("Send_XXP_BACCARAT_GetLeagueInfo_C2L_1");

		XXP_BACCARAT_GetLeagueInfo_C2L_1 packet = new XXP_BACCARAT_GetLeagueInfo_C2L_1();

		if( NetController.Instance != null )
		{
			PopupManager.instance.ShowLoading();
			NetController.Instance.Send(packet);
		}

	}
	#endregion
	#region# 리그 단계별 보상 금액 정보
	/************************************************************************/
	/* [CS] 레벨별 보상 금액 정보 요청                                         */
	/************************************************************************/
	public void Send_XXP_BACCARAT_GetLeagueRewardInfo_C2L_1(uint leagueLevel)
	{
		DebugLog.Print("Send_XXP_BACCARAT_GetLeagueRewardInfo_C2L_1, leagueLevel:" + leagueLevel);

		XXP_BACCARAT_GetLeagueRewardInfo_C2L_1 packet = new XXP_BACCARAT_GetLeagueRewardInfo_C2L_1();

		// OnPayTable passes BaccaratLeagueManager._currentMyLeaugeLevel here, the same level the
		// pay-table popup is later set to.
		packet.level = leagueLevel;

		if( NetController.Instance != null )
		{
			PopupManager.instance.ShowLoading();
			NetController.Instance.Send(packet);
		}

	}
	#endregion
	/************************************************************************/
	/* [SC] 나의 리그 정보																*/
	/************************************************************************/
	void XXP_BACCARAT_GetMyLeague_L2C_1(XDR.IMessage message)
	{
		// The cast requires the message to be this response type; any other IMessage throws
		// InvalidCastException, and the same holds for each handler below.
		var msg = (XXP_BACCARAT_GetMyLeague_L2C_1)message;

		// The field dumps run only at log levels below WARNING, so they are skipped when only
		// warnings and above are logged.
		if( DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING )
		{
			DebugLog.Print("XXP_BACCARAT_GetMyLeague_L2C_1, announcement count:" + msg.announcementList.Count + ", info count:" + msg.topRewardInfos.Count);
			msg.announcementList.ForEach(
				delegate(_BACCARAT_LEAGUE_ANNOUNCEMENT announcement)
				{
					DebugLog.Print("announcement.languageCode:" + announcement.languageCode);
					DebugLog.Print("announcement.message:" + announcement.message);
				});
								
			DebugLog.Print("level:" + msg.level.ToString());
			DebugLog.Print("seasonTitle:" + msg.seasonTitle);
			DebugLog.Print("ranking:" + msg.ranking.ToString());
			DebugLog.Print("totalRankers:" + msg.totalRankers.ToString());
			DebugLog.Print("rewardChip:" + msg.rewardChip.ToString());
			DebugLog.Print("rewardCarat:" + msg.rewardCarat.ToString());
			DebugLog.Print("isRuning:" + msg.isRunning.ToString());			
			DebugLog.Print("upgradeRange:" + msg.upgradeRange.ToString());
			DebugLog.Print("keepUpRange:" + msg.keepUpRange.ToString());
			DebugLog.Print("downgradeRange:" + msg.downgradeRange.ToString());

			msg.topRewardInfos.ForEach(
				delegate(_BACCARAT_LEAGUE_TOP_REWARD_INFO info)
				{
					DebugLog.Print("info.level:" + info.level.ToString());
					DebugLog.Print("info.leagueTitle:" + info.leagueTitle);
					DebugLog.Print("info.topRewardChip:" + info.topRewardChip.ToString());
					DebugLog.Print("info.topRewardCarat:" + info.topRewardCarat.ToString());
				});
		}

		// The whole message goes to the my-league panel, and the overlay is hidden only after the
		// panel has been filled.
		this._myLeaguePanel.SetInfo(msg);

		PopupManager.instance.ShowLoading(false);
	}

	/************************************************************************/
	/* [SC] BACCARAT_LeagueRankingList 정보																*/
	/************************************************************************/
	void XXP_BACCARAT_GetRankingList_L2C_1(XDR.IMessage message)
	{
		var msg = (XXP_BACCARAT_GetRankingList_L2C_1)message;

		if( DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING )
		{
			DebugLog.Print("XXP_BACCARAT_GetRankingList_L2C_1, info count:" + msg.rankingInfos.Count);

			msg.rankingInfos.ForEach(
				delegate(_BACCARAT_LEAGUE_RANKING_INFO info)
				{
					DebugLog.Print("info.ranking:" + info.ranking.ToString());
					DebugLog.Print("info.rankingPoint:" + info.rankingPoint.ToString());
					DebugLog.Print("info.userNo:" + info.userNo.ToString());
					DebugLog.Print("info.nickName:" + info.nickName);
					DebugLog.Print("info.photoUrl:" + info.photoUrl);
				});
		}
		// Only the ranking entries reach the rank panel; the overlay is hidden after they are set.
		this._rankPanel.SetInfo(msg.rankingInfos);

		PopupManager.instance.ShowLoading(false);
	}

	/************************************************************************/
	/* [SC] 리그히스토리 정보																*/
	/************************************************************************/
	void XXP_BACCARAT_GetLeagueHistory_L2C_1(XDR.IMessage message)
	{
		var msg = (XXP_BACCARAT_GetLeagueHistory_L2C_1)message;
		if( DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING )
		{
			DebugLog.Print("XXP_BACCARAT_GetLeagueHistory_L2C_1, summary count:" + msg.summaryList.Count + ", detail count:" + msg.detailList.Count);
			msg.summaryList.ForEach(
				delegate(_BACCARAT_LEAGUE_HISTORY_SUMMARY info)
				{
					DebugLog.Print("info.level:" + info.level.ToString());
					DebugLog.Print("info.leagueTitle:" + info.leagueTitle);
					DebugLog.Print("info.participationCount:" + info.participationCount.ToString());
					DebugLog.Print("info.bestRecordRanking:" + info.bestRecordRanking.ToString());
					DebugLog.Print("info.bestRecordPercent:" + info.bestRecordPercent.ToString());
				});

			msg.detailList.ForEach(
				delegate(_BACCARAT_LEAGUE_HISTORY_DETAIL info)
				{
					DebugLog.Print("info.level:" + info.level.ToString());
					DebugLog.Print("info.leagueTitle:" + info.leagueTitle);
					DebugLog.Print("info.rankingPoint:" + info.rankingPoint.ToString());
					DebugLog.Print("info.record:" + info.ranking.ToString());
					DebugLog.Print("info.record:" + info.percent.ToString());
					DebugLog.Print("info.rewardChip:" + info.rewardChip.ToString());
					DebugLog.Print("info.rewardCarat:" + info.rewardCarat.ToString());
				});
		}

		// The history panel's SetInfo also marks the data as received, so re-enabling that tab
		// sends no further request.
		_historyPanel.SetInfo(msg);

		PopupManager.instance.ShowLoading(false);
	}

	/************************************************************************/
	/* [SC] BACCARAT_System정보 응답(리그 시스템 안내 정보)                                    */
	/************************************************************************/
	void XXP_BACCARAT_GetLeagueInfo_L2C_1(XDR.IMessage message)
	{
		XXP_BACCARAT_GetLeagueInfo_L2C_1 msg = (XXP_BACCARAT_GetLeagueInfo_L2C_1)message;

		if( DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING )
		{
			DebugLog.Print("XXP_BACCARAT_GetLeagueInfo_L2C_1, info count:" + msg.leagueInfos.Count);

			DebugLog.Print("unitChipForWin:" + msg.unitChipForWin.ToString());
			DebugLog.Print("unitChipForLose:" + msg.unitChipForLose.ToString());
			DebugLog.Print("unitChipForPurchase:" + msg.unitChipForPurchase.ToString());

			DebugLog.Print("unitPointForWin:" + msg.unitPointForWin.ToString());
			DebugLog.Print("unitPointForLose:" + msg.unitPointForLose.ToString());
			DebugLog.Print("unitPointForPurchase:" + msg.unitPointForPurchase.ToString());

			msg.leagueInfos.ForEach(
				delegate(_BACCARAT_LEAGUE_INFO info)
				{
					DebugLog.Print("info.level:" + info.level.ToString());
					DebugLog.Print("info.leagueTitle:" + info.leagueTitle);
					
					DebugLog.Print("info.upgradeRange:" + info.upgradeRange.ToString());
					DebugLog.Print("info.keepUpRange:" + info.keepUpRange.ToString());
					DebugLog.Print("info.downgradeRange:" + info.downgradeRange.ToString());
				});
		}

		// The response is cached before the popup opens, so later OnHelp calls reuse it without a
		// server round trip.
		_leagueInfoPacket = msg;
		BaccaratLeagueHelpPopup helpPopup = PopupManager.instance.OpenPopup(PopupType.BaccaratLeagueSystemPopup) as BaccaratLeagueHelpPopup;
		helpPopup.SetSystemInfoItem(msg.leagueInfos);
		
		PopupManager.instance.ShowLoading(false);
	}

	/************************************************************************/
	/* [SC] 레벨별 보상 금액 정보																*/
	/************************************************************************/
	void XXP_BACCARAT_GetLeagueRewardInfo_L2C_1(XDR.IMessage message)
	{
		XXP_BACCARAT_GetLeagueRewardInfo_L2C_1 msg = (XXP_BACCARAT_GetLeagueRewardInfo_L2C_1)message;

		if( DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING )
		{
			DebugLog.Print("XXP_BACCARAT_GetLeagueRewardInfo_L2C_1, info count:" + msg.rewardInfos.Count);

			msg.rewardInfos.ForEach(
				delegate(_BACCARAT_LEAGUE_REWARD_INFO info)
				{
					DebugLog.Print("info.rankingStart:" + info.rankingStart.ToString()
						+ "\ninfo.rankingEnd:" + info.rankingEnd.ToString()
						+ "\ninfo.rangeType:" + info.rangeType.ToString()
						+ "\ninfo.rewardChip:" + info.rewardChip.ToString()
						+ "\ninfo.rewardCarat:" + info.rewardCarat.ToString());
				});
		}

		// Only the first response creates the popup and selects the player's current league; later
		// responses refill the existing popup.
		if(_payTablePopup == null)
		{
			_payTablePopup = PopupManager.instance.OpenPopup(PopupType.BaccaratLeagueRewardPopup) as BaccaratLeaguePayTablePopup;
			_payTablePopup.SetSelectedLeague(BaccaratLeagueManager._currentMyLeaugeLevel);
		}

		_payTablePopup.SetRewardInfoItem(msg);
		
		PopupManager.instance.ShowLoading(false);
	}
	#endregion
}
