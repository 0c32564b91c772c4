/*
 * Runs one client's view of a multi-seat baccarat table. Server payloads are routed by SendMessage
 * to methods named after each packet type. State packets queue named Proc_ coroutines on
 * procScript, and each proc must end with procScript.DoneProc() so the next one can start.
 * Bet-related packets that arrive after a finish packet wait in bettingPacketList until the next
 * betting round replays them. The seat number decides the role: -1 is an observer, 0 to SEAT_NUM-1
 * are seated players, and higher numbers below MAX_PLAYER are standing players, all indexed into
 * baccaratPlayerList. Pot money lives in roomInfo lists indexed by winBet.potNo and is mirrored on
 * screen by per-side pot slots handed out by a small allocator.
 */
using XLO;
using XLO.Client;
using XDR;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using MiniJSON;
using Logger = Flush.Components.Logger;

public class BaccaratTable : SceneRootBase
{
	/// <summary>
	/// Starts at 7 * 7 + 1 = 50 and is overwritten with the room size in ProcessRoomInfo. Fields
	/// sized from it at initialization, such as assignPotNoArray, keep the starting value of 50. It
	/// bounds seat numbers, pot info indexes and on-screen pot slots.
	/// </summary>
	public static int MAX_PLAYER = 7 * 7 + 1;
	/// <summary>
	/// Indexes into playerCardAnim and bankerCardAnim, so those arrays must list clip names in this
	/// order. DEAL_1..3 sit at 0 to 2 and TRASH_1..3 at 3 to 5, which Proc_ClearCards reaches as 3
	/// + i. SQUEEZE_1_START is 6, SQUEEZE_1_END is 7, SQUEEZE_3 is 8 and WAITFOR_FLIP is 10.
	/// </summary>
	private enum CARD_ANIM
	{
		DEAL_1,
		DEAL_2,
		DEAL_3,
		TRASH_1,
		TRASH_2,
		TRASH_3,
		SQUEEZE_1_START,
		SQUEEZE_1_END,
		SQUEEZE_3,
		ROTATE,
		WAITFOR_FLIP,
		MAX
	}

    /// <summary>
    /// Server snapshot of the room, replaced as a whole by ProcessRoomInfo. Its players list, pot
    /// info lists, hands, rebet money and squeeze user numbers are then edited in place as packets
    /// arrive.
    /// </summary>
    public _BACCARAT_JOINROOMINFO roomInfo;
    /// <summary>
    /// Stake limits and chip values, taken from GlobalData's normal or VIP entry according to the
    /// join payload type.
    /// </summary>
    public _BACCARAT_STAKE_INFO stakeInfo;

    /// <summary>
    /// Receives the text key of the table state that ProcessRoomInfo finds, such as TABLE_BET.
    /// </summary>
    public Text EnterStateLabel;
    /// <summary>
    /// Shows the name of the last state packet that queued a proc.
    /// </summary>
    public Text PacketReceiveLabel;
    /// <summary>
    /// Shows my winBet.potNo once ProcessRoomInfo finds my entry among the players.
    /// </summary>
    public Text PotNo;

    public GameObject GlobalLogo;

	/// <summary>
	/// Set true in stand-by and finished states on join and when Proc_CheckMaintenance runs; set
	/// false when betting or shuffling starts. TriggerMaintenace acts only while it is true.
	/// </summary>
	private bool idle;

	/// <summary>
	/// My user number. GetMyPlayerInfo, IsMySNo and outgoing chat compare against it. Start sets it
	/// from GlobalData.UserNo, and MakeTestRoomInfo sets it to 1.
	/// </summary>
	public ulong _sno;

    public long coinSelectedMoney;


    /// <summary>
    /// Set on disconnect, on pause and when a bet-end packet finds the proc queue out of step.
    /// While it is true, SendXRO drops every request. ProcessRoomInfo clears it as its last step.
    /// </summary>
    private bool waitForRoomInfo;
	/// <summary>
	/// Per-user caches keyed by user number: filled from join messages, pruned on leave, and read
	/// through getters that fall back to an empty string, 0 or -1.
	/// </summary>
	private SortedList<ulong, string> _photoUrls = new SortedList<ulong, string>();
	private SortedList<ulong, string> _countryCodes = new SortedList<ulong, string>();
    private SortedList<ulong, sbyte> _vipClasses = new SortedList<ulong, sbyte>();
    private SortedList<ulong, sbyte> _leagueLevels = new SortedList<ulong, sbyte>();

    /// <summary>
    /// Seat numbers 0 to 6 are the seats drawn around the table.
    /// </summary>
    public const int SEAT_NUM = 7;
    /// <summary>
    /// 7 * (7 - 1) + 1 = 43, which equals the default MAX_PLAYER minus SEAT_NUM: the number of
    /// standing slots.
    /// </summary>
    public const int STANDINGSEAT_NUM = 7 * (7 - 1) + 1;
    /// <summary>
    /// Five bet sides. A tie pays side 0, a player win side 1 and a banker win side 2, i.e. side =
    /// winner - 1. Pair result 1 pays side 3 and pair result 2 pays side 4.
    /// </summary>
    public const int BACCARAT_POT_COUNT = 5;

	/// <summary>
	/// Backing fields for the panels created on first use. ClearAllEffects reads these fields
	/// directly so that hiding never instantiates a panel.
	/// </summary>
	private BaccaratBettingTimer _baccaratBettingTimer;
    private BaccaratBettingLimit _baccaratBettingLimit;

    private GameObject _baccaratWaitForCardDrawing;
    private BaccaratAddionalCard _additionalCard;

    private GameObject _cardWinEffect;
    private GameObject _cardTieEffect;

    /// <summary>
    /// assignPotNoArray[side, slot] marks on-screen pot slots in use.
    /// </summary>
    private bool[,] assignPotNoArray = new bool[BACCARAT_POT_COUNT, MAX_PLAYER];
    /// <summary>
    /// Maps a user number to the on-screen pot slot it holds on that side. GetPotNo fills this map
    /// and the flag array together, and ClearPotNo empties both, so they must change together.
    /// </summary>
    private Dictionary<UInt64, int>[] potNoMap = new Dictionary<ulong, int>[]{
        new Dictionary<ulong, int>(),
        new Dictionary<ulong, int>(),
        new Dictionary<ulong, int>(),
        new Dictionary<ulong, int>(),
        new Dictionary<ulong, int>()
    };

    /// <summary>
    /// All entries restart together at the start of betting, and the Animator of the first one
    /// decides when the start animation has ended.
    /// </summary>
    public GameObject[] bettingStartEffect;
    /// <summary>
    /// Indexed like the bet sides: winner - 1 for the main result, and 3 and 4 for the pairs.
    /// </summary>
    public GameObject[] tableWinEffect;
    public GameObject[] tableClickEffect;

    /// <summary>
    /// One sign per side, showing the table total and my own amount on that side.
    /// </summary>
    [SerializeField]
    private PotSign[] potSignArray;

    public GameObject tableBetButtons;

    public StandingSeats standingSeats;

	/// <summary>
	/// True from the finish packet until the next betting proc or room rebuild. While set, bet,
	/// rebet, clear-bet, squeeze and leader-change packets are buffered rather than applied, so
	/// that settlement works on fixed amounts.
	/// </summary>
	private bool bStateFinish;
	/// <summary>
	/// Buffered packets in arrival order, replayed and emptied at the start of Proc_StateBetStart
	/// and dropped by ProcessRoomInfo.
	/// </summary>
	private List<XDR.IMessage> bettingPacketList = new List<XDR.IMessage>();

    /// <summary>
    /// Indexed by seat number. Slots 0 to SEAT_NUM-1 hold scene seats that are reused as empty
    /// seats. Higher slots hold standing players created on demand and reset to null when they
    /// leave. My own standing panel is never stored here.
    /// </summary>
    [SerializeField]
    private List<BaccaratPlayer> baccaratPlayerList;

	public TablePots tablePots;

    public GameObject risingStarSitEffect;
    public GameObject risingStarPanelEffect;
    public GameObject[] bigWinCoinParticle;


    /// <summary>
    /// Pools for dealt cards, money labels, chips, chip shooters and receivers, and chip glows.
    /// ClearTable empties all six.
    /// </summary>
    public ObjectPool cardPool;
    public ObjectPool moneyTextPool;
    public ObjectPool chipPool;
    public ObjectPool shooterPool;
    public ObjectPool receiverPool;
    public ObjectPool chipEffectPool;

	public InGameMenu inGameMenu;
	/// <summary>
	/// Gift and like history of the current hand. It is stamped with the hand number, saved per
	/// room on destroy and reloaded on join.
	/// </summary>
	public GiftLog giftLog = new GiftLog();
	public BaccaratBetting baccaratBetting;
    public BaccaratDealer dealer;

    /// <summary>
    /// Card slots on the table. Proc_ClearCards walks slots 0 to 2. DealThirdCard uses slot 3 as a
    /// temporary squeeze card before slot 2 receives the third card.
    /// </summary>
    public CardSetter[] playerCards;
    public CardSetter[] bankerCards;
    /// <summary>
    /// Clip names indexed by CARD_ANIM.
    /// </summary>
    public string[] playerCardAnim;
    public string[] bankerCardAnim;
    public string cuttingCardAnim;
    public Animator playerScoreAnimator;
    public Animator bankerScoreAnimator;
    public Text playerScore;
    public Text bankerScore;

    public SpriteSetter playerScore_CN;
    public SpriteSetter bankerScore_CN;
    
    public ShufflingCards shufflingCards;

	/// <summary>
	/// User numbers whose chat, emoticons and gifts are dropped. They are stored as long, and
	/// IsBlockedUser casts to match.
	/// </summary>
	private List<long> _blockedUsers = new List<long>();

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null outside the scene's lifetime.
	/// </summary>
	private static BaccaratTable _instance;
	public static BaccaratTable Instance
	{
		get { return _instance; }
	}


    public ProcScript procScript;

    public RectTransform cardDealerPos;
    public RectTransform cardTrashPos;
    public RectTransform systemMenuRoot;
    public BroadCastingBar broadCasting;
    public History _history;
    public ChatBalloonSetter _chatBalloon;

    [SerializeField]
    private TimeManager _leagueTimeMgr;
    public Text _seasonMyRankTxt;
    public Text _seasonTitleTxt;

    /// <summary>
    /// Created on first use through the profile property.
    /// </summary>
    private GameProfile _profile;
    public DISPLAYMODE currentPlayerDisplayMode;

    /// <summary>
    /// Child canvases in hierarchy order, filled in Awake. The code indexes up to 5: 0 holds cards
    /// and win effects, 3 the panels created on first use, 4 the card pool during cutting and
    /// clearing, and 5 the profile.
    /// </summary>
    private List<Transform> layer = new List<Transform>();

    /// <summary>
    /// Card coroutines started by the dealing procs. They are kept so the Stopped handlers can halt
    /// each one, and the list is cleared when a proc completes normally.
    /// </summary>
    List<IEnumerator> _routineList = new List<IEnumerator>();

	/// <summary>
	/// Winnings gathered across sides by ShootAllMoneyToEachPlayer and cleared by ClearTable, so it
	/// holds one hand's payouts.
	/// </summary>
	public Dictionary<ulong, long> resultMoneyMap = new Dictionary<ulong, long>();  // user의 sno, earn money

    /// <summary>
    /// Logs a counter each frame. It prints i from 0 to 121 and breaks once i exceeds 120, after
    /// 121 yielded frames, then releases the proc queue.
    /// </summary>
    public IEnumerator TestProc()
    {
        int i = 0;
        while (true)
        {
            DebugLog.Print("TestProc " + i);
            if (i > 120)
                break;
            ++i;
            yield return null;
        }
        procScript.DoneProc();
    }
    Color moneyTextColor = new Color(1.0f, 0.81568627450980392156862745098039f, 0.41568627450980392156862745098039f);

    /// <summary>
    /// Instantiates the GameProfile prefab under layer 5 on first access and reuses it afterwards.
    /// OnClickPhoto and OnBack depend on it.
    /// </summary>
    public GameProfile profile
    {
        get
        {
            if (_profile == null)
            {
                var go = Instantiate(Resources.Load("Prefabs/Common/GameProfile") as GameObject);
                _profile = go.GetComponent<GameProfile>();
                _profile.transform.SetParent(layer[5].transform, false);
                _profile.transform.localPosition = Vector3.zero;
            }
            return _profile;
        }
    }

    /// <summary>
    /// Registers the singleton, gathers canvases, pads the player list, links the video-reward
    /// helper and stops lobby music.
    /// </summary>
    void Awake()
    {
        _instance = this;

        // Only direct children carrying a Canvas are collected, in child order. Every layer index
        // used later depends on that order.
        for (int i = 0; i < transform.childCount; ++i)
        {
            Canvas canvas = transform.GetChild(i).GetComponent<Canvas>();
            if (canvas != null)
            {
                layer.Add(canvas.transform);
            }
        }

        // Pads the list with nulls up to MAX_PLAYER, so any valid seat number can index it before
        // a standing player is created there.
        for (int i = baccaratPlayerList.Count; i < MAX_PLAYER; ++i)
        {
            baccaratPlayerList.Add(null);
        }

        // Cleared again in OnDestroy, so the helper never holds a destroyed table.
        FreeVideoProc.instance.baccaratTable = this;
        Speaker.instance.StopMusic();
    }

    /// <summary>
    /// SavePrefs builds its key from roomInfo's room number, so roomInfo must still be set when the
    /// scene unloads.
    /// </summary>
    void OnDestroy()
    {
        _instance = null;
        FreeVideoProc.instance.baccaratTable = null;
        SavePrefs();
    }

    /// <summary>
    /// Reads this room's saved settings once, under a key such as "Baccarat42" for room 42, and
    /// restores only the gift log.
    /// </summary>
    protected void LoadPrefs()
    {
        string json = Preference.GetStringLru("Baccarat" + roomInfo.roomInfo.roomNo.ToString(), string.Empty);
        if (string.IsNullOrEmpty(json))
            return;

        // Deleted immediately after reading, so a later join starts empty unless SavePrefs has
        // written again.
        Preference.DeleteStringLru("Baccarat" + roomInfo.roomInfo.roomNo.ToString());

        Dictionary<string, object> prefs = (Dictionary<string, object>)Json.Deserialize(json);
        object giftLogJson;
        if (prefs.TryGetValue("giftLog", out giftLogJson))
        {
            giftLog.FromJSON((string)giftLogJson);
        }
    }

    /// <summary>
    /// Stores the gift log under the same per-room key LoadPrefs reads.
    /// </summary>
    protected void SavePrefs()
    {
        Dictionary<string, object> prefs = new Dictionary<string, object>();
        if (giftLog.isEmpty == false)
        {
            prefs["giftLog"] = giftLog.ToJSON();
        }

        // With an empty gift log nothing is written. Because LoadPrefs already deleted the old
        // entry, nothing remains stored.
        if (prefs.Count > 0)
        {
            string json = Json.Serialize(prefs);
            Preference.SetStringLru("Baccarat" + roomInfo.roomInfo.roomNo.ToString(), json);
        }
    }

    /// <summary>
    /// Stops the league countdown so its callbacks do not run while the table is inactive.
    /// </summary>
    void OnDisable()
    {
        _leagueTimeMgr.StopTimer();
    }

    /// <summary>
    /// Each frame: picks the observer panel or my standing panel by role, sets the observer's join
    /// button, counts down the chip-sound throttle and refreshes the betting leader's chip glow. It
    /// returns early until both panels exist, which also skips the throttle and glow.
    /// </summary>
    void Update()
    {
        BaccaratPlayer standingPlayer = GetMyStandingPlayer();
        BaccaratObserverPanel observer = GetMyObserver();
        if (standingPlayer == null || observer == null)
            return;

        // An observer cannot bet, so the betting controls are forced off every frame.
        if (AmIObserver())
        {
            DisplayTableBettingMode(false);

            if (standingPlayer.gameObject.activeSelf)
                standingPlayer.gameObject.SetActive(false);
            if (!observer.gameObject.activeSelf)
                observer.gameObject.SetActive(true);

            // Join is blocked when the room holds MAX_PLAYER people or all standing slots are
            // taken. With 50 players and 7 seats, the standing limit is 43.
            if (PlayerCount() == MAX_PLAYER)
            {
                observer._joinButton.interactable = false;
            }
            else
            {
                int standingCount = StandingPlayerCount();
                if (standingCount == MAX_PLAYER - SEAT_NUM)
                    observer._joinButton.interactable = false;
                else
                    observer._joinButton.interactable = true;
            }
        }
        else
        {
            // A former observer gets its standing panel back. Both checks also cover the first
            // frame after sitting down.
            if (observer.gameObject.activeSelf)
            {
                observer.gameObject.SetActive(false);
                standingPlayer.gameObject.SetActive(true);
            }
            if (!standingPlayer.gameObject.activeSelf)
                standingPlayer.gameObject.SetActive(true);
        }

        // Frame countdown read by PlayChipSound to merge chip sounds that start close together.
        iChipSoundFrameCnt--;
        UpdateHotPlayerChipEffect();
    }

    /// <summary>
    /// With a season running, shows my rank, the season title and a countdown to the season end.
    /// Otherwise it hides all league UI and turns seat emblems off through UpdateLeagueLevels.
    /// </summary>
    public void RegisterTimerBaccaratLeague()
    {
        if (BaccaratLeagueManager._seasonRunning)
        {
            _seasonMyRankTxt.transform.parent.gameObject.SetActive(true);
            // A ranking of 0 means no rank and shows a dash.
            if (BaccaratLeagueManager._currentMyRanking != 0)
            {
                // Ranks 1 to 3 append rank + 1 to BACCARAT_LEAGUE_HISTORY_1, so rank 2 reads
                // BACCARAT_LEAGUE_HISTORY_13. Every rank from 4 up shares
                // BACCARAT_LEAGUE_HISTORY_15.
                if (BaccaratLeagueManager._currentMyRanking < 4)
                    _seasonMyRankTxt.text = String.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_1" + (BaccaratLeagueManager._currentMyRanking + 1).ToString() ), BaccaratLeagueManager._currentMyRanking.ToString());
                else
                    _seasonMyRankTxt.text = String.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_15"), BaccaratLeagueManager._currentMyRanking.ToString());
            }
            else
            {
                _seasonMyRankTxt.text = "-";
            }

            _seasonTitleTxt.transform.parent.gameObject.SetActive(true);
            _seasonTitleTxt.text = String.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_TIMELEFT_1"), BaccaratLeagueManager._currentSeasonTitle);

            // The countdown object stays hidden until OnTimerBaccaratLeague finds less than one
            // day left.
            _leagueTimeMgr.gameObject.SetActive(false);
            _leagueTimeMgr.StartTimer(BaccaratLeagueManager._currentSeasonEndTime, OnTimerBaccaratLeague, OnTimerCompleteBaccaratLeague);
        }
        else
        {
            _leagueTimeMgr.gameObject.SetActive(false);
            _seasonMyRankTxt.transform.parent.gameObject.SetActive(false);
            _seasonTitleTxt.transform.parent.gameObject.SetActive(false);
            UpdateLeagueLevels();
        }
    }

    /// <summary>
    /// Per-tick countdown callback.
    /// </summary>
    private void OnTimerBaccaratLeague(TimeSpan timeSpan)
    {
        if (BaccaratLeagueManager._seasonRunning == false)
            return;

        // TotalDays is truncated, so 1 day 5 hours gives 1 and returns, while 23 hours gives 0 and
        // reveals the countdown once.
        int days = (int)timeSpan.TotalDays;
        if (days >= 1)
            return;

        if (days >= 0 && days < 1 && _leagueTimeMgr.gameObject.activeInHierarchy == false)
        {
            _leagueTimeMgr.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// At season end, marks the season over and reruns the registration, which then takes its
    /// hide-everything branch.
    /// </summary>
    private void OnTimerCompleteBaccaratLeague()
    {
        BaccaratLeagueManager._seasonRunning = false;
        RegisterTimerBaccaratLeague();
    }

    /// <summary>
    /// Betting-round proc. It replays buffered packets, opens the betting UI, waits until the
    /// betting timer runs out, closes the UI, waits one second, sends bet-end and releases the
    /// queue.
    /// </summary>
    private IEnumerator Proc_StateBetStart(IMessage msg)
    {
		idle = false;
        // Cleared before the replay so the handlers apply the buffered packets instead of
        // buffering them again.
        bStateFinish = false;

        // Each buffered packet is delivered again, by its type name, to the handler that buffered
        // it, in arrival order.
        foreach (var betting in bettingPacketList)
        {
            SendMessage(betting.GetName(), betting);
        }
        bettingPacketList.Clear();

		// The channel chat popup is closed when betting opens, unless channel chat is hidden.
		if(!GlobalData.HideChannelChat)PopupManager.instance.GetPopup(PopupType.ChannelChatPopup).OnClose();

		// After opening the scoreboard, one frame passes before the betting UI is built.
		if (GlobalData.AutoOpenScoreBoard)
		{
			PopupManager.instance.ShowBaccaratScoreBoard(false, true);
			yield return null;
		}
        
        DebugLog.Print("Proc_StateBetStart start");
        XXP_BACCARAT_StateBetStart_R2C_1 m = (XXP_BACCARAT_StateBetStart_R2C_1)msg;
        baccaratBettingLimit.gameObject.SetActive(false);
        DisplayTableBettingMode(true);

        SetPlayerDisplayMode(DISPLAYMODE.BETTING);

        DebugLog.Print("RemainTime : " + m.remainTime);
        DebugLog.Print("TotalTime : " + m.totalTime);
        // A remaining time equal to the total means the round has just begun, so the start
        // animation plays and the join flag is cleared. Joining mid-round skips the animation, and
        // the timer starts partway.
        if (m.remainTime == m.totalTime)
        {
			GlobalData.IsJoinBaccaratRoom = false;
            // Started by name so Proc_StateBetStart_Stopped can stop it by name.
            StartCoroutine("ShowBettingStart");

        }
        baccaratBettingTimer.gameObject.SetActive(true);

        baccaratBettingTimer.SetTime(m.remainTime, m.totalTime);

        // Shows the leader badge only when the current leader has a view at this table.
        if (GetBettingLeader() != null)
        {
            baccaratBettingTimer.ShowBettingLeader(true);
            baccaratBettingTimer.UpdateBettingLeader();
        }

        tableBetButtons.SetActive(true);

        Speaker.instance.Play(SoundTag.baccarat_voice_bet);

		if(GlobalData.OptionVibrateOn)
		{
			Handheld.Vibrate();
		}
		
        // Blocks this proc until the timer coroutine, running on the timer component, finishes.
        yield return baccaratBettingTimer.StartCoroutine("StartBettingTimer");

		// Reports my total bet divided by 100 to analytics; 250000 reports as 2500.
		ToastAnalyticsController.TraceMoneyConsumption("CHIPUSE_PLAY_BACCARAT", ToastAnalyticsController.MoneyType.CHIP, GetTotalMyBettingMoney() / 100);

        // This panel stays up until Proc_StateInitial hides it when the deal begins.
        baccaratWaitForCardDrawing.gameObject.SetActive(true);

        baccaratBettingTimer.gameObject.SetActive(false);
        tableBetButtons.SetActive(false);

		DisplayTableBettingMode (false);


        // A one-second pause after the UI closes, before the server is told betting ended.
        yield return new WaitForSeconds(1.0f);

        // Bet-end is sent only when the timer runs out on its own. The early-stop path in
        // XXP_BACCARAT_StateBetEnd_R2C_1 skips it.
        XXP_BACCARAT_BetEnd_C2R_1 betend = new XXP_BACCARAT_BetEnd_C2R_1();
        SendXRO(betend);

        procScript.DoneProc();
        DebugLog.Print("Proc_StateBetStart end");

    }

    /// <summary>
    /// Tears down the betting UI when the betting proc is cut short: start effects, timer, buttons
    /// and betting mode, with no message sent.
    /// </summary>
    private void Proc_StateBetStart_Stopped()
    {
        StopCoroutine("ShowBettingStart");
        StopCoroutine("StartBettingTimer");

        foreach (GameObject obj in bettingStartEffect)
        {
            obj.SetActive(false);
        }
        baccaratBettingTimer.gameObject.SetActive(false);
        tableBetButtons.SetActive(false);
        DisplayTableBettingMode(false);
        SetActiveTableBetButtons(false);


        DebugLog.Print("Proc_StateBetStart_Stopped");
    }

    /// <summary>
    /// Start-of-betting animation. The bet buttons are enabled only once it ends.
    /// </summary>
    private IEnumerator ShowBettingStart()
    {
        foreach (GameObject obj in bettingStartEffect)
        {
            obj.SetActive(false);
            obj.SetActive(true);
        }
        // Toggling each effect off and on restarts its animation. One frame is waited so the first
        // Animator reports the restarted state before polling.
        yield return null;
        Animator anim = bettingStartEffect[0].GetComponent<Animator>();
        while (true)
        {
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            if (info.normalizedTime >= 1.0f)
            {
                foreach (GameObject obj in bettingStartEffect)
                {
                    obj.SetActive(false);
                }
                SetActiveTableBetButtons(true);
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Shows pair effects and voices. Pair 1 lights effect 3, pair 2 lights effect 4, and pair 3
    /// lights both and plays the two voices one after another. Any other value shows nothing and
    /// finishes at once.
    /// </summary>
    private IEnumerator Proc_PairResult(IMessage msg)
    {        
        XXP_BACCARAT_PairResult_R2C_1 m = (XXP_BACCARAT_PairResult_R2C_1)msg;
        dealer.InitDealerForFinish();

        if (m.pair == 1) // player
        {
            tableWinEffect[3].SetActive(true);

            Speaker.instance.Play(SoundTag.baccarat_voice_playerpair);
            Speaker.instance.Play(SoundTag.baccarat_result_pairbetwin);
            // Each wait lasts the voice clip length plus 0.1 s, so the next step never cuts the
            // voice off.
            yield return new WaitForSeconds(Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_playerpair) + 0.1f);
        }
        else if (m.pair == 2) // banker
        {
            tableWinEffect[4].SetActive(true);

            Speaker.instance.Play(SoundTag.baccarat_voice_bankerpair);
            Speaker.instance.Play(SoundTag.baccarat_result_pairbetwin);
            yield return new WaitForSeconds(Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_bankerpair) + 0.1f);

        }
        else if (m.pair == 3)
        {
            tableWinEffect[3].SetActive(true);
            tableWinEffect[4].SetActive(true);

            Speaker.instance.Play(SoundTag.baccarat_result_pairbetwin);
            Speaker.instance.Play(SoundTag.baccarat_voice_playerpair);
            yield return new WaitForSeconds(Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_playerpair) + 0.1f);

            Speaker.instance.Play(SoundTag.baccarat_result_pairbetwin);
            Speaker.instance.Play(SoundTag.baccarat_voice_bankerpair);
            yield return new WaitForSeconds(Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_bankerpair) + 0.1f);

        }

        // The reward is paid by the separate Proc_RewardPairPots proc queued after this one.

        tableWinEffect[3].SetActive(false);
        tableWinEffect[4].SetActive(false);
        
        procScript.DoneProc();
    }

    /// <summary>
    /// Second proc of a pair packet. With isReward false it releases the queue at once; otherwise
    /// it pulls the losing pair pots and then pays the winning ones.
    /// </summary>
    private IEnumerator Proc_RewardPairPots(IMessage msg)
    {
        XXP_BACCARAT_PairResult_R2C_1 m = (XXP_BACCARAT_PairResult_R2C_1)msg;

        if (m.isReward == false)
        {
            procScript.DoneProc();
            yield break;
        }
        DebugLog.Warning("m.isReward is true?????");
        // The pull finishes before the payout starts, so chips never move both ways at once.
        yield return StartCoroutine("PullPairPotsToDealer", msg);

        yield return StartCoroutine("PushPairPotsToWinnerPlayer", msg);

        procScript.DoneProc();
    }

    /// <summary>
    /// Pair 0 pulls both pair sides, pair 1 pulls side 4 and pair 2 pulls side 3. Pair 3 pulls
    /// nothing, because both pair sides win.
    /// </summary>
    private IEnumerator PullPairPotsToDealer(IMessage msg)
    {
        XXP_BACCARAT_PairResult_R2C_1 m = (XXP_BACCARAT_PairResult_R2C_1)msg;
        switch (m.pair)
        {
            case 0: // 페어
                dealer.PullPots(3);
                dealer.PullPots(4);
                GetPotSign(3).Clear();
                GetPotSign(4).Clear();
                break;
            case 1: // 플레이어
                dealer.PullPots(4);
                GetPotSign(4).Clear();
                break;

            case 2: // 뱅커
                dealer.PullPots(3);
                GetPotSign(3).Clear();
                break;
        }
        // Polls once per frame until the dealer reports every pull finished.
        while (true)
        {
            if (dealer.IsAllSidePullEnd())
            {
                DebugLog.Print("PullPotsToDeader end");
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Pays side 3 for pair 1, side 4 for pair 2 and both for pair 3, then zeroes both pair signs.
    /// The chip shots run on their own, so this returns without waiting.
    /// </summary>
    private IEnumerator PushPairPotsToWinnerPlayer(IMessage msg)
    {
        XXP_BACCARAT_PairResult_R2C_1 m = (XXP_BACCARAT_PairResult_R2C_1)msg;


        switch (m.pair)
        {
            case 1: // 플레이어
                ShootAllMoneyToEachPlayer(3);
                break;

            case 2: // 뱅커
                ShootAllMoneyToEachPlayer(4);
                break;

            case 3:
                ShootAllMoneyToEachPlayer(3);
                ShootAllMoneyToEachPlayer(4);
                break;
        }
        GetPotSign(3).Clear();
        GetPotSign(4).Clear();

        yield break;
    }

    private void RewardPairPots(IMessage msg)
    {

    }

	/// <summary>
	/// Opening-deal proc. It deals two rounds, player before banker, each card possibly preceded by
	/// a cutting card. First cards land face down; second cards use pooled squeeze cards showing
	/// the squeezing user's photo. The player's second card is then flipped and squeezed, the first
	/// card revealed and the score shown, and the banker side repeats the same steps. Every child
	/// coroutine is tracked so Proc_StateInitial_Stopped can halt it.
	/// </summary>
	IEnumerator Proc_StateInitial(IMessage message)
	{		
		baccaratWaitForCardDrawing.gameObject.SetActive(false);

		XXP_BACCARAT_StateInitial_R2C_1 msg = (XXP_BACCARAT_StateInitial_R2C_1)message;

		// DealingCuttingCard removes a cutting card from this stored list and shifts later cards
		// down, so index i below always refers to the list after any removal.
		roomInfo.hands = msg.hands;

		Animator playerSqueeze = null;
		Animator bankerSqueeze = null;

		IEnumerator routine;

		// card distribution
		for (int i = 0; i < 2; ++i)
		{
			// cutting player
			routine = DealingCuttingCard(roomInfo.hands.playerCard, i);
			// Tracked before starting so a stop can halt it mid-animation.
			_routineList.Add(routine);
			yield return StartCoroutine(routine);
			// Reports one dealt card to the menu's card counter.
			inGameMenu.DrawCard(1);

			// deal player
			Speaker.instance.Play(SoundTag.baccarat_dealcard);
			if(i==0)
			{
				routine = PlayCardAnimation(playerCardAnim[i]);
				_routineList.Add(routine);
				yield return StartCoroutine(routine);
				// The first card is placed with suit and rank 0 and left active; its real face is
				// set only after the squeeze.
				playerCards[i].Set(00, 00, true);
			}
			else
			{
				// The second card uses a pooled Animator kept in playerSqueeze for the squeeze
				// clips that follow. It is left active after dealing and carries the squeezing
				// user's photo.
				playerSqueeze = cardPool.GetPooledObject().GetComponent<Animator>();
				routine = PlayCardAnimation(playerCardAnim[i], 00, 00, true, playerSqueeze, true, roomInfo.playerSqueezeSNO);
				_routineList.Add(routine);
				yield return StartCoroutine(routine);
			}
			// cutting banker
			routine = DealingCuttingCard(roomInfo.hands.bankerCard, i);
			_routineList.Add(routine);
			yield return StartCoroutine(routine);
            inGameMenu.DrawCard(1);

			// deal banker
			Speaker.instance.Play(SoundTag.baccarat_dealcard);
			// The banker deal mirrors the player deal, with its own squeeze animator and squeeze
			// user.
			if(i == 0)
			{
				routine = PlayCardAnimation(bankerCardAnim[i]);
				_routineList.Add(routine);
				yield return StartCoroutine(routine);
				bankerCards[i].Set(00, 00, true);
			}
			else
			{
				bankerSqueeze = cardPool.GetPooledObject().GetComponent<Animator>();
				routine = PlayCardAnimation(bankerCardAnim[i], 00, 00, true, bankerSqueeze, true, roomInfo.bankerSqueezeSNO);
				_routineList.Add(routine);
				yield return StartCoroutine(routine);
			}
		}

        // squeeze player card
        playerSqueeze.Play(playerCardAnim[(int)CARD_ANIM.WAITFOR_FLIP]);
        // playerSqueeze is non-null here only because the loop's second pass assigned it. Its
        // WAITFOR_FLIP clip holds the squeeze card while the table card flips.
        Speaker.instance.Play(SoundTag.fx_Showdown_Show);

		// The table card turns to the real suit and rank over 0.5 s.
		playerCards[1].gameObject.SetActive(true);
        routine = playerCards[1].CoroutineFlip(0.5f, roomInfo.hands.playerCard[1].suit, roomInfo.hands.playerCard[1].rank);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

        // squeeze banker card
        bankerSqueeze.Play(bankerCardAnim[(int)CARD_ANIM.WAITFOR_FLIP]);
        Speaker.instance.Play(SoundTag.fx_Showdown_Show);

		bankerCards[1].gameObject.SetActive(true);
        routine = bankerCards[1].CoroutineFlip(0.5f, roomInfo.hands.bankerCard[1].suit, roomInfo.hands.bankerCard[1].rank);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

        // The flat card is hidden while the squeeze clips show the same face, then shown again
        // with its face at the end.
        playerCards[1].gameObject.SetActive(false);
		Speaker.instance.Play(SoundTag.baccarat_squeeze);
        routine = PlayCardAnimation(playerCardAnim[(int)CARD_ANIM.SQUEEZE_1_START], roomInfo.hands.playerCard[1].suit, roomInfo.hands.playerCard[1].rank, true, playerSqueeze);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

		// The first card's real face is set between the two squeeze clips.
		playerCards[0].Set(roomInfo.hands.playerCard[0].suit, roomInfo.hands.playerCard[0].rank, true);
        routine = PlayCardAnimation(playerCardAnim[(int)CARD_ANIM.SQUEEZE_1_END], roomInfo.hands.playerCard[1].suit, roomInfo.hands.playerCard[1].rank, false, playerSqueeze);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

		playerCards[1].gameObject.SetActive(true);
        playerCards[1].Set(roomInfo.hands.playerCard[1].suit, roomInfo.hands.playerCard[1].rank);
        // The score animation is started by name and not awaited, so the banker squeeze starts 0.3
        // s later. The name lets the Stopped handler stop it.
        StartCoroutine("SetPlayerCardScore", roomInfo.hands.playerScore);
        yield return new WaitForSeconds(0.3f);

        bankerCards[1].gameObject.SetActive(false);

		Speaker.instance.Play(SoundTag.baccarat_squeeze);
        routine = PlayCardAnimation(bankerCardAnim[(int)CARD_ANIM.SQUEEZE_1_START], roomInfo.hands.bankerCard[1].suit, roomInfo.hands.bankerCard[1].rank, true, bankerSqueeze);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

		bankerCards[0].Set(roomInfo.hands.bankerCard[0].suit, roomInfo.hands.bankerCard[0].rank, true);
        routine = PlayCardAnimation(bankerCardAnim[(int)CARD_ANIM.SQUEEZE_1_END], roomInfo.hands.bankerCard[1].suit, roomInfo.hands.bankerCard[1].rank, false, bankerSqueeze);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

		bankerCards[1].gameObject.SetActive(true);
	    bankerCards[1].Set(roomInfo.hands.bankerCard[1].suit, roomInfo.hands.bankerCard[1].rank);
        StartCoroutine("SetBankerCardScore", roomInfo.hands.bankerScore);

		// The extra-card panel is shown only when the packet says a third card follows.
		additionalCard.gameObject.SetActive(msg.isMoreCard);

        // Holds the final hand for 2 s before the queue moves on.
        yield return new WaitForSeconds(2);

		// Every tracked coroutine has finished by here, so the list can be forgotten.
		_routineList.Clear ();
        procScript.DoneProc();
    }
	/// <summary>
	/// When the card at index has rank 13, the code treats it as the cutting card: it plays the
	/// CuttingCard clip above the table on layer 4, then removes that card from the given list, so
	/// rank 13 never reaches a card slot. Any other card returns at once.
	/// </summary>
	IEnumerator DealingCuttingCard(List<_BACCARAT_CARD> cards, int index)
	{
		if(cards.Count != 0 && cards[index].rank == 13)
		{
            Speaker.instance.Play(SoundTag.baccarat_cuttingcard);
			cardPool.transform.SetParent(layer[4].transform, false);

			IEnumerator routine = PlayCardAnimation("CuttingCard", 0, 13);
			_routineList.Add(routine);
			yield return StartCoroutine(routine);
			// Removal shifts later cards down. With [cut, A, B], index 0 leaves [A, B].
			cards.Remove(cards[index]);

			cardPool.transform.SetParent(layer[0].transform, false);
		}
	}
    /// <summary>
    /// Third-card proc. For each side that has a card in the packet, it appends that card to the
    /// stored hand, deals it with a squeeze and shows the new score, waiting 2 s after each side.
    /// </summary>
    private IEnumerator Proc_StateInitialMore(IMessage message)
    {
        IEnumerator routine = null;

        additionalCard.gameObject.SetActive(false);

        XXP_BACCARAT_StateInitialMore_R2C_1 msg = (XXP_BACCARAT_StateInitialMore_R2C_1)message;

        // Scores are stored before dealing so the score coroutines read the final values.
        roomInfo.hands.playerScore = msg.hands.playerScore;
        roomInfo.hands.bankerScore = msg.hands.bankerScore;

		routine = DealingCuttingCard(msg.hands.playerCard, 0);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

		// Checked after any cutting card was removed, so a side whose only packet card was the
		// cutting card deals nothing.
		if(msg.hands.playerCard.Count != 0)
        {
            inGameMenu.DrawCard(1); 

            roomInfo.hands.playerCard.Add(msg.hands.playerCard[0]);
            Speaker.instance.Play(SoundTag.baccarat_voice_dealcard_player);
            // The hand held two cards, so index 2 is the card just appended. The count of three
            // selects the three-card voice rules.
            routine = DealThirdCard(playerCardAnim, playerCards[2], playerCards[3], roomInfo.hands.playerCard[2], roomInfo.playerSqueezeSNO);
			_routineList.Add(routine);
			yield return StartCoroutine(routine);

            yield return StartCoroutine("SetPlayerCardScore", roomInfo.hands.playerScore);
            yield return new WaitForSeconds(2);
        }
		
		// The banker side repeats the player steps.
		yield return StartCoroutine(DealingCuttingCard(msg.hands.bankerCard, 0));
		if(msg.hands.bankerCard.Count != 0)
        {
            inGameMenu.DrawCard(1);
            roomInfo.hands.bankerCard.Add(msg.hands.bankerCard[0]);
            Speaker.instance.Play(SoundTag.baccarat_voice_dealcard_banker);
			routine = DealThirdCard(bankerCardAnim, bankerCards[2], bankerCards[3], roomInfo.hands.bankerCard[2], roomInfo.bankerSqueezeSNO);
			_routineList.Add(routine);
			yield return StartCoroutine(routine);

            yield return StartCoroutine("SetBankerCardScore", roomInfo.hands.bankerScore);
            yield return new WaitForSeconds(2);
        }

		_routineList.Clear ();
        procScript.DoneProc();
    }

    /// <summary>
    /// Plays the flip-wait and third-card squeeze clips on pooled cards, shows the face on
    /// tempCard, then hands the card over to thirdCard.
    /// </summary>
    IEnumerator DealThirdCard(string[] animation, CardSetter thirdCard, CardSetter tempCard, _BACCARAT_CARD card, ulong photoSNO)
    {
        IEnumerator routine = PlayCardAnimation(animation[(int)(CARD_ANIM.WAITFOR_FLIP)], 0, 0, false, null, true, photoSNO);
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

        tempCard.Set(card.suit, card.rank, true);
        Speaker.instance.Play(SoundTag.baccarat_dealcard_squeeze);
        routine = PlayCardAnimation(animation[(int)CARD_ANIM.SQUEEZE_3], 0, 0, false, null, true, photoSNO);		
		_routineList.Add(routine);
		yield return StartCoroutine(routine);

        Vector3 backupPosition = new Vector3();

        // When thirdCard's server rank is 0 or 13, tempCard is rotated and slid by tweens, and the
        // hand-off happens in the final tween's callback.
        if (thirdCard._serverRank == 00 || thirdCard._serverRank == 13)
        {
            backupPosition = tempCard.transform.localPosition;
            var tw = tempCard.transform.DOLocalRotate(new Vector3(0, 0, 90), 0.3f);

            // Each step starts when the previous tween completes: 0.3 s rotate, 0.3 s slide along
            // X, then reset and hand-off.
            tw.OnComplete(()=>
            {
                var tw2 = tempCard.transform.DOMoveX(thirdCard.transform.localPosition.x, 0.3f);
                tw2.OnComplete(()=>
                {
                    
                    tempCard.transform.localRotation = Quaternion.identity;
					tempCard.transform.localPosition = backupPosition;
                    tempCard.gameObject.SetActive(false);
                    thirdCard.Set(card.suit, card.rank, true);

                });
            });
            // This proc resumes after 0.5 s, without waiting on the tween callbacks.
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            // Immediate hand-off: tempCard is reset and hidden, and thirdCard shows the card.
            tempCard.transform.localRotation = Quaternion.identity;
            tempCard.transform.localPosition = backupPosition;
            tempCard.gameObject.SetActive(false);
            thirdCard.Set(card.suit, card.rank, true);
        }
    }

    /// <summary>
    /// Plays one card clip on the given Animator, or on a pooled card when none is given. It sets
    /// the card face and, if asked, the squeezer's photo, then waits until the clip ends. The card
    /// is left active only when activeAfterFinish is true.
    /// </summary>
    private IEnumerator PlayCardAnimation (string animation, int suit = 0, int rank = 0, bool activeAfterFinish = false, Animator anim = null, bool showPhoto = false, ulong photoSNO = 0)
    {
		Animator animator = anim;

		if (animator == null)
		{
            animator = cardPool.GetPooledObject().GetComponent<Animator>();
		}

        // Rotation is reset before the clip plays.
        animator.gameObject.SetActive(true);
		animator.transform.rotation = Quaternion.identity;

        CardSetter card = animator.gameObject.GetComponent<CardSetter>();
        //로딩을 빠르게 하기위해 pooledobject모드를 사용한다.
        //여기서 카드 정보를 처음으로셋팅해주면 된다.
        //두번째 끝에서 카드정보를 다시 셋팅해줄 필요가 없다.
        card.Set(suit, rank);

		// The photo needs a DealingCard on the same object. Without one, only a warning is logged.
		if (showPhoto)
		{
			DealingCard dealingCard = animator.gameObject.GetComponent<DealingCard>();
			if (dealingCard != null)
            {
                dealingCard.SetPhoto(photoSNO); // sno
            }
			else
			{
				DebugLog.Warning("Null RawImage : " + photoSNO);
			}
		}
		// play animation
		animator.Play(animation);
        // Waits one frame so the Animator has entered the new state before normalizedTime is read.
        yield return null;
        // Deactivating the card elsewhere also ends the wait.
        while (animator.gameObject.activeSelf && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            yield return null;
		// finish animation
		animator.gameObject.SetActive(activeAfterFinish);
    }

    /// <summary>
    /// Shows the player score and voice. Two cards scoring 9 play natural9 and log analytics; two
    /// cards scoring 8 and three cards scoring 0 have their own voices; every other case plays the
    /// numbered voice. It then waits for the score animation.
    /// </summary>
    private IEnumerator SetPlayerCardScore(int score)
    {
        playerScoreAnimator.gameObject.SetActive(true);
        playerScore.text = score.ToString();
        if (roomInfo.hands.playerCard.Count == 2 && score == 9)
        {
            playerScoreAnimator.Play("natural9");
			ToastAnalyticsController.TraceEvent("BACCARAT_TABLE", "NATURALNINE", GlobalData.IsBaccaratOnVIPRoom ? "VIP" : "NORMAL");
            Speaker.instance.Play(SoundTag.baccarat_voice_player_naturalnine);
            Speaker.instance.Play(SoundTag.baccarat_naturalnine);
        }
        else
        {
            playerScoreAnimator.Play("score");
            if (roomInfo.hands.playerCard.Count == 2 && score == 8)
            {
                Speaker.instance.Play(SoundTag.baccarat_voice_player_naturaleight);
            }
            else if (roomInfo.hands.playerCard.Count == 3 && score == 0)
            {
                Speaker.instance.Play(SoundTag.baccarat_voice_player_baccarat);
            }
            else
            {
                // Relies on the numbered voice tags being consecutive from
                // baccarat_voice_player_0, so a score of 6 picks the tag six after it.
                Speaker.instance.Play((SoundTag)((int)SoundTag.baccarat_voice_player_0 + score));
            }
        }

        // Ends when the animator is gone, hidden, or its clip has played once.
        while (playerScoreAnimator != null && playerScoreAnimator.gameObject.activeSelf && playerScoreAnimator.gameObject.activeInHierarchy && playerScoreAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
        {
            yield return null;
        }
    }
    /// <summary>
    /// Banker counterpart of SetPlayerCardScore, with the same card-count and score rules.
    /// </summary>
    private IEnumerator SetBankerCardScore(int score)
    {
        bankerScoreAnimator.gameObject.SetActive(true);
        bankerScore.text = score.ToString();
        if (roomInfo.hands.bankerCard.Count == 2 && score == 9)
        {
            bankerScoreAnimator.Play("natural9");

			ToastAnalyticsController.TraceEvent("BACCARAT_TABLE", "NATURALNINE", GlobalData.IsBaccaratOnVIPRoom ? "VIP" : "NORMAL");
            Speaker.instance.Play(SoundTag.baccarat_voice_banker_naturalnine);
            Speaker.instance.Play(SoundTag.baccarat_naturalnine);
        }
        else
        {
            bankerScoreAnimator.Play("score");
            if (roomInfo.hands.bankerCard.Count == 2 && score == 8)
            {
                Speaker.instance.Play(SoundTag.baccarat_voice_banker_naturaleight);
            }
            else if (roomInfo.hands.bankerCard.Count == 3 && score == 0)
            {
                Speaker.instance.Play(SoundTag.baccarat_voice_banker_baccarat);
            }
            else
            {
                // Uses the same consecutive-tag rule from baccarat_voice_banker_0.
                Speaker.instance.Play(SoundTag.baccarat_voice_banker_0 + score);
            }
        }
        // Ends when the clip has played once or the animator is hidden.
        while (bankerScoreAnimator.gameObject.activeSelf)
        {
            if (bankerScoreAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                break;
            yield return null;
        }
    }

    /// <summary>
    /// Clears the dealt cards at the end of a hand by flying each visible card to the trash, then
    /// releases the queue.
    /// </summary>
    private IEnumerator Proc_ClearCards()
    {
        // Moves the card pool to layer 4 so trash animations draw there; it returns to layer 0
        // afterwards.
        cardPool.transform.SetParent(layer[4].transform, false);
        cardWinEffect.gameObject.SetActive(false);
        cardTieEffect.gameObject.SetActive(false);

        playerScoreAnimator.gameObject.SetActive(false);
        bankerScoreAnimator.gameObject.SetActive(false);

        IEnumerator routine;

        // Only slots 0 to 2 are walked, and each card is blanked and hidden before its trash clip
        // plays.
        for (int i = 0; i < 3; ++i)
        {
            if (playerCards[i].gameObject.activeSelf == true)
            {
                playerCards[i].Set(0, 0);
                playerCards[i].gameObject.SetActive(false);
				// The trash clip index is 3 + i, so slot 2 uses TRASH_3 at index 5. Clips are not
				// awaited, so all cards fly together.
				routine = PlayCardAnimation(playerCardAnim[3 + i]);
	            _routineList.Add(routine);
				StartCoroutine(routine);
            }
            if (bankerCards[i].gameObject.activeSelf == true)
            {
                bankerCards[i].Set(0, 0);
                bankerCards[i].gameObject.SetActive(false);
                routine = PlayCardAnimation(bankerCardAnim[3 + i]);
	            _routineList.Add(routine);
				StartCoroutine(routine);
            }
        }
        // One fixed 0.5 s wait covers every trash clip before the pool moves back.
        yield return new WaitForSeconds(0.5f);

        cardPool.transform.SetParent(layer[0].transform, false);
        procScript.DoneProc();
    }

	/// <summary>
	/// Stops every tracked card coroutine and empties the list.
	/// </summary>
	void StopRoutineList()
	{
		foreach (var routine in _routineList)
			StopCoroutine (routine);
		_routineList.Clear ();
	}
    /// <summary>
    /// Counterpart for a stopped opening deal: halts tracked clips and score coroutines by name,
    /// then clears the card pool so no half-played card stays on screen.
    /// </summary>
    private void Proc_StateInitial_Stopped()
    {
        DebugLog.Warning("Proc_StateInitial_Stopped");
		StopRoutineList ();

        StopCoroutine("SetPlayerCardScore");
        StopCoroutine("SetBankerCardScore");
		StopCoroutine("Proc_StateInitial");

		cardPool.ClearAllPooledObjects();
    }
    /// <summary>
    /// Same cleanup for a stopped third-card proc.
    /// </summary>
    private void Proc_StateInitialMore_Stopped()
    {
        DebugLog.Warning("Proc_StateInitialMore_Stopped");
		StopRoutineList ();

        StopCoroutine("SetPlayerCardScore");
        StopCoroutine("SetBankerCardScore");
		StopCoroutine("Proc_StateInitialMore");

		cardPool.ClearAllPooledObjects();
    }
    /// <summary>
    /// Same cleanup for a stopped card-clearing proc.
    /// </summary>
    private void Proc_ClearCards_Stopped()
    {
        DebugLog.Warning("Proc_ClearCards_Stopped");
		StopRoutineList ();
        StopCoroutine("Proc_ClearCards");

		cardPool.ClearAllPooledObjects();
    }
	/// <summary>
	/// Shuffle proc. It marks the table busy, clears the scoreboard, resets the card counter to the
	/// packet total, and waits for the shuffle animation, which is given _CallbackShuffling to
	/// report drawn cards.
	/// </summary>
	IEnumerator Proc_Shuffling(IMessage msg)
	{
		idle = false;

		if (GlobalData.AutoOpenScoreBoard)
		{
			PopupManager.instance.ShowBaccaratScoreBoard(false, true);
			yield return null;
		}

		// Both the stored scoreboard and the menu copy are cleared, because a new shoe starts a
		// new score history.
		roomInfo.roomInfo.scoreboard.Clear();
		inGameMenu.ClearScore();

		Speaker.instance.Play(SoundTag.baccarat_voice_shuffle);

		XXP_BACCARAT_Shuffle_R2C_1 m = (XXP_BACCARAT_Shuffle_R2C_1)msg;
		DebugLog.Print("suit> " + m.burningCard.suit);
		DebugLog.Print("rank> " + m.burningCard.rank);
		DebugLog.Print("cutCardCount> " + m.cutCardCount);

		baccaratBettingLimit.gameObject.SetActive(false);

		// Remaining and total counts are both set to the packet total.
		inGameMenu.SetCardCount(m.totalCount, m.totalCount);


        // The burning card and cut count configure the animation before it starts.
        shufflingCards.SetDrawCard(m.burningCard, m.cutCardCount, _CallbackShuffling);

        // Blocks until the ShuffleCard coroutine on the shuffling component ends.
        yield return shufflingCards.StartCoroutine("ShuffleCard", m.cutCardCount);

        procScript.DoneProc();


	}


    /// <summary>
    /// Releases the queue first, then stops and resets the shuffle animation.
    /// </summary>
    public void Proc_Shuffling_Stopped()
    {
        procScript.DoneProc();

        shufflingCards.StopAllCoroutines();

        shufflingCards.Stoped();
    }

    /// <summary>
    /// Each report counts one card on the menu counter.
    /// </summary>
    private void _CallbackShuffling()
    {
        inGameMenu.DrawCard(1);
    }

    /// <summary>
    /// Result proc. It saves rebet amounts, appends the result to the scoreboard, shows the tie or
    /// win effect and table highlights, marks winners, waits, then hides everything.
    /// </summary>
    private IEnumerator Proc_DisplayWinEffect(IMessage msg)
    {
        additionalCard.gameObject.SetActive(false);

        // Runs before any pot is pulled or paid, so rebet amounts come from this hand's bets.
        UpdateRebetList();

        XXP_BACCARAT_StateFinish_R2C_1 m = (XXP_BACCARAT_StateFinish_R2C_1)msg;
        // The result is appended to both the stored scoreboard and the menu.
        roomInfo.roomInfo.scoreboard.Add(m.result);
        inGameMenu.AddScore(m.result);
        inGameMenu.ResetNormalizedPosition();

        float SoundLength = 0;
        Speaker.instance.Play(SoundTag.baccarat_result_winbetwin);

        // The card effect goes to x 0 for a tie, -88 for a player win and 88 for a banker win, all
        // at height 185.
        if (m.result.winner == 1) // tie
        {
			cardTieEffect.gameObject.SetActive(true);
			cardTieEffect.transform.position = new UnityEngine.Vector3(0.0f, 185.0f);
			
			Utility.LocalZTo0( cardTieEffect.transform );
            Speaker.instance.Play(SoundTag.baccarat_voice_tie);
            SoundLength = Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_tie) + 0.1f;
        }
        else if (m.result.winner == 2) // player
        {
			cardWinEffect.gameObject.SetActive(true);
			cardWinEffect.transform.position = new UnityEngine.Vector3( -88.0f, 185.0f);
			Utility.LocalZTo0( cardWinEffect.transform );

            Speaker.instance.Play(SoundTag.baccarat_voice_playerwin);
            SoundLength = Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_playerwin) + 0.1f;
        }
        else if (m.result.winner == 3) // banker
        {
			cardWinEffect.gameObject.SetActive(true);
			cardWinEffect.transform.position = new UnityEngine.Vector3( 88.0f, 185.0f);
			Utility.LocalZTo0( cardWinEffect.transform );

            Speaker.instance.Play(SoundTag.baccarat_voice_bankerwin);
            SoundLength = Speaker.instance.AudioClipLength(SoundTag.baccarat_voice_bankerwin) + 0.1f;
        }

        // Winners 1 to 3 map to highlights 0 to 2, the same numbering as the bet sides.
        tableWinEffect[m.result.winner - 1].SetActive(true);

        // Pair highlights follow the same rule as Proc_PairResult: 1 lights 3, 2 lights 4, 3
        // lights both.
        if (m.result.pair == 1)
        {
            tableWinEffect[3].SetActive(true);
        }
        else if (m.result.pair == 2)
        {
            tableWinEffect[4].SetActive(true);
        }
        else if (m.result.pair == 3)
        {
            tableWinEffect[3].SetActive(true);
            tableWinEffect[4].SetActive(true);
        }
        
        // A listed player counts as a winner when winBet money is nonzero and winBet.side equals
        // winner - 1.
        foreach (BaccaratPlayer player in baccaratPlayerList)
        {
            if (player == null)
                continue;
            if (player._myPlayerInfo == null)
                continue;
            if (player._myPlayerInfo.winBet.money == 0)
                continue;

            if (player._myPlayerInfo.winBet.side == m.result.winner - 1)
                player.playerUI.ShowWinnerEffect(true);
			
        }

        // My standing panel is not in baccaratPlayerList, so it is checked on its own.
        if (AmIStandingPlayer())
        {
            BaccaratPlayer standingPlayer = GetMyStandingPlayer();
            if (standingPlayer._myPlayerInfo.winBet.money != 0 && standingPlayer._myPlayerInfo.winBet.side == m.result.winner - 1)
				standingPlayer.playerUI.ShowWinnerEffect(true);
        }

        // The wait is the voice length plus 1.5 s; a 1.2 s clip gives 1.3 + 1.5 = 2.8 s.
        yield return new WaitForSeconds(SoundLength + 1.5f);

        cardWinEffect.SetActive(false);
        cardTieEffect.SetActive(false);

        foreach (GameObject obj in tableWinEffect)
        {
            obj.SetActive(false);
        }

        foreach (BaccaratPlayer player in baccaratPlayerList)
        {
            if (player == null)
                continue;
            if (player._myPlayerInfo == null)
                continue;

            player.playerUI.ShowWinnerEffect(false);

        }

        if (AmIStandingPlayer())
        {
            BaccaratPlayer standingPlayer = GetMyStandingPlayer();
			standingPlayer.playerUI.ShowWinnerEffect(false);
        }

        procScript.DoneProc();

    }

    /// <summary>
    /// Hides every result effect and winner mark when the result proc is cut short.
    /// </summary>
    public void Proc_DisplayWinEffect_Stopped()
    {
        cardWinEffect.SetActive(false);
        cardTieEffect.SetActive(false);

        foreach (GameObject obj in tableWinEffect)
        {
            obj.SetActive(false);
        }

        foreach (BaccaratPlayer player in baccaratPlayerList)
        {
            if (player == null)
                continue;
            if (player._myPlayerInfo == null)
                continue;

            player.playerUI.ShowWinnerEffect(false);

        }

        if (AmIStandingPlayer())
        {
            BaccaratPlayer standingPlayer = GetMyStandingPlayer();
            standingPlayer.playerUI.ShowWinnerEffect(false);
        }
    }

	/// <summary>
	/// Records amounts for the rebet button.
	/// </summary>
	void UpdateRebetList()
    {
        var rebetList = RebetList();

        // An observer gets all five amounts zeroed.
        if (AmIObserver() == true)
            for (int i = 0; i < 5; ++i)
                rebetList[i] = 0;
        else
        {
            var player = GetMyBaccaratPlayer();
            int potIndex = player._myPlayerInfo.winBet.potNo;
            long myMoney = Instance.GetTotalMyBettingMoney();
            // A player with at least 100 bet in total copies each side's amount from their pot
            // info entry. A smaller total leaves the previous amounts in place.
            if (myMoney >= 100)
            {
                for (int i = 0; i < 5; ++i)
                {
                    long potMoney = GetPotMoneyFromPotInfo(i, potIndex);
                    rebetList[i] = potMoney;
                }
            }
        }
	}

    private void CheckBaccaratPlayerList()
    {
    }
    /// <summary>
    /// Settlement proc. It pulls losing pots to the dealer, pushes the dealer's payout into winning
    /// pots, then shoots winning pots to players, each step waiting for the previous one.
    /// </summary>
    private IEnumerator Proc_StateFinish(IMessage msg)
    {
        DebugLog.Print("Proc_StateFinish start");

        CheckBaccaratPlayerList();
        dealer.InitDealerForFinish();

        // Started by name so Proc_StateFinish_Stopped can stop each step by name.
        yield return StartCoroutine("PullPotsToDeader", msg);

        yield return StartCoroutine("PushToWinnerPot", msg);

        yield return StartCoroutine("PushToWinnerPlayer", msg);

        DebugLog.Print("Proc_StateFinish end");
        procScript.DoneProc();
    }

    /// <summary>
    /// Stops whichever settlement step is running.
    /// </summary>
    private void Proc_StateFinish_Stopped()
    {
        DebugLog.Print("Proc_StateFinish_Stopped called");
        StopCoroutine("PullPotsToDeader");
        StopCoroutine("PushToWinnerPot");
        StopCoroutine("PushToWinnerPlayer");
    }

    /// <summary>
    /// Sends my local money, plus VIP upgrade rewards, for a money comparison on the server.
    /// Observers skip it.
    /// </summary>
    private IEnumerator Proc_DebugSend()
    {
        XXP_BACCARAT_DEBUG_Check_Money_C2R_1 debugSend = new XXP_BACCARAT_DEBUG_Check_Money_C2R_1();

        if (AmIObserver() == true)
        {
            procScript.DoneProc();
            yield break;
        }

        long nTotalChip = 0;

        if (GlobalData.VIPClassUpgradeData != null)
        {
            // get VIPRewardHistory
            int after2ndReward = (int)(GlobalData.VIPRewardTableData.after2ndUpgradeReward * 100f);

            // The reward factor becomes a percentage: 0.5 gives 50. Change type 1 adds the class's
            // full upgrade reward; any other type adds reward * 50 / 100, so 1000 adds 500.
            foreach (XXP_CASINO_VIPClassUpgrade_1 vipUpgrade in GlobalData.VIPClassUpgradeData.upgradeList)
            {
                XXP_CASINO_VIPClass_2 vipClass = GlobalData.VIPRewardTableData.classList[vipUpgrade.vipClass];
                sbyte changeType = vipUpgrade.changeType;

                if (changeType == 1)
                {
                    nTotalChip += vipClass.upgradeReward;
                }
                else
                {
                    nTotalChip += (vipClass.upgradeReward * after2ndReward / 100);
                }
            }
        }
        // The value sent is pocket money plus the rewards summed above.
        debugSend.money = GetMyPlayerInfo().info.money + nTotalChip;

        DebugLog.Print("info.money=" + GetMyPlayerInfo().info.money + ", " +
            "totalChips=" + nTotalChip + ", " +
            "m.money=" + debugSend.money);
        SendXRO(debugSend);

        procScript.DoneProc();
    }
	/// <summary>
	/// Resets the table for the next hand, shows the bet-limit panel and sends finish-end. The
	/// scoreboard opens on its own only when my money covers the minimum bet.
	/// </summary>
	private IEnumerator Proc_CleanUpTable()
	{
		// false keeps tweens running and pooled cards alive; only a room rebuild passes true.
		ClearTable(false);

		baccaratBettingLimit.gameObject.SetActive(true);

		XXP_BACCARAT_FinishEnd_C2R_1 finishend = new XXP_BACCARAT_FinishEnd_C2R_1();

		SendXRO(finishend);

        DebugLog.Print("Proc_CleanUpTable end");

		// With too little money the scoreboard is skipped, leaving room for the all-in check that
		// follows in the queue.
		if(GetMyPlayerInfo().info.money < stakeInfo.minBet)
		{
			procScript.DoneProc();
			yield break;
		}

		// Refreshes the scoreboard data before showing it.
		if(GlobalData.AutoOpenScoreBoard)
		{
			PopupManager.instance.SetBaccaratScoreBoard(roomInfo.roomInfo.roomNo, roomInfo.roomInfo.scoreboard, true);
			PopupManager.instance.ShowBaccaratScoreBoard(true, true);
		}
		procScript.DoneProc();
	}
    /// <summary>
    /// Set by NotifyMaintenance and never cleared here, so every later end of hand triggers
    /// maintenance again.
    /// </summary>
    private bool _maintenancePended = false;
    public bool maintenancePended
    {
        get { return _maintenancePended; }
    }

    /// <summary>
    /// Marks the table idle at the end of a hand. If maintenance was announced mid-hand, it
    /// triggers it now.
    /// </summary>
    private IEnumerator Proc_CheckMaintenance()
    {
        idle = true;

        if (maintenancePended == true)
        {
            TriggerMaintenace();
            // Drops every queued proc instead of calling DoneProc, so no later proc of this hand
            // runs.
            procScript.DeleteAllProc();
            yield break;
        }
        procScript.DoneProc();
    }

    /// <summary>
    /// Records the notice and triggers at once if the table is idle; otherwise
    /// Proc_CheckMaintenance triggers it after the hand.
    /// </summary>
    public void NotifyMaintenance()
    {
        _maintenancePended = true;
        TriggerMaintenace();
    }

    /// <summary>
    /// While idle, finds the object tagged LobbyNetworkController and forwards the notice. A
    /// missing object or component is logged and ignored.
    /// </summary>
    public void TriggerMaintenace()
    {
        if (idle == true)
        {
            GameObject lobbyNetworkController = GameObject.FindGameObjectWithTag("LobbyNetworkController");
            if (!lobbyNetworkController)
            {
                Logger.LogError("unable to find LobbyNetworkController 0.");
                return;
            }

            LobbyNetworkController component = lobbyNetworkController.GetComponent<LobbyNetworkController>();
            if (!component)
            {
                Logger.LogError("unable to find LobbyNetworkController 1.");
                return;
            }

            component.NotifyMaintenance();
        }
    }

    private void ShowFreeVideo()
    {
    }
    
    /// <summary>
    /// When my money is below the minimum bet, asks the lobby for a purchase product and shows
    /// loading.
    /// </summary>
    private IEnumerator Proc_CheckAllinpopup()
    {
        var bAllinOn = true;

        if (bAllinOn == true)
        {
            if (GetMyPlayerInfo().info.money < stakeInfo.minBet)
            {
				AllinPopup allinPopup = PopupManager.instance.GetPopup(PopupType.AllinPopup) as AllinPopup;

				// Type 0xF001 tags this request, and XXP_CASINO_GetPurchaseProductID_L2C_1 opens
				// the all-in popup only for replies with that type. The room number is sent as a
				// string.
				XXP_CASINO_GetPurchaseProductID_C2L_1 msg = new XXP_CASINO_GetPurchaseProductID_C2L_1();
				msg.param["roomNo"] = GetRoomNo().ToString();
				msg.type = 0xF001;
				msg.os = 12;

				NetController.Instance.Send(msg);
				PopupManager.instance.ShowLoading(true);

				allinPopup.SetPokerTable(null, null);
            }
        }
        procScript.DoneProc();
        yield break;
    }
    /// <summary>
    /// Pulls the losing pots to the dealer, then waits for the pulls to finish.
    /// </summary>
    private IEnumerator PullPotsToDeader(IMessage msg)
    {
        XXP_BACCARAT_StateFinish_R2C_1 m = (XXP_BACCARAT_StateFinish_R2C_1)msg;

        // A tie pulls no main side and only zeroes signs 1 and 2. A player win pulls sides 0 and
        // 2; a banker win pulls sides 0 and 1.
        switch (m.result.winner)
        {
            case 1: // 타이
                DebugLog.Print("tie win!");
                GetPotSign(1).Clear();
                GetPotSign(2).Clear();
                break;
            case 2: // 플레이어
                DebugLog.Print("player win!");
                dealer.PullPots(0);
                dealer.PullPots(2);
                GetPotSign(0).Clear();
                GetPotSign(2).Clear();
                break;
            case 3: // 뱅커
                DebugLog.Print("banker win!");
                dealer.PullPots(0);
                dealer.PullPots(1);
                GetPotSign(0).Clear();
                GetPotSign(1).Clear();
                break;
        }
        // Pair sides follow PullPairPotsToDealer: 0 pulls both, 1 pulls side 4, 2 pulls side 3, 3
        // pulls none.
        switch (m.result.pair)
        {
            case 0: // 페어
                dealer.PullPots(3);
                dealer.PullPots(4);
                GetPotSign(3).Clear();
                GetPotSign(4).Clear();
                break;
            case 1: // 플레이어
                dealer.PullPots(4);
                GetPotSign(4).Clear();
                break;

            case 2: // 뱅커
                dealer.PullPots(3);
                GetPotSign(3).Clear();
                break;
        }
        // Returns at once when nothing is moving, skipping the 0.5 s settle delay.
        if (dealer.IsAllSidePullEnd())
        {
            DebugLog.Print("PullPotsToDeader end by empty");
            yield break;
        }
        while (true)
        {
            if (dealer.IsAllSidePullEnd())
            {
                yield return new WaitForSeconds(0.5f);
                DebugLog.Print("PullPotsToDeader end");
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Makes the dealer push payout chips into the winning side (winner - 1) and the winning pair
    /// sides. The dealer's pushed totals and my earnings, indexed by side, are added to each sign.
    /// </summary>
    private IEnumerator PushToWinnerPot (IMessage msg) //Dealer에서
    {
        DebugLog.Print("PushToWinnerPot begin");
        XXP_BACCARAT_StateFinish_R2C_1 m = (XXP_BACCARAT_StateFinish_R2C_1)msg;

        // Winners 1, 2 and 3 push sides 0, 1 and 2.
        switch (m.result.winner)
        {
            case 1: // 타이
                dealer.PushPots(0);
                GetPotSign(0).AddTotalMoney(dealer._totalDealerPushMoney[0]);
                GetPotSign(0).AddMyMoney(dealer._myPlayerEarnMoney[0]);
                break;
            case 2: // 플레이어
                dealer.PushPots(1);
                GetPotSign(1).AddTotalMoney(dealer._totalDealerPushMoney[1]);
                GetPotSign(1).AddMyMoney(dealer._myPlayerEarnMoney[1]);
                break;
            case 3: // 뱅커
                dealer.PushPots(2);
                GetPotSign(2).AddTotalMoney(dealer._totalDealerPushMoney[2]);
                GetPotSign(2).AddMyMoney(dealer._myPlayerEarnMoney[2]);
                break;
        }
        // Pairs 1 and 2 push sides 3 and 4; pair 3 pushes both.
        switch (m.result.pair)
        {
            case 1: // 플레이어
                dealer.PushPots(3);
                GetPotSign(3).AddTotalMoney(dealer._totalDealerPushMoney[3]);
                GetPotSign(3).AddMyMoney(dealer._myPlayerEarnMoney[3]);
                break;
            case 2: // 뱅커
                dealer.PushPots(4);
                GetPotSign(4).AddTotalMoney(dealer._totalDealerPushMoney[4]);
                GetPotSign(4).AddMyMoney(dealer._myPlayerEarnMoney[4]);
                break;
            case 3: // 페어
                dealer.PushPots(3);
                dealer.PushPots(4);
                GetPotSign(3).AddTotalMoney(dealer._totalDealerPushMoney[3]);
                GetPotSign(3).AddMyMoney(dealer._myPlayerEarnMoney[3]);
                GetPotSign(4).AddTotalMoney(dealer._totalDealerPushMoney[4]);
                GetPotSign(4).AddMyMoney(dealer._myPlayerEarnMoney[4]);
                break;
                
        }
        // As with pulling, an empty push returns without the 0.5 s delay.
        if (dealer.IsAllSidePushEnd())
        {
            DebugLog.Print("PushToWinnerPot end by empty");
            yield break;
        }
        while (true)
        {
            if (dealer.IsAllSidePushEnd())
            {
                yield return new WaitForSeconds(0.5f);
                DebugLog.Print("PushToWinnerPot end");
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Pays out one side to every player holding chips on it.
    /// </summary>
    private void ShootAllMoneyToEachPlayer(int side)
    {
        BaccaratPot[] potArray = GetBaccaratPotArray(side);

        DebugLog.Print("ShootAllMoneyToEachPlayer side = " + side + " begin");

        foreach (var player in baccaratPlayerList)
        {
            if (player == null || player._myPlayerInfo == null)
                continue;

            int potInfoIndex = player.GetPotInfoIndex();
            long myPotMoney = GetPotMoneyFromPotInfo(side, potInfoIndex);
            // Entries under 100 count as no bet, the same threshold used throughout.
            if (myPotMoney < 100)// minBet)
                continue;

            // Local money rises at once, before the chips reach the player on screen.
            player._myPlayerInfo.info.money += myPotMoney;

			//earn money 수집.
			ulong mySno = player._myPlayerInfo.info.sno;

			// Summed per user across calls. 2000 on side 1 and 500 on side 3 leave 2500.
			if(resultMoneyMap.ContainsKey(mySno))
				resultMoneyMap[mySno] += myPotMoney;
			else
				resultMoneyMap.Add(mySno, myPotMoney);

			// Uses the player's on-screen slot for this side, allocated when they bet.
			var pot = potArray[player.GetPotNo(side)];

            pot.ShootRewardMoneyToPlayer(player);

        }

        // My standing panel is not in the list, so a standing me is paid here with the same rules.
        if (AmIObserver() == false)
        {
            if (AmISeatPlayer() == false)
            {
                //standingPlayer
                BaccaratPlayer player = GetMyStandingPlayer();
                int potInfoIndex = player.GetPotInfoIndex();
                long myPotMoney = GetPotMoneyFromPotInfo(side, potInfoIndex);
                if (myPotMoney >= 100) // minBet
                {
                    player._myPlayerInfo.info.money += myPotMoney;

					ulong mySno = player._myPlayerInfo.info.sno;

					if(resultMoneyMap.ContainsKey(mySno))
						resultMoneyMap[mySno] += myPotMoney;
					else
						resultMoneyMap.Add(mySno, myPotMoney);

					var pot = potArray[player.GetPotNo(side)];

                    pot.ShootRewardMoneyToPlayer(player);
                }

            }
        }
        DebugLog.Print("ShootAllMoneyToEachPlayer side = " + side + " end");
    }

    /// <summary>
    /// Pays side winner - 1 and the winning pair sides, then zeroes all five signs without waiting
    /// for the chip shots.
    /// </summary>
    private IEnumerator PushToWinnerPlayer(IMessage msg) //Baccarat에 
    {
        XXP_BACCARAT_StateFinish_R2C_1 m = (XXP_BACCARAT_StateFinish_R2C_1)msg;

        DebugLog.Print("PushToWinnerPlayer begin");

        switch (m.result.winner)
        {
            case 1: // 타이
                ShootAllMoneyToEachPlayer(0);
                break;
            case 2: // 플레이어
                ShootAllMoneyToEachPlayer(1);
                break;
            case 3: // 뱅커
                ShootAllMoneyToEachPlayer(2);
                break;
        }
        switch (m.result.pair)
        {
            case 1: // 플레이어
                ShootAllMoneyToEachPlayer(3);
                break;
            case 2: // 뱅커
                ShootAllMoneyToEachPlayer(4);
                break;
            case 3: // 페어
                ShootAllMoneyToEachPlayer(3);
                ShootAllMoneyToEachPlayer(4);
                break;
        }

        // All five signs are zeroed, losing sides included.
        GetPotSign(0).Clear();
        GetPotSign(1).Clear();
        GetPotSign(2).Clear();
        GetPotSign(3).Clear();
        GetPotSign(4).Clear();

        yield break;
    }

    /// <summary>
    /// Wraps a request in the room header and sends it. It is dropped with a warning when no
    /// NetController exists or while waitForRoomInfo is set.
    /// </summary>
    public void SendXRO(IMessage msg)
    {
		if(NetController.Instance == null)
		{
			DebugLog.Warning ("NetController.Instance is null, skip SendXRO");
			return;
		}

        if (waitForRoomInfo)
        {
            DebugLog.Warning("waitForRoomInfo, skip SendXRO");
            return;
        }

		// Only these room fields change between sends; the header object is shared.
		header.roomID.type    = 5;
		header.roomID.subType = 1;
		header.roomID.roomNo  = roomInfo.roomInfo.roomNo;

		NetController.Instance.Send(header, msg);
	}
	/// <summary>
	/// Shared header reused by every SendXRO call.
	/// </summary>
	XR_Req_Send_C2R_1 header = new XR_Req_Send_C2R_1();

    /// <summary>
    /// Forwards the room payload at index 1 to the method named after its type. DontRequireReceiver
    /// lets payloads with no handler pass without error.
    /// </summary>
    public void exe_XR_Req_Send_R2C_1(IMessage[] msg)
    {
        if (msg.Length > 1)
        {
			SendMessage(msg[1].GetName(), msg[1], SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            DebugLog.Warning("exe_XR_Req_Send_R2C_1 : " + msg.Length);
        }

    }

    void ShowBetErrorMessage(int side, int errorCode)
    {
		// One known code shows the localized lack-of-chip text over the side. Any other code is
		// shown in hex, so 255 appears as 0XFF.
		if(errorCode == 0x11005010) //lack of chip?
		{
			_chatBalloon.OnBettingError( side, LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_LACKCHIP") );
		}
		else
		{
			_chatBalloon.OnBettingError(side, "0X" + errorCode.ToString("X"));
        	DebugLog.Warning("Invalid Baccarat Bet : side = " + side + " errorCode = 0X" + errorCode.ToString("X"));
		}
    }
	/// <summary>
	/// Overloads that show ready text over a side or at a screen position.
	/// </summary>
	public void ShowBetErrorMessage(int side, string msg)
	{
		_chatBalloon.OnBettingError(side, msg);
	}
	public void ShowBetErrorMessage(Vector3 pos, string msg)
	{
		_chatBalloon.OnBettingError( pos, msg);
	}

    /// <summary>
    /// Shows each nonzero rebet error code over its side in hex. Zero entries are skipped, and five
    /// entries are read.
    /// </summary>
    void ShowReBetErrorMessage(int[] errorArray)
    {
        DebugLog.Warning("Invalid Baccarat ReBet");
        for (int i = 0; i < 5; ++i)
        {
            if (errorArray[i] == 0)
                continue;
            _chatBalloon.OnBettingError(i, errorArray[i].ToString("X"));
            DebugLog.Warning("=>Invalid ReBet in side: " + i + "erorrCode = " + errorArray[i]);
        }
    }

    /// <summary>
    /// Debug dump of every player's nick, number, seat, money, state and pot info index.
    /// </summary>
    public void OutputLogPlayerList()
    {
        int i = 0;
        DebugLog.Warning("roomInfo.players.Count = " + roomInfo.players.Count);
        foreach (_BACCARAT_PLAYERINFO player in roomInfo.players)
        {
            DebugLog.Warning(i + " : nick = " + player.info.nick + ", sno = " + player.info.sno
                            + ", sitNo " + player.info.sitNo + ", money = " + player.info.money + ", state = " + player.info.state);
            DebugLog.Warning("potIndex = " + player.winBet.potNo);
            i++;
        }
    }
		
    /// <summary>
    /// Writes my own VIP class into the cache and refreshes the seat badges.
    /// </summary>
    private void UpdateVIPClass()
    {
        _vipClasses[(ulong)GlobalData.UserNo] = (sbyte)(GlobalData.VipClass);

        UpdateVIPClasses();
    }

    /// <summary>
    /// One user joined: caches their VIP class and league level, then refreshes the seat UI.
    /// </summary>
    public void XR_Event_UserJoinRoomEx_R2C_2(IMessage message)
    {
        Utility.MakeClassLog(message, 0);
        XR_Event_UserJoinRoomEx_R2C_2 m1 = (XR_Event_UserJoinRoomEx_R2C_2)message;

        _vipClasses[(ulong)m1.userInfo.userNo] = m1.userInfo.vipClass;
        UpdateVIPClasses();

        _leagueLevels[(ulong)m1.userInfo.userNo] = m1.userInfo.baccaratLeagueLevel;
        UpdateLeagueLevels();
    }

    /// <summary>
    /// Full user list: rebuilds both caches from it, then refreshes the seat UI.
    /// </summary>
    public void XR_Event_UserJoinRoomExList_R2C_2(IMessage message)
    {
        Utility.MakeClassLog(message, 0);
        XR_Event_UserJoinRoomExList_R2C_2 m1 = (XR_Event_UserJoinRoomExList_R2C_2)message;

        CollectVIPClasses(m1);
        UpdateVIPClasses();

        CollectLeagueLevels(m1);
        UpdateLeagueLevels();
    }

    /// <summary>
    /// Only the seats 0 to SEAT_NUM-1 show VIP badges.
    /// </summary>
    private void UpdateVIPClasses()
    {
        for (int i = 0; i < SEAT_NUM; ++i)
        {
            if (baccaratPlayerList[i]._myPlayerInfo != null)
            {
                ulong sno = baccaratPlayerList[i]._myPlayerInfo.info.sno;

                baccaratPlayerList[i].playerUI.SetVIPClass(GetVIPClass(sno));
            }
        }
    }

    /// <summary>
    /// Seat emblems take the cached level during a season and -1 otherwise.
    /// </summary>
    private void UpdateLeagueLevels()
    {
        for (int i = 0; i < SEAT_NUM; ++i)
        {
            if (baccaratPlayerList[i]._myPlayerInfo != null)
            {
                ulong sno = baccaratPlayerList[i]._myPlayerInfo.info.sno;
                if (BaccaratLeagueManager._seasonRunning == true)
                    baccaratPlayerList[i].playerUI.SetLeagueEmblem(GetLeagueLevel(sno));
                else
                    baccaratPlayerList[i].playerUI.SetLeagueEmblem(-1);
            }
        }
    }

	/// <summary>
	/// Caches the joining user's photo URL and country code.
	/// </summary>
	public void exe_XR_Event_UserJoinRoom_R2C_1(IMessage[] msg)
	{
        XR_Event_UserJoinRoom_R2C_1 m1 = (XR_Event_UserJoinRoom_R2C_1)msg[0];
        _photoUrls[(ulong)m1.userInfo.userNo] = m1.userInfo.photoURL;
		_countryCodes[(ulong)m1.userInfo.userNo] = m1.userInfo.countryCode;

        // observer가 자동 입장과 joinroom을 같이 보낼때.
        // {JoinRoomEx, StateBetStart}
        if (msg.Length > 1)
        {
            SendMessage(msg[1].GetName(), msg[1]);
        }
    }
	/// <summary>
	/// Handles a user leaving the room.
	/// </summary>
	public void exe_XR_Event_UserLeaveRoom_R2C_1(IMessage[] msg)
	{
        XR_Event_UserLeaveRoom_R2C_1 message = (XR_Event_UserLeaveRoom_R2C_1)msg[0];
        // Users in the players list go through DelPlayer, which clears their pots and slots.
        // Observers only lose their cache entries.
        if (roomInfo.players.Find(o => (long)o.info.sno == message.userInfo.userNo) != null)
        {
            DebugLog.Print("Player " + message.userInfo.nickName + " leave room");
            //플레이어는 BaccaratPlayer를 찾아서 없애준다.
            DelPlayer((ulong)message.userInfo.userNo);
        }
        else
        {
            DebugLog.Print("Observer " + message.userInfo.nickName + " leave room");
            //옵저버는 그냥 계산만 해준다.
        }

        // Every per-user cache drops the user, and empty seats refresh.
        _photoUrls.Remove((ulong)message.userInfo.userNo);
		_countryCodes.Remove((ulong)message.userInfo.userNo);
        _vipClasses.Remove((ulong)message.userInfo.userNo);
        _leagueLevels.Remove((ulong)message.userInfo.userNo);

        UpdateEmptySeatPlayer();
    }

    /// <summary>
    /// Replaces the VIP cache as a whole, so users missing from the list lose their entry.
    /// </summary>
    protected void CollectVIPClasses(XR_Event_UserJoinRoomExList_R2C_2 xrMsg)
    {
        _vipClasses.Clear();

        foreach(var x in xrMsg.userInfos)
        {
            _vipClasses[(ulong)x.userNo] = x.vipClass;
        }
    }

    /// <summary>
    /// Replaces the league cache as a whole, in the same way.
    /// </summary>
    protected void CollectLeagueLevels(XR_Event_UserJoinRoomExList_R2C_2 xrMsg)
    {
        _leagueLevels.Clear();

        foreach (var x in xrMsg.userInfos)
        {
            _leagueLevels[(ulong)x.userNo] = x.baccaratLeagueLevel;
        }
    }

	/// <summary>
	/// Replaces the photo URL and country caches from a join answer.
	/// </summary>
	protected void CollectUrls(XR_Ans_JoinRoom_R2C_1 xrMsg)
	{
		_photoUrls.Clear();

		foreach (var x in xrMsg.roomInfo.users)
		{
			_photoUrls[(ulong)x.userNo] = x.photoURL;
		}
	}

	/// <summary>
	/// Returns an empty string for an unknown user.
	/// </summary>
	public string GetPhotoUrl(ulong sno)
	{
		string photoUrl = string.Empty;

		if (_photoUrls.TryGetValue(sno, out photoUrl) == false)
		{
			return string.Empty;
		}

		return photoUrl;
	}

	protected void CollectCountryCodes(XR_Ans_JoinRoom_R2C_1 xrMsg)
	{
		_countryCodes.Clear();

		foreach (var x in xrMsg.roomInfo.users)
		{
			_countryCodes[(ulong)x.userNo] = x.countryCode;
		}
	}

	public string GetCountryCode(ulong sno)
	{
		string countryCode = string.Empty;

		if (_countryCodes.TryGetValue(sno, out countryCode) == false)
		{
			return string.Empty;
		}

		return countryCode;
	}

	/// <summary>
	/// Returns 0 for an unknown user.
	/// </summary>
	public sbyte GetVIPClass(ulong sno)
	{
		sbyte vipClass = 0;

		if( _vipClasses.TryGetValue(sno, out vipClass) == false )
		{
			return 0;
		}

		return vipClass;
	}

	/// <summary>
	/// Returns -1 when no season runs or the user is unknown, which UpdateLeagueLevels passes on to
	/// hide the emblem.
	/// </summary>
	public sbyte GetLeagueLevel(ulong sno)
	{
        if (BaccaratLeagueManager._seasonRunning == false)
            return -1;

		sbyte vipClass = 0;

		if( _leagueLevels.TryGetValue(sno, out vipClass) == false )
		{
			return -1;
		}

		return vipClass;
	}

    /// <summary>
    /// Handles a join answer bundle: index 0 is the room answer, index 1 the baccarat join or
    /// restore payload, and an optional index 2 a betting-start packet.
    /// </summary>
    public void exe_XR_Ans_JoinRoom_R2C_1(IMessage[] messages)
    {
        PopupManager.instance.ShowLoading(false);

		XR_Ans_JoinRoom_R2C_1 message = (XR_Ans_JoinRoom_R2C_1)messages[0];

		// The caches are refreshed before the error check, so they change even when the join
		// fails.
		CollectUrls(message);
		CollectCountryCodes(message);

        // A room-level error ends here without touching the current table.
        if (message.errorCode != 0)
        {
            PopupManager.instance.ShowLoading(false);

            // With no session list, shows the no-table error. With sessions pending, refreshes the
            // account and returns to the lobby.
            if (roomSessionList == null || roomSessionList.Count == 0)
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_NO_TABLE"), message.errorCode);
                DebugLog.Print("XRO JoinRoom Fail: " + message.errorCode);
            }
            else if (roomSessionList != null)
            {
                XXP_CASINO_GetAccount_C2L_1 account_joinlobby = new XXP_CASINO_GetAccount_C2L_1();
                NetController.Instance.Send(account_joinlobby);
                BackToLobby();
            }

            GlobalData.JoinRoomData = null;

            return;
        }

        // Plain join: stakes follow the payload type, and the table is rebuilt from its snapshot.
        if(messages[1] is XXP_BACCARAT_JoinRoom_R2C_1)
        {
            DebugLog.Print("XXP_BACCARAT_JoinRoom_R2C_1 received: ");
			PopupManager.instance.ShowLoading(false);
            XXP_BACCARAT_JoinRoom_R2C_1 message2 = (XXP_BACCARAT_JoinRoom_R2C_1)messages[1];
            XXP_BACCARAT_JoinRoom_R2C_1 m1 = (XXP_BACCARAT_JoinRoom_R2C_1)messages[1];
			if(GlobalData.JoinRoomData != null)
			{
				// An error popup appears when the user this join followed is no longer among the
				// players.
				var player = m1.info.players.Find(i=>(long)i.info.sno == GlobalData.JoinRoomData.userNo);
				if(player == null)
				{
					PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOIN_LEFT"), 0);
				}
			}
           

            // Type 1 selects normal stakes; every other type selects VIP.
            if (message2.type == 1)
            {
                stakeInfo = GlobalData.BaccaratNormalStakeInfo;
            }
            else
            {
                stakeInfo = GlobalData.BaccaratVIPStakeInfo;
            }
            ProcessRoomInfo(message2.info);
        }
        else if (messages[1] is XXP_BACCARAT_RestoreJoinRoom_R2C_1)
        {
			DebugLog.Print("XRO XXP_BACCARAT_RestoreJoinRoom_R2C_1 received: ");
            XXP_BACCARAT_RestoreJoinRoom_R2C_1 message2 = messages.GetMessage<XXP_BACCARAT_RestoreJoinRoom_R2C_1>();

            if (message2.result != 0)
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOINROOMFAILED"), (int)message2.result, BackToLobby);
            }
            else
            {
                if (message2.type == 1)
                {
                    stakeInfo = GlobalData.BaccaratNormalStakeInfo;
                }
                else
                {
                    stakeInfo = GlobalData.BaccaratVIPStakeInfo;
                }

                ProcessRoomInfo(message2.info);

                // Only a successful restore resumes a pending purchase.
                CheckRoomPurchase();
            }
        }

        // observer가 자동 입장과 joinroom을 같이 보낼때.
        // {JoinRoomEx, StateBetStart}
        if (messages.Length >= 3)
        {
            // Delivered after the room rebuild, so the betting proc works on the new state. Any
            // other third payload is logged and ignored.
            if (messages[2] is XXP_BACCARAT_StateBetStart_R2C_1)
            {
                SendMessage(messages[2].GetName(), messages[2]);
            }
            else
            {
                DebugLog.Error("unknown packet payload : " + messages[2].GetName());
            }
        }
        
        // Reached on every path except a room-level error.
        FreeVideoProc.instance.RequestReward();

        // Runs after the rebuild, so the prefs key uses the new room number.
        LoadPrefs();

		GlobalData.JoinRoomData = null;
    }

    /// <summary>
    /// After a restore join, resumes a pending purchase. A successful in-room purchase, or a failed
    /// all-in purchase, asks the shop for item delivery, which ends in ProcessItemDelivery.
    /// </summary>
    private void CheckRoomPurchase()
    {
        DebugLog.Print("CheckRoomPurchase PurchaseRoomType:" + GlobalData.PurchaseType);
        if (GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.None)
            return;

        PopupManager.instance.ShowLoading(true);

        switch (GlobalData.PurchaseResult)
        {
            case GlobalData.PurchaseResultCode.GameRoom:
                ShopControl.RequestItemDelivery(ProcessItemDelivery);
                break;
            case GlobalData.PurchaseResultCode.Failed:
                if (GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.AllinPopup ||
                    GlobalData.PurchaseType == GlobalData.PurchaseTypeCode.Wallet_AllinSpecial)
                {
                    // catch for buying fail
                    // Can request again!
					ShopControl.RequestItemDelivery(ProcessItemDelivery);
                }
                break;
        }

        LocalNotificationManager.instance.ClearLocalNotification();
    }

	/// <summary>
	/// Adds delivered chips to my money; a count of zero or less changes nothing.
	/// </summary>
	public void ProcessItemDelivery (XDR.IMessage message)
	{
		XXP_CASINO_RequestItemDelivery_L2C_3 deliveryMsg = (XXP_CASINO_RequestItemDelivery_L2C_3)message;
		DebugLog.Print ("ProcessItemDelivery deliveryMsg.chip:" + deliveryMsg.chip);
		if (deliveryMsg.chip > 0)
		{
			AddMyPlayerMoney (deliveryMsg.chip);
		}
	}

    /// <summary>
    /// Any leave answer returns to the lobby.
    /// </summary>
    public void exe_XR_Ans_LeaveRoom_R2C_1(IMessage[] msg)
    {
        BackToLobby();
    }
    /// <summary>
    /// Blocks outgoing requests until the next room snapshot arrives.
    /// </summary>
    public override void OnDisconnected(ILobby lobby)
    {
        waitForRoomInfo = true;
		base.OnDisconnected(lobby);
    }

    /// <summary>
    /// Handles the lobby rejoin answer.
    /// </summary>
    public override void Ans_JoinLobby(int errorCode)
    {		
        roomSessionList = null;
        if (errorCode == 0)
        {
            RegisterTimerBaccaratLeague();

            // On success, reads the room-session payload saved with the lobby answer. A missing
            // payload sends the user to the lobby.
            XXP_CASINO_RoomSession_L2C_1 message = XLOController.LoadMessage<XXP_CASINO_RoomSession_L2C_1>(NetController.joinLobbyPayload);

            if (message == null)
            {
                BackToLobby();
                PopupManager.instance.ShowLoading(false);
            }
        }
        else
        {
			// On failure, shows loading and reconnects: a lobby connect when a login ticket
			// exists, otherwise a login restore.
			PopupManager.instance.ShowLoading(true);
			if (HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
			{
				LobbyNetworkController.ConnectLobby();
            }
			else
			{
				NetController.Instance.RestoreLogin();
			}
        }
    }

    /// <summary>
    /// Rooms this user still has sessions in. It is null until a session packet arrives after a
    /// lobby rejoin; exe_XR_Ans_JoinRoom_R2C_1 reads it to choose between an error popup and the
    /// lobby.
    /// </summary>
    private List<XXP_CASINO_RoomID_1> roomSessionList;

    /// <summary>
    /// Sends a join request paired with a restore request for each listed room. An empty list
    /// returns to the lobby.
    /// </summary>
    private void XXP_CASINO_RoomSession_L2C_1(IMessage message)
    {
        XXP_CASINO_RoomSession_L2C_1 m1 = message as XXP_CASINO_RoomSession_L2C_1;
		roomSessionList = m1.rooms;
        DebugLog.Print("XXP_CASINO_RoomSession_L2C_1 called");
		if (roomSessionList.Count == 0)
		{
			BackToLobby();
			PopupManager.instance.ShowLoading (false);
             DebugLog.Print("XXP_CASINO_RoomSession_L2C_1 backtolobby");
			return;
		}

        foreach (var roomID in m1.rooms)
        {
            XR_Req_JoinRoom_C2R_1 req = new XR_Req_JoinRoom_C2R_1();
            req.roomID.type = roomID.type;
            req.roomID.subType = roomID.subType;
            req.roomID.roomNo = roomID.roomNo;
            req.create = false;

            XXP_BACCARAT_RestoreJoinRoom_C2R_1 req2 = new XXP_BACCARAT_RestoreJoinRoom_C2R_1();

            NetController.Instance.Send(req, req2);
            DebugLog.Print("XXP_BACCARAT_RestoreJoinRoom_C2R_1 send");
        }
    }

    public ulong TableState()
    {
        // Raw server state code; ProcessRoomInfo lists the codes it knows.
        return roomInfo.state;
    }

	public void SetTableState(uint state)
	{
		roomInfo.state = state;
	}

    // roomInfo
    public long GetRoomNo()
    {
        return roomInfo.roomInfo.roomNo;
    }

    // handInfo
    public long GetHandNo()
    {
        return roomInfo.handNo;
    }

    // PlayerList
    public int PlayerCount()
    {
        return roomInfo.players.Count;
    }

	public void RemoveFromPlayerList(_BACCARAT_PLAYERINFO p)
	{
		roomInfo.players.Remove(p);
	}

    /// <summary>
    /// Counts entries seated at SEAT_NUM or above; observers and seated players are excluded.
    /// </summary>
    public int StandingPlayerCount()
    {
        int count = 0;
        foreach (var p in roomInfo.players)
        {
            if (p.info.sitNo >= SEAT_NUM)
                count++;
        }
        return count;
    }

    // Stakes,BetChips
    public long BetIndexToStakes(int index)
    {
        // Chip value for a bet button index. MakeTestRoomInfo fills six values, from 10000 up by
        // powers of ten.
        return stakeInfo.betChips[index];
    }

    /// <summary>
    /// Sum of the five rebet amounts stored for the rebet button.
    /// </summary>
    public long TotalRebetMoney()
    {
        long totalBetMoney = 0;

        foreach (var m in roomInfo.rebetMoney)
        {
            totalBetMoney += m;
        }
        return totalBetMoney;
    }

    public List<long> RebetList()
    {
        return roomInfo.rebetMoney;
    }

    public _BACCARAT_PLAYERINFO GetMyPlayerInfo()
    {
        return GetPlayerInfo(_sno);
    }

    /// <summary>
    /// Returns null when the user is not among the players, which is also the case for an observer
    /// looking up themselves.
    /// </summary>
    public _BACCARAT_PLAYERINFO GetPlayerInfo(ulong sno_)
    {
        return roomInfo.players.Find( o=>o.info.sno == sno_ );
    }

	/// <summary>
	/// Finds the first entry with the given seat number.
	/// </summary>
	public _BACCARAT_PLAYERINFO GetPlayerInfoBySitNo(int sitNo)
	{
		return roomInfo.players.Find( o=>o.info.sitNo == sitNo );
	}

    /// <summary>
    /// Finds the player whose winBet.potNo equals the pot info index.
    /// </summary>
    public _BACCARAT_PLAYERINFO GetPlayerInfoByPotInfoNo(int potInfoNo)
    {
        return roomInfo.players.Find( o=>o.winBet.potNo == potInfoNo );
    }

    // Table
    public BaccaratPot[] GetBaccaratPotArray(int side)
    {
        // The on-screen pots of one side, indexed by pot slot.
        return tablePots._baccaratPots[side].pots;
    }
    public BaccaratPot GetBaccaratPot(int side, int potNo)
    {
        return tablePots._baccaratPots[side].pots[potNo];
    }

    /// <summary>
    /// The sign of one side, 0 to 4.
    /// </summary>
    public PotSign GetPotSign(int side)
    {
        return potSignArray[side];
    }

    /// <summary>
    /// Runs every frame and lights the chip glow on each pot the betting leader holds. It returns
    /// early when there is no leader or the leader has no view.
    /// </summary>
    private void UpdateHotPlayerChipEffect()
    {
        ulong sno = GetBettingLeaderSno();
        if (sno == 0 || GetBettingLeader() == null)
            return;

        for (int side = 0; side < BACCARAT_POT_COUNT; ++side)
        {
            if (potNoMap[side].ContainsKey(sno))
            {
                int potNo = potNoMap[side][sno];
                var pot = GetBaccaratPot(side, potNo);
                pot.ActivateChipEffect(true);
            }
        }
    }

    /// <summary>
    /// Returns the user's on-screen pot slot for a side, allocating the first free slot on first
    /// use. If side 2 slots 0 and 1 are taken and slot 0 is later freed, the next new bettor gets
    /// 0. A full side yields -1, which is stored in the map as-is.
    /// </summary>
    public int GetPotNo(ulong sno, int side)
    {
        if (potNoMap[side].ContainsKey(sno))
        {
            return potNoMap[side][sno];
        }
        else
        {
            int potNo = AllocPotNo(side);
            potNoMap[side].Add(sno, potNo);
            return potNo;
        }
    }

    /// <summary>
    /// Frees both the map entry and the slot flag; callers pass the slot GetPotNo returned.
    /// </summary>
    public void ClearPotNo(ulong sno, int side, int potNo)
    {
        potNoMap[side].Remove(sno);
        DeallocPotNo(side, potNo);
    }
    // potNumber
    private void InitPotNoAllocator()
    {
        // Frees every slot on every side and empties the user maps.
        for (int i = 0; i < BACCARAT_POT_COUNT; ++i)
        {
            for (int j = 0; j < MAX_PLAYER; ++j)
            {
                assignPotNoArray[i, j] = false;
            }
            potNoMap[i].Clear();
        }
    }

    /// <summary>
    /// Linear scan for the first free slot on the side; returns -1 when all are taken.
    /// </summary>
    private int AllocPotNo(int side)
    {
        for (int i = 0; i < MAX_PLAYER; ++i)
        {
            if (assignPotNoArray[side, i] == false)
            {
                assignPotNoArray[side, i] = true;
                return i;
            }
        }
        DebugLog.Error("No Empty potNo");
        return -1;
    }

    /// <summary>
    /// Freeing a free slot is logged but not refused.
    /// </summary>
    private void DeallocPotNo(int side, int potNo)
    {
        if (assignPotNoArray[side, potNo] == false)
            DebugLog.Error("Already Dealloc!");
        assignPotNoArray[side, potNo] = false;
    }

	/// <summary>
	/// Sums every pot info entry on all five sides, small entries included.
	/// </summary>
	public long GetTotalTableBettingMoney()
	{
		long sum = 0;
		for ( int side = 0; side < 5; ++side )
		{
			foreach ( var potInfo in GetPotInfoList( side ) )
			{
				sum += potInfo;
			}
		}
		return sum;
	}

	public long GetTotalMyBettingMoney()
	{
		long sum = 0;

		var myPlayer = GetMyBaccaratPlayer();

		if(myPlayer != null)
		{
			var myPotInfoIndex = GetMyBaccaratPlayer().GetPotInfoIndex();
			
			for ( int side = 0; side < 5; ++side )
			{
				sum += GetPotMoneyFromPotInfo( side, myPotInfoIndex );
			}
		}

		return sum;
	}

	/// <summary>
	/// This panel and the three after it load their prefab from Resources on first access, parent
	/// it to layer 3 at the origin, and keep it. Later accesses return the same object.
	/// </summary>
	public BaccaratBettingTimer baccaratBettingTimer
	{
		get
		{
			if (_baccaratBettingTimer == null)
			{
				var go = Instantiate(Resources.Load("Prefabs/Baccarat/Panel-BettingTimer") as GameObject);
				_baccaratBettingTimer = go.GetComponent<BaccaratBettingTimer>();
				_baccaratBettingTimer.transform.SetParent(layer[3].transform, false);
				_baccaratBettingTimer.transform.localPosition = Vector3.zero;
			}
			return _baccaratBettingTimer;
		}

	}

    public BaccaratBettingLimit baccaratBettingLimit
    {
        get
        {
            if (_baccaratBettingLimit == null)
            {
                var go = Instantiate(Resources.Load("Prefabs/Baccarat/Panel-BettingLimit") as GameObject);
                _baccaratBettingLimit = go.GetComponent<BaccaratBettingLimit>();
                _baccaratBettingLimit.transform.SetParent(layer[3].transform, false);
                _baccaratBettingLimit.transform.localPosition = Vector3.zero;
            }
            return _baccaratBettingLimit;
        }
    }

    public GameObject baccaratWaitForCardDrawing
    {
        get
        {
            if (_baccaratWaitForCardDrawing == null)
            {
                _baccaratWaitForCardDrawing = Instantiate(Resources.Load("Prefabs/Baccarat/Panel-WaitForCardDrawing") as GameObject);
                _baccaratWaitForCardDrawing.transform.SetParent(layer[3].transform, false);
                _baccaratWaitForCardDrawing.transform.localPosition = Vector3.zero;
            }
            return _baccaratWaitForCardDrawing;
        }
    }

    public BaccaratAddionalCard additionalCard
    {
        get
        {
            if (_additionalCard == null)
            {
                var go = Instantiate(Resources.Load("Prefabs/Baccarat/Panel-AdditionalCard") as GameObject);
                _additionalCard = go.GetComponent<BaccaratAddionalCard>();
                _additionalCard.transform.SetParent(layer[3].transform, false);
				_additionalCard.transform.localPosition = Vector3.zero;
            }
            return _additionalCard;
        }
    }

    /// <summary>
    /// The win and tie effects are parented to the card layer as its last child, so they draw above
    /// the cards.
    /// </summary>
    public GameObject cardWinEffect
    {
        get
        {
            if (_cardWinEffect == null)
            {
				_cardWinEffect = Instantiate( Resources.Load("Prefabs/Baccarat/card_win") as GameObject);
				_cardWinEffect.transform.SetParent(layer[0].transform);
				_cardWinEffect.transform.SetAsLastSibling();
            }
			return _cardWinEffect;
        }
    }

    public GameObject cardTieEffect
    {
        get
        {
            if (_cardTieEffect == null)
            {
				_cardTieEffect = Instantiate( Resources.Load("Prefabs/Baccarat/card_tie") as GameObject);
                _cardTieEffect.transform.SetParent(layer[0].transform);
				_cardTieEffect.transform.SetAsLastSibling();
            }
            return _cardTieEffect;
        }

    }

    /// <summary>
    /// Moves the effect to the seat's x and y but keeps its own depth.
    /// </summary>
    public void ShowRisingStarSitEffect(int sitNo, bool bShow)
    {
        BaccaratPlayer player = GetBaccaratPlayerBySitNo(sitNo);

        Vector3 pos = player.transform.position;
        risingStarSitEffect.transform.position = new Vector3(pos.x, pos.y, risingStarSitEffect.transform.position.z);
        risingStarSitEffect.SetActive(bShow);
    }

    public void ShowRisingStarPanelEffect(bool bShow)
    {
        risingStarPanelEffect.SetActive(bShow);
    }

    /// <summary>
    /// Indexed directly by seat number, so it is valid only for seats the array covers.
    /// </summary>
    public void ShowBigWinCoin(int sitNo, bool bShow)
    {
        bigWinCoinParticle[sitNo].SetActive(bShow);
    }

    /// <summary>
    /// Takes a chip from the pool and activates it.
    /// </summary>
    public ChipSetter GetChip()
    {
        GameObject chip = chipPool.GetPooledObject();
        chip.SetActive(true);
        return chip.GetComponent<ChipSetter>();
    }
    public Text GetMoneyText()
    {
        GameObject moneyText = moneyTextPool.GetPooledObject();
        moneyText.SetActive(true);
        return moneyText.GetComponent<Text>();
    }

    public MoneyShooter GetMoneyShooter()
    {
        return GetMoneyShooter(0);
    }

    /// <summary>
    /// Resets handlers, receivers, targets and parameters on a pooled shooter, so a reused shooter
    /// carries nothing from an earlier use. The owner number is stamped on it.
    /// </summary>
    public MoneyShooter GetMoneyShooter(ulong sno)
    {
        GameObject shooter = shooterPool.GetPooledObject();
        shooter.SetActive(true);
        MoneyShooter ms = shooter.GetComponent<MoneyShooter>();
        ms.onShootOneChipHandler = null;
        ms.onShootEndHandler = null;
        ms._srcReceiver = null;
        ms._chipPool = chipPool;
        ms.targetReceiver = null;
        ms._ownerSno = sno;
        ms.param = null;
        return ms;
    }

    public MoneyReceiver GetMoneyReceiver()
    {
        return GetMoneyReceiver(0);
    }

    public MoneyReceiver GetMoneyReceiver(ulong sno)
    {
        GameObject receiver = receiverPool.GetPooledObject();
        receiver.SetActive(true);
        MoneyReceiver rc = receiver.GetComponent<MoneyReceiver>();
        rc.onReceveOneChipHandler = null;
        rc._ownerSno = sno;
        return rc;
    }

    /// <summary>
    /// Returns a chip glow from the pool, already active.
    /// </summary>
    public GameObject GetChipEffect()
    {
        return chipEffectPool.GetPooledActiveObject();
    }

    //Etc
    public void SetPlayerDisplayMode(DISPLAYMODE mode)
    {
        // Stores the mode and applies it to every listed player with info and to my standing
        // panel, refreshing their bet display.
        currentPlayerDisplayMode = mode;

        foreach (BaccaratPlayer player in baccaratPlayerList)
        {
            if (player != null && player._myPlayerInfo != null)
            {
                player.playerUI.SetDisplayMode(mode);
                player.playerUI.DisplayPlayerBetInfo(player);
            }
        }

        // My standing panel is outside baccaratPlayerList, so it is updated separately.
        BaccaratPlayer standingPlayer = GetMyStandingPlayer();
        if (standingPlayer != null && standingPlayer._myPlayerInfo != null)
        {
            standingPlayer.playerUI.SetDisplayMode(mode);
            standingPlayer.playerUI.DisplayPlayerBetInfo(standingPlayer);
        }
        
    }
    
    /// <summary>
    /// An observer is always shown with betting off, whatever is asked. The chip and button states
    /// are refreshed either way.
    /// </summary>
    public void DisplayTableBettingMode(bool bBetOn)
    {
		if (AmIObserver ())
			bBetOn = false;

        inGameMenu.DisplayBettingMode(bBetOn);

        baccaratBetting.UpdateBettingCoins();
        baccaratBetting.UpdateBetButtons();
    }
	
    /// <summary>
    /// My own standing panel, kept by the standing seats and never stored in baccaratPlayerList.
    /// </summary>
    public BaccaratPlayer GetMyStandingPlayer()
    {
        return standingSeats._myStandingPlayer;
    }
    public BaccaratObserverPanel GetMyObserver()
    {
        return standingSeats._observerPanel;
    }

    /// <summary>
    /// Resolves a seat number to a player view. Negative numbers give null, and seats below
    /// SEAT_NUM come from the list.
    /// </summary>
    public BaccaratPlayer GetBaccaratPlayerBySitNo(int sitNo)
    {
        if (sitNo < 0)
            return null;

        if (sitNo < SEAT_NUM)
        {
            return baccaratPlayerList[sitNo];
        }

        // My own standing number resolves to my standing panel.
        if (GetMyPlayerInfo() != null && sitNo == GetMyPlayerInfo().info.sitNo)
        {
            return GetMyStandingPlayer();
        }
        else
        {
            // A cached, active standing view is returned as-is.
            BaccaratPlayer player = baccaratPlayerList[sitNo];
            if (player != null && player.gameObject.activeSelf == true)
            {
                return player;
            }

            // Otherwise a standing view is created for the number and cached in the list; numbers
            // at or above MAX_PLAYER give null.
            if (sitNo < MAX_PLAYER)
            {
                player = standingSeats._otherPlayerStandingSeat.AddPlayer(sitNo);
                baccaratPlayerList[sitNo] = player;
            }
            else
            {
                return null;
            }
            return player;
        }
    }

    /// <summary>
    /// Returns null, with a warning, when the user is not among the players.
    /// </summary>
    public BaccaratPlayer GetBaccaratPlayer(ulong sno_)
    {
        _BACCARAT_PLAYERINFO info = GetPlayerInfo(sno_);

        if (info == null)
        {
            DebugLog.Warning("_BACCARAT_PLAYERINFO not found in GetBaccaratPlayer sno = " + sno_);
            return null;
        }
        return GetBaccaratPlayerBySitNo(info.info.sitNo);
    }

    /// <summary>
    /// Returns my view only when my seat number is a standing number and that list slot holds an
    /// active view; seats below SEAT_NUM give null.
    /// </summary>
    public BaccaratPlayer GetMyBaccaratSitPlayer()
    {
		if (AmIObserver ())
		{
			DebugLog.Print ("I am observer in GetMyBaccaratSitPlayer");
			return null;
		}

		_BACCARAT_PLAYERINFO myInfo = GetMyPlayerInfo();

		int sitNo = myInfo.info.sitNo;
		if (sitNo < SEAT_NUM)
			return null;
        
		BaccaratPlayer player = baccaratPlayerList [sitNo];

		if (player == null)
		{
			return null;
		}

        if (player.gameObject.activeSelf)
        {
            return player;
        }

        return null;
    }

    /// <summary>
    /// Reverse lookup from a side's pot slot to the player holding it. User number 0 is treated as
    /// not found.
    /// </summary>
    public BaccaratPlayer GetBaccaratPlayerByPotNo(int side, int potNo)
    {
        ulong sno = 0;
        foreach (var p in potNoMap[side])
        {
            if (p.Value == potNo)
            {
                sno = p.Key;
                break;
            }
        }
        if(sno == 0)
        {
            DebugLog.Error("side = " + side + " potNo = " + potNo + " cannot find player");
            return null;
        }


        return GetBaccaratPlayer(sno);
    }

    /// <summary>
    /// Returns null for an observer or when my entry is missing; otherwise resolves by my seat
    /// number.
    /// </summary>
    public BaccaratPlayer GetMyBaccaratPlayer()
    {
        if (AmIObserver() == true)
        {
            DebugLog.Print("Observer GetMyBaccaratPlayer() called return null");
            return null;
        }
        _BACCARAT_PLAYERINFO info = GetMyPlayerInfo();
        if (info == null)
        {
            DebugLog.Print("myPlayerInfo GetMyBaccaratPlayer() called return null");
            return null;
        }
        return GetBaccaratPlayerBySitNo(info.info.sitNo);
    }

    /// <summary>
    /// Observer status comes from roomInfo.myPlayerInfo, not from the players list. It holds only
    /// while that field is set with seat number -1.
    /// </summary>
    public bool AmIObserver()
    {
		if (roomInfo.myPlayerInfo != null && roomInfo.myPlayerInfo.sitNo == -1)
		{
			return true;
		}

		return false;
    }

	/// <summary>
	/// Only my own entry can be turned into observer data; its seat number is set to -1.
	/// </summary>
	public void MakeObserver(_BACCARAT_PLAYERINFO myPlayerInfo)
	{
		if (myPlayerInfo.info.sno != _sno)
		{
			DebugLog.Error("Can't Make OtherPlayer Observer");
			return;
		}
		
		roomInfo.myPlayerInfo = myPlayerInfo.info;
		roomInfo.myPlayerInfo.sitNo = -1;
	}

	public void ClearMyObserverData()
	{
		roomInfo.myPlayerInfo = null;
	}

    /// <summary>
    /// True only for seat numbers 0 to SEAT_NUM-1.
    /// </summary>
    public bool AmISeatPlayer()
    {
        _BACCARAT_PLAYERINFO info = GetMyPlayerInfo();
        if (info == null)
        {
            return false;
        }
        int sitNo = info.info.sitNo;
        if (sitNo >= 0 && sitNo < SEAT_NUM)
            return true;
        return false;
    }

    /// <summary>
    /// True for seat numbers from SEAT_NUM up to MAX_PLAYER - 1.
    /// </summary>
    public bool AmIStandingPlayer()
    {
        _BACCARAT_PLAYERINFO info = GetMyPlayerInfo();
        if (info == null)
        {
            return false;
        }
        int sitNo = info.info.sitNo;
        if (sitNo >= SEAT_NUM && sitNo < MAX_PLAYER)
            return true;
        return false;
    }
	/// <summary>
	/// Same range test for any seat number, or for a player entry.
	/// </summary>
	public bool IsSeatPlayer(int sitNo)
	{
        if (sitNo >= 0 && sitNo < SEAT_NUM)
            return true;
        return false;
	}
	public bool IsObserver(int sitNo)
	{
		if (sitNo == -1)
			return true;
		return false;
	}
	public bool IsSeatPlayer(_BACCARAT_PLAYERINFO playerInfo)
	{
		return IsSeatPlayer(playerInfo.info.sitNo);
	}

    public bool IsMySNo(ulong sno)
    {
        return sno == _sno;
    }

    /// <summary>
    /// Gets or creates the view for the player's seat number and binds the player to it.
    /// </summary>
    public void AddPlayer(_BACCARAT_PLAYERINFO playerInfo_)
    {
        int sitNo = playerInfo_.info.sitNo;
        BaccaratPlayer player = GetBaccaratPlayerBySitNo(sitNo);
        player.SetPlayer(playerInfo_);
    }

    /// <summary>
    /// Removes a player from the table view and clears their bets.
    /// </summary>
    public void DelPlayer(ulong sno)
    {
        BaccaratPlayer player = GetBaccaratPlayer(sno);
        _BACCARAT_PLAYERINFO myPlayerInfo = player._myPlayerInfo;
        // A view with no player bound means there is nothing to clear. A matching leftover entry
        // in the players list is still removed.
        if (myPlayerInfo == null)
        {
            _BACCARAT_PLAYERINFO foundInfo = roomInfo.players.Find(o => o.info.sno == sno);
            if (foundInfo == null)
                DebugLog.Error("BaccaratPlayer not found in DelPlayer");
            else
            {
                roomInfo.players.Remove(foundInfo);
                DebugLog.Error("BaccaratPlayer not found but found in roomInfo.players");
            }
            return;
        }




        // Each side's pot info entry is zeroed, even when it held less than 100.
        int potInfoIndex = player.GetPotInfoIndex();
        for (int side = 0; side < BACCARAT_POT_COUNT; side++)
        {
            long potMoney = GetPotMoneyFromPotInfo(side, potInfoIndex);
            SetMoneyToPotInfo(side, potInfoIndex, 0);

            // Only sides holding at least 100 lower the sign total and free an on-screen slot.
            if (potMoney >= 100)
            {
                GetPotSign(side).AddTotalMoney(-potMoney);
                int potNo = player.GetPotNo(side);
                BaccaratPot pot = GetBaccaratPot(side, potNo);
                pot.Clear();
                ClearPotNo(sno, side, potNo);
            }
        }

		int sitNo = myPlayerInfo.info.sitNo;

		// The leader badge hides when the leaving player is the current betting leader.
		if (GetBettingLeader() != null && myPlayerInfo.info.sno == GetBettingLeader()._myPlayerInfo.info.sno)
		{
			baccaratBettingTimer.ShowBettingLeader (false);
		}
		

		if (sitNo < 0 || sitNo >= MAX_PLAYER)
			DebugLog.Error ("BaccaratTable DelPlayer sitNo = " + sitNo);

		player.DelPlayer();

        // Standing slots are released to null; seat views stay in place to serve as empty seats.
        if (sitNo > SEAT_NUM - 1)
        {
			baccaratPlayerList[sitNo] = null;
        }
    }

    /// <summary>
    /// Moves a player's view from their current seat number to toSitNo.
    /// </summary>
    public void MovePlayerSeat(BaccaratPlayer prevPlayer, int toSitNo)
    {
        int fromSitNo = prevPlayer._myPlayerInfo.info.sitNo;
        bool bIsMine = IsMySNo(prevPlayer._myPlayerInfo.info.sno);
        // The number is changed before copying, so the target view receives the new seat number.
        prevPlayer._myPlayerInfo.info.sitNo = toSitNo;

        // Leaving a seat: my move copies onto the target only when the target is a seat, while
        // another player's move resolves the target by number, which may create a standing view.
        // Either way the old seat is emptied.
        if (fromSitNo < SEAT_NUM)
        {
            if (bIsMine)
            {
                if (toSitNo < SEAT_NUM)
                {
					BaccaratPlayer toPlayer = GetBaccaratPlayerBySitNo (toSitNo);
					if (toPlayer._myPlayerInfo != null)
						DebugLog.Error("_myPlayerInfo is not null in new BaccaratPlayer! Check!");

					toPlayer.SetPlayerByOherPlayer(prevPlayer);
                }
				
                prevPlayer.MakeEmptySeat();
            }
            else
            {
                BaccaratPlayer toPlayer = GetBaccaratPlayerBySitNo(toSitNo);

				// With no view for the target number, the old view is cleared, hidden and the
				// seats refreshed.
				if(toPlayer == null)
				{
					prevPlayer.Clear();
					prevPlayer.gameObject.SetActive(false);
					UpdateEmptySeatPlayer();
					return;
				}

				if (toPlayer._myPlayerInfo != null)
					DebugLog.Error("_myPlayerInfo is not null in new BaccaratPlayer! Check!");

				toPlayer.SetPlayerByOherPlayer(prevPlayer);
				
                prevPlayer.MakeEmptySeat();
            }
        }
        else
        {
            // Leaving a standing slot: my standing panel is the persistent one, so it is copied
            // onto the target but not emptied.
            if (bIsMine)
            {
                BaccaratPlayer toPlayer = GetBaccaratPlayerBySitNo(toSitNo);

				if(toPlayer == null)
				{
					prevPlayer.MakeEmptySeat();
					UpdateEmptySeatPlayer();
					return;
				}

				if (toPlayer._myPlayerInfo != null)
					DebugLog.Error("_myPlayerInfo is not null in new BaccaratPlayer! Check!");

				toPlayer.SetPlayerByOherPlayer(prevPlayer);
            }
            else
            {
                // Another standing player's view is emptied, hidden and its list slot released
                // after copying.
                BaccaratPlayer toPlayer = GetBaccaratPlayerBySitNo(toSitNo);

				if(toPlayer == null)
				{
					prevPlayer.Clear();
					prevPlayer.gameObject.SetActive(false);
					return;
				}

				if (toPlayer._myPlayerInfo != null)
					DebugLog.Error("_myPlayerInfo is not null in new BaccaratPlayer! Check!");

				toPlayer.SetPlayerByOherPlayer(prevPlayer);
                
                prevPlayer.MakeEmptySeat();
                prevPlayer.gameObject.SetActive(false);

                // The seat refresh at the end runs for every case that does not return early.
                baccaratPlayerList[fromSitNo] = null;
            }
        }
        UpdateEmptySeatPlayer();

    }


    // etc

    public ulong GetBettingLeaderSno()
	{
		return roomInfo.roomInfo.bettingLeader.sno;
	}

	public int BettingLeaderRatio()
	{
		return roomInfo.roomInfo.bettingLeader.ratio;
	}

    /// <summary>
    /// User number 0 means no leader and gives null.
    /// </summary>
    public BaccaratPlayer GetBettingLeader()
    {
        ulong sno = GetBettingLeaderSno();
        if (sno == 0)
            return null;
        return GetBaccaratPlayer(sno);
    }

    /// <summary>
    /// Rebuilds the whole table from a room snapshot and sets the UI for the server state.
    /// </summary>
    public void ProcessRoomInfo(_BACCARAT_JOINROOMINFO roomInfo_)
    {
        bStateFinish = false;
        bettingPacketList.Clear();

        // With a previous snapshot, every queued proc is dropped and the table fully cleared
        // before the new one is applied.
        if (roomInfo != null)
        {
            // Dropping the queue keeps procs built for the old snapshot from running on the new
            // one.
            procScript.DeleteAllProc();
            ClearTable(true);

            foreach (BaccaratPlayer player in baccaratPlayerList)
            {
                if (player == null)
                    continue;
                if (player._myPlayerInfo == null)
                    continue;
                player.DelPlayer();
            }

            // Keeps the seat views, drops every standing view and pads back to MAX_PLAYER with
            // nulls.
            List<BaccaratPlayer> newBaccaratPlayerList = new List<BaccaratPlayer>();
            newBaccaratPlayerList.AddRange(baccaratPlayerList.GetRange(0, SEAT_NUM));
            for (int i = newBaccaratPlayerList.Count; i < MAX_PLAYER; ++i)
                newBaccaratPlayerList.Add(null);

            baccaratPlayerList = newBaccaratPlayerList;
        }

        // From here on every lookup reads the new snapshot.
        roomInfo = roomInfo_;
        // MAX_PLAYER follows the room size, which is 50 in MakeTestRoomInfo.
        MAX_PLAYER = roomInfo.roomInfo.size;
		giftLog.handNo = roomInfo.handNo;

        // When rebet amounts exist on both sides 1 and 2, side 1 is zeroed, so at most one of the
        // two is rebet.
        if (roomInfo.rebetMoney[1] != 0 && roomInfo.rebetMoney[2] != 0)
            roomInfo.rebetMoney[1] = 0;

        // Pots are rebuilt from the snapshot's pot info before players are bound.
        SetPotFromRoomInfo();

        // For my entry, my standing panel is switched on and the observer panel off before
        // binding.
        foreach (_BACCARAT_PLAYERINFO p in roomInfo.players)
        {
            if (p.info.sno == _sno)
            {
                PotNo.text = p.winBet.potNo.ToString();
                GetMyStandingPlayer().gameObject.SetActive(true);
                GetMyObserver().gameObject.SetActive(false);
            }
            AddPlayer(p);
        }
        // Refreshed after every player is bound, so only truly empty seats get buttons.
        UpdateEmptySeatPlayer();

        // Squeeze holders get their crown: 1 for the player side, 2 for the banker side.
        if (roomInfo.playerSqueezeSNO != 0)
        {
            BaccaratPlayer player = GetBaccaratPlayer(roomInfo.playerSqueezeSNO);
            if (player != null)
            {
                player.playerUI.ShowCrown(true, 1);
            }
        }
        if (roomInfo.bankerSqueezeSNO != 0)
        {
            BaccaratPlayer player = GetBaccaratPlayer(roomInfo.bankerSqueezeSNO);
            if (player != null)
            {
                player.playerUI.ShowCrown(true, 2);
            }
        }

        // Cards and scores are redrawn from the snapshot's hands.
        InitTableCards();
        inGameMenu.SetCardCount(roomInfo.remainCard, roomInfo.totalCount);
        inGameMenu.ClearScore();
        foreach (_BACCARAT_RESULT result in roomInfo.roomInfo.scoreboard)
            inGameMenu.SetScore(result);
        
        inGameMenu.ResetNormalizedPosition();

		
        // The chip selection is rebuilt for the new stakes.
        baccaratBetting.InitBettingCoins();
		baccaratBetting.UpdateBettingCoins();
        baccaratBetting.UpdateBetButtons();

        // State codes select the UI. 0 is stand-by, 1 and 2 shuffling, 11 betting, 12 betting
        // closed, 101 to 104 dealing, 200 and 201 finished. Only 11 enables the bet buttons, and
        // only 0, 200 and 201 mark the table idle.
        switch (roomInfo.state)
        {
            case 0:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.NORMAL);

                baccaratBettingLimit.gameObject.SetActive(true);
                EnterStateLabel.text = "TABLE_STAND_BY";
                idle = true;
                break;
            case 1:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.NORMAL);

				EnterStateLabel.text = "TABLE_SHUFFLE";
				idle = false;
                break;
            case 2:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.NORMAL);

                baccaratBettingLimit.gameObject.SetActive(true);
                EnterStateLabel.text = "TABLE_SHUFFLE_END";
                idle = false;
                break;
            case 11:
                SetActiveTableBetButtons(true);
                DisplayTableBettingMode(true);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_BET";
                idle = false;
                break;
            case 12:
                baccaratWaitForCardDrawing.gameObject.SetActive(true);

                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_BET_END";
                idle = false;
                break;
            case 101:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_HAND_INITIAL";
                idle = false;
                break;
            case 102:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_HAND_INITIAL_END";
                idle = false;
                break;
            case 103:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_HAND_MORE";
                idle = false;
                break;
            case 104:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.BETTING);
                EnterStateLabel.text = "TABLE_HAND_MORE_END";
                idle = false;
                break;
            case 200:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.NORMAL);
                EnterStateLabel.text = "TABLE_FINISHED";
                idle = true;
                break;
            case 201:
                SetActiveTableBetButtons(false);
                DisplayTableBettingMode(false);
                SetPlayerDisplayMode(DISPLAYMODE.NORMAL);

                EnterStateLabel.text = "TABLE_FINISHED_END";
                idle = true;
                break;
            default:
                DebugLog.Error("Unknown ServerState = " + roomInfo.state);
                break;
        }
		if (AmIObserver())
		{
			DebugLog.Warning("I am Observer");
		}

        // Cleared last, so requests resume only once the table is fully rebuilt.
        waitForRoomInfo = false;
    }

	/// <summary>
	/// Clears every on-screen pot on all five sides.
	/// </summary>
	public void ClearAllBaccaratPot()
	{
		for (int i = 0; i < 5; i++)
		{
			BaccaratPot[] potArray = GetBaccaratPotArray(i);
			foreach (BaccaratPot pot in potArray)
				pot.Clear();
		}
	}
	/// <summary>
	/// Removes both squeeze crowns and resets the squeeze user numbers to 0.
	/// </summary>
	private void ClearSqueezePlayer()
	{
		BaccaratPlayer player = null;
		if(roomInfo.playerSqueezeSNO != 0)
		{
			player = GetBaccaratPlayer(roomInfo.playerSqueezeSNO);
			if (player != null)
			{
				player.playerUI.ShowCrown(false, 0);
			}
		}
		if(roomInfo.bankerSqueezeSNO != 0)
		{
			player = GetBaccaratPlayer(roomInfo.bankerSqueezeSNO);
			if (player != null)
			{
				player.playerUI.ShowCrown(false, 0);
			}
		}
		roomInfo.playerSqueezeSNO = 0;
		roomInfo.bankerSqueezeSNO = 0;
	}

    /// <summary>
    /// Resets the table between hands (false) or for a rebuild (true).
    /// </summary>
    public void ClearTable(bool bDestroy)
    {
        DebugLog.Print("ClearTable(" + bDestroy + ")");

        // A rebuild also kills every DOTween tween and destroys pooled cards.
        if (bDestroy == true)
            DOTween.KillAll(false);
        chipPool.ClearAllPooledObjects(false);
        cardPool.ClearAllPooledObjects(bDestroy);
        shooterPool.ClearAllPooledObjects(false);
        receiverPool.ClearAllPooledObjects(false);
        moneyTextPool.ClearAllPooledObjects(false);
        chipEffectPool.ClearAllPooledObjects(false);

        // Slot flags are reset before the on-screen pots are cleared, and pot info is refilled
        // with zeros.
        SetActiveTableBetButtons(false);
        ClearAllPotSign();
		ClearSqueezePlayer();
        ClearPotInfo();
        ClearBaccaratPlayerWinBet();
        InitPotNoAllocator();
        ClearAllBaccaratPot();

        ClearTableCard();
		ClearAllEffects();
		// Per-hand earnings on the dealer and on this table are forgotten.
		dealer.earnMoneyMap.Clear();
		resultMoneyMap.Clear();
    }

    /// <summary>
    /// Zeroes the total and my amount on all five signs.
    /// </summary>
    public void ClearAllPotSign()
    {
        for (int side = 0; side < 5; ++side)
        {
            potSignArray[side].SetTotalMoney(0);
            potSignArray[side].SetMyMoney(0);
        }
    }


	/// <summary>
	/// Hides the panels and effects that already exist, without instantiating any.
	/// </summary>
	public void ClearAllEffects()
	{
		if(_baccaratBettingLimit != null)
		{
			_baccaratBettingLimit.gameObject.SetActive(false);
		}

		if(_baccaratWaitForCardDrawing != null)
		{
			_baccaratWaitForCardDrawing.gameObject.SetActive(false);
		}

		if(_additionalCard != null)
		{
			_additionalCard.gameObject.SetActive(false);
		}

		if(_cardWinEffect != null)
		{
			_cardWinEffect.gameObject.SetActive(false);
		}

		if (_cardTieEffect != null)
		{
			_cardTieEffect.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Hides every card slot, halts both score animators and hides them.
    /// </summary>
    public void ClearTableCard()
    {
        foreach (CardSetter card in playerCards)
            card.gameObject.SetActive(false);
        foreach (CardSetter card in bankerCards)
            card.gameObject.SetActive(false);

		playerScoreAnimator.StopPlayback ();
		bankerScoreAnimator.StopPlayback ();

		playerScoreAnimator.gameObject.SetActive(false);
		bankerScoreAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refills each side's list with MAX_PLAYER zeros, so every index below MAX_PLAYER is valid
    /// afterwards.
    /// </summary>
    public void ClearPotInfo()
    {
        for (int side = 0; side < 5; ++side)
        {
            var potInfoList = roomInfo.potInfo.potList[side].potInfo;
            potInfoList.Clear();
            for (int i = 0; i < BaccaratTable.MAX_PLAYER; i++)
            {
                potInfoList.Add(0);
            }
        }
    }

    /// <summary>
    /// Marks every player as having no winning bet: side -1, money 0.
    /// </summary>
    public void ClearBaccaratPlayerWinBet()
    {
        foreach (var p in roomInfo.players)
        {
            p.winBet.side = -1;
            p.winBet.money = 0;
        }
    }

    /// <summary>
    /// Rebuilds on-screen pots and signs from the pot info lists.
    /// </summary>
    private void SetPotFromPotInfoList()
    {
		long sum = 0;
		long mySum = 0;

		var myInfo = GetMyPlayerInfo();

        for (int side = 0; side < 5; ++side)
        {
            sum = 0;
            mySum = 0;

            // Counts every entry, small ones included, so the index matches the list position.
            int potInfoIndex = 0;
            foreach (long price in GetPotInfoList(side))
            {
                // Side 0 entries [0, 500, 50, 200] with me at index 3 set the total to 500 then
                // 700 and my amount to 200; the 50 is ignored.
                if (price >= 100)
                {
                    sum += price;

                    // 플레이어 칩 갯수 처리
                    if (myInfo != null && myInfo.winBet.potNo == potInfoIndex)
                        mySum += price;

                    // Each counted entry must belong to a player whose winBet.potNo equals its
                    // index; that player's slot is allocated here.
                    int potNo = GetPotNo(GetPlayerInfoByPotInfoNo(potInfoIndex).info.sno, side);
                    GetBaccaratPot(side, potNo).SetMoney(price);
                    // Signs are rewritten after each entry with the running sums, so the last
                    // write holds the side's total.
                    GetPotSign(side).SetTotalMoney(sum);
					GetPotSign(side).SetMyMoney(mySum);
                }
                potInfoIndex++;
            }
        }
    }

    /// <summary>
    /// Indexes outside 0 to MAX_PLAYER - 1, such as -1 for someone who never bet, read as 0 with a
    /// warning.
    /// </summary>
    public long GetPotMoneyFromPotInfo(int side, int potNo)
    {
        if (potNo < 0 || potNo >= BaccaratTable.MAX_PLAYER)
        {
            DebugLog.Warning("No pot PotMoney is 0");
            return 0;
        }
        return GetPotInfoList(side)[potNo];
    }

    /// <summary>
    /// Overwrites the entry; unlike the getter, the index is not range-checked.
    /// </summary>
    public void SetMoneyToPotInfo(int side, int potNo, long money)
    {
        var potInfoList = GetPotInfoList(side);
        potInfoList[potNo] = money;
    }

    /// <summary>
    /// Adds to the entry, so repeated bets on a side accumulate.
    /// </summary>
    public void AddMoneyToPotInfo(int side, int potInfoIndex, long money)
    {
        var potInfoList = GetPotInfoList(side);
        potInfoList[potInfoIndex] += money;
    }

    /// <summary>
    /// The live list inside roomInfo; edits through it change the snapshot.
    /// </summary>
    public List<long> GetPotInfoList(int side)
    {
        return roomInfo.potInfo.potList[side].potInfo;
    }

    /// <summary>
    /// Order matters: slots reset, pots cleared, then pots refilled from pot info.
    /// </summary>
    private void SetPotFromRoomInfo()
    {
        InitPotNoAllocator();
        ClearAllBaccaratPot();
        SetPotFromPotInfoList();
    }

    /// <summary>
    /// Redraws the stored hands into the card slots.
    /// </summary>
    private void InitTableCards()
    {
        ClearTableCard();
        int i = 0;
        foreach (_BACCARAT_CARD card in roomInfo.hands.playerCard)
        {
            // Rank 13 entries are skipped and the rest packed from slot 0, so [A, 13, B] fills
            // slots 0 and 1.
            if (card.rank == 13)
                continue;

            playerCards[i].Set(card.suit, card.rank);
            playerCards[i].gameObject.SetActive(true);

            ++i;
        }
        i = 0;
        foreach (_BACCARAT_CARD card in roomInfo.hands.bankerCard)
        {
            if (card.rank == 13) continue;
            bankerCards[i].Set(card.suit, card.rank);
            bankerCards[i].gameObject.SetActive(true);
            ++i;
        }

        // Scores are written only when the player hand has cards.
        if (roomInfo.hands.playerCard.Count != 0)
        {
            playerScore.text = roomInfo.hands.playerScore.ToString();
            bankerScore.text = roomInfo.hands.bankerScore.ToString();
        }
    }
    
    /// <summary>
    /// Refreshes what empty seats show for my role.
    /// </summary>
    public void UpdateEmptySeatPlayer()
    {
        if (AmISeatPlayer() == true)
        {
            BaccaratPlayer player;
            for (int i = 0; i < SEAT_NUM; ++i)
            {
                player = GetBaccaratPlayerBySitNo(i);
                if (player.IsEmptySeat())
                {
                    player.playerUI.DisplaySitDownButton();
                }
            }
        }
        else if (AmIObserver() == true)
        {
            // Observers see sit-down buttons only when their money is strictly above the minimum
            // chip; otherwise the plain background shows.
            bool bCanBet = stakeInfo.minChip < roomInfo.myPlayerInfo.money;
            BaccaratPlayer player;
            for (int i = 0; i < SEAT_NUM; ++i)
            {
                player = GetBaccaratPlayerBySitNo(i);
                if (player.IsEmptySeat())
                {
                    if (bCanBet)
                        player.playerUI.DisplaySitDownButton();
                    else
                        player.playerUI.DisplayBackground();
                }
            }
        }
        else // standing player
        {
            BaccaratPlayer player;
            for (int i = 0; i < SEAT_NUM; ++i)
            {
                player = GetBaccaratPlayerBySitNo(i);
                if (player.IsEmptySeat())
                {
                    player.playerUI.DisplaySitDownButton();
                }
            }
        }
    }

    public void SetActiveTableBetButtons(bool bActive)
    {
        tableBetButtons.SetActive(bActive);
    }

    public BaccaratTable()
    {
    }

    /// <summary>
    /// Checks the block list, which stores numbers as long.
    /// </summary>
    public bool IsBlockedUser(ulong userNo)
    {
        return _blockedUsers.Contains((long)userNo);
    }

    //loading state
    public void OnClickStanderJoin()
    {
        // Asks to move from observer to a standing slot; the answer arrives in
        // XXP_BACCARAT_StanderJoin_R2C_1.
        XXP_BACCARAT_StanderJoin_C2R_1 standerJoin = new XXP_BACCARAT_StanderJoin_C2R_1();
        SendXRO(standerJoin);
    }
    /// <summary>
    /// Loads the room's scoreboard into the popup before showing it, and logs the click.
    /// </summary>
    public void OnClickScoreBoard()
    {
		DebugLog.Print ("OnClickScoreBoard");
		PopupManager.instance.SetBaccaratScoreBoard(roomInfo.roomInfo.roomNo, roomInfo.roomInfo.scoreboard, true);
		PopupManager.instance.ShowBaccaratScoreBoard(true, true);
		ToastAnalyticsController.TraceEvent("BACCARAT_TABLE", "SCOREBOARD");
    }

    public void OnClickSystemButton()
    {
        DebugLog.Print("OnClickSystemButton");
		systemMenuRoot.gameObject.SetActive(true);
    }

    /// <summary>
    /// My own photo opens the profile popup; anyone else's opens the in-scene profile, created on
    /// first use.
    /// </summary>
    public void OnClickPhoto(ulong sno)
    {
		if (_sno == sno)
		{
			PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, (long)_sno);
		}
		else
		{
			if (profile == null)
			{
				DebugLog.Error("GameProfile is null!");
				return;
			}
			profile.gameObject.SetActive(true);
			profile.Request(sno, this);
		}
    }

	public void OnClickShop()
	{
		PopupManager.instance.OpenPopup(PopupType.ShopPopup);
	}
    /// <summary>
    /// Sends an emoticon as chat type 2, the type the chat handler routes to OnEmoticon.
    /// </summary>
    public void SendEmoticon(int index)
    {
        XXP_BACCARAT_ChatMessage_C2R_1 req = new XXP_BACCARAT_ChatMessage_C2R_1();
        req.type = 2;
        req.sender = this._sno;
        req.index = index;
        SendXRO(req);
        // Shown locally right away and the history panel closed.
        OnEmoticon((long)this._sno, index);
        _history.OnClickClose();
    }

	/// <summary>
	/// Trims the field, sends only non-empty text and always empties the field.
	/// </summary>
	public void SendChat (Text text)
	{
		DebugLog.Print ("SendChat(UnityEngine.UI.Text) = " + text);
		string textCopy = text.text.Trim();
        if (textCopy.Length > 0)
        {
            SendChat(textCopy);
        }
		text.text = string.Empty;
	}

    /// <summary>
    /// Sends plain chat as type 0, shows it locally and closes the history panel.
    /// </summary>
    public void SendChat(string text)
    {
        XXP_BACCARAT_ChatMessage_C2R_1 req = new XXP_BACCARAT_ChatMessage_C2R_1();
        req.type = 0;
        req.index = 0;
        req.text = text;
        req.sender = this._sno;
		DebugLog.Warning ("SendChat(string text) = " + text);
        SendXRO(req);
        OnChat((long)this._sno, text);
        _history.OnClickClose();
    }

    /// <summary>
    /// Adds a user to the block list at most once.
    /// </summary>
    public void AddBlockedUser(long userNo)
    {
        if(_blockedUsers.Contains(userNo) == false)
            _blockedUsers.Add(userNo);
    }

    public void RemoveBlockedUser(long userNo)
    {
        _blockedUsers.Remove(userNo);
    }

    /// <summary>
    /// The sender must have a player view, so chat from someone without one shows nothing.
    /// </summary>
    private void OnChat(long sender, string text)
    {
        BaccaratPlayer player = GetBaccaratPlayer((ulong)sender);
        if (player != null)
        {
			_history.PrintChat (player._myPlayerInfo.info.nick, text);
            _chatBalloon.OnChat(player._myPlayerInfo.info.sitNo, text);
        }
    }

    /// <summary>
    /// Shows an emoticon over the sender's seat when the sender has a view.
    /// </summary>
    private void OnEmoticon(long sender, int index)
    {
        BaccaratPlayer player = GetBaccaratPlayer((ulong)sender);
        if (player != null)
        {
            _chatBalloon.OnEmoticon(player._myPlayerInfo.info.sitNo, index);
        }
    }

	/// <summary>
	/// Plays a gift animation from the sender's view to the receiver's; nothing shows unless both
	/// have views.
	/// </summary>
	public void OnGift (int iconIndex, long sender, long receiver)
	{
		// sender, receiver sno ..

		BaccaratPlayer s = GetBaccaratPlayer( (ulong)sender );
		BaccaratPlayer r = GetBaccaratPlayer( (ulong)receiver );

		if (s != null && r != null)
		{
			_chatBalloon.OnSendGift(iconIndex, s.transform.position, r.transform.position);
		}
	}

    /// <summary>
    /// Opens the history on the chat tab with the emoticon panel.
    /// </summary>
    public void OnClickSystemChat()
    {
		_history.gameObject.SetActive(true);
		_history.Refresh (History.Category.Chat);
		_history.OnClickEmoticon ();
    }

    /// <summary>
    /// Plays the chip sound only when the Update countdown has reached 0, then sets it to 2, so
    /// many chip moves within a couple of frames make one sound.
    /// </summary>
    public void PlayChipSound()
    {
        if (iChipSoundFrameCnt <= 0)
            Speaker.instance.Play(SoundTag.baccarat_bet_chipmove);
		iChipSoundFrameCnt = 2;
    }
    private int iChipSoundFrameCnt = 0;

    /// <summary>
    /// Refreshes the profile's buttons only if the profile was ever created.
    /// </summary>
    private void TryRefreshProfile()
    {
        if (_profile != null)
        {
            _profile.GetComponent<GameProfile>().RefreshButtons();
        }
    }

    /// <summary>
    /// Back closes the open profile first, then the system menu, and otherwise leaves through the
    /// system menu's lobby action.
    /// </summary>
    private void OnBack()
    {
        if (_profile != null && _profile.IsPrefab() == false && _profile.gameObject.activeSelf)
        {
            _profile.SendMessage("OnBack");
        }
        else if (systemMenuRoot.gameObject.activeSelf)
        {
            systemMenuRoot.SendMessage("OnBack");
        }
        else
        {
            systemMenuRoot.GetComponent<SystemMenu>().OnClickSysLobby();
        }
    }

    /// <summary>
    /// Adds to my current money through SetPlayerMoney so the UI follows.
    /// </summary>
    public void AddMyPlayerMoney(long money)
    {
        SetPlayerMoney(_sno, GetMyPlayerInfo().info.money + money);
    }

    /// <summary>
    /// Stores the money and updates the pocket display: for me on the standing panel and, when
    /// seated, on my seat; for others on their view.
    /// </summary>
    private void SetPlayerMoney(ulong sno, long money)
    {
        _BACCARAT_PLAYERINFO info = GetPlayerInfo(sno);


        if (info == null)
        {
            DebugLog.Error("_BACCARAT_PLAYERINFO not found in SetPlayerMoney");
            return;
        }
        info.info.money = money;
        if (IsMySNo(sno))
        {
            GetMyStandingPlayer().playerUI.SetPocketMoney(info.info.money);
            if (AmISeatPlayer())
            {
                BaccaratPlayer player = GetBaccaratPlayer(sno);
                player.playerUI.SetPocketMoney(info.info.money);
            }
        }
        else
        {
            BaccaratPlayer player = GetBaccaratPlayer(sno);
            if (player != null)
            {
                player.playerUI.SetPocketMoney(info.info.money);
            }
        }
    }

    /// <summary>
    /// A like was accepted: sends the oldest queued like message and plays its effect.
    /// </summary>
    public void XXP_CASINO_Like_L2C_1(IMessage msg)
    {
        DebugLog.Print("[Baccarat]XXP_CASINO_Like_L2C_1");

        // Does nothing when no like is queued.
        if (niceChatList.Count == 0)
            return;

        XXP_BACCARAT_ChatMessage_C2R_1 message = niceChatList[0];
        niceChatList.RemoveAt(0);
        // The queued message's text holds the receiver's user number, which is also recorded in
        // the gift log.
        ulong ind = UInt64.Parse(message.text);

        giftLog.AddNiceRecipient(ind);

		// send nice
        SendXRO(message);

		// do nice effect
		OnGift(0, (long)_sno, (long)ind);
    }
    /// <summary>
    /// Likes waiting for confirmation, sent in first-in first-out order.
    /// </summary>
    public List<XXP_BACCARAT_ChatMessage_C2R_1> niceChatList = new List<XXP_BACCARAT_ChatMessage_C2R_1>();

	/// <summary>
	/// Notices reach the broadcast bar only while it exists and is active.
	/// </summary>
	public void XXP_CASINO_Notice_L2C_1(IMessage message)
	{
		// avoid broadcast msg while roomInfo is null
		if (broadCasting != null && broadCasting.gameObject.activeInHierarchy)
		{
			broadCasting.OnNoticeMessage(message);
		}
	}

	/// <summary>
	/// Incoming chat from the room.
	/// </summary>
	public void XXP_BACCARAT_ChatMessage_R2C_1(IMessage message)
	{
		XXP_BACCARAT_ChatMessage_R2C_1 m1 = (XXP_BACCARAT_ChatMessage_R2C_1)message;
		DebugLog.Print ("XXP_BACCARAT_ChatMessage_R2C_1");

		// Every message type from a blocked sender is dropped.
		if( _blockedUsers.Contains(m1.sender) )
		{
			DebugLog.Print("blocked user message : " + m1.sender);
			return;
		}
		
		// Type 0 is text, 2 an emoticon and 3 a gift; type 1 and unknown types show nothing.
		switch(m1.type)
        {
        case 0:
            OnChat(m1.sender, m1.text);
            break;
        case 1:
            break;
        case 2:
            OnEmoticon(m1.sender, m1.index);
            break;
		// A gift carries the receiver's number in its text; unparsable text is logged and skipped.
		case 3:
			long res;
			if (long.TryParse(m1.text, out res))
			{
				OnGift( m1.index, m1.sender, res );
			}
			else
			{
				DebugLog.Error("unable to parse receiver.");
			}
			break;
		}
	}

    /// <summary>
    /// Queues the opening deal behind any proc still running.
    /// </summary>
    public void XXP_BACCARAT_StateInitial_R2C_1(IMessage msg)
    {
        PacketReceiveLabel.text = msg.GetName();

        procScript.AddProc("Proc_StateInitial", msg);

    }

	/// <summary>
	/// Two procs from one packet. Proc_PairResult shows the pair effects, and the second proc runs
	/// only the reward path.
	/// </summary>
	public void XXP_BACCARAT_PairResult_R2C_1(IMessage msg)
	{
		procScript.AddProc("Proc_PairResult", msg);
		procScript.AddProc("Proc_RewardPairPots", msg);
	}

    public void XXP_BACCARAT_StateInitialMore_R2C_1(IMessage msg)
    {
        PacketReceiveLabel.text = msg.GetName();

        procScript.AddProc("Proc_StateInitialMore", msg);
    }
    //first packet
    public void XXP_BACCARAT_StateBetStart_R2C_1(IMessage msg)
    {
        // The hand number is stored on arrival, before the proc runs, so gift logs of the new hand
        // carry it even while earlier procs play.
        PacketReceiveLabel.text = msg.GetName();
        
        XXP_BACCARAT_StateBetStart_R2C_1 m = (XXP_BACCARAT_StateBetStart_R2C_1)msg;
        roomInfo.handNo = m.handNo;
		giftLog.handNo = m.handNo;
        
        TryRefreshProfile();
        
        procScript.AddProc("Proc_StateBetStart", msg);
    }
	
    /// <summary>
    /// Server says betting has ended.
    /// </summary>
    public void XXP_BACCARAT_StateBetEnd_R2C_1(IMessage msg)
    {
        PacketReceiveLabel.text = msg.GetName();
		// Checked before acting, because the betting proc may still be waiting in the queue.
		bool bProcPending = procScript.IsProcPending( "Proc_StateBetStart" );
        // Nothing running and no betting proc queued: the packet is ignored.
        if (String.IsNullOrEmpty(procScript.CurrentProcName()) == true && bProcPending == false)
        {
            return;
        }
        // The betting proc is running: its UI is hidden, the proc is stopped and the queue
        // released without sending bet-end.
        if (procScript.CurrentProcName() == "Proc_StateBetStart")
        {
            baccaratBettingTimer.gameObject.SetActive(false);
            baccaratWaitForCardDrawing.gameObject.SetActive(true);

            tableBetButtons.SetActive(false);
            DisplayTableBettingMode(false);
            procScript.StopCurrentProc();
            procScript.DoneProc();
        }
        else
        {
            // A betting proc is queued behind another proc: the client drops the lobby connection
            // and reconnects, and waitForRoomInfo blocks sends until a new snapshot rebuilds the
            // table.
            DebugLog.Print("XXP_BACCARAT_StateBetEnd_R2C_1 Disconnect");
			PopupManager.instance.ShowLoading(true);
            NetController.Instance.DisconnectLobby();
            waitForRoomInfo = true;
			LobbyNetworkController.ConnectLobby();
        }
    }

    /// <summary>
    /// Queues the whole end of hand: result effects, settlement, card clearing, money check,
    /// cleanup, maintenance check and all-in check, in that order.
    /// </summary>
    public void XXP_BACCARAT_StateFinish_R2C_1(IMessage msg)
    {
        PacketReceiveLabel.text = msg.GetName();
        // From now on bet, squeeze and leader packets are buffered until the next betting proc.
        bStateFinish = true;

        // Proc_DisplayWinEffect runs first so the rebet amounts are saved before any pot moves.
        procScript.AddProc("Proc_DisplayWinEffect", msg);
        procScript.AddProc("Proc_StateFinish", msg);
        procScript.AddProc("Proc_ClearCards", null);
        procScript.AddProc("Proc_DebugSend", null);
        procScript.AddProc("Proc_CleanUpTable", null);
        procScript.AddProc("Proc_CheckMaintenance", null);
        procScript.AddProc("Proc_CheckAllinpopup", null);
    }

    /// <summary>
    /// Moves a squeeze crown to a new user.
    /// </summary>
    public void XXP_BACCARAT_Squeeze_Player_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_Squeeze_Player_R2C_1 m = (XXP_BACCARAT_Squeeze_Player_R2C_1)msg;

        // Buffered during settlement and replayed when betting starts.
        if (bStateFinish == true)
        {
            bettingPacketList.Add(msg);
            return;
        }
        BaccaratPlayer player = null;
        if (m.isPlayer == true) // player
        {
            // The old holder's crown comes off before the new holder gets crown 1 (player) or 2
            // (banker). A new number of 0 leaves nobody crowned.
            if (roomInfo.playerSqueezeSNO != 0)
            {
                player = GetBaccaratPlayer(roomInfo.playerSqueezeSNO);
                if (player != null)
                {
                    player.playerUI.ShowCrown(false, 0);
                }
            }
            roomInfo.playerSqueezeSNO = m.sno;
            if (roomInfo.playerSqueezeSNO != 0)
            {
                player = GetBaccaratPlayer(roomInfo.playerSqueezeSNO);
                if (player != null)
                {
                    player.playerUI.ShowCrown(true, 1);
                }
            }
        }
        else // banker
        {
            if (roomInfo.bankerSqueezeSNO != 0)
            {
                player = GetBaccaratPlayer(roomInfo.bankerSqueezeSNO);
                if (player != null)
                {
                    player.playerUI.ShowCrown(false, 0);
                }
            }
            roomInfo.bankerSqueezeSNO = m.sno;
            if (roomInfo.bankerSqueezeSNO != 0)
            {
                player = GetBaccaratPlayer(roomInfo.bankerSqueezeSNO);
                if (player != null)
                {
                    player.playerUI.ShowCrown(true, 2);
                }
            }
        }
    }

    /// <summary>
    /// Handles a player's connection state.
    /// </summary>
    public void XXP_BACCARAT_Player_State_Change_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_Player_State_Change_R2C_1 m = (XXP_BACCARAT_Player_State_Change_R2C_1)msg;

        BaccaratPlayer player = GetBaccaratPlayer(m.sno);
        if (player == null)
        {
            DebugLog.Warning("XXP_BACCARAT_Player_State_Change_R2C_1 player sno " + m.sno + " is null");
            return;
        }

        // State 0 removes the player, 1 grays them out as disconnected, and 2 restores them.
        if (m.state == 0)
        {
            DelPlayer(m.sno);
            UpdateEmptySeatPlayer();
        }
        else if (m.state == 1)
        {
            player._myPlayerInfo.info.state = m.state;
            player.playerUI.ConvertGrayscale();
            player.playerUI.DisplayDisconnect(true);
        }
        else if (m.state == 2)
        {
            player._myPlayerInfo.info.state = m.state;
            player.playerUI.RestoreGrayscale();
            player.playerUI.DisplayDisconnect(false);
        }
    }

    /// <summary>
    /// Replaces my local money with the server's figure after a mismatch report.
    /// </summary>
    public void XXP_BACCARAT_DEBUG_Error_Money_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_DEBUG_Error_Money_R2C_1 m = (XXP_BACCARAT_DEBUG_Error_Money_R2C_1)msg;

        _BACCARAT_PLAYERINFO info = GetMyPlayerInfo();
        if (info == null)
        {
            DebugLog.Error("XXP_BACCARAT_DEBUG_Error_Money_R2C_1 : myPlayerInfo null");
            return;
        }

        SetPlayerMoney(_sno, m.servermoney);

        DebugLog.Error("XXP_BACCARAT_DEBUG_Error_Money_R2C_1, client money = " + m.clientmoney + ", serverMoney = " + m.servermoney);
    }
    /// <summary>
    /// Applies one bet from any player.
    /// </summary>
    public void XXP_BACCARAT_Bet_R2C_1(IMessage msg)
    {
        // Buffered during settlement and replayed when betting starts.
        if (bStateFinish == true)
        {
            bettingPacketList.Add(msg);
            return;
        }
            
        XXP_BACCARAT_Bet_R2C_1 m = (XXP_BACCARAT_Bet_R2C_1)msg;
        BaccaratPlayer leader = GetBettingLeader();
        bool bIsLeader = false;
        BaccaratPlayer player = GetBaccaratPlayer(m.sno);
        if (player == null)
        {
            DebugLog.Error("Bet player not Found sno = " + m.sno);
            OutputLogPlayerList();
            return;
        }
        // Compared by user number against the current betting leader.
        if (leader != null && player._myPlayerInfo.info.sno == leader._myPlayerInfo.info.sno)
        {
            bIsLeader = true;
        }
        // The pot info entry uses the player's winBet.potNo; the on-screen slot comes from
        // GetPotNo, which allocates one on the first bet to a side.
        AddMoneyToPotInfo(m.side, player.GetPotInfoIndex(), m.money);

        // Animates the chips into the player's slot on that side.
        player.Bet(m.side, player.GetPotNo(m.side), m.money);
        // The leader badge appears the first time the leader bets on side 0, 1 or 2; pair sides do
        // not count.
        if (bIsLeader == true && 0 <= m.side && m.side <= 2 && baccaratBettingTimer.IsBettingLeaderOn() == false)
        {
            baccaratBettingTimer.ShowBettingLeader(true);
        }
        // Every bet raises the side total; my own bets also raise my amount and refresh my chip
        // buttons.
        PotSign potsign = GetPotSign(m.side);
        potsign.AddTotalMoney(m.money);
        if (IsMySNo(m.sno))
        {
			potsign.AddMyMoney(m.money);
            baccaratBetting.UpdateBettingCoins();
            baccaratBetting.UpdateBetButtons();
        }
    }

	/// <summary>
	/// Applies a player's rebet across all five sides.
	/// </summary>
	public void XXP_BACCARAT_ReBet_R2C_1(IMessage msg)
	{
		if (bStateFinish == true)
		{
			bettingPacketList.Add(msg);
			return;
		}
		
		XXP_BACCARAT_ReBet_R2C_1 m = (XXP_BACCARAT_ReBet_R2C_1)msg;
		BaccaratPlayer player = GetBaccaratPlayer(m.sno);
		if (player == null)
		{
			DebugLog.Error("Rebet player not Found sno = " + m.sno);
			return;
		}
		
		BaccaratPlayer leader = GetBettingLeader();
		bool bIsLeader = false;
		if (leader != null && player._myPlayerInfo.info.sno == leader._myPlayerInfo.info.sno)
		{
			bIsLeader = true;
		}
		
		for ( int i = 0; i < BACCARAT_POT_COUNT; ++i )
		{
			long money = m.reBet[ i ];
			
			// Sides under 100 are skipped, so they get no slot and no sign change.
			if ( money < 100 )
			{
				continue;
			}
			
			// Each side then follows the same steps as a single bet.
			AddMoneyToPotInfo( i, player.GetPotInfoIndex(), money );
			player.Bet( i, player.GetPotNo( i ), money );
			
			if ( bIsLeader == true && i >= 0 && i <= 2 && money >= 100 && baccaratBettingTimer.IsBettingLeaderOn() == false)
			{
				baccaratBettingTimer.ShowBettingLeader( true );
			}
			
			PotSign potsign = GetPotSign( i );
			potsign.AddTotalMoney( money );
			
			if (IsMySNo(m.sno))
			{
				potsign.AddMyMoney(money);
			}
		}
		
		// My chip buttons refresh once after all sides.
		if (IsMySNo(m.sno))
		{
			baccaratBetting.UpdateBettingCoins();
			baccaratBetting.UpdateBetButtons();
		}
		
	}

    /// <summary>
    /// Removes all of a player's bets.
    /// </summary>
    public void XXP_BACCARAT_ClearBet_R2C_1(IMessage msg)
    {
        if (bStateFinish == true)
        {
            bettingPacketList.Add(msg);
            return;
        }

        XXP_BACCARAT_ClearBet_R2C_1 m = (XXP_BACCARAT_ClearBet_R2C_1)msg;
        bool isMySNo = IsMySNo(m.sno);
        long clearMoney = 0;
        BaccaratPlayer player = GetBaccaratPlayer(m.sno);
        if (player == null)
        {
            DebugLog.Error("Clearbet player not Found sno = " + m.sno);
            return;
        }
        int potInfoIndex = player.GetPotInfoIndex();
        // Each side's amount is saved and its entry zeroed before the total is checked.
        for (int side = 0; side < 5; ++side)
        {
            long potMoney = GetPotMoneyFromPotInfo(side, potInfoIndex);
            clearMoney += potMoney;
            tempPotMoneyArray[side] = potMoney;
            SetMoneyToPotInfo(side, potInfoIndex, 0);
        }
        // Below 100 in total, the entries stay zeroed but nothing else changes.
        if (clearMoney < 100)
        {
            DebugLog.Error("Clear bet without money");
            return;
        }
        // The player's view takes back the whole amount at once.
        player.ClearBet(clearMoney);

        // The leader badge hides when the leader clears their bets.
        if (GetBettingLeader() != null && player._myPlayerInfo.info.sno == GetBettingLeader()._myPlayerInfo.info.sno && baccaratBettingTimer.IsBettingLeaderOn() == true)
        {
            baccaratBettingTimer.ShowBettingLeader(false);
        }
        // Each sign loses that side's amount; my amount is set to 0 when the bets were mine.
        for (int side = 0; side < 5; ++side)
        {
            PotSign potsign = GetPotSign(side);
            potsign.AddTotalMoney(-tempPotMoneyArray[side]);

            if (isMySNo)
            {
                potsign.SetMyMoney(0);
            }
        }
        if (isMySNo)
        {
            baccaratBetting.UpdateBettingCoins();
            baccaratBetting.UpdateBetButtons();
        }
    }
    /// <summary>
    /// Scratch buffer for ClearBet, overwritten on each call.
    /// </summary>
    private long[] tempPotMoneyArray = new long[5];
    /// <summary>
    /// My bet was refused: shows the error, then resyncs my pots, signs and money with the server's
    /// figures.
    /// </summary>
    public void XXP_BACCARAT_BetFail_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_BetFail_R2C_1 m = (XXP_BACCARAT_BetFail_R2C_1)msg;

        // One error code shows the not-bet-time text; every other code shows the generic failure
        // text.
        if (m.errorCode == 0x11005002)
        {
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("BACCARAT_NOTBETTIME"), m.errorCode);
        }
        else
        {
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("BACCARAT_BETFAIL"), m.errorCode);
        }

        for (int side = 0; side < 5; ++side)
        {
            DebugLog.Warning("myPotMoney" + side + " = " + m.myPotMoney[side]);
            DebugLog.Warning("totalPotMoney" + side + " = " + m.totalPotMoney[side]);
        }


        BaccaratPlayer player = GetMyBaccaratPlayer();
        if (player == null)
        {
            DebugLog.Error("myPlayer is null in XXP_BACCARAT_BetFail_R2C_1");
            return;
        }
        player.StopShooting(); // 자신이 쏘고 있는 칩만 정지 
        player.DeleteMovingChips(); // 진행중인 chip을 끝낸다.
		DebugLog.Print ("DeleteMovingChips End");
        int potInfoIndex = player.GetPotInfoIndex();

        for (int side = 0; side < 5; ++side)
        {
            long potMoney = 0;
            // Each side's pot is redrawn from the server's amount for me.
            if (potInfoIndex == -1)
            {
                DebugLog.Warning("No pot in XXP_BACCARAT_BetFail_R2C_1 side = " + side + " maybe never bet before pot");
            }
            else
            {
                potMoney = m.myPotMoney[side];
                SetMoneyToPotInfo(side, potInfoIndex, potMoney);
                int potNo = player.GetPotNo(side);
                BaccaratPot pot = GetBaccaratPot(side, potNo);
                pot.Clear();
                pot.SetMoney(potMoney);
                // Amounts under 100 free the slot, the same threshold used everywhere else.
                if (potMoney < 100)
                {
                    ClearPotNo(player._myPlayerInfo.info.sno, side, potNo);
                }

            }

            PotSign potsign = GetPotSign(side);
            // Side totals come straight from the server.
            potsign.SetTotalMoney(m.totalPotMoney[side]);
            potsign.SetMyMoney(potMoney);
        }
        // Pocket money also comes from the server before the view is rebound.
        player._myPlayerInfo.info.money = m.myPocketMoney;

        player.SetPlayer(player._myPlayerInfo);
        player.UpdatePlayerBetInfo();
        player.playerUI.DisplayPlayerBetInfo(player);

        SetActiveTableBetButtons(false);
        DisplayTableBettingMode(false);
        baccaratBetting.UpdateBettingCoins();
		baccaratBetting.UpdateBetButtons();

        // Tells the server the client has reset its bets after the resync.
        XXP_BACCARAT_BetReSet_C2R_1 betReset = new XXP_BACCARAT_BetReSet_C2R_1();
        SendXRO(betReset);
    }

    /// <summary>
    /// Queues the shuffle behind any proc still running.
    /// </summary>
    public void XXP_BACCARAT_Shuffle_R2C_1(IMessage msg)
    {

        PacketReceiveLabel.text = msg.GetName();

        procScript.AddProc("Proc_Shuffling", msg);

    }

    /// <summary>
    /// A successful stand-up moves the player's view to the new standing number.
    /// </summary>
    public void XXP_BACCARAT_StandUp_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_StandUp_R2C_1 m = (XXP_BACCARAT_StandUp_R2C_1)msg;
        if (m.result != 0)
            return;

        BaccaratPlayer player = GetBaccaratPlayer(m.sno);
        // The move is applied before the leader display updates, so it shows the new seat.
        MovePlayerSeat(player, m.sitNo);

        if (m.sno == GetBettingLeaderSno())
        {
            baccaratBettingTimer.UpdateBettingLeader();
        }
    }

    /// <summary>
    /// Handles a sit-down, which may also mean leaving to observe.
    /// </summary>
    public void XXP_BACCARAT_SitDown_R2C_1(IMessage msg)
    {
		BaccaratTable instance = Instance;
		
        XXP_BACCARAT_SitDown_R2C_1 m = (XXP_BACCARAT_SitDown_R2C_1)msg;
        if (m.result != 0)
        {
            DebugLog.Warning("XXP_BACCARAT_SitDown_R2C_1 failed result = 0x" + m.result.ToString("X") + " sno = " + m.userInfo.sno + " sitNo = " + m.userInfo.sitNo + " Nick = " + m.userInfo.nick);
			
            return;
        }

        // Seat number -1 means the user became an observer: their view and bets are removed.
        if (m.userInfo.sitNo == -1)
        {
            DelPlayer(m.userInfo.sno);
			
			// For me, the new info makes AmIObserver true.
			if (instance.IsMySNo(m.userInfo.sno))
				roomInfo.myPlayerInfo = m.userInfo;
			
            UpdateEmptySeatPlayer();
            Speaker.instance.Play(SoundTag.baccarat_stand);
            if (m.userInfo.sno == GetBettingLeaderSno())
            {
                baccaratBettingTimer.UpdateBettingLeader();
            }
            return;
        }

        // A user not yet among the players gets a new entry with no winning bet and the server's
        // pot info index.
        _BACCARAT_PLAYERINFO playerInfo = GetPlayerInfo(m.userInfo.sno);
        if (playerInfo == null)//브로드캐스팅일 경우 처리해줘야함.
        {
            playerInfo = new _BACCARAT_PLAYERINFO();
            playerInfo.info = m.userInfo;
            playerInfo.winBet.side = -1;
            playerInfo.winBet.potNo = m.potNo;
			roomInfo.players.Add(playerInfo);

			AddPlayer(playerInfo);
            Speaker.instance.Play(SoundTag.baccarat_sit);
			if (IsMySNo(m.userInfo.sno))
				ClearMyObserverData();
        }
        else
        {
            // A known user is moved from their current view to the new seat.
            BaccaratPlayer player = GetBaccaratPlayerBySitNo(playerInfo.info.sitNo);
            MovePlayerSeat(player, m.userInfo.sitNo);
            Speaker.instance.Play(SoundTag.baccarat_sit);
        }

        if (m.userInfo.sno == GetBettingLeaderSno())
        {
            baccaratBettingTimer.UpdateBettingLeader();
        }
    }

    
    /// <summary>
    /// Handles the answer to my request to move from observer to standing.
    /// </summary>
    public void XXP_BACCARAT_StanderJoin_R2C_1(IMessage msg)
    {
		XXP_BACCARAT_StanderJoin_R2C_1 message = (XXP_BACCARAT_StanderJoin_R2C_1)msg;

        if (message.result != 0)
        {
            PopupManager.instance.OpenErrorPopup("standing sit down fail", message.result);
            return;
        }

		_BACCARAT_PLAYERINFO playerInfo = new _BACCARAT_PLAYERINFO();
		// My observer info becomes my player entry, with the standing seat and pot info index from
		// the answer.
		playerInfo.info = roomInfo.myPlayerInfo;
        playerInfo.info.sitNo = message.sitNo;
        playerInfo.winBet.side = -1;
		playerInfo.winBet.potNo = message.potNo;
		roomInfo.players.Add(playerInfo);

        AddPlayer(playerInfo);
    }

    /// <summary>
    /// Reply to the all-in product request.
    /// </summary>
    public void XXP_CASINO_GetPurchaseProductID_L2C_1(IMessage msg)
    {
		XXP_CASINO_GetPurchaseProductID_L2C_1 m = (XXP_CASINO_GetPurchaseProductID_L2C_1)msg;

		// Only the type sent by Proc_CheckAllinpopup opens the all-in popup; other replies only
		// hide loading.
		if (m.type == 0xF001)
		{
			var popup = (AllinPopup)PopupManager.instance.OpenPopup(PopupType.AllinPopup);

			// An empty product id closes the popup again.
			if (m.productid.Equals(string.Empty) == true)
			{
				DebugLog.Error("Baccarat.XXP_CASINO_GetPurchaseProductID_L2C_1 productid is empty:"+m.productid);
				PopupManager.instance.ShowLoading(false);
				popup.OnClose();
				return;
			}
			else
			{
				DebugLog.Print("Allinpopup ProductID : " + m.productid);
				GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.AllinPopup;
				popup.SetCashItem(m.productid);
			}
		}

		PopupManager.instance.ShowLoading(false);
    }

    /// <summary>
    /// Adds a money change to the player's stored money.
    /// </summary>
    public void XXP_BACCARAT_Change_Amount_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_Change_Amount_R2C_1 m2 = (XXP_BACCARAT_Change_Amount_R2C_1)msg;

        _BACCARAT_PLAYERINFO playerInfo = GetPlayerInfo(m2.sno);
        if (playerInfo == null)
            return;

        SetPlayerMoney(m2.sno, playerInfo.info.money + m2.amountMoney);
        if (IsMySNo(m2.sno))
        {
            // My chip buttons refresh only while betting mode is on.
            if (inGameMenu._bBetOn)
            {
                baccaratBetting.UpdateBettingCoins();
                baccaratBetting.UpdateBetButtons();
            }
        }
    }

    /// <summary>
    /// Overwrites a player's money with the server value; unknown users are ignored.
    /// </summary>
    public void XXP_BACCARAT_Update_UserInfo_R2C_1(IMessage msg)
    {
        XXP_BACCARAT_Update_UserInfo_R2C_1 m = (XXP_BACCARAT_Update_UserInfo_R2C_1)msg;

        _BACCARAT_PLAYERINFO info = GetPlayerInfo(m.userInfo.sno);
        if (info == null)
            return;

        SetPlayerMoney(m.userInfo.sno, m.userInfo.money);
    }

    /// <summary>
    /// Switches the betting leader.
    /// </summary>
    public void XXP_BACCARAT_Change_Betting_Leader_R2C_1(IMessage msg)
	{
		XXP_BACCARAT_Change_Betting_Leader_R2C_1 m = (XXP_BACCARAT_Change_Betting_Leader_R2C_1)msg;

		if ( bStateFinish == true )
		{
			bettingPacketList.Add( msg );
			return;
		}

		// The old leader's chip glow is switched off on every side where they hold a pot.
		ulong oldSno = GetBettingLeaderSno();
		if ( oldSno != 0 && GetBaccaratPlayer( oldSno ) != null )
		{
            for (int i = 0; i < BACCARAT_POT_COUNT; ++i)
            {
                if (potNoMap[i].ContainsKey(oldSno))
                {
                    int potNo = potNoMap[i][oldSno];
                    var pot = GetBaccaratPot(i, potNo);
                    pot.ActivateChipEffect(false);
                }
            }
		}

        // The photo URL is filled from the local cache before storing.
        m.bettingLeaderInfo.photoUrl = GetPhotoUrl(m.bettingLeaderInfo.sno);
        roomInfo.roomInfo.bettingLeader = m.bettingLeaderInfo;

		// Checks the backing field first, so a missing or hidden timer is not created just to
		// refresh it.
		if (_baccaratBettingTimer == null || baccaratBettingTimer.gameObject.activeSelf == false)
			return;
		
		baccaratBettingTimer.UpdateBettingLeader();
	}

    /// <summary>
    /// Shows the logo, starts league UI and builds the table from saved join answers, or from a
    /// local test room when there are none.
    /// </summary>
    void Start()
    {
        if (GlobalLogo != null)
        {
            GlobalLogo.SetActive(true);
        }

		RegisterTimerBaccaratLeague();

        // Each saved join bundle is replayed through the join handler, then the list is emptied.
        if (GlobalData.RestoreJoinRoomList.Count != 0)
        {
			_sno = (ulong)GlobalData.UserNo;

			foreach (IMessage[] messages in GlobalData.RestoreJoinRoomList)
			{
				exe_XR_Ans_JoinRoom_R2C_1(messages);
			}
			GlobalData.RestoreJoinRoomList.Clear();
		}
		else
		{
			// The test room also sets my user number to 1 and installs test stakes.
			ProcessRoomInfo(MakeTestRoomInfo());
		}
		
        // Marks the baccarat stage as current.
        Casino.OnChangeStage(Casino.STAGE.BaccaratGame);
		if (NetController.Instance != null)
		{
			// Held messages are flushed only after the table is built, so their handlers see a
			// ready room.
			NetController.Instance.FlushPendingMessage();
		}
    }

    /// <summary>
    /// Passes the reward packet to the free-video helper.
    /// </summary>
    public void XXP_CASINO_GetFreeVideoReward_L2C_1(IMessage message)
    {
		FreeVideoProc.instance.XXP_CASINO_GetFreeVideoReward_L2C_1 (message);
    }

	/// <summary>
	/// Updates my league rank with the same key rules as RegisterTimerBaccaratLeague; rank 0 leaves
	/// the text unchanged.
	/// </summary>
	public void XXP_BACCARAT_BaccaratLeagueRanking_L2C_1(IMessage message)
	{
		XXP_BACCARAT_BaccaratLeagueRanking_L2C_1 m = (XXP_BACCARAT_BaccaratLeagueRanking_L2C_1)message;

		BaccaratLeagueManager._currentMyRanking = m.ranking;
		if (BaccaratLeagueManager._currentMyRanking != 0)
		{
			if (BaccaratLeagueManager._currentMyRanking < 4)
				_seasonMyRankTxt.text = String.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_1" + (BaccaratLeagueManager._currentMyRanking + 1).ToString() ), BaccaratLeagueManager._currentMyRanking.ToString());
			else
				_seasonMyRankTxt.text = String.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_15"), BaccaratLeagueManager._currentMyRanking.ToString());
		}
	}

	/// <summary>
	/// Simulates going to the background.
	/// </summary>
	public void TestPause()
	{
		OnApplicationPause(true);
	}

	/// <summary>
	/// Simulates returning and reconnects to the lobby.
	/// </summary>
	public void TestUnpause()
	{
		OnApplicationPause(false);
		LobbyNetworkController.ConnectLobby();
	}
	
	/// <summary>
	/// Pausing blocks requests until the next room snapshot; unpausing does not clear the flag.
	/// </summary>
	public override void OnApplicationPause(bool isPaused)
	{
		DebugLog.Print( "MBaccaratTable : OnApplicationPause=>" + isPaused );
		base.OnApplicationPause(isPaused);
		if (isPaused == true)
		{
            waitForRoomInfo = true;
		}
	}

    /// <summary>
    /// Restores lobby music and loads the scene the user came from.
    /// </summary>
    void BackToLobby()
    {
        DebugLog.Print("[BaccaratTable] BackToLobby");
        Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);
        GlobalData.JoinRoomData = null;

        // Tables entered from the table list return to the baccarat lobby; all others return to
        // the main lobby.
        if (GlobalData.IsBaccaratFromTableList)
            SystemScript.LoadLevel(SceneType.BaccaratLobby, string.Empty, false);
        else
            SystemScript.LoadLevel(SceneType.Lobby, string.Empty, false);
    }

    /// <summary>
    /// Runs the base handling, then treats one failure code as fatal.
    /// </summary>
    public override void OnServerError(IMessage message)
    {
        base.OnServerError(message);

        XXP_COMM_FailToC failMsg = (XXP_COMM_FailToC)message;
        // That code shows the server's message and returns to the lobby when the popup closes.
        if (failMsg.nFailCode == 0x10000011)
        {
            PopupManager.instance.ShowLoading(false);
            PopupManager.instance.OpenErrorPopup(failMsg.strMessage, (int)failMsg.nFailCode, BackToLobby);
        }
    }

    /// <summary>
    /// Test hook: makes me the betting leader at ratio 99 and delivers the change packet to its
    /// handler.
    /// </summary>
    public void TestBettingLeader()
	{
		XXP_BACCARAT_Change_Betting_Leader_R2C_1 testMsg = new XXP_BACCARAT_Change_Betting_Leader_R2C_1();

		BaccaratPlayer myPlayer = GetMyBaccaratPlayer();

		testMsg.bettingLeaderInfo.sno = myPlayer._myPlayerInfo.info.sno;
		testMsg.bettingLeaderInfo.nick = myPlayer._myPlayerInfo.info.nick;
		testMsg.bettingLeaderInfo.ratio = 99;
		roomInfo.roomInfo.bettingLeader = testMsg.bettingLeaderInfo;

		SendMessage(testMsg.GetName(), testMsg);
    }

    /// <summary>
    /// Builds a local room with four players, empty pots and rebets, and test stakes.
    /// </summary>
    private _BACCARAT_JOINROOMINFO MakeTestRoomInfo()
    {
        _sno = 1;

        _BACCARAT_JOINROOMINFO info = new _BACCARAT_JOINROOMINFO();

        // Size 50 matches the starting MAX_PLAYER.
        info.roomInfo.size = 50;
        info.roomInfo.current = 4;

        info.rebetMoney = new List<long>();
        for (int i = 0; i < 5; ++i)
        {
            info.rebetMoney.Add(0);
        }

        // Each side gets MAX_PLAYER zero entries, the layout ClearPotInfo also produces.
        for (int i = 0; i < 5; ++i)
        {
            _BACCARAT_POTINFO potInfo = new _BACCARAT_POTINFO();

            for (int j = 0; j < MAX_PLAYER; ++j)
            {
                potInfo.potInfo.Add(0);
            }
            info.potInfo.potList.Add(potInfo);
        }


        info.remainCard = 100;
        info.totalCount = 380;
        info.state = 0;
        info.roomInfo.roomNo = 23459782123;


        _BACCARAT_PLAYERINFO playerInfo;
        _BACCARAT_USERINFO playerUserInfo;
        _BACCARAT_WIN_BET playerWinBet;

        playerInfo = new _BACCARAT_PLAYERINFO();
        playerUserInfo = playerInfo.info;
        playerWinBet = playerInfo.winBet;
        playerUserInfo.money = 5422230000000;
        playerUserInfo.nick = "test01";
        playerUserInfo.sitNo = 3;
        playerUserInfo.sno = 1;
        playerWinBet.potNo = 0;
        info.players.Add(playerInfo);

        playerInfo = new _BACCARAT_PLAYERINFO();
        playerUserInfo = playerInfo.info;
        playerWinBet = playerInfo.winBet;
        playerUserInfo.money = 1797860230000;
        playerUserInfo.nick = "test02";
        playerUserInfo.sitNo = 8;
        playerUserInfo.sno = 2;
        playerWinBet.potNo = 1;
        info.players.Add(playerInfo);

        playerInfo = new _BACCARAT_PLAYERINFO();
        playerUserInfo = playerInfo.info;
        playerWinBet = playerInfo.winBet;
        playerUserInfo.money = 896730000;
        playerUserInfo.nick = "test03";
        playerUserInfo.sitNo = 40;
        playerUserInfo.sno = 3;
        playerWinBet.potNo = 2;
        info.players.Add(playerInfo);

        playerInfo = new _BACCARAT_PLAYERINFO();
        playerUserInfo = playerInfo.info;
        playerWinBet = playerInfo.winBet;
        playerUserInfo.money = 896730000;
        playerUserInfo.nick = "test04";
        playerUserInfo.sitNo = 6;
        playerUserInfo.sno = 4;
        playerWinBet.potNo = 3;
        info.players.Add(playerInfo);


        GlobalData.IsBaccaratOnVIPRoom = false;

        GlobalData.BaccaratNormalStakeInfo = new _BACCARAT_STAKE_INFO();
        GlobalData.BaccaratNormalStakeInfo.minBet = 10000;
        GlobalData.BaccaratNormalStakeInfo.maxBet = 10000000;
        stakeInfo = GlobalData.BaccaratNormalStakeInfo;
        // Chip values are 10000 × 10^i for i from 0 to 5, i.e. 10000 up to 1000000000.
        for (int i = 0; i < 6; ++i)
        {
            long chip = 10000;
            stakeInfo.betChips.Add((long)(chip * System.Math.Pow(10, i)));
        }

        return info;
    }

    /// <summary>
    /// Test hook: full rebuild-style clear.
    /// </summary>
    public void TestClear()
    {
        ClearTable(true);
    }
    /// <summary>
    /// Test hook: adds a tie to the score display.
    /// </summary>
    public void TestAddScore()
    {
        _BACCARAT_RESULT result = new _BACCARAT_RESULT();
        result.winner = 1;
        inGameMenu.AddScore(result);
        inGameMenu.ResetNormalizedPosition();
    }
    /// <summary>
    /// Test hook: user 4, in seat 6 in the test room, leaves.
    /// </summary>
    public void TestDelPlayerSeat()
    {
        DebugLog.Print("TestDelPlayerSeat()");

        XR_Event_UserLeaveRoom_R2C_1 user = new XR_Event_UserLeaveRoom_R2C_1();
        user.userInfo.userNo = 4;

        XR_Event_UserLeaveRoom_R2C_1[] test = new XR_Event_UserLeaveRoom_R2C_1[1];
        test[0] = user;

        exe_XR_Event_UserLeaveRoom_R2C_1(test);
    }

    /// <summary>
    /// Test hook: user 3, standing at 40 in the test room, leaves.
    /// </summary>
    public void TestDelPlayerStanding()
    {
        DebugLog.Print("TestDelPlayerStanding()");

        XR_Event_UserLeaveRoom_R2C_1 user = new XR_Event_UserLeaveRoom_R2C_1();
        user.userInfo.userNo = 3;

        XR_Event_UserLeaveRoom_R2C_1[] test = new XR_Event_UserLeaveRoom_R2C_1[1];
        test[0] = user;

        exe_XR_Event_UserLeaveRoom_R2C_1(test);
    }

    /// <summary>
    /// Test hook: a betting round with full time left, so the start animation plays.
    /// </summary>
    public void TestBettingStart()
    {
        XXP_BACCARAT_StateBetStart_R2C_1 m = new XXP_BACCARAT_StateBetStart_R2C_1();
        m.remainTime = 15;
        m.totalTime = 15;

        XXP_BACCARAT_StateBetStart_R2C_1(m);
    }
    /// <summary>
    /// Test hook: user 1 bets 10000 on side 0.
    /// </summary>
    public void TestBet1()
    {
        XXP_BACCARAT_Bet_R2C_1 m = new XXP_BACCARAT_Bet_R2C_1();
        m.sno = 1;
        m.side = 0;
        m.money = 10000;
        XXP_BACCARAT_Bet_R2C_1(m);
    }

    /// <summary>
    /// Test hook: user 1 rebets on sides 0, 1 and 4; sides 2 and 3 stay at 0 and are skipped.
    /// </summary>
    public void TestRebet1_New()
    {
        XXP_BACCARAT_ReBet_R2C_1 m = new XXP_BACCARAT_ReBet_R2C_1();
        m.sno = 1;
        for (int i = 0; i < 5; ++i)
            m.reBet.Add(0);
        m.reBet[0] = 99990000;
        m.reBet[1] = 999990000;
        m.reBet[4] = 9587340000;
        XXP_BACCARAT_ReBet_R2C_1(m);
    }

    /// <summary>
    /// Test hook: user 1 clears all bets.
    /// </summary>
    public void TestClearBet()
    {
        XXP_BACCARAT_ClearBet_R2C_1 m = new XXP_BACCARAT_ClearBet_R2C_1();
        m.sno = 1;
        XXP_BACCARAT_ClearBet_R2C_1(m);
    }
    /// <summary>
    /// Test hook: puts an amount on the first pot of side 0.
    /// </summary>
    public void TestSetPotMoney()
    {
        BaccaratPot potForDebug = GetBaccaratPot(0, 0);

        potForDebug.SetMoney(12345678800);
    }
    /// <summary>
    /// Test hook: a shuffle with cut count 8 and a burning card of rank 8 - 2 = 6.
    /// </summary>
    public void TestShuffle()
    {
        XXP_BACCARAT_Shuffle_R2C_1 m = new XXP_BACCARAT_Shuffle_R2C_1();
        m.cutCardCount = 8;
        m.totalCount = 100;
        m.burningCard = new _BACCARAT_CARD();
        m.burningCard.rank = m.cutCardCount - 2;
        m.burningCard.suit = 1;
        XXP_BACCARAT_Shuffle_R2C_1(m);
    }
    /// <summary>
    /// Test hook: moves me, user 1, from seat 3 to standing number 10.
    /// </summary>
    public void TestMySeatToStanding()
    {
        XXP_BACCARAT_StandUp_R2C_1 m = new XXP_BACCARAT_StandUp_R2C_1();
        m.result = 0;
        m.sitNo = 10;
        m.sno = 1;
        XXP_BACCARAT_StandUp_R2C_1(m);
    }
    /// <summary>
    /// Test hook: seats me, user 1, at seat 3.
    /// </summary>
    public void TestMyStandingToSeat()
    {
        XXP_BACCARAT_SitDown_R2C_1 m = new XXP_BACCARAT_SitDown_R2C_1();
        m.result = 0;
        m.userInfo.money = 54222300;
        m.userInfo.nick = "test01";
        m.userInfo.sitNo = 3;
        m.userInfo.sno = 1;
        XXP_BACCARAT_SitDown_R2C_1(m);
    }
    /// <summary>
    /// Test hook: seats user 2 at seat 0.
    /// </summary>
    public void TestOtherStandingToSeat()
    {
        XXP_BACCARAT_SitDown_R2C_1 m = new XXP_BACCARAT_SitDown_R2C_1();
        m.result = 0;
        m.userInfo.money = 54222300;
        m.userInfo.nick = "test01";
        m.userInfo.sitNo = 0;
        m.userInfo.sno = 2;
        XXP_BACCARAT_SitDown_R2C_1(m);
    }
    /// <summary>
    /// Test hook: moves user 2 to standing number 12.
    /// </summary>
    public void TestOtherSeatToStanding()
    {
        XXP_BACCARAT_StandUp_R2C_1 m = new XXP_BACCARAT_StandUp_R2C_1();
        m.result = 0;
        m.sitNo = 12;
        m.sno = 2;
        XXP_BACCARAT_StandUp_R2C_1(m);
    }

    /// <summary>
    /// Test hook: a tie with pair 0, so both pair sides lose.
    /// </summary>
    public void TestFinish()
    {
        XXP_BACCARAT_StateFinish_R2C_1 m = new XXP_BACCARAT_StateFinish_R2C_1();
        m.result.winner = 1;
        m.result.pair = 0;
        XXP_BACCARAT_StateFinish_R2C_1(m);
    }
}
