/*
 * Creates, tracks and removes poker table instances, and routes input and messages to them through
 * a single static instance. Spawn loads a table prefab, sizes its seats and registers the table
 * with the table mover at a tab index. It then notifies spawn listeners and turns on the POKER
 * camera layer. RemoveTable undoes the registration and, when the last table goes, hides that
 * layer and returns to the lobby. Lookups by room number give message handlers. Maintenance is
 * forwarded to the lobby network controller only once all tables are idle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Logger = Flush.Components.Logger;

public class PokerSpawner : MonoBehaviour {
	public BroadCastingBar broadCasting;

	[SerializeField]TestConfig				_testConfig = new TestConfig();
	[SerializeField]protected Flyweights	_flyweights;
	[SerializeField]protected Transform		_mover;
	[SerializeField]protected TableMover	_tableMover;
	[SerializeField]protected Speaker		_speakerPrefab;
	[SerializeField]protected MultiTab		_multiTab;

	private Action<PokerTable> _spawnedDel;

	public List<string> tablePrefabPathList = new List<string>(); 

	static PokerSpawner _instance = null;

	[Serializable]
	public class TestConfig {
		[SerializeField]protected int		_seatCount = 9;
		[SerializeField]protected GAME_TYPE	_type = GAME_TYPE.HOLDEM;

		public int seatCount	{ get { return _seatCount; } }
		public GAME_TYPE type	{ get { return _type; } }
	}

	/// <summary>
	/// The local member's number from the lobby controller; Person.isMine compares against it to
	/// find the player's own seat.
	/// </summary>
	public static ulong sno { get { return (ulong)LobbyNetworkController.GetMemberNo(); } }

	public static Flyweights flyweights {
		get { return _instance == null ? null : _instance._flyweights; }
	}

	public static PokerSpawner instance { get { return _instance; } }
	public List<PokerTable> tables { get { return _tableMover.tables; } }

	public int tableCount { get { return tables.Count(t => t != null); } }

	public PokerTable focusedTable { get { return _tableMover.focusedTable; } }

	public void SetLobby (MPokerLobby lobby) {
		pokerLobby = lobby;
	}

	public MPokerLobby pokerLobby { get; private set; }

	public MultiTab multiTab { get { return _multiTab; } }

	public TestConfig	testConfig { get { return _testConfig; } }

	protected virtual void Awake()
	{
		// A newer spawner replaces an existing one by destroying the older object. OnDestroy
		// clears the static only if it still points at itself, so the old object's teardown cannot
		// wipe out the new instance.
		if(_instance)
			Destroy(_instance.gameObject);

		_instance = this;

		// Desc 언어 선정
		desc.SetLanguage(UnityEngine.SystemLanguage.English);

	}

	void OnDestroy()
	{
		if(_instance == this)
			_instance = null;
	}

	protected virtual void Start()
	{
	}

	public PokerTable Spawn(_JOINROOMINFO2 info)
	{	
		return Spawn((GAME_TYPE)info.table.type, info.table.size, info.table.no);
	}

	public PokerTable Spawn(GAME_TYPE type, int seats, long roomNo)
	{
		// Spawning needs a free tab; without one no table is made and null is returned.
		SingleTab tab = _multiTab.emptyTab;
		
		if(tab != null) {
			return Spawn(type, seats, tab.ordinal, roomNo);
		}
		return null;
	}

	public PokerTable Spawn(int index, int roomNo)
	{ 
		return Spawn(testConfig.type, testConfig.seatCount, index, roomNo); 
	}
	
	public PokerTable Spawn(GAME_TYPE type, int seats, int index, long roomNo)
	{
		Speaker.instance.StopMusic();
		
		// The prefab path index is fixed at 0, so every table uses the first entry whatever its
		// seat count; the seat count is applied afterwards by AllocateSeats.
		int seatType = 0;
		GameObject prefab = Resources.Load(tablePrefabPathList[seatType]) as GameObject;
		PokerTable table = Instantiate(prefab).GetComponent<PokerTable>();
		table.AllocateSeats(seats);		

		table.transform.SetParent(_mover);
		table.transform.localPosition = UnityEngine.Vector3.zero;

		table.roomNo = roomNo;
		table.name = "PokerTable_" + index;
		_tableMover.Add(table, index);
		
		//st테이블생성 이벤트 호출
		if(_spawnedDel != null)
			_spawnedDel.Invoke(table);      

		// Adds the POKER layer bit to the main camera's culling mask so tables become visible;
		// removing the last table clears that bit again.
		UnityEngine.Camera.main.cullingMask |= (1 << UnityEngine.LayerMask.NameToLayer("POKER"));

		return table;
	}

	public SingleTab GetTab(PokerTable table)
	{
		try
		{
			return _multiTab.FirstOrDefault(t=> t.table == table);
		}catch(Exception e)
		{
			DebugLog.Error(e);
			return null;
		}
	}

	public void RemoveTable(long roomNo, bool suppressReturn = false) {
		for(int i = 0; i < tables.Count; i++) {
			if(tables[i])
			{
				// Only the first table with this room number is removed.
				if(tables[i].roomNo == roomNo)
				{
					RemoveTable(i, suppressReturn);
					break;
				}
			}
		}
	}

	public void RemoveTable (PokerTable table) {
		RemoveTable(table, false);
	}

	public void RemoveTable(PokerTable table, bool suppressReturn) {
		int index = tables.IndexOf(table);

		RemoveTable(index, suppressReturn);
	}

	public void RemoveTable(int index) {
		RemoveTable(index, false);
	}

	public void RemoveTable(int index, bool suppressReturn) {
		_tableMover.Remove(index);

		_multiTab.Empty(index);
		// With suppressReturn set, the last removal keeps the POKER layer and does not return to
		// the lobby, as RemoveAllTable does for every table.
		if(tableCount == 0 && !suppressReturn) {
			Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer("POKER"));	// POKER layer가 나오지 않게 한다

			if(pokerLobby && pokerLobby.gameObject.activeSelf)
				pokerLobby.BackToLobby();
		}
	}

	public void AddTableSpawnedDelegate(Action<PokerTable> del) {
		// Removing before adding keeps a delegate registered once, even when it is added
		// repeatedly.
		_spawnedDel -= del;
		_spawnedDel += del;
	}

	public void RemoveTableSpawnedDelegate(Action<PokerTable> del) {
		_spawnedDel -= del;
	}

	public void AddTableChangedDelegate(Action<PokerTable> del) {
		_tableMover.AddTableChangedDelegate(del);
	}

	public void RemoveTableChangedDelegate(Action<PokerTable> del) {
		_tableMover.RemoveTableChangedDelegate(del);
	}
	
	public void SetFocus(PokerTable pokerTable)
	{
		_tableMover.SetFocus(pokerTable, true);
	}
	
	public PokerTable GetTable(long roomNo)
	{
		// Empty slots are skipped, and the first match by room number wins.
		PokerTable table = tables.Find(t => t ? t.roomNo == roomNo : false);
		
		return table;
	}
	
	public MessageHandler GetHandler(XR_RoomID roomId)
	{
		return GetHandler((int)roomId.type, roomId.roomNo);
	}
	
	public MessageHandler GetHandler(int type, long roomNo)
	{
		PokerTable table = GetTable(roomNo);
		// A missing table is logged and yields null.
		if(table) return table;

		Logger.LogWarning("No table - roomNo : " + roomNo);
		
		return null;
	}

	internal static bool Exists()
	{
		return _instance != null;
	}

	protected void OnApplicationQuit()
	{
	}

	public bool immediateMode { get { return false; } set { } }


	protected void OnGUI() {
		Event e = Event.current;
		
		// Key up and key down events go by name to the focused table only; other event types, and
		// the case with no focused table, are ignored.
		if(e != null) {
			PokerTable focusedTable = _tableMover.focusedTable;
			if(focusedTable) {
				if(e.type == EventType.KeyUp) {
					focusedTable.SendMessage("OnKeyUp", e);
				} else if(e.type == EventType.KeyDown) {
					focusedTable.SendMessage("OnKeyDown", e);
				}
			}
		}
	}

	private bool _maintenancePended;
	public void RemoveAllTable () {
		for(int i = 0; i < _tableMover.tables.Count; ++i)
			if(_tableMover.tables[i] != null)
				RemoveTable(i, true);
	}

	public bool maintenancePended { get { return _maintenancePended; } }
	public void NotifyMaintenance () {
		_maintenancePended = true;
		TriggerMaintenace();
	}

	public void TriggerMaintenace () {
		// Runs only when every slot is empty or idle; otherwise the pending flag stays set and the
		// notice waits for a later call.
		if(_tableMover.tables.All(t=> t == null || t.idle)) {
			GameObject go = GameObject.FindGameObjectWithTag("LobbyNetworkController");

			if(!go) {
				Logger.LogError("unable to find LobbyNetworkController 0.");
				return;
			}

			LobbyNetworkController lnc = go.GetComponent<LobbyNetworkController>();

			if(!lnc) {
				Logger.LogError("unable to find LobbyNetworkController 1.");
				return;
			}

			lnc.NotifyMaintenance();
			_maintenancePended = false;
		}
	}

	public void ExitTablesImmediately()
	{
		// Unity's null check on this skips the work once the spawner has been destroyed.
		if(this)
		{
			for(int i = 0; i < _tableMover.tables.Count; ++i)
				if(_tableMover.tables[i] != null)
					_tableMover.tables[i].LeaveRoom(false);

			if(pokerLobby)
				pokerLobby.BackToLobby();
		}
	}

	public void OnNoticeMessage (XDR.IMessage message) {
		// Notices are dropped while the broadcast bar is inactive in the hierarchy.
		if(broadCasting.gameObject.activeInHierarchy)
			broadCasting.OnNoticeMessage(message);
	}

	public void OnBack () {
		focusedTable.SendMessage("OnBack");
	}
}
