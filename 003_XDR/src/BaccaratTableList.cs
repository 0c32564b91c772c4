using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XDR;

/// <summary>
/// Root of the baccarat lobby scene: the list of baccarat tables of the normal or VIP kind, paged
/// from the server. A table opens its scoreboard, whose join button joins it; the join answer
/// takes the player to the table scene.
/// </summary>
public class BaccaratTableList : SceneRootBase
{
	/// <summary>
	/// The room type that the table list and the join ask for.
	/// </summary>
	public enum TABLE_TYPE
	{
		NORMAL = 1,
		VIP = 2,
	}

	public const int PAGE_SIZE = 20;

	public static BaccaratTableList instance = null;

	public TABLE_TYPE tableType = TABLE_TYPE.NORMAL;
	public ReuseScrollRect tableList;
	public Text chipsText;

	private readonly List<_BACCARAT_ROOMINFO> _tables = new List<_BACCARAT_ROOMINFO>();
	private bool _requesting = false;

	public List<_BACCARAT_ROOMINFO> tables { get { return _tables; } }

	void Awake()
	{
		instance = this;
		tableType = GlobalData.IsBaccaratOnVIPRoom ? TABLE_TYPE.VIP : TABLE_TYPE.NORMAL;
	}

	void Start()
	{
		Casino.OnChangeStage(Casino.STAGE.BaccaratLobby);
		if (chipsText != null)
			chipsText.text = GlobalData.Chips.MoneyToString();
		RequestTableList(0);
		NetController.Instance.FlushPendingMessage();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	void RequestTableList(int offset)
	{
		_requesting = true;
		XXP_BACCARAT_GetTableList_C2L_1 msg = new XXP_BACCARAT_GetTableList_C2L_1();
		msg.type = (int)tableType;
		msg.filter = 0;
		msg.offset = offset;
		msg.count = PAGE_SIZE;
		msg.fullhide = false;
		NetController.Instance.Send(msg);
		PopupManager.instance.ShowLoading(true);
	}

	public void OnClickTableType(bool vip)
	{
		TABLE_TYPE type = vip ? TABLE_TYPE.VIP : TABLE_TYPE.NORMAL;
		if (type == tableType && !_requesting)
			return;
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		tableType = type;
		GlobalData.IsBaccaratOnVIPRoom = vip;
		RequestTableList(0);
	}

	public void OnClickRefresh()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		RequestTableList(0);
	}

	/// <summary>
	/// A page of tables; the first page starts the list over, and pages are asked until the last.
	/// </summary>
	void XXP_BACCARAT_GetTableList_L2C_1(IMessage message)
	{
		XXP_BACCARAT_GetTableList_L2C_1 msg = (XXP_BACCARAT_GetTableList_L2C_1)message;
		if (msg.type != (int)tableType)
			return;

		if (msg.offset == 0)
			_tables.Clear();
		_tables.AddRange(msg.tableInfos);

		if (!msg.isLast && msg.tableInfos.Count > 0)
		{
			RequestTableList(msg.offset + msg.tableInfos.Count);
			return;
		}

		_requesting = false;
		PopupManager.instance.ShowLoading(false);
		InitScrollList();
	}

	void InitScrollList()
	{
		if (tableList == null)
			return;
		tableList.Clear();
		tableList.Init(_tables.Count, (item, index) =>
		{
			if (index >= _tables.Count)
			{
				DebugLog.Error("[BaccaratTableList] InitScrollList - index : " + index + ", tables : " + _tables.Count);
				return;
			}
			_BACCARAT_ROOMINFO room = _tables[index];
			Text label = item.GetComponentInChildren<Text>();
			if (label != null)
				label.text = room.roomNo + "  " + room.current + "/" + room.size;
			Button button = item.GetComponentInChildren<Button>();
			if (button != null)
			{
				button.onClick.RemoveAllListeners();
				int tableIndex = index;
				button.onClick.AddListener(() => OnClickTable(tableIndex));
			}
		});
	}

	/// <summary>
	/// Opens the table's scoreboard; joining goes from there.
	/// </summary>
	public void OnClickTable(int index)
	{
		if (index < 0 || index >= _tables.Count)
			return;
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		_BACCARAT_ROOMINFO room = _tables[index];
		PopupManager.instance.SetBaccaratScoreBoard(room.roomNo, room.scoreboard);
		PopupManager.instance.ShowBaccaratScoreBoard(true);
	}

	/// <summary>
	/// Quick join: the scoreboard of no table, whose join asks the server for a table.
	/// </summary>
	public void OnClickQuickJoin()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		PopupManager.instance.SetBaccaratScoreBoard(0, new List<_BACCARAT_RESULT>());
		PopupManager.instance.ShowBaccaratScoreBoard(true);
	}

	/// <summary>
	/// Join answer: the answer batch goes to the table scene, which builds the table from it.
	/// </summary>
	void exe_XR_Ans_JoinRoom_R2C_1(IMessage[] messages)
	{
		PopupManager.instance.ShowLoading(false);
		XR_Ans_JoinRoom_R2C_1 res = (XR_Ans_JoinRoom_R2C_1)messages[0];
		if (res.errorCode != 0)
		{
			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOINROOMFAILED"), res.errorCode, null);
			return;
		}

		XXP_BACCARAT_JoinRoom_R2C_1 join = System.Array.Find(messages, x => x is XXP_BACCARAT_JoinRoom_R2C_1) as XXP_BACCARAT_JoinRoom_R2C_1;
		if (join != null && join.result != 0)
		{
			DebugLog.Warning("[BaccaratTableList] XXP_BACCARAT_JoinRoom_R2C_1 failed. result : " + join.result);
			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOINROOMFAILED"), join.result, null);
			return;
		}

		PopupManager.instance.ShowBaccaratScoreBoard(false);
		GlobalData.IsBaccaratFromTableList = true;
		GlobalData.IsPlayedBaccarat = true;
		GlobalData.IsBaccaratOnVIPRoom = tableType == TABLE_TYPE.VIP;
		GlobalData.RestoreJoinRoomList.Add(messages);
		SystemScript.LoadLevel(GlobalData.IsBaccaratOnVIPRoom ? SceneType.BaccaratVIP : SceneType.Baccarat, string.Empty, true);
	}

	public void OnClickHome()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		PopupManager.instance.ShowBaccaratScoreBoard(false);
		SystemScript.LoadLevel(SceneType.Lobby);
	}

	void OnBack()
	{
		OnClickHome();
	}

	public override void Ans_JoinLobby(int errorCode)
	{
		base.Ans_JoinLobby(errorCode);
		if (errorCode == 0)
			RequestTableList(0);
	}
}
