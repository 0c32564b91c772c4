/*
 * A single persistent manager that creates, stacks, queues and routes messages to UI popups.
 * Static popups come from the serialized array; all others are loaded from Resources by their
 * PopupType name, cached in _popups and parented under the manager. OpenPopup either shows a popup
 * at once (Overlay) or queues it in _reservedList (Reserve), and the queue drains one entry at a
 * time whenever CurrentPopup reports no popup on top. Dispatch forwards messages by method name
 * with SendMessage to active popups and to the manager itself, which is how the private
 * XXP_CASINO_* handlers here receive server popup lists and VIP class changes. Escape presses are
 * routed to the scoreboard, the topmost popup or the scene root.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XDR;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PopupManager : MonoBehaviour
{
	public enum PopupAction
	{
		CoinBank,
		Shop,
		ChangeAccount,
		FreeVideo,
		Ranking,
		MessageBox,
		FriendsList,
		VIP,
		ChannelChat,
	}

	public enum PopupActionType
	{
		None,
		FortuneGame,
		CaratGame,
		Popup,
		OpenUrl,
		ShareFacebook,
		BaccaratLeague,
	}

	public enum OpenMode
	{
		Overlay,
		Reserve,
		Single
	}

	public enum PopupTriggerType
	{
		APP_ENTRY = 1,			// 최초 앱 실행 시 1회
		BACK_TO_LOBBY = 2,		// 로비 이동 시 마다 1회
		SHOP_CLOSE = 3,			// 상점 닫기 시 1회
		SHOP_CLOSE_PURCHASE = 4,// 상점 닫기&구매 성공 시 1회
		PURCHASE = 5,			// 구매 성공 시 1회
		VIP_UPGRADE = 6,		// Vip 업그레이드 시 1회
		ALLIN = 7,				// Allin 시도 시 1회
	}


	/// <summary>
	/// Resources folder prefix; GetPopup appends the PopupType name, so each prefab file must be
	/// named exactly after its enum value.
	/// </summary>
	private const string PATH = "Prefabs/Popups/";

	/// <summary>
	/// Popups built into the manager prefab; GetPopup and GetPopupType match them by GameObject
	/// name, so each name must parse as a PopupType.
	/// </summary>
	[SerializeField] private PopupBase[] _staticPopups;
	[SerializeField] private PopupScoreboard _baccaratScoreboardPopup;
	[SerializeField] private ChannelChatPopup _channelChatPopup;
	[SerializeField] private GameObject _loading;

	/// <summary>
	/// Popups loaded on demand, keyed by type. CloseAllPopups destroys and clears them, so the next
	/// GetPopup loads a fresh instance.
	/// </summary>
	protected Dictionary<PopupType, PopupBase> _popups = new Dictionary<PopupType, PopupBase>();
	/// <summary>
	/// First-in, first-out queue of Reserve-mode popups waiting until no popup is on top.
	/// </summary>
	private List<PopupBase> _reservedList = new List<PopupBase>();
	/// <summary>
	/// Lets only the first APP_ENTRY popup list through; SetSwitchAccount sets it again.
	/// </summary>
	private bool _isFirstAppEntry = true;

	public PopupType CurrentPopup
	{
		// Picks the topmost active popup: a higher sorting layer value wins and resets the order,
		// then within that layer a higher sortingOrder wins. For example, layer 2 with order 5
		// beats layer 1 with order 9. Because both running values start at zero and the order test
		// is strict, only a popup with a positive sortingOrder can be returned, and None comes
		// back otherwise.
		get
		{
			PopupType popupType = PopupType.None;
			int currentSortingLayer = 0;
			int currentSortingOrder = 0;

			foreach (var popupItem in _popups)
			{
				if (popupItem.Value.gameObject.activeSelf)
				{
					if(popupItem.Value.Canvas.cachedSortingLayerValue > currentSortingLayer)
					{
						currentSortingLayer = popupItem.Value.Canvas.cachedSortingLayerValue;
						currentSortingOrder = 0;
					}
					else if (popupItem.Value.Canvas.cachedSortingLayerValue < currentSortingLayer)
						continue;

					if (popupItem.Value.Canvas.sortingOrder > currentSortingOrder)
					{
						currentSortingOrder = popupItem.Value.Canvas.sortingOrder;
						popupType = popupItem.Key;
					}
				}
			}

			// Static popups continue the same running maximum, so they compete with loaded ones;
			// their type comes from parsing the GameObject name.
			for (int i = 0; i < _staticPopups.Length; i++)
			{
				var popup = _staticPopups[i];
				if (popup.gameObject.activeSelf)
				{
					if(popup.Canvas.cachedSortingLayerValue > currentSortingLayer)
					{
						currentSortingLayer = popup.Canvas.cachedSortingLayerValue;
						currentSortingOrder = 0;
					}
					else if (popup.Canvas.cachedSortingLayerValue < currentSortingLayer)
						continue;

					if (popup.Canvas.sortingOrder > currentSortingOrder)
					{
						currentSortingOrder = popup.Canvas.sortingOrder;
						popupType = GetPopupType(popup.name);
					}
				}
			}


			return popupType;
		}
	}

	private static PopupManager _instance = null;
	public static PopupManager instance
	{
		// Loads and instantiates the manager prefab when no instance is set, so callers can reach
		// the manager without one placed in the scene.
		get
		{
			if (_instance == null)
			{
				GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/Common/PopupManager"));
				_instance = obj.GetComponent<PopupManager>();
				_instance.transform.position = Vector3.zero;
				_instance.gameObject.SetActive(true);
			}

			return _instance;
		}
	}

	private void Awake()
	{
		// Keeps one manager: a later copy destroys its own GameObject, and the first survives
		// scene loads.
		if (_instance != null)
		{
			DebugLog.Warning("PopupManager is already created!");
			Destroy(this.gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(this);
	}

	private void Start()
	{
		HideAllStaticPopups();
        _loading.SetActive(false);

        // Registers OnChangeStage for three lobby stages; OnDestroy removes the same three.
        Casino.AddStageHandler(Casino.STAGE.CasinoLobby, OnChangeStage);
        Casino.AddStageHandler(Casino.STAGE.TableList, OnChangeStage);
        Casino.AddStageHandler(Casino.STAGE.BaccaratLobby, OnChangeStage);
    }

	private void OnDestroy()
	{
		Casino.RemoveStageHandler(Casino.STAGE.CasinoLobby, OnChangeStage);
		Casino.RemoveStageHandler(Casino.STAGE.TableList, OnChangeStage);
		Casino.RemoveStageHandler(Casino.STAGE.BaccaratLobby, OnChangeStage);

	}

	void Update()
	{
		// Priority order: ignored while a scene is loading or the loading overlay is up; a shown
		// scoreboard takes it first; with no popup on top the tagged scene root gets OnBack;
		// otherwise the topmost loaded or static popup does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!SystemScript.finishedSceneLoading)
				return;

			if (_loading.activeSelf)
				return;

			if (_baccaratScoreboardPopup.gameObject.activeSelf)
			{
				_baccaratScoreboardPopup.OnBack();
			}
			else if (CurrentPopup == PopupType.None)
			{
				var sceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");
				if (sceneRoot != null)
				{
					sceneRoot.SendMessage("OnBack", SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (_popups.ContainsKey(CurrentPopup))
			{
				_popups[CurrentPopup].OnBack();
			}
			else
			{
				for (int i = 0; i < _staticPopups.Length; i++)
				{
					var popup = _staticPopups[i];
					if (CurrentPopup == GetPopupType(popup.name))
					{
						popup.OnBack();
					}
				}
			}
		}
	}

	private void OnChangeStage(Casino.STAGE prevStage)
	{
		// Replays a VIP upgrade stored while in a game room, then clears it so it shows only once.
		if (GlobalData.VIPClassUpgradeData != null)
		{
			XXP_CASINO_VIPClassUpgrade_L2C_2(GlobalData.VIPClassUpgradeData);
			GlobalData.VIPClassUpgradeData = null;
		}
	}

	public void HideAllStaticPopups()
	{
		// Only the scoreboard is hidden here; other static popups keep their state.
		_baccaratScoreboardPopup.gameObject.SetActive(false);
	}

	public void CloseAllPopups()
	{
		// Destroys every loaded popup and empties the queue; static popups stay. The null check
		// skips entries whose object Unity has already destroyed.
		DebugLog.Print("CloseAllPopups");
		foreach (var item in _popups)
		{
			if(item.Value != null)
				Destroy(item.Value.gameObject);
		}
		_popups.Clear();
		_reservedList.Clear();

        PopupBlocker.InitSortingOrder();
    }

	public void ShowMarketLoginFailPopup()
	{
		string message = LanguagePack.GetMultiLingualText("ERROR_NEEDLOGIN_GOOGLEPLAY");
		OpenSystemPopup(SystemPopupType.Error, string.Empty, message, LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK"));
	}

	public void OpenSystemPopup(SystemPopupType type, string title, string message, string buttonText, Action action = null,int errorCode = 0)
	{
		// Confirm dialogs get a second, localized cancel button with no action; every other type
		// opens the single-button SystemPopup as an overlay.
		if (type == SystemPopupType.Confirm)
		{
			OpenSystemPopup(type, title, message, new string[2] { buttonText, LanguagePack.GetMultiLingualText("POP_SETTING_LANGUAGE_CANCEL") }, new Action[2] { action, null },errorCode);
		}
		else
		{
			instance.OpenPopup(PopupType.SystemPopup, OpenMode.Overlay, title, message, buttonText, action,errorCode);
		}
	}

	public void OpenSystemPopup(SystemPopupType type, string title, string message, string[] buttonTexts, Action[] actions = null,int errorCode = 0)
	{
		instance.OpenPopup(PopupType.SystemPopup, OpenMode.Overlay, title, message, buttonTexts, actions , errorCode);
	}

    public void OpenQuitPopup()
    {
        string cancelText = LanguagePack.GetMultiLingualText("POP_EXITGAME_CANCEL");
        string exitText = LanguagePack.GetMultiLingualText("POP_EXITGAME_EXIT");
        string confirmText = LanguagePack.GetMultiLingualText("POP_EXITGAME_DOYOU");

        // Exit comes first and is the only button wired to an action.
        OpenSystemPopup(SystemPopupType.QuitGame, string.Empty, confirmText, new string[] { exitText, cancelText }, new Action[] { OnClickQuit, null });
    }
    public void OpenLimitGeoIpQuit() {
		string okText = LanguagePack.GetMultiLingualText("POP_OPENSOURCE_OK");
		string message = LanguagePack.GetMultiLingualText("ERROR_REGION_NOTAVAILABLE");

		// Goes through OpenForceQuitPopup, so Init2 is used instead of the deactivate, Init and
		// reserve steps; OK quits the app.
		OpenForceQuitPopup(PopupType.SystemPopup, "", message, new string[] { okText }, new Action[] { OnClickQuit });
	}

	public void OpenPurchaseRewardPopup(string title, long chip, long vipPoint = 0L, Action action = null)
	{
		// A null or empty title falls back to the localized purchase-success text.
		title = string.IsNullOrEmpty(title) ? LanguagePack.GetMultiLingualText("POP_SHOP_SUCCESS") : title;
		instance.OpenPopup(PopupType.PurchaseRewardPopup, OpenMode.Overlay, title, chip, vipPoint, action);
	}

	public void OpenErrorPopup(string msg, int errorCode = 0, Action action = null)
	{
		OpenSystemPopup(SystemPopupType.Error, string.Empty, msg, LanguagePack.GetMultiLingualText("POP_EDIT_OK"), action, errorCode);
	}

	public void ShowLoading(bool tf = true)
	{
		_loading.SetActive(tf);
	}

	public void SetChannelPrivateChat(long userNo, string nickName)
	{
		_channelChatPopup.SetPrivate(userNo.ToString(), nickName);
	}

	public void SetChannelPublicChat()
	{
		_channelChatPopup.SetPublic();
	}

	public void AddChannelChatMessage(string msg)
	{
		_channelChatPopup.AddChat(msg);
	}

	public void SetBaccaratScoreBoard(long roomNo, List<_BACCARAT_RESULT> result, bool isGameRoom = false)
	{
		_baccaratScoreboardPopup.gameObject.SetActive(true);
		_baccaratScoreboardPopup.SetScoreBoard(roomNo, result, isGameRoom);
	}

	public void ShowBaccaratScoreBoard(bool tf, bool animation = false)
	{
		if (animation)
		{
			// Animated show starts the board 730 units up and moves it to 0; hide starts at 0 and
			// moves to 730, both over one second.
			float destPos = 0f;
			if (tf)
			{
				_baccaratScoreboardPopup.gameObject.SetActive(true);
				_baccaratScoreboardPopup.transform.localPosition = new Vector3(0, 730, -300);
				destPos = 0f;
			}
			else
			{
				_baccaratScoreboardPopup.transform.localPosition = new Vector3(0, 0, -300);
				destPos = 730f;
			}

			var tweener = _baccaratScoreboardPopup.transform.DOMoveY(destPos, 1f);
			tweener.SetEase(Ease.OutQuart);
			tweener.OnComplete(() =>
			{
				// Hiding deactivates only here, after the slide-out; showing already activated the
				// board above so the tween is visible.
				_baccaratScoreboardPopup.gameObject.SetActive(tf);
			});
		}
		else
		{
			_baccaratScoreboardPopup.transform.localPosition = new Vector3(0, 0, -300);
			_baccaratScoreboardPopup.gameObject.SetActive(tf);
		}
		
	}

	public void AddBaccaratScore(_BACCARAT_RESULT score)
	{
		_baccaratScoreboardPopup.AddScore(score);
	}

    public void OnClickQuit()
    {
        DebugLog.Print("ApplicationQuit : " + DateTime.UtcNow);
        Application.Quit();
    }

    public PopupBase OpenPopup(PopupType popupType)
    {
        return OpenPopup(popupType, OpenMode.Overlay);
    }

    public PopupBase OpenPopup(PopupType popupType, OpenMode openMode, params object[] args)
	{
		// Fetches or creates the popup, passes args to Init, then shows or queues it. Returns null
		// when creation fails or a Reserve popup reports it is not available.
		PopupBase popup = GetPopup(popupType);
		if (popup == null)
		{
			DebugLog.Error("[PopupManager] Open Popup : Can't create Popup." + popupType);
			return null;
		}

		// While the EventPopup is topmost, a popup whose name contains "Event" keeps its active
		// state; in every other case the popup is deactivated before Init.
		if (CurrentPopup == PopupType.EventPopup)
		{
			if(!popup.name.Contains("Event"))
				popup.gameObject.SetActive(false);
		}
		else
			popup.gameObject.SetActive(false);

		popup.Init(args);

		switch (openMode)
		{
			case OpenMode.Overlay:
                popup.Show();
				break;

			case OpenMode.Reserve:
				if (!popup.IsAvailable())
					return null;
				
				// Drops an earlier queued entry with the same name before appending, so each
				// non-event popup waits at most once; names containing "Event" are never removed.
				_reservedList.RemoveAll(item => item.name == popup.name && !popup.name.Contains("Event"));
				_reservedList.Add(popup);

				// With nothing on top, the queue head shows at once, which may be an older entry
				// rather than this popup.
				if (CurrentPopup == PopupType.None)
				{
					_reservedList[0].Show();
					_reservedList.RemoveAt(0);
				}
				break;
			default:
				break;
		}

		return popup;
	}

	
	public PopupBase OpenForceQuitPopup(PopupType popupType, params object[] args)
	{
		// Skips the deactivation and reserve logic of OpenPopup: calls Init2 and shows straight
		// away.
		PopupBase popup = GetPopup(popupType);
		if (popup == null)
		{
			DebugLog.Error("[PopupManager] Open Popup : Can't create Popup." + popupType);
			return null;
		}

		popup.Init2(args);
		popup.Show();
		return popup;
	}


	public void OnClosePopup()
	{
		// Shows the next queued popup, one per call, and only when CurrentPopup is None.
		if (CurrentPopup == PopupType.None && _reservedList.Count > 0)
		{
			_reservedList[0].Show();
			_reservedList.RemoveAt(0);
		}
	}

	public PopupBase GetPopup(PopupType popupType)
	{
		// Lookup order: static popups by name, then the cache, then a Resources load of PATH plus
		// the type name, which is parented under the manager, gets InitUI once and is cached.
		for (int i = 0; i < _staticPopups.Length; i++)
		{
			if (popupType.ToString() == _staticPopups[i].name)
				return _staticPopups[i];
		}

		if (_popups.ContainsKey(popupType))
		{
			return _popups[popupType];
		}

		var gameObject = (GameObject)Instantiate(Resources.Load(PATH + popupType.ToString()));
		PopupBase popup = gameObject.GetComponent<PopupBase>();
		if (popup != null)
		{
			popup.transform.SetParent(transform);
			popup.InitUI();
			_popups.Add(popupType, popup);
			return popup;
		}
		else
		{
			DebugLog.Error("[PopupManager] GetPopup : Can't create Popup." + popupType);
			return null;
		}
	}

	/// <summary>
	/// Dispatch walks this copy, so a handler that opens a new popup does not change the dictionary
	/// being iterated; it is cleared and refilled on each call.
	/// </summary>
	private List<PopupBase> tempPopupList = new List<PopupBase>();

	// Every popup made so far and the static ones, for a dispatch to walk.
	void FillTempPopupList()
	{
		tempPopupList.Clear();
		foreach (var item in _popups)
		{
			tempPopupList.Add(item.Value);
		}
		tempPopupList.AddRange(_staticPopups);
	}

	public void Dispatch(params IMessage[] messages)
	{
		// The snapshot is taken once, so a popup created during this call misses the remaining
		// messages.
		FillTempPopupList();
		string currentScene = SceneManager.GetActiveScene().name;

        foreach (var item in messages)
		{
			foreach (var popup in tempPopupList)
			{
				if (popup.gameObject.activeSelf)
				{
					// Each active popup gets a SendMessage to the method named by GetName plus a
					// call to its own Dispatch.
					popup.gameObject.SendMessage(item.GetName(), item, SendMessageOptions.DontRequireReceiver);
					popup.Dispatch(item);
				}
			}
            if (!currentScene.Equals(SceneType.Intro.ToString()))
			{
				// Outside the Intro scene the manager receives the message too, which reaches the
				// private XXP_CASINO_* handlers below.
				gameObject.SendMessage(item.GetName(), item, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void Dispatch(string message, object value = null)
	{
		// An IMessage whose name matches goes through the typed overload so popups' Dispatch also
		// runs; anything else is only sent by SendMessage with the raw value.
		IMessage msg = value as IMessage;
		if (msg != null && msg.GetName() == message)
		{
			Dispatch(msg);
			return;
		}

		FillTempPopupList();

		foreach (var popup in tempPopupList)
		{
			if (popup.gameObject.activeSelf)
				popup.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
		if (!SceneManager.GetActiveScene().name.Equals(SceneType.Intro.ToString()))
		{
			gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	private PopupType GetPopupType(string popupName)
	{
		// Enum.Parse is case-sensitive and throws on a name with no matching PopupType.
		return (PopupType)Enum.Parse(typeof(PopupType), popupName);
	}

	public void RequestPopupList(PopupTriggerType popupTriggerType)
	{
		// The answer is handled by XXP_CASINO_GetPopups_Infomation_L2C_1 below when it is
		// dispatched.
		XXP_CASINO_GetPopups_Infomation_C2L_1 msg = new XXP_CASINO_GetPopups_Infomation_C2L_1();
		msg.popupTriggerType = (int)popupTriggerType;
		NetController.Instance.Send(msg);
	}

	public void SetSwitchAccount()
	{
		_isFirstAppEntry = true;
	}

	private void XXP_CASINO_GetPopups_Infomation_L2C_1(IMessage message)
	{
		XXP_CASINO_GetPopups_Infomation_L2C_1 msg = (XXP_CASINO_GetPopups_Infomation_L2C_1)message;
		// APP_ENTRY lists pass once until SetSwitchAccount; other trigger types always queue their
		// popups.
		if (msg.popupTriggerType == (int)PopupTriggerType.APP_ENTRY)
		{
			if (_isFirstAppEntry)
			{
				_isFirstAppEntry = false;
			}
			else
				return;
		}
		SetPopupList(msg.popupList);
	}


	private void XXP_CASINO_VIPClassUpgrade_L2C_2(IMessage message)
	{
		var msg = (XXP_CASINO_VIPClassUpgrade_L2C_2)message;

		// The last entry of upgradeList is taken as the new class; an empty list throws here.
		GlobalData.VipClass = msg.upgradeList[msg.upgradeList.Count-1].vipClass;

		//별도의 블라인드를 가진 룸에서는 팝업을 띄우지 않고 게임종료 후 확인한다.
		if(Casino.currentStage == Casino.STAGE.PokerGame || Casino.currentStage == Casino.STAGE.BaccaratGame)
		{
			// Upgrades during play accumulate: the first message is stored, later ones append
			// their entries, and OnChangeStage shows them together on return to a lobby stage.
			if(GlobalData.VIPClassUpgradeData == null)
			{

				GlobalData.VIPClassUpgradeData = msg;
			}
			else
			{
				GlobalData.VIPClassUpgradeData.upgradeList.AddRange(msg.upgradeList);
			}
		}
		else if (!GlobalData.HideVersion)  // HIDE_VERSION 일떈 팝업 안뜨게함
		{
			instance.OpenPopup(PopupType.VIPUpgradePopup, OpenMode.Overlay, msg);
		}

		// Scene roots refresh their VIP display even when the popup is deferred.
		UpdateVIPClass();
	}

	private void UpdateVIPClass()
	{
		GameObject[] sceneRoots = GameObject.FindGameObjectsWithTag("SceneRoot");
		foreach (var so in sceneRoots)
		{
			so.SendMessage("UpdateVIPClass", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void XXP_CASINO_VIPClassDegrade_L2C_2(IMessage message)
	{
		var msg = (XXP_CASINO_VIPClassDegrade_L2C_2)message;

		GlobalData.VipClass = msg.vipClass;

		UpdateVIPClass();
	}

	private void SetPopupList(List<XXP_CASINO_Popup_1> popupList)
	{
		// Each entry's name plus "Popup" gives its type, with any name containing "Event" mapped
		// to EventPopup, so "Shop" becomes ShopPopup. Every entry is queued in Reserve mode, and a
		// failing entry is logged without stopping the rest.
		if (popupList.Count <= 0)
			return;

		for (int i = 0; i < popupList.Count; i++)
		{
			try
			{
				string popupName = popupList[i].name;
                if (popupName.Contains("Event"))
                    popupName = "Event";

                PopupType popupType = GetPopupType(popupName + "Popup");
				if (popupType == PopupType.EventPopup)
				{
					// Event popups receive the raw server entry as their argument.
					OpenPopup(popupType, OpenMode.Reserve, popupList[i]);
				}
				else if (!string.IsNullOrEmpty(popupList[i].messageClassName))
				{
					// The payload bytes are deserialized as the named class; a null result queues
					// the popup without arguments.
					var message = XDRPacketSerializer.GetMessage(popupList[i].messageClassName, popupList[i].message.ToArray());
					if (message != null)
					{
						OpenPopup(popupType, OpenMode.Reserve, message);
					}
					else
						OpenPopup(popupType, OpenMode.Reserve);
				}
				else
				{
					OpenPopup(popupType, OpenMode.Reserve);
				}
			}
			catch (Exception e)
			{
				DebugLog.Error("e = " + e);
			}
		}
	}

	public void OpenPopupActionType(string actionType, string action = "")
	{
		// actionType must be an exact PopupActionType name or Enum.Parse throws; action is the
		// popup base name for Popup, for example "Shop" opens ShopPopup, or the URL for OpenUrl.
		switch ((PopupActionType)Enum.Parse(typeof(PopupActionType), actionType))
		{
			case PopupActionType.None:

				break;
			case PopupActionType.FortuneGame:

				// Loaded popups are destroyed before leaving for another scene.
				CloseAllPopups();
				SystemScript.LoadLevel(SceneType.FortuneGameLobby);
				break;

			case PopupActionType.CaratGame:

				OpenPopup(PopupType.CaratGamePopup);
				break;

			case PopupActionType.Popup:
				OpenPopup(GetPopupType(action + "Popup"));
				break;

            case PopupActionType.OpenUrl:
                Application.OpenURL(action);
                break;
			case PopupActionType.ShareFacebook:
				MCasinoLobby.instance.OnBestHandFBShare();
				break;
			case PopupActionType.BaccaratLeague:
				// Acts only while league scheduling is on; otherwise nothing happens.
				if(BaccaratLeagueManager._leagueScheduling)
				{
					CloseAllPopups();
					SystemScript.LoadLevel(SceneType.BaccaratLeague);
				}
				break;
		}
	}
}
