/*
 * A Unity lobby panel where the player picks stake, speed and seat filters for a quick-start poker
 * join. Awake starts a coroutine that waits for the network connection and then asks the server
 * for table options, stakes and table info. The replies arrive through SetOptionEnvironment,
 * SetRecommendStakes and GetGroupList, which fill the shared PokerTableListConfig lists and the
 * cached group list. Stake index 0 means "any": the stakes list gets a leading 0, and a 0 filter
 * matches everything when tables are counted. Button and slider callbacks change the indices and
 * refresh the labels and table count, and OnClickQuickStart sends the join request and saves the
 * choices per game type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class QuickStartMenu : MonoBehaviour
{
	public MPokerLobby pokerLobby;

	public Text stake;
	public Text buyIn;

	public Text speed;
	public Text seats;

	public Text chips;

	public Button quickStart;
	public Button buyChips;

	public Toggle anyBtn;

	public Text tableCnt;
	public Text tableFinding;
	public Slider stakeSlider;

	protected int _stakeIndex;
	public int stakeIndex
	{
		get {return _stakeIndex;}
		// Keeps the "any" toggle in step with the index: index 0 turns it on and any other index
		// turns it off.
		set {
			if (value == 0)
				anyBtn.isOn = true;
			else
				anyBtn.isOn = false;

			_stakeIndex = value;
		}
	}

	public int speedlimit
	{ 
		get; 
		private set;
	}

	protected int _speedIndex;
	public int speedIndex
	{
		get {return  _speedIndex;}
		// Wraps around so the forward and back buttons cycle. With speedlimit 3, -1 becomes 2 and
		// 3 becomes 0.
		set {
			if(value < 0)
				_speedIndex = speedlimit-1;
			else if(value >= speedlimit)
				_speedIndex = 0;
			else 
				_speedIndex = value;
		}
	}

	public int seatlimit
	{
		get; 
		private set;
	}

	protected int _seatIndex;
	public int seatIndex
	{
		get {return _seatIndex;}
		// Wraps the same way as speedIndex. Seat index 0 is shown as "all seats".
		set {
			if(value < 0)
				_seatIndex = seatlimit-1;
			else if(value >= seatlimit)
				_seatIndex = 0;
			else
				_seatIndex = value;
		}
	}

	/// <summary>
	/// Tracks the outstanding server requests. Its waitingCnt is read in Start to decide whether to
	/// show the searching state.
	/// </summary>
	private TableOptionRequest _tableOptionRequest = new TableOptionRequest(1, GAME_TYPE.HOLDEM);

	void Awake()
	{
		StartCoroutine(Init());
	}

	IEnumerator Init()
	{
		// Without a NetController the coroutine ends here and no requests are sent.
		if(null == NetController.Instance)
			yield break;

		// Raised while the connection is awaited, so Start can see that data is still pending.
		_tableOptionRequest.waitingCnt++;
		while(!NetController.IsConnected)
			yield return null;

		_tableOptionRequest.AskTableOption();
		_tableOptionRequest.AskStakes();
		_tableOptionRequest.AskTableInfo();
		_tableOptionRequest.waitingCnt--;
	}

	void Start()
	{
		// While requests are pending, speed and seat go back to their first entries, the searching
		// label shows, and the empty count is hidden.
		if(_tableOptionRequest.waitingCnt != 0)
		{
			speedIndex = 0;
			seatIndex = 0;
			tableFinding.gameObject.SetActive(true);
			tableCnt.text = string.Empty;
			tableCnt.gameObject.SetActive(false);
		}
		DebugLog.Print("QuickStartMenu - speedIndex : " + speedIndex + ", seatIndex : " + seatIndex);
	}

	void OnDestroy()
	{
	}

	void SaveOptions()
	{
		PokerTableListConfig.SaveSpeedIndex(pokerLobby.gameType, speedIndex);
		PokerTableListConfig.SaveSeatIndex(pokerLobby.gameType, seatIndex);
		// The stake is saved as its value from stakesList, not as its index.
		PokerTableListConfig.SaveStakesValue(pokerLobby.gameType, PokerTableListConfig.stakesList[stakeIndex]);
	}

	public void LoadOptions()
	{
		// Assigns through the properties so the wrapping and the toggle sync apply to the saved
		// values.
		speedIndex = PokerTableListConfig.RetrievedSavedSpeedIndex(pokerLobby.gameType);
		seatIndex = PokerTableListConfig.RetrievedSavedSeatIndex(pokerLobby.gameType);
		stakeIndex = PokerTableListConfig.RetrievedSavedStakesIndex(pokerLobby.gameType);
	}

	public void SetOptions()
	{
		chips.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_MYCHIPS_MB") + Utility.MoneyToString(GlobalData.Chips);

		SetSpeedOption();
		SetSeatsOption();
		SetMoneyLabels(stakeIndex);
		SetStakeSliderValueByIndex(stakeIndex);
		SetQuickStartButton();
	}

	int GetProperStakeIndex()
	{
		// Maps the server-recommended small stake, stored by SetRecommendStakes, to its position
		// in stakesList.
		var properStakeIndex = PokerTableListConfig.FindStakesValueToIndex(_recommendStakes);
		return properStakeIndex;
	}

	void SetMoneyLabels(int index)
	{
		DebugLog.Print("SetMoneyLabels : " + index);
		// Index 0 ("any") and out-of-range indices show the "all" text. A valid index with no
		// matching stakes info leaves both labels unchanged.
		if(index <= 0 || index > PokerTableListConfig.stakesList.Count - 1)
		{
			stake.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES_ALL");
			buyIn.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES_ALL");
		}
		else
		{
			var stakeValue = PokerTableListConfig.stakesList[index];
			var stakesInfo = PokerTableListConfig.stakesInfoList.Find(x => x.small_stake == stakeValue);
			if(null != stakesInfo)
			{
				stake.text = Utility.MoneyToString(stakesInfo.small_stake, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(stakesInfo.big_stake, true, M2S_OPT.SHOW_TENTH_PLACE);
				buyIn.text = Utility.MoneyToString(stakesInfo.min_buyin, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(stakesInfo.max_buyin, true, M2S_OPT.SHOW_TENTH_PLACE);
			}
		}

		SetTableCnt(index);
	}

	void SetTableCnt(int index)
	{
		// An out-of-range index falls back to 0, which counts tables across all stakes.
		if(index < 0 || index > PokerTableListConfig.stakesList.Count - 1)
		{
			DebugLog.Warning("[SetTableCnt] index is invaild : " + index);
			index = 0;
		}

		var cnt = GetTableCnt(PokerTableListConfig.stakesList[index], speedIndex, seatIndex);
		// -1 means the group list has not arrived yet, so the searching label stays visible.
		if(-1 != cnt)
		{
			tableFinding.gameObject.SetActive(false);
			tableCnt.gameObject.SetActive(true);
			tableCnt.text = cnt.ToString();
		}
	}

	void SetSpeedOption()
	{
		// The speed name is wrapped in a rich-text color tag.
		speed.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SPEED") + " - <color=#ffd06a>" + PokerTableListConfig.speedText[speedIndex] + "</color>";
	}

	void SetSeatsOption()
	{
		// Seat index 0 shows the "all" text. Other indices show the seat count for the lobby's
		// game type.
		if(seatIndex == 0)
			seats.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SEATS") + " - <color=#ffd06a>" +  LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SEATS_ALL") + "</color>";
		else
			seats.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SEATS") + " - <color=#ffd06a>" +  PokerTableListConfig.seatsValues[(int)pokerLobby.gameType][seatIndex] + "</color>";
	}

	bool IsPossibleToQuickStart(long stakes)
	{
		// Known stakes need chips of at least their minimum buy-in. Stake 0 ("any") passes. Any
		// other unknown stake is logged and returns false.
		var stakesInfo = PokerTableListConfig.stakesInfoList.Find(x => x.small_stake == stakes);
		if(null != stakesInfo)
		{
			return GlobalData.Chips >= stakesInfo.min_buyin;
		}
		else {
			if(0 == stakes)
				return true;
			else
				DebugLog.Error("NO STAKES INFO");
				return false;
		}
	}

	public void SetQuickStartButton()
	{
		// Shows either the quick-start button or the buy-chips button, never both.
		if(IsPossibleToQuickStart(PokerTableListConfig.stakesList[stakeIndex]))
		{
			quickStart.gameObject.SetActive(true);
			buyChips.gameObject.SetActive(false);
		}
		else
		{
			quickStart.gameObject.SetActive(false);
			buyChips.gameObject.SetActive(true);
		}
	}

	//////////////////////////////////////////
	// from Button Callback Functions
	//////////////////////////////////////////
	
	public void OnClickQuickStart()
	{
		PopupManager.instance.ShowLoading();
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		
		var joinReq = new XR_Req_JoinRoom_C2R_1();
		joinReq.roomID.type = 1;
		joinReq.roomID.subType = (ushort)pokerLobby.gameType;
		joinReq.roomID.roomNo = 0;
		joinReq.create = true;

		// Carries the stake value, the seat count looked up from seatsValues, and the raw speed
		// index.
		var qsGameReq = new XXP_POKER_QuickSemiStart_C2R_2();
		qsGameReq.stakes = PokerTableListConfig.stakesList[stakeIndex];
		qsGameReq.size = (int)PokerTableListConfig.seatsValues[(int)pokerLobby.gameType][seatIndex];
		qsGameReq.speed = speedIndex;

		NetController.Instance.Send(joinReq, qsGameReq);
		SaveOptions();
		// The label divides the stake by 100 and also doubles it, using integer division. For
		// example, stakes 500 gives "STAKE_5_10".
		ToastAnalyticsController.TraceEvent("ENTER_TABLE_HOLDEM", "PLAYNOW", "STAKE_" + (qsGameReq.stakes/100).ToString() + "_" + (qsGameReq.stakes*2/100).ToString(), qsGameReq.size.ToString() + "_" + qsGameReq.speed.ToString());
	}

	public void OnClickSpeedForward()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		// The property wraps the index. The count is then recomputed for the current stake.
		speedIndex++;
		SetSpeedOption();
		SetTableCnt(stakeIndex);
	}

	public void OnClickSpeedBack()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		speedIndex--;
		SetSpeedOption();
		SetTableCnt(stakeIndex);
	}

	public void OnClickSeatForward()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		seatIndex++;
		SetSeatsOption();
		SetTableCnt(stakeIndex);
	}

	public void OnClilckSeatBack()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		seatIndex--;
		SetSeatsOption();
		SetTableCnt(stakeIndex);
	}

	bool IsAnyChecked()
	{
		var isAnyOn = true;
		
		return isAnyOn == anyBtn.isOn;
	}
	
	public void OnClickAnyBtn()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		// With "any" on, the slider goes to index 0. Otherwise it goes to the saved stake if the
		// player can afford it, and to the recommended stake if not.
		if(IsAnyChecked())
		{
			SetStakeSliderValueByIndex(0);
		}
		else
		{
			var stake = PokerTableListConfig.RetrievedSavedStakesValue(pokerLobby.gameType);
			if(!IsPossibleToQuickStart(stake))
			{
				SetStakeSliderValueByIndex(GetProperStakeIndex());
			}
			else
				SetStakeSliderValueByIndex(PokerTableListConfig.FindStakesValueToIndex(stake));
		}
	}

	// 씬을 넘어온 후 FilterMenu 초기화시 슬라이드 조작이 있기 때문에 
	// 조작을 시작할 때까지는 이벤트 처리를 막음
	protected bool isStakeSliderInit = false;
	public void OnStakesSliderChange()
	{
		if(!isStakeSliderInit)
		{
			isStakeSliderInit = true;
			return;
		}

		// Maps the 0–1 slider value onto stakesList indices. With 5 entries, 0.6 gives round(2.4)
		// = 2. Nothing is refreshed unless the index actually changes.
		var sliderIndex = Mathf.RoundToInt(stakeSlider.value * (PokerTableListConfig.stakesList.Count - 1));

		if(sliderIndex != stakeIndex)
		{
			stakeIndex = sliderIndex;

			SetMoneyLabels(stakeIndex);
			SetQuickStartButton();
		}
	}

	void SetStakeSliderValueByIndex(int index)
	{
		// This is the inverse of the slider mapping. Index 2 of 5 entries gives 0.5.
		stakeSlider.value = (float)index / (float)(PokerTableListConfig.stakesList.Count - 1);
	}

	List<_POKER_GROUP_TABLE> _groupList;
	public void GetGroupList(XXP_POKER_GetTalbeInfoList_L2C_1 msg)
	{
		// Caches the groups for GetTableCnt, marks table info as received, and refreshes the
		// labels, which recomputes the table count.
		_groupList = msg.groups;
		tableFinding.gameObject.SetActive(false);
		_tableOptionRequest.RecievedTableInfo();
		SetMoneyLabels(stakeIndex);
	}

	long _recommendStakes = 0;
	public void SetRecommendStakes(XXP_POKER_GetGoodStakeInfo_L2C_1 msg)
	{
		_recommendStakes = msg.smallstake;
		_tableOptionRequest.RecievedStakes();
	}

	/// <summary>
	/// Sets the wrap limits first, so the LoadOptions and SetOptions calls below use the new
	/// counts.
	/// </summary>
	public void SetOptionEnvironment(XXP_POKER_GetTableOption_L2C_1 msg)
	{
		speedlimit = msg.speeds.Count;
		seatlimit = msg.size.Count;

		PokerTableListConfig.stakesList.Clear();
		PokerTableListConfig.stakesInfoList.Clear();
		// Entry 0 is the "any" stake. This makes stakesList index i correspond to stakesInfoList
		// index i-1.
		PokerTableListConfig.stakesList.Add(0L);
		foreach(var item in msg.stakes)
		{
			PokerTableListConfig.stakesList.Add(item.small_stake);
			PokerTableListConfig.stakesInfoList.Add(item);
		}

		LoadOptions();
		SetOptions();

		_tableOptionRequest.RecievedTableOption();
	}

	/// <summary>
	/// Sums item.current over all matching groups, treating a 0 stake, speed or size as a wildcard.
	/// Size is compared against the seat count for that index, not the index itself. With all three
	/// at 0, the result is the total across every group.
	/// </summary>
	int GetTableCnt(long stakes_small, int speed, int size)
	{
		if(null == _groupList)
			return -1;

		int cnt = 0;

		foreach(var item in _groupList)
		{
			if(stakes_small == 0 || item.stakes_small == stakes_small)
			{
				if(speed == 0 || item.speed == speed)
				{
					if(size == 0 || item.size == PokerTableListConfig.seatsValues[(int)pokerLobby.gameType][size])
					{
						cnt += item.current;
					}
				}
			}
		}

		return cnt;
	}
}
