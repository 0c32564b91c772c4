/*
 * Runs the poker lobby scene: it picks the entry path on start, sends room join, leave,
 * quick-start and table-list requests, and routes server replies either to the lobby UI or to the
 * tables held by the PokerSpawner. Awake detaches the spawner and starts a coroutine that asks for
 * table options once connected. The options reply sets the seat and speed limits, the stakes list
 * and the saved indices before the table list is shown. Join replies switch the stage to PokerGame
 * and spawn tables, while room session and restore replies rebuild tables after a reconnect.
 * Pending join data is cleared on every join reply and on BackToLobby, so a join is not run again.
 */
using System.Collections;
using System.Collections.Generic;
using XDR;
using UnityEngine;
using Logger = Flush.Components.Logger;

#pragma warning disable 0618

public class MPokerLobby : SceneRootBase
{
	public GameObject lobbyTitle;
	public QuickStartMenu quickStartMenu;
	public MPokerTableList tableList;

	public PokerSpawner _spawner;

	/// <summary>
	/// Set after the restore-join requests go out, so that the first restore reply handled
	/// afterwards removes all old tables once before it spawns its own.
	/// </summary>
	private bool _clearAllTable = false;

	public BroadCastingBar broadCasting;

	/// <summary>
	/// Rooms from the last room session message. Ans_JoinLobby sets it to null, and a failed join
	/// reply uses it to tell a restore join from a normal one.
	/// </summary>
	private List<XXP_CASINO_RoomID_1> roomSessionList;
	private ProfileJoinRoomData _joinRoomData;

	/// <summary>
	/// Table-list filter values. Unlike stakeIndex, seatIndex and speedIndex these hold a stakes
	/// value and a seat size, and SaveFilterOption and LoadFilterOptions store them per game type.
	/// </summary>
	public long selectedFilterStakes = 0L;
	public int selectedFilterSeatSize = 0;
	public int selectedFilterSpeedIndex = 0;

	protected GAME_TYPE _gameType = GAME_TYPE.HOLDEM;
	protected int _stakeIndex = 0;
	protected int _speedIndex = 0;
	protected int _seatIndex = 0;

	private TableOptionRequest _tableOptionRequest = new TableOptionRequest(1, GAME_TYPE.HOLDEM);

	public GAME_TYPE gameType { get { return _gameType; } set { _gameType = value; } }
	public int stakeIndex { get { return _stakeIndex; } set { _stakeIndex = value; } }
	/// <summary>
	/// Set from the speed count in the table option reply. It is 0 until then.
	/// </summary>
	public int speedlimit { get; private set; }

	public int speedIndex
	{
		get { return _speedIndex; }
		set
		{
			// Wraps instead of clamping: with speedlimit 3, setting -1 gives 2 and setting 3 gives
			// 0. While the limit is still 0, any value that is not negative gives 0.
			if (value < 0)
				_speedIndex = speedlimit - 1;
			else if (value >= speedlimit)
				_speedIndex = 0;
			else
				_speedIndex = value;
		}
	}

	/// <summary>
	/// Set from the seat-size count in the table option reply. seatIndex wraps against it the same
	/// way speedIndex wraps against speedlimit.
	/// </summary>
	public int seatlimit { get; private set; }

	public int seatIndex
	{
		get { return _seatIndex; }
		set
		{
			if (value < 0)
				_seatIndex = seatlimit - 1;
			else if (value >= seatlimit)
				_seatIndex = 0;
			else
				_seatIndex = value;
		}
	}

	/// <summary>
	/// Waits until the network is connected before asking for table options. It does nothing if
	/// there is no NetController. waitingCnt is raised before the wait and lowered only after the
	/// request is sent.
	/// </summary>
	IEnumerator Init()
	{
		if (NetController.Instance == null)
			yield break;

		_tableOptionRequest.waitingCnt++;

		while (!NetController.IsConnected)
		{
			yield return null;
		}

		_tableOptionRequest.AskTableOption();

		_tableOptionRequest.waitingCnt--;
	}

	public bool IsTableScene()
	{
		// True only while the spawner exists and is active, that is while a table view is showing
		// instead of the lobby.
		return _spawner != null && _spawner.gameObject.activeSelf;
	}

	public void Awake()
	{
		gameType = GlobalData.CurrentGameType;

		// The spawner is taken out of the scene hierarchy and parked inactive at the camera's x
		// and y, with z set to 0 by the Vector2 cast. This is why OnDestroy must destroy it
		// explicitly.
		this.AllocatePrefab(ref _spawner);
		if (_spawner.transform.parent)
		{
			_spawner.SetLobby(this);

			_spawner.transform.SetParent(null);
			_spawner.transform.position = (Vector2)Camera.main.transform.position;
			_spawner.gameObject.SetActive(false);
		}

		StartCoroutine(Init());
	}

	public void Start()
	{
		// The entry paths are checked in order and only the first match runs: quick start from the
		// casino lobby, quick start with option 1, a pending JoinRoomData join, replay of saved
		// join replies, and finally the plain lobby. Each path ends by flushing the pending
		// network messages.
		if (GlobalData.QuickStartFromCasinoLobby)
		{
			OnQuickStart();
			ToastAnalyticsController.TraceEvent("ENTER_TABLE_HOLDEM", "QUICKSTART", "ANY", "0_0");
			lobbyTitle.SetActive(false);
			tableList.gameObject.SetActive(false);
			PopupManager.instance.ShowLoading(true);

			NetController.Instance.FlushPendingMessage();
		}
		else if (GlobalData.QuickStartFromIPhoneRaceInfoPopup)
		{
			DebugLog.Print("QuickStartFromIPhoneRaceInfoPopup");
			OnQuickStartWithOption(1);
			GlobalData.QuickStartFromIPhoneRaceInfoPopup = false;
			lobbyTitle.SetActive(false);
			tableList.gameObject.SetActive(false);
			PopupManager.instance.ShowLoading(true);

			NetController.Instance.FlushPendingMessage();
		}
		else if(GlobalData.JoinRoomData != null)
		{
			_joinRoomData = GlobalData.JoinRoomData;
			JoinTable
			(
				_joinRoomData.subtype
				, _joinRoomData.stakeSmall
				, _joinRoomData.maxSize
				, _joinRoomData.speed
				, _joinRoomData.roomNo
			);
			NetController.Instance.FlushPendingMessage();
		}
		else if(GlobalData.RestoreJoinRoomList.Count != 0)
		{
			// Each saved entry is a full join reply, so it goes through the same handler as a live
			// reply. The list is cleared afterwards so it is not replayed.
			foreach(var iter in GlobalData.RestoreJoinRoomList)
			{
				exe_XR_Ans_JoinRoom_R2C_1(iter);
			}

			GlobalData.RestoreJoinRoomList.Clear();
			NetController.Instance.FlushPendingMessage();
		}
		else
		{
			LoadFilterOptions();
			Casino.OnChangeStage(Casino.STAGE.QuickStart);
			NetController.Instance.FlushPendingMessage();
		}
	}

	void OnEnable()
	{
	}

	public void OnDestroy()
	{
		// Awake made the spawner a root object, so destroying the lobby does not take it along.
		// Only a scene instance is destroyed, never the prefab.
		if (_spawner && !_spawner.IsPrefab())
		{
			Destroy(_spawner.gameObject);
		}

		CancelInvoke();
		StopAllCoroutines();
	}

	void OnBack()
	{
		// Back goes home from the table list and is passed to the spawner during a game. In any
		// other stage it does nothing.
		if( Casino.currentStage == Casino.STAGE.TableList )
		{
			OnClickHome();
		}
		else if (Casino.currentStage == Casino.STAGE.PokerGame && PokerSpawner.Exists() )
		{
			_spawner.OnBack();
		}
	}

	public override void Ans_JoinLobby( int errorCode )
	{
		roomSessionList = null;
		// On success the join payload is parsed as a room session. If that gives nothing while
		// tables are showing, the tables are removed and the view returns to the lobby. On failure
		// the loading screen stays up: the lobby is reconnected when a login ticket exists, and
		// the login is restored otherwise.
		if (errorCode == 0)
		{
			XXP_CASINO_RoomSession_L2C_1 msg = XLOController.LoadMessage<XXP_CASINO_RoomSession_L2C_1>(NetController.joinLobbyPayload);
			if (msg == null)
			{
				DebugLog.Print("[MPokerLobby] Ans_JoinLobby, roomSession is null ");
				if (IsTableScene())
				{
					DebugLog.Print("[MPokerLobby] Ans_JoinLobby, roomSession is null & IsTableScene is true");
					_spawner.RemoveAllTable();
					BackToLobby();
				}

				PopupManager.instance.ShowLoading(false);
			}
			
			DebugLog.Print("[MPokerLobby]  Ans_JoinLobby, roomSession is not null ");
		}
		else
		{
			DebugLog.Print("[MPokerLobby] Ans_JoinLobby, Fail");
			PopupManager.instance.ShowLoading(true);
			if (HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
				LobbyNetworkController.ConnectLobby();
			else
				NetController.Instance.RestoreLogin();
		}
	}

	public override void OnServerError( IMessage message )
	{
		base.OnServerError( message );
		XXP_COMM_FailToC msg = (XXP_COMM_FailToC)message;

		// Only this one fail code gets handling here. The loading screen is hidden and the server
		// text is shown, and closing the popup runs BackToLobby.
		if(msg.nFailCode == 0x10000011)
		{
			PopupManager.instance.ShowLoading(false);
			PopupManager.instance.OpenErrorPopup(msg.strMessage, (int)msg.nFailCode, BackToLobby);
		}
	}

	public void OnClickBackFromTableList()
	{
		GlobalData.AllinPopupEnable = false;
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		// ShowQuickStartScreen turns the title on, so the title must be hidden after that call for
		// it to stay hidden.
		ShowQuickStartScreen();

		lobbyTitle.SetActive(false);
	}

	public void OnClickShowTable()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		ShowTableList();

		lobbyTitle.SetActive(true);
	}

	private void ShowQuickStartScreen()
	{
		GlobalData.AllinPopupEnable = false;
		Casino.OnChangeStage(Casino.STAGE.QuickStart);

		lobbyTitle.SetActive(true);
		tableList.gameObject.SetActive(false);
	}

	private void ShowTableList()
	{
		Casino.OnChangeStage(Casino.STAGE.TableList);

		lobbyTitle.SetActive(true);
		tableList.gameObject.SetActive(true);
		// The filter buttons are set up from the server limits stored by SetOptionEnvironment, and
		// then the first page of tables is requested with sorting 0 and offset 0.
		tableList.stakeOption.SetFilterText(PokerTableListConfig.stakesList);
		tableList.seatsOption.SetSeatBtnState(seatlimit);
		tableList.speedOption.SetSpeedBtnState(speedlimit);

		tableList.HideAllFilters();
		RequestTableList(0, 0);
	}

	public void OnClickBuyChips()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		ToastAnalyticsController.TraceEvent("ENTER_POP", "ENTER_SHOP", "HOLDEM_PLAYNOW_BUYIN", string.Empty);

		PopupManager.instance.OpenPopup( PopupType.ShopPopup );
	}

	public void OnClickHome()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		SystemScript.LoadLevel(SceneType.Lobby);
	}

	public void QuickStart( ushort gameType, long stakes, int size, int speed )
	{
		XR_Req_JoinRoom_C2R_1 joinRoomMsg = new XR_Req_JoinRoom_C2R_1();
		// Room number 0 with create set asks for a new room instead of naming an existing one.
		joinRoomMsg.roomID.type = 1;
		joinRoomMsg.roomID.subType = gameType;
		joinRoomMsg.roomID.roomNo = 0;
		joinRoomMsg.create = true;

		XXP_POKER_QuickSemiStart_C2R_2 msg = new XXP_POKER_QuickSemiStart_C2R_2();
		msg.stakes = stakes;
		msg.size = size;
		msg.speed = speed;

		NetController.Instance.Send( joinRoomMsg,  msg );
	}

	public void QuickStartWithOption( ushort gameType, short option, long stakes, int size, int speed )
	{
		XR_Req_JoinRoom_C2R_1 joinRoomMsg = new XR_Req_JoinRoom_C2R_1();
		joinRoomMsg.roomID.type = 1;
		joinRoomMsg.roomID.subType = gameType;
		joinRoomMsg.roomID.roomNo = 0;
		joinRoomMsg.create = true;

		XXP_POKER_QuickSemiStart_C2R_3 msg = new XXP_POKER_QuickSemiStart_C2R_3();
		msg.type = option;
		msg.stakes = stakes;
		msg.size = size;
		msg.speed = speed;

		NetController.Instance.Send(joinRoomMsg, msg);
	}

	public void JoinGroup(ushort gameType, long stake, int size, int speed)
	{
		// The argument order (size, speed, stake) picks the QuickStart overload that takes the
		// stake last. It builds the same two messages as the other overload.
		this.QuickStart(gameType, size, speed, stake);
	}

	public void QuickStart(ushort gameType, int size, int speed, long stake)
	{
		XR_Req_JoinRoom_C2R_1 joinRoomMsg = new XR_Req_JoinRoom_C2R_1();
		joinRoomMsg.roomID.type = 1;
		joinRoomMsg.roomID.subType = gameType;
		joinRoomMsg.roomID.roomNo = 0;
		joinRoomMsg.create = true;

		XXP_POKER_QuickSemiStart_C2R_2 msg = new XXP_POKER_QuickSemiStart_C2R_2();
		msg.stakes = stake;
		msg.size = size;
		msg.speed = speed;

		NetController.Instance.Send(joinRoomMsg, msg);
	}

	public void JoinTable(ushort gameType, long stake, int size, int speed, long roomNo = 0)
	{
		XR_Req_JoinRoom_C2R_1 joinRoomMsg = new XR_Req_JoinRoom_C2R_1();
		joinRoomMsg.roomID.type = 1;
		joinRoomMsg.roomID.subType = gameType;
		joinRoomMsg.roomID.roomNo = roomNo;
		// create is true only when no room number is given: JoinTable(t, 100, 6, 0) asks to create
		// a room, while roomNo 42 joins room 42 without creating one.
		joinRoomMsg.create = roomNo == 0;

		XXP_POKER_JoinRoom_C2R_2 msg = new XXP_POKER_JoinRoom_C2R_2();
		msg.stake = stake;
		msg.size = size;
		msg.speed = speed;

		DebugLog.Warning("JoinTable");
		NetController.Instance.Send(joinRoomMsg, msg);
	}

	public void LeaveRoom(ushort subType, long roomNo)
	{
		XR_Req_LeaveRoom_C2R_1 leaveroomMsg = new XR_Req_LeaveRoom_C2R_1();
		leaveroomMsg.roomID.type = 1;
		leaveroomMsg.roomID.subType = subType;
		leaveroomMsg.roomID.roomNo = roomNo;

		XXP_POKER_LeaveRoom_C2R_1 msg = new XXP_POKER_LeaveRoom_C2R_1();

		NetController.Instance.Send(leaveroomMsg, msg);
	}

	public void RequestTableList(GAME_TYPE gameType, int sorting, int offset = 0)
	{
		XR_Req_GetRoomList_C2L_1 getTableListMsg = new XR_Req_GetRoomList_C2L_1();
		getTableListMsg.roomID.type = 1;
		getTableListMsg.roomID.subType = (ushort)gameType;

		XXP_POKER_GetTableList_C2L_1 msg = new XXP_POKER_GetTableList_C2L_1();
		// Pages of up to 50 tables are requested. offset moves through the pages, and stakes, size
		// and speed come from the saved filter fields.
		msg.filter = sorting;
		msg.stakes = selectedFilterStakes;		// Saved Stakes
		msg.size = selectedFilterSeatSize;		// Saved Seat
		msg.speed = selectedFilterSpeedIndex;	// Saved Speed;
		msg.offset = offset;
		msg.count = 50;
		msg.fullhide = PokerTableListConfig.GetHideFullTable(gameType);

		NetController.Instance.Send(getTableListMsg, msg);
	}

	//없어지면 안됨
	public void RequestTableList( int sorting, int offset = 0 )
	{
		DebugLog.Print("[PokerLobby]RequestRoomList");
		RequestTableList( _gameType, sorting, offset );
	}

	public void OnQuickSemiStart()
	{
		QuickStart((ushort)_gameType, GlobalData.HoldemJoinRoomStakesInfo, PokerTableListConfig.RetrievedSavedSeatValue(gameType), PokerTableListConfig.RetrievedSavedSpeedIndex(gameType));
	}

	public void OnQuickStart()
	{
		// All filters are sent as 0. OnQuickStartWithOption does the same but adds the option
		// code.
		QuickStart((ushort)_gameType, 0L, 0, 0);
	}

	public void OnQuickStartWithOption(short option)
	{
		QuickStartWithOption((ushort)_gameType, option, 0, 0, 0);
	}

	//TableList에서 해당테이블 Join
	public void OnJoinTable( long stake, int size, int speed, long roomNo = 0 )
	{
		DebugLog.Print("[OnJoinTable] Room ID : " + roomNo);
		JoinTable((ushort)_gameType, stake, size, speed, roomNo);
	}

    public void SaveFilterOption()
	{
		// Saves the table-list filter fields. The quick-start indices are saved separately by
		// SaveOptions.
		PokerTableListConfig.SaveStakesValue(gameType, this.selectedFilterStakes);
		PokerTableListConfig.SaveSeatSize(gameType, this.selectedFilterSeatSize);
		PokerTableListConfig.SaveSpeedIndex(gameType, this.selectedFilterSpeedIndex);
    }

	private void LoadFilterOptions () 
	{
		selectedFilterStakes = PokerTableListConfig.RetrievedSavedStakesValue(gameType);
		selectedFilterSeatSize = PokerTableListConfig.RetrievedSavedSeatValue(gameType);
		selectedFilterSpeedIndex = PokerTableListConfig.RetrievedSavedSpeedIndex(gameType);
	}

	//TableList에서 그룹으로 등록되어있는 테이블 Join
	public void OnJoinGroup( long stake, int size, int speed )
	{
		DebugLog.Warning("[OnJoinGroup] Mobile doesn't have group list, this is temporary function in MPokerLobby");
		DebugLog.Print("[OnJoinGroup] Level : " + stake + ", size : " + size + ", speed : " + speed);
		JoinGroup((ushort)_gameType, stake, size, speed);
	}

	public void BackToLobby()
	{
		// Both copies of the join data are cleared so that Start and the join reply do not run the
		// pending join again.
		_joinRoomData = null;
		GlobalData.JoinRoomData = null;

		_spawner.gameObject.SetActive(false);
		// The lobby scene is loaded only when the previous stage was the casino lobby. Otherwise
		// the table list is shown, and that sends a new list request.
		if(Casino.prevStage == Casino.STAGE.CasinoLobby )
		{
			SystemScript.LoadLevel(SceneType.Lobby);
		}
		else
		{
			ShowTableList();
		}

		LoadFilterOptions();

       	var popup = PopupManager.instance.GetPopup(PopupType.AllinPopup) as AllinPopup;
		if(popup && popup.gameObject.activeSelf)
		{
			popup.OnClose();
		}

		GlobalData.AllinPopupEnable = false;

		Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);
	}
        
	public void DispatchMessage( XR_RoomID id, IMessage msg )
	{
		// Messages are queued on the handler of the matching room type and number. If no such
		// handler exists, the message is logged and dropped.
		MessageHandler handler = _spawner.GetHandler( (int)id.type, id.roomNo );
		if( handler )
		{
			handler.AddPendingMessage( msg );
		}
		else
		{
			DebugLog.Print( "unable to find handler : "+id.roomNo + ", msg : "+msg );
		}
	}

	public void XXP_CASINO_Like_L2C_1(IMessage msg)
	{
		foreach( var obj in _spawner.tables )
		{
			if(obj != null )
			{
				// Unity's SendMessage is used with the message name as the method name, so every
				// table that has a method with that name receives it.
				obj.SendMessage( msg.GetName(), msg );
			}
		}
	}

	public void XXP_CASINO_GetPurchaseProductID_L2C_1(IMessage msg)
	{
		XXP_CASINO_GetPurchaseProductID_L2C_1 actual_msg = ( XXP_CASINO_GetPurchaseProductID_L2C_1 )msg;

		// Only this type code opens the all-in popup. An empty product id closes it again. In
		// every path the loading screen ends up hidden.
		if(actual_msg.type == 61441)
		{
			AllinPopup popup = PopupManager.instance.OpenPopup(PopupType.AllinPopup) as AllinPopup;

			if(actual_msg.productid.Equals(string.Empty))
			{
				DebugLog.Error("XXP_CASINO_GetPurchaseProductID_L2C_1 productid is empty:" + actual_msg.productid);
				PopupManager.instance.ShowLoading(false);
				popup.OnClose();
				return;
			}
			else
			{
				DebugLog.Print ("Allinpopup ProductID : " + actual_msg.productid);
				GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.AllinPopup;
				popup.SetCashItem(actual_msg.productid, true);
			}
		}

		PopupManager.instance.ShowLoading(false);
	}

	private void _OnErrorJoinRoom()
	{
	}

	//XRO
	public void exe_XR_Ans_JoinRoom_R2C_1( IMessage[] messages )
	{
		// messages[0] is the room header and messages[1] the game body. The body type decides
		// between a fresh join and a restore.
		XR_Ans_JoinRoom_R2C_1 xrMsg = (XR_Ans_JoinRoom_R2C_1)messages[0];

		// XRO 방 입장 실패
		if(xrMsg.errorCode != 0)
		{
			// With no room session list the failure is shown as a plain no-table error. Otherwise
			// it counts as a failed restore: that room is removed from the list and its table
			// removed, with flag true when other restored rooms are still left.
			if(roomSessionList == null || roomSessionList.Count == 0)
			{
				PopupManager.instance.ShowLoading(false);
				PopupManager.instance.OpenErrorPopup( LanguagePack.GetMultiLingualText("ERROR_NO_TABLE"), xrMsg.errorCode, _OnErrorJoinRoom );
				DebugLog.Print("XRO JoinRoom Fail: " + xrMsg.errorCode);
			}
			else if(roomSessionList != null)
			{
				bool flag = false;

				// 들어가지 못한 방을 리스트에서 제거함, noti 연결을 담당하는 GameObject의 비정상적 상태를 대비
				XXP_CASINO_RoomID_1 match = roomSessionList.Find
				(
					(o) =>
					{
						return o.roomNo == xrMsg.roomID.roomNo;
					}
				);
				roomSessionList.Remove(match);

				// 다른 연결된 방들이 남아 있으면 테이블 지움
				if(roomSessionList.Count != 0)
				{
					flag = true;
				}

				_spawner.RemoveTable(xrMsg.roomID.roomNo, flag);
				PopupManager.instance.ShowLoading(false);
				PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("POKER_LOBBY_ERROR_POPUP") , xrMsg.errorCode, _OnErrorJoinRoom);
				DebugLog.Print("XRO RestoreJoinRoom Fail: " + xrMsg.errorCode);
			}

			GlobalData.JoinRoomData = null;
			_joinRoomData = null;
			return;
		}

		if(_spawner == null)
		{
			Logger.LogError("missing spawner.");
			GlobalData.JoinRoomData = null;
			_joinRoomData = null;
			return;
		}

		Casino.OnChangeStage(Casino.STAGE.PokerGame);
		lobbyTitle.SetActive(false);
		tableList.gameObject.SetActive(false);

		_spawner.gameObject.SetActive(true);

		// Holdem Room Join
		if( messages[1] is XXP_POKER_JoinRoom_R2C_2 )
		{
			PopupManager.instance.ShowLoading(false);

			XXP_POKER_JoinRoom_R2C_2 actualMsg = (XXP_POKER_JoinRoom_R2C_2)messages[1];
			PokerTable table = _spawner.Spawn(actualMsg.info);
			table.OnXRO_JoinRoom(xrMsg, messages);
			
			// Stored so that OnQuickSemiStart can reuse these stakes later.
			GlobalData.HoldemJoinRoomStakesInfo = actualMsg.info.table.stakes_small;

			// When the join came from JoinRoomData, the target user must be among the room's
			// players. If no player's number matches userNo, an error popup is shown, although the
			// table is already spawned.
			if(_joinRoomData != null)
			{
				_PLAYERINFO player = actualMsg.info.players.Find
				( 
					(i) =>
					{
						return (long)i.info.sno == _joinRoomData.userNo;
					}
				);
				if(player == null)
				{
					PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOIN_LEFT"), 0, _OnErrorJoinRoom);
				}
			}
		}
		// Holdem Restore Join
		else if( messages[1] is XXP_POKER_RestoreJoinRoom_R2C_2 ) 
		{
			if(_clearAllTable)
			{
				if(_spawner)
				{
					_spawner.RemoveAllTable();
				}
				_clearAllTable = false;
				DebugLog.Print("ClearAllTables");
			}

			DebugLog.Warning("XXP_POKER_RestoreJoinRoom_R2C_1 Spawn");
			XXP_POKER_RestoreJoinRoom_R2C_2 actualMsg = (XXP_POKER_RestoreJoinRoom_R2C_2)messages[1];
			PokerTable table = _spawner.Spawn(actualMsg.info);
			table.OnXRO_RestoreRoom(xrMsg, messages);

			CheckRoomPurchase();
		}

		FreeVideoProc.instance.RequestReward();

		GlobalData.JoinRoomData = null;
		_joinRoomData = null;
	}

	/// <summary>
	/// Runs after a restored room is spawned. It does nothing if no purchase type is pending. A
	/// GameRoom result requests item delivery, and all-in purchase types put the player into
	/// sit-out through the popup. In both cases local notifications are cleared.
	/// </summary>
	void CheckRoomPurchase()
	{
		if (GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.None)
			return;

		PopupManager.instance.ShowLoading(true);

		var popup = PopupManager.instance.GetPopup(PopupType.AllinPopup) as AllinPopup;

		switch (GlobalData.PurchaseResult)
		{
			case GlobalData.PurchaseResultCode.GameRoom:
				ShopControl.RequestItemDelivery();
				break;

			// A failed result still asks for delivery for AllinPopup and Wallet_AllinSpecial purchases;
			// other purchase types are left as they are.
			case GlobalData.PurchaseResultCode.Failed:
				if (GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.AllinPopup || GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.Wallet_AllinSpecial)
					ShopControl.RequestItemDelivery();
				break;
		}
			

		if (GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.AllinPopup || GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.Wallet_AllinSpecial)
			popup.SetSitOut();

		LocalNotificationManager.instance.ClearLocalNotification();
	}

	public void exe_XR_Ans_LeaveRoom_R2C_1( IMessage[] msg )
	{
		XR_Ans_LeaveRoom_R2C_1 message = (XR_Ans_LeaveRoom_R2C_1)msg[0];
		// The table is looked up by room number. A reply for a room that has no table is ignored.
		PokerTable table = _spawner.GetTable( message.roomID.roomNo );
		if( table )
		{
			table.exe_XR_Ans_LeaveRoom_R2C_1( msg );
		}
	}

	public void exe_XR_Req_Send_R2C_1( IMessage[] msg )
	{
		XR_Req_Send_R2C_1 headMsg = (XR_Req_Send_R2C_1)msg[0];
		// Index 0 is the header carrying the room id. Every later entry is queued in order to that
		// room's handler.
		for( int i = 1; i < msg.Length; i++ )
		{
			DispatchMessage( headMsg.roomID, msg[i] );
		}
	}

	public void exe_XR_Event_UserJoinRoom_R2C_1(IMessage[] msg)
	{
		XR_Event_UserJoinRoom_R2C_1 headMsg = (XR_Event_UserJoinRoom_R2C_1)msg[0];
		PokerTable table = _spawner.GetTable(headMsg.roomID.roomNo);
		if (table)
		{
			table.exe_XR_Event_UserJoinRoom_R2C_1(msg);
		}
	}

	void UpdateVIPClass()
	{
		// Tables that are null are skipped, and each remaining table refreshes its VIP class.
		foreach (var obj in _spawner.tables)
		{
			if (obj != null)
			{
				obj.UpdateVIPClasse();
			}
		}
	}

	public void exe_XR_Event_UserLeaveRoom_R2C_1( IMessage[] msg )
	{
		XR_Event_UserLeaveRoom_R2C_1 headMsg = (XR_Event_UserLeaveRoom_R2C_1)msg[0];
		PokerTable table = _spawner.GetTable( headMsg.roomID.roomNo );
		if (table)
		{
			table.exe_XR_Event_UserLeaveRoom_R2C_1(msg);
		}
	}

	public void exe_XR_Ans_GetRoomList_L2C_1( IMessage[]  msg )
	{
		PopupManager.instance.ShowLoading(false);

		DebugLog.Print("[OnXRO_GetRoomList] : " + msg[1].GetName());

		// Only the body with this message id is passed to the table list. Other bodies are logged
		// by name and ignored.
		if(msg[1].GetID()==39195034)
		{
			tableList.OnGetTableList((XXP_POKER_GetTableList_L2C_1)msg[1]);
		}
	}

	void XXP_CASINO_EnterGame_L2C_1( IMessage msg )
	{
	}

	void XXP_CASINO_RoomSession_L2C_1( IMessage message )
	{
		XXP_CASINO_RoomSession_L2C_1 msg = message as XXP_CASINO_RoomSession_L2C_1;
		roomSessionList = msg.rooms;

		// An empty session list means there are no rooms to restore, so all tables are removed and
		// the view returns to the lobby.
		if(roomSessionList.Count == 0)
		{
			_spawner.RemoveAllTable();
			BackToLobby();
			PopupManager.instance.ShowLoading(false);
			return;
		}

		foreach( var info in msg.rooms )
		{
			XR_Req_JoinRoom_C2R_1 joinRoomMsg = new XR_Req_JoinRoom_C2R_1();
			joinRoomMsg.roomID.type = info.type;
			joinRoomMsg.roomID.subType = info.subType;
			joinRoomMsg.roomID.roomNo = info.roomNo;
			// create is false because these rooms already exist. Each room gets its own
			// restore-join request.
			joinRoomMsg.create = false;

			XXP_POKER_RestoreJoinRoom_C2R_2 msg2 = new XXP_POKER_RestoreJoinRoom_C2R_2();

			NetController.Instance.Send( joinRoomMsg,  msg2 );
		}

		_clearAllTable = true;
	}

	void XXP_CASINO_GetAccount_L2C_1( IMessage message )
	{
		XXP_CASINO_GetAccount_L2C_1 actualMsg = message as XXP_CASINO_GetAccount_L2C_1;	

		// Saved option indices are reloaded first. The account data then goes to each existing
		// table, but only if a spawner exists.
		LoadOptions();
		
		if( !PokerSpawner.Exists() )
		{
			return;
		}

		foreach( var obj in PokerSpawner.instance.tables )
		{
			if( obj )
			{
				obj.OnMessage( actualMsg ); 
			}
		}
	}

	void XXP_POKER_GetGoodStakeInfo_L2C_1( IMessage message )
	{
		quickStartMenu.SetRecommendStakes( message as XXP_POKER_GetGoodStakeInfo_L2C_1 );
	}

	void XXP_POKER_GetTalbeInfoList_L2C_1( IMessage message )
	{
		quickStartMenu.GetGroupList( message as XXP_POKER_GetTalbeInfoList_L2C_1 );
	}

	void XXP_POKER_GetTableOption_L2C_1( IMessage message )
	{
		XXP_POKER_GetTableOption_L2C_1 actualMsg = message as XXP_POKER_GetTableOption_L2C_1;
		SetOptionEnvironment(actualMsg);
		quickStartMenu.SetOptionEnvironment(actualMsg);
	}

	void XXP_CASINO_Notice_L2C_1( IMessage message )
	{
		// Notices go to the broadcast bar when it is visible, and otherwise to the spawner while a
		// table is showing. In any other case they are dropped.
		if (broadCasting.gameObject.activeInHierarchy)			
		{
			broadCasting.OnNoticeMessage(message);
		}
		else if (IsTableScene())
		{
			_spawner.OnNoticeMessage(message);
		}
	}

	private void SaveOptions()
	{
		PokerTableListConfig.SaveSpeedIndex( gameType, speedIndex );
		PokerTableListConfig.SaveSeatIndex( gameType, seatIndex );
		// The stakes are saved as a value, not an index. stakeIndex 0 maps to the default 0 entry
		// that SetOptionEnvironment puts at the front of the list.
		PokerTableListConfig.SaveStakesValue( gameType, PokerTableListConfig.stakesList[stakeIndex]);
	}

	public void LoadOptions()
	{
		// These assignments go through the wrapping setters, so a saved index outside the current
		// limit wraps: a saved seat index 5 with seatlimit 4 becomes 0.
		speedIndex = PokerTableListConfig.RetrievedSavedSpeedIndex( gameType );
		seatIndex = PokerTableListConfig.RetrievedSavedSeatIndex( gameType );
		stakeIndex = PokerTableListConfig.RetrievedSavedStakesIndex( gameType );
	}

	public void SetOptionEnvironment(XXP_POKER_GetTableOption_L2C_1 msg)
	{
		// The limits must be set before LoadOptions so that the saved indices wrap against the
		// server counts. The stakes list gets a leading 0, so it stays one entry ahead of
		// stakesInfoList. For example, stakes of 100 and 500 give the lists [0,100,500] and
		// [info100,info500].
		speedlimit = msg.speeds.Count;
		seatlimit = msg.size.Count;

		PokerTableListConfig.stakesList.Clear();
		PokerTableListConfig.stakesList.Add(0); //default 값 넣어주기
		PokerTableListConfig.stakesInfoList.Clear();

		foreach ( _POKER_STAKE_INFO stakeInfo in msg.stakes)
		{
			PokerTableListConfig.stakesList.Add(stakeInfo.small_stake);
			PokerTableListConfig.stakesInfoList.Add(stakeInfo);
		}

		LoadOptions();

		_tableOptionRequest.RecievedTableOption();

		if (!GlobalData.QuickStartFromCasinoLobby && !GlobalData.QuickStartRestoreJoinRoom )
		{
			// 퀵스타트 연속 시도 문제로 인해 'xml_info 대기 상태'에서 처리하도록 변경
			ShowTableList();
		}
	}

	public void XXP_CASINO_GetFreeVideoReward_L2C_1(IMessage message)
	{
		FreeVideoProc.instance.XXP_CASINO_GetFreeVideoReward_L2C_1(message);
	}

	public override void OnApplicationPause(bool isPaused)
	{
		base.OnApplicationPause(isPaused);

		// When the app pauses while tables are showing, each table drops its queued tasks and
		// pending messages and resets its pending time to 0.
		if(isPaused && IsTableScene())
		{
			foreach(var iter in _spawner.tables)
			{
				if(iter != null)
				{
					iter.RemoveAllTask();
					iter.ClearPendingMessage();
					iter.SetPendingTime(0);
				}
			}
		}
	}
}
#pragma warning restore 0618
