/*
 * Drives one poker table on the client: server messages arrive through the OnMessage overloads and
 * the exe_ handlers, update a roster of Person objects keyed by sno, and become seat, card, chip
 * and menu changes. Server seat numbers (sitNo) are rotated into local seat indexes around
 * _zeroPosition, so once ArrangeSeats has run, the local player's own seat is local index 0. Many
 * handlers wrap their work in a task appended to a linked-list queue. Update runs only the head
 * task each frame, so a long step such as card dealing or the Showdown holds back later messages
 * until it removes itself. Named timers, per-room preferences and a list of pending requests with
 * a timeout are kept alongside, and every outgoing message travels inside a room-addressed send
 * envelope. After each hand, automatic rebuy and top-up decide whether to buy chips, sit the
 * player out or open the wallet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using UnityEngine;
using XDR;
using Text = UnityEngine.UI.Text;
using Logger = Flush.Components.Logger;

/// <summary>
/// Subclasses supply DistributeCards and the rank-text builders; message handling, the task queue,
/// timers and buy-in logic are shared here. Many methods dereference the SerializeField references
/// without checks, so those must be wired in the prefab.
/// </summary>
public abstract class PokerTable : MessageHandler
{
    /// <summary>
    /// Groups the widgets of one corner menu entry: a button, two alternative icons and a label.
    /// For the vibrate and sound entries, RefreshControl shows exactly one of the two icons to mark
    /// the current state, so both icon references and the text must be assigned.
    /// </summary>
    [Serializable]
    public class SystemUI
    {
        [SerializeField] protected UnityEngine.UI.Button _button;
        [SerializeField] protected UnityEngine.UI.Image _icon;
        [SerializeField] protected UnityEngine.UI.Image _icon1;
        [SerializeField] protected UnityEngine.UI.Text _text;
        public UnityEngine.UI.Button button { get { return _button; } }
        public UnityEngine.UI.Image sprite { get { return _icon; } }
        public UnityEngine.UI.Image sprite1 { get { return _icon1; } }
        public UnityEngine.UI.Text text { get { return _text; } }
        public Vector3 localPos { get { return _button.transform.localPosition; } }
        public bool activeSelf { get { return _button.gameObject.activeSelf; } }
        /// <summary>
        /// Skips the SetActive call when the GameObject already has the requested state.
        /// </summary>
        public void SetActive(bool val) { if (val != activeSelf) { _button.gameObject.SetActive(val); } }
        public void SetButtonActive(bool bActive)
        {
            // Disables only the Button component, not its GameObject, so the entry stays visible
            // but ignores taps. The half-alpha colours make the disabled state readable, and
            // re-enabling restores all three graphics to opaque white.
            _button.enabled = bActive;
            if (bActive)
            {
                _icon.color = Color.white;
                _icon1.color = Color.white;
                _text.color = Color.white;
            }
            else
            {
                _icon.color = new Color(1,1,1,0.5f);
                _icon1.color = new Color(1,1,1,0.5f);
                _text.color = new Color(1,1,1,0.5f);
            }
        }
        public void SetLocalPosition(Vector3 pos) { _button.transform.localPosition = pos; }
    }
    [SerializeField] protected int _type;
    [SerializeField] protected int _subtype;
    [SerializeField] protected Dealer _dealer;
    [SerializeField] protected Seat[] _seatPrefabs;
    [SerializeField] protected SeatLocater[] _seatLocaterPrefabs;
    [SerializeField] protected BorderLights[] _borderLightPrefabs;
    /// <summary>
    /// Assigned by AllocateSeats from one of _seatLocaterPrefabs; seats, seatCount and layouts all
    /// read through it, so it must exist before any seat lookup.
    /// </summary>
    [SerializeField] protected SeatLocater _seatLocater;
    [SerializeField] protected Transform _seatLocaterMover;
    [SerializeField] protected PokerPots _pots;
    [SerializeField] protected LowerControls _lowerControls;
    [SerializeField] protected Transform _board;
    protected long _roomNo;
    [SerializeField] protected int _seatSize;
    [SerializeField] protected FoldDialog _foldDialog;
    /// <summary>
    /// Stays 10 until OnRoomInfo copies the table stakes. The big blind is never stored; it is
    /// always computed as twice this value.
    /// </summary>
    long _smallBlind = 10L;
    long _minBuyin;
    long _maxBuyin;
    /// <summary>
    /// Round betting figures, written only by the NextPlayer handler and zeroed by NextRound.
    /// canCheck, canBet and canRaise read them to decide which actions the local player may take.
    /// </summary>
    protected long _roundMaxBet;
    protected long _callMoney;
    protected long _raiseMoney;
    protected long _totalPot;
    /// <summary>
    /// Filled lazily by the tab property from the spawner; stays null while there is no spawner.
    /// </summary>
    SingleTab _tab;
    [SerializeField] protected long _handNumber;
    [SerializeField] protected string _title;
    protected bool _hasTurn;
    [SerializeField] protected PokerConfig.Speed _speed;
    protected int _rule;
    [SerializeField] Person _self;
    [SerializeField] protected History _history;
    [SerializeField] protected BoxCollider _scrollCollider;
    [SerializeField] protected ChipMover _chipMover;
    protected PokerSpawner _spawner;

    public Text _tableStakeLabel;
    /// <summary>
    /// Shows or hides the stake label's parent. When showing, it rebuilds the text as the small
    /// blind, the big blind (twice the small blind) and the speed caption. For a small blind of 10
    /// on a Normal table, the amounts are 10 and 20, each formatted by Utility.MoneyToString,
    /// followed by the normal-speed caption. A missing label makes the call do nothing.
    /// </summary>
    public void ShowTableStakeState(bool bShow)
    {
        if (_tableStakeLabel != null)
        {
            if (_tableStakeLabel.transform.parent != null)
            {
                _tableStakeLabel.transform.parent.gameObject.SetActive(bShow);
            }

            if (bShow)
            {
                string quickStartTitleNormalTemplate = _speed == PokerConfig.Speed.Normal ? 
                    LanguagePack.GetMultiLingualText("POKER_LOBBY_QUICKSTART_SPEED_NORMAL") :
                    LanguagePack.GetMultiLingualText("POKER_LOBBY_QUICKSTART_SPEED_FAST");

                _tableStakeLabel.text = string.Format("<color=#ffcf69>{0}</color>",
                    Utility.MoneyToString(_smallBlind, true, M2S_OPT.SHOW_TENTH_PLACE) + "/" +
                    Utility.MoneyToString((_smallBlind * 2), true, M2S_OPT.SHOW_TENTH_PLACE) + ", " +
                    quickStartTitleNormalTemplate);
            }
        }
    }
    [SerializeField] protected SystemUI _stateUi;
    [SerializeField] protected SystemUI _exitUi;
    [SerializeField]    protected SystemUI _vibrateUI;
    [SerializeField]    protected SystemUI _soundUI;
    [SerializeField]    protected SystemUI _closeUI;
    /// <summary>
    /// Repaints the corner menu from the global options and the local player's state. For vibrate
    /// and sound, an enabled option shows the first icon and a label built with the _OFF text key;
    /// a disabled option shows the second icon and the _ON key. The state entry is disabled when
    /// there is no local player. Sitting-out or reserved players get an enabled stand-up entry and
    /// an early return. READY players get the sit-out label, and the last block marks whether a
    /// sit-out for the next hand is pending.
    /// </summary>
    public void RefreshControl()
    {
        /// vibrate
        if (GlobalData.OptionVibrateOn)
        {
            _vibrateUI.sprite.gameObject.SetActive(true);
            _vibrateUI.sprite1.gameObject.SetActive(false);
            _vibrateUI.text.text =
                LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_VIBRATE_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_OFF");
                _vibrateUI.text.color = Color.white;
        }
        else
        {
            _vibrateUI.sprite.gameObject.SetActive(false);
            _vibrateUI.sprite1.gameObject.SetActive(true);
            _vibrateUI.text.text =
                LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_VIBRATE_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_ON");
                _vibrateUI.text.color = Color.white;
        }

        /// sound
        if (GlobalData.OptionSoundOn)
        {
            _soundUI.sprite.gameObject.SetActive(true);
            _soundUI.sprite1.gameObject.SetActive(false);
            _soundUI.text.text =
                LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_SOUND_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_OFF");
                _soundUI.text.color = Color.white;
        }
        else
        {
            _soundUI.sprite.gameObject.SetActive(false);
            _soundUI.sprite1.gameObject.SetActive(true);
            _soundUI.text.text =
                LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_SOUND_MB") + " " + LanguagePack.GetMultiLingualText("POP_SETTING_SOUND_ON");
                _soundUI.text.color = Color.white;
        }

        // With no local player the state entry is dimmed and nothing below runs, because every
        // later branch reads _self.state.
        if (!_self)
        {
            _stateUi.SetButtonActive(false);
            return;
        }

        if (_self.state == USER_STATE.NONE)
        {
            _stateUi.SetButtonActive(false);
            _stateUi.text.text = LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_STANDUP");
            _stateUi.text.color = Color.white;
            _stateUi.sprite.gameObject.SetActive(true);
            _stateUi.sprite1.gameObject.SetActive(false);
        }

        // For a sitting-out or reserved player, standing up is the only state action offered. The
        // method returns here, so the sit-out-next-hand styling below cannot override these icons.
        if (_self.state == USER_STATE.SITTINGOUT || _self.state == USER_STATE.RESERVE)
        {
            _stateUi.SetButtonActive(true);
            _stateUi.text.text = LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_STANDUP");
            _stateUi.text.color = Color.white;

            _stateUi.sprite.gameObject.SetActive(false);
            _stateUi.sprite1.gameObject.SetActive(true);
            return;
        }

        if (_self.state == USER_STATE.READY)
        {
            _stateUi.SetButtonActive(true);
            _stateUi.text.text = LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_SITOUT");
        }

        // A pending sit-out shows the first icon with a highlight colour; otherwise the second
        // icon with white text. This styling applies to every state that reaches this point.
        if (sitOutNextHand)
        {
            _stateUi.SetButtonActive(true);
            _stateUi.sprite.gameObject.SetActive(true);
            _stateUi.sprite1.gameObject.SetActive(false);
            _stateUi.text.color = new Color32(255, 208, 106, 255);
        }
        else
        {
            _stateUi.SetButtonActive(true);
            _stateUi.sprite.gameObject.SetActive(false);
            _stateUi.sprite1.gameObject.SetActive(true);
            _stateUi.text.color = Color.white;
        }
    }

    public void OnStateButton()
    {
        // The action is chosen by comparing the label text written by RefreshControl with the
        // localized strings, so both methods must use the same text keys. A label matching neither
        // only triggers the refresh. Sit-out flips the pending flag and sends the new value; the
        // flag's setter also repaints when this table is focused.
        if (_stateUi.text.text == LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_SITOUT"))
        {
            sitOutNextHand = !sitOutNextHand;
            this.SendSitOut(sitOutNextHand);
        }
        else if (_stateUi.text.text == LanguagePack.GetMultiLingualText("POKER_RIGHTTOP_STANDUP"))
        {
            this.SendStandUp();
        }

        RefreshControl();
    }

    public void OnVibrateButton()
    {
        // The option is global and shared by every table; flipping it here repaints only this
        // table's labels.
        GlobalData.OptionVibrateOn = !GlobalData.OptionVibrateOn;
        RefreshControl();
    }

    public void OnSoundButton()
    {
        GlobalData.OptionSoundOn = !GlobalData.OptionSoundOn;
        RefreshControl();
    }

    public void OnExitButton()
    {
        // Leaving during PLAY or ALLIN needs confirmation; any other state leaves at once. The
        // leave callback checks this before calling LeaveRoom because the popup can outlive the
        // table. AllinPopupEnable is cleared before the popup opens, and OnMenuClose is then sent
        // to the components on this GameObject.
        if (_self && (_self.state == USER_STATE.PLAY || _self.state == USER_STATE.ALLIN))
        {
            GlobalData.AllinPopupEnable = false;
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm,
                LanguagePack.GetMultiLingualText("POKER_SURETOLEAVE_SURE_MB"),
                LanguagePack.GetMultiLingualText("POKER_SURETOLEAVE_SINGLE_MB"),
                new string[] {
                LanguagePack.GetMultiLingualText("POKER_SURETOLEAVE_LEAVE"),
                LanguagePack.GetMultiLingualText("POKER_SURETOLEAVE_CANCEL")
                },
                new Action[] {
                    () => { if (this) LeaveRoom(); },
                    null,
                },
                0);
                this.SendMessage("OnMenuClose");
        }
        else
            LeaveRoom();
    }

    public int type { get { return _type; } }

    public int subtype { get { return _subtype; } }

    public Dealer dealer { get { return _dealer; } }

    public Seat[] seatPrefabs { get { return _seatPrefabs; } }

    public BorderLights[] borderLightPrefabs { get { return _borderLightPrefabs; } }

    public PokerPots pots { get { return _pots; } }

    public Transform Board { get { return _board; } }

    public long roomNo { get { return _roomNo; } set { _roomNo = value; } }

    public int seatSize { get { return _seatSize; } set { _seatSize = value; } }

    public long smallBlind { get { return _smallBlind; } }

    public long bigBlind { get { return _smallBlind * 2; } }

    public long minBuyin { get { return _minBuyin; } }

    public long maxBuyin { get { return _maxBuyin; } }

    public long roundMaxBet { get { return _roundMaxBet; } private set { _roundMaxBet = value; } }

    public long callMoney { get { return _callMoney; } private set { _callMoney = value; } }

    public long raiseMoney { get { return _raiseMoney; } private set { _raiseMoney = value; } }

    public bool canCheck
    {
        // True when the amount to call is zero, so a check is possible.
        get { return callMoney == 0; }
    }

    public bool canBet
    {
        // True while nobody has bet in the current round.
        get { return roundMaxBet == 0; }
    }

    public bool canRaise
    {
        get
        {
            // Raising needs at least one other player still in PLAY, enough chips for the raise
            // amount, and a raise amount above the call amount. Example: chip 500, call 100, raise
            // 200 with another PLAY player gives true. If everyone else is ALLIN or folded, it
            // gives false even with enough chips. Reading self here assumes the local player
            // exists.
            var othersGot = _persons.Values.Any(p => p.sno != self.sno && p.state == USER_STATE.PLAY);
            return self.chip >= raiseMoney && callMoney < raiseMoney && othersGot;
        }
    }

    public long totalPot { get { return _totalPot; } set { _totalPot = value; } }

    bool _idle = true;
    public bool idle
    {
        get { return _idle; }
        // Every change is logged. The flag is cleared when a hand is dealt or when a room is
        // restored with the player seated, and set again when the Showdown task finishes.
        private set
        {
            _idle = value;
            Logger.Log("PokerTable.idle : " + value);
        }
    }

    public SingleTab tab
    {
        get
        {
            // Looked up from the spawner on first access and cached; returns null while no spawner
            // is set.
            if (_tab == null && spawner != null)
            {
                _tab = spawner.GetTab(this);
            }
            return _tab;
        }
    }

    public virtual bool hasTurn
    {
        get { return _hasTurn; }
        protected set
        {
            // Writes the flag through to the tab as well, so tab must resolve. The turn sound
            // plays on every assignment of true, including a repeated true.
            var t = tab;
            _hasTurn = t.hasTurn = value;
            if (value) { Speaker.instance.Play(SoundTag.fx_Status_Myturn); }
        }
    }

    public PokerConfig.Speed speed
    {
        get { return _speed; }
    }

    public int rule
    {
        get { return _rule; }
    }

    public Person self
    {
        // Re-resolves the local player from the roster by PokerSpawner.sno whenever the cached
        // value is missing or carries GlobalData.INVALID_USER. It can therefore return null for a
        // spectator.
        get { if (!_self || _self.sno == GlobalData.INVALID_USER) { _self = GetPerson(PokerSpawner.sno); } return _self; }
    }

    protected void UpdateSelf(Person person)
    {
        // Keeps the cache and the roster entry pointing at the same object, so updates made
        // through either path are seen by both.
        _self = _persons[person.sno] = person;
    }

    public Seat ownedSeat
    {
        get { return self ? self.seat : null; }
    }

    public LowerControls lowerControls
    {
        get { return _lowerControls; }
    }

    public ActionControl actionControl
    {
        get { return _lowerControls.action; }
    }

    public History history { get { return _history; } }

    public BoxCollider scrollCollider { get { return _scrollCollider; } }

    List<SeatLayout> layouts { get { return _seatLocater.layouts; } }

    public List<Seat> seats { get { return _seatLocater.seats; } }

    public PokerSpawner spawner { get { return _spawner; } }

    static readonly DateTime REFERENCE = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Utc);

    public int seatCount { get { return _seatLocater.seats.Count; } }

    public int zeroPosition { get { return _zeroPosition; } }

    public int smallBlindPosition { get { return _positions.smallBlind; } }

    public int bigBlindPosition { get { return _positions.bigBlind; } }

    /// <summary>
    /// Blind positions are sitNo values, so they are compared with self.sitNo directly rather than
    /// with local indexes.
    /// </summary>
    public bool isBigBlind { get { return _positions.bigBlind == self.sitNo; } }

    public int postBlindPosition { get { return _positions.postBlind; } }

    public bool isPostBlind { get { return _positions.postBlind == self.sitNo; } }

    /// <summary> sitNo를 로컬 좌석 인덱스로 변환 </summary>
    public int LocalSeat(int position)
    {
        // Rotates a server sitNo so that _zeroPosition becomes local index 0. With 9 seats and
        // _zeroPosition 3, sitNo 3 maps to 0 and sitNo 1 maps to (9 + 1 - 3) % 9 = 7. A negative
        // sitNo, as for players without a seat, maps to -1. Adding seatCount before the modulo
        // keeps the result non-negative when sitNo is below _zeroPosition.
        if (position < 0) { return -1; }
        return (seatCount + position - _zeroPosition) % seatCount;
    }

    /// <summary> 로컬 좌석 인덱스를 sitNo로 변환 </summary>
    public int RemoteSeat(int position)
    {
        // Inverse of LocalSeat: with 9 seats and _zeroPosition 3, local index 7 maps back to (7 +
        // 3) % 9 = 1. Unlike LocalSeat, it has no guard for negative input.
        return (position + _zeroPosition) % (seatCount);
    }

    /// <summary>
    /// The sitNo shown at local index 0. It is -1 after Init until a room snapshot or ArrangeSeats
    /// sets it.
    /// </summary>
    [SerializeField] protected int _zeroPosition;

    /// <summary>
    /// Blind seats as server sitNo values, recorded from Betting messages. Nullify sets all three
    /// to -1 at the start of each dealt hand, so -1 means no blind of that kind has been recorded
    /// for the hand yet.
    /// </summary>
    [Serializable]
    public class Positions             /// 포지션은 sitNo에 해당하므로, localPosition으로 사용하는 측에서 변환해주어야 한다.
    {
        public int smallBlind;
        public int bigBlind;
        public int postBlind;

        internal void Nullify()
        {
            smallBlind = bigBlind = postBlind = -1;
        }
    }

    [SerializeField] protected Positions _positions;

    protected GameProfile _profile;

    [SerializeField] protected string _actionType = string.Empty;

    protected virtual void Awake()
    {
        // The spawner singleton is captured first; the tab and sitOutNextHand properties read it
        // later. The pots prefab reference is replaced by an instance, which is told its owning
        // table. The auto-rebuy choice (default on) and auto-top-up choice (default off) are then
        // read per user, keyed by the preference tag plus PokerSpawner.sno.
        _spawner = PokerSpawner.instance;
        Extensions.AllocatePrefab(this, ref _pots, Vector3.zero);
        _pots.SendMessage("OnTable", this);
        autoRebuy = Preference.GetIntLru(TAG_AUTO_REBUY + PokerSpawner.sno, 1) == 1;
        autoTopUp = Preference.GetIntLru(TAG_AUTO_TOPUP + PokerSpawner.sno, 0) == 1;
        FreeVideoProc.instance.pokerTable = this;
    }

    protected virtual void Start()
    {
        // The wallet and fold dialog are instantiated from their prefabs at a large vertical
        // offset and later shown or hidden in place. AskFold checks whether the fold dialog is
        // still the prefab before using it.
        var distance = Vector3.up * 10000;
        Extensions.AllocatePrefab(this, ref _wallet, distance);
        Extensions.AllocatePrefab(this, ref _foldDialog, distance);
    }

    public void BuyIn()
    {
        // A second buy-in is refused while an earlier XXP_POKER_BuyIn_C2R_1 request is still
        // pending. The entry clears when the server answers, or after REQUEST_TIMEOUT seconds in
        // UpdateRequests.
        if (!HasRequest(typeof(XXP_POKER_BuyIn_C2R_1)))
        {
            _wallet.Show(this, false);
        }
        else
        {
            Logger.Log("there is incomplete buyin request.");
        }
    }

    public void ThrowCard(int i)
    {
        // i is a local seat index; out-of-range values are ignored.
        if (i < 0 || i >= seats.Count) { return; }
        var point = seats[i].cardAnchor.position;
        _dealer.ThrowCard(point);
    }

    public void PushChipPile(Vector3 begin, Vector3 dest, Action end)
    {
        _chipMover.Translate(begin, dest, end);
    }

    public void PushChipPile(int pot, int seat, Action end)
    {
        // pot indexes the side-pot views and seat is a local seat index. Out-of-range input
        // returns without animating, and in that case end is never invoked.
        if (seat < 0)
        {
            DebugLog.Error("unable to push chips. : " + seat);
            return;
        }

        var sidePots = _pots.sidePots;
        if (pot < 0
            || pot >= sidePots.Count
            || seat < 0
            || seat >= seats.Count)
        {
            return;
        }

        var potPivot = sidePots[pot].background.transform.position;
        var seatPivot = seats[seat].chip.transform.position;
        _chipMover.Translate(potPivot, seatPivot, end);
    }

    public void PushChipPile(int pot, int seat)
    {
        PushChipPile(pot, seat, null);
    }

    public void MoveDealer(int begin, int dest)
    {
        // dest is a local index. A value of -1, which LocalSeat returns for an unseated dealer,
        // leaves the button where it is.
        if (dest < 0) { return; }
        _seatLocater.MoveDealer(begin, dest);
    }

    public void MoveDealer(int dest)
    {
        // Animates from the dealer's stored position, so a caller that changes _dealerPos must
        // call this before storing the new value, as the DealGame handler does.
        MoveDealer(LocalSeat(_dealerPos), dest);
    }

    /// <summary>
    /// The dealer as a server sitNo, -1 while unknown.
    /// </summary>
    [SerializeField] protected int _dealerPos = -1;

    public void SetDealer()
    {
        _seatLocater.SetDealer(LocalSeat(_dealerPos));
    }

    public static PokerTable GetOwnTable(Transform tm)
    {
        var table = tm.GetComponentInParent<PokerTable>();
        return table;
    }

    /// <summary>
    /// Shared by every table and by the static helpers. Each user resets Length to zero first, so
    /// text from one call is overwritten by the next and only the returned strings survive.
    /// </summary>
    protected static StringBuilder _buffer = new StringBuilder();

    int _showdownOffset;
    /// <summary>
    /// Seconds that a sitting-out or reserved player may stay before the kick timer started by
    /// SittingOut makes the table leave the room.
    /// </summary>
    protected const float SITTINGOUT_THRESHOLD = 180f;  // 3분

    protected List<_POTINFO> _potInfos;

    protected List<_USERRANK2> _userRanks;
    public int dealerPos { get { return _dealerPos; } }

    const uint E_MAINTENANCEBREAK = 0x1000000E;

    protected bool _isStandUp = false;
    public bool isStandUp { get { return _isStandUp; } }
    public void ShowOpenButton(bool tf)
    {
        // Open buttons are meant only for a player without a seat, so a request to show them while
        // owning a seat is logged and ignored. The flag is stored in _isStandUp, and only
        // unoccupied seats change their button.
        if (ownedSeat && tf)
        {
            Logger.LogError("do not make this case. (PokerTable.ShowOpenButton)");
            return;
        }

        _isStandUp = tf;
        foreach (var s in seats)
        {
            if (s.isOccupied) { continue; }
            var l = s.layout;
            l.ShowOpenButton(tf);
        }
    }

    /// <summary>
    /// Builds a one-line log description in the shared buffer; the returned string does not change
    /// when the buffer is reused.
    /// </summary>
    public static string GetString(_USERINFO info)
    {
        _buffer.Length = 0;

        return _buffer.Append("sno : ").Append(info.sno)
            .Append(", nick : ").Append(info.nick)
            .Append(", sitNo : ").Append(info.sitNo)
            .ToString();
    }

    protected void OnSelectTab(int i)
    {
        // Tab hotkeys work only while the multi-tab bar is shown. An index outside the bar is
        // ignored, and a tab with no table is skipped when its button is not interactable.
        var multi = PokerSpawner.instance.multiTab;
        if (!multi.gameObject.activeSelf)
        {
            return;
        }

        if (multi.count <= i || 0 > i) { return; }
        var tab = multi[i];
        if (!tab.hasTable)
        {
            var button = tab.GetComponent<UnityEngine.UI.Button>();
            if (button && !button.interactable) { return; }
        }

        tab.OnTapped();
    }

    protected bool _heldDown = false;

    protected virtual void OnDisable()
    {
        _heldDown = false;
    }

    protected void OnKeyDown(Event evt)
    {
        // _heldDown suppresses repeated KeyDown events while a key stays pressed. OnKeyUp clears
        // it, and OnDisable clears it too, so a key released while the table was disabled cannot
        // leave input blocked.
        if (_heldDown)
        {
            return;
        }

        _heldDown = true;

        // Keys other than Return are ignored while an IMGUI control with a name has focus, so
        // typing into a text field does not trigger table actions.
        if (evt.keyCode != KeyCode.Return)
        {
            var name = UnityEngine.GUI.GetNameOfFocusedControl();
            if (!string.IsNullOrEmpty(name)) { return; }
        }

        if (actionControl.gameObject.activeSelf)
        {
            actionControl.OnKeyDown(evt);
        }
    }

    protected void OnKeyUp(Event evt)
    {
        _heldDown = false;
        if (evt.keyCode != KeyCode.Return)
        {
            var name = UnityEngine.GUI.GetNameOfFocusedControl();
            if (!string.IsNullOrEmpty(name)) { return; }
        }

        // Return is consumed here. Number keys 1 to 4 select tabs 0 to 3, and every other key goes
        // to the action control while it is visible. When the network is not connected, the same
        // key also reaches the OnTest debug bindings.
        switch (evt.keyCode)
        {
            case KeyCode.Return:
                break;
            case KeyCode.Alpha1:
                OnSelectTab(0);
                break;
            case KeyCode.Alpha2:
                OnSelectTab(1);
                break;
            case KeyCode.Alpha3:
                OnSelectTab(2);
                break;
            case KeyCode.Alpha4:
                OnSelectTab(3);
                break;
            default:
                if (actionControl.gameObject.activeSelf)
                {
                    actionControl.OnKeyUp(evt);
                }
                break;
        }

        if (!NetController.IsConnected)
        {
            OnTest(evt);
        }
    }

    /// <summary>
    /// In this class these toggles only log, except that ToggleBuyIn and ToggleSitOut also store
    /// the next-hand flag and ToggleSitOut sends the new value to the server.
    /// </summary>
    public virtual void ToggleDealerMessage(bool allowed)
    {
        Logger.Log("ToggleDealerMessage : " + allowed);
    }

    public virtual void TogglePlayerMessage(bool allowed)
    {
        Logger.Log("TogglePlayerMessage : " + allowed);
    }

    public virtual void ToggleBuyIn(bool allowed)
    {
        Logger.Log("ToggleBuyIn : " + allowed);
        buyInNextHand = allowed;
    }

    public virtual void ToggleSitOut(bool allowed)
    {
        Logger.Log("ToggleSitOut : " + allowed);
        sitOutNextHand = allowed;
        SendSitOut(allowed);
    }

    protected virtual void OnNumberChanged(NumberPad pad)
    {
        Logger.Log("number pad value : " + pad.amount);
    }

    protected bool _sitOutNextHand;
    public bool sitOutNextHand
    {
        get { return _sitOutNextHand; }
        set
        {
            // Both branches store the value; the corner menu is repainted only when this table is
            // the spawner's focused table.
            if (spawner.focusedTable == this)
            {
                _sitOutNextHand = value;
                RefreshControl();
            }
            else
            {
                _sitOutNextHand = value;
            }
        }
    }

    protected bool _buyInNextHand;
    public bool buyInNextHand
    {
        get { return _buyInNextHand; }
        set { _buyInNextHand = value; }
    }

    public virtual void Init()
    {
        // Resets the dealer and rotation to -1, meaning none yet, and clears the round maximum and
        // the pot total.
        _dealerPos = -1;
        _zeroPosition = -1;
        roundMaxBet = 0;
        _totalPot = 0;
    }

    protected void TryRefreshProfile()
    {
        // Finds a direct child named GameProfile and refreshes its buttons when that component is
        // present; does nothing otherwise.
        var profile = transform.Find("GameProfile");
        if (profile)
        {
            var comp = profile.GetComponent<GameProfile>();
            if (comp) { comp.RefreshButtons(); }
        }
    }

    protected GiftLog _giftLog = new GiftLog();

    public GiftLog giftLog { get { return _giftLog; } }

    /// <summary>
    /// Ordered queue of pending visual steps. Only the head runs, and it keeps running every frame
    /// until it removes itself, so handlers that enqueue work are applied strictly in arrival order
    /// after earlier animations finish.
    /// </summary>
    LinkedList<ITask> _tasks = new LinkedList<ITask>();
    protected LinkedList<ITask> tasks { get { return _tasks; } }

    protected void Update()
    {
        // Only the head task runs each frame. A task that finishes inside Process removes itself,
        // and its successor starts on the next frame. Pending requests are aged every frame
        // whether or not a task exists.
        if (_tasks.Count > 0)
        {
            _tasks.First.Value.Process(this);
        }

        UpdateRequests();
    }

    public void AddTaskFront(ITask task)
    {
        // The new task becomes the head and runs on the next Update. The previous head, if it was
        // still running, is paused until this one removes itself.
        _tasks.AddFirst(task);
    }

    public void AddTask(Action action)
    {
        // Wraps a plain action in a TaskDelegate, which runs the action once when it reaches the
        // head and then removes itself.
        _tasks.AddLast(new TaskDelegate(action));
    }

    public void AddTask(ITask task)
    {
        _tasks.AddLast(task);
    }

    public void RemoveTask(ITask task)
    {
        // The task is notified before it leaves the queue. For Task subclasses, that notification
        // also disables all preset buttons.
        task.OnRemoveTask(this);
        _tasks.Remove(task);
    }

    public void RemoveAllTask()
    {
        // Every queued task is notified before the list is cleared. The loop enumerates the list,
        // so OnRemoveTask must not add or remove tasks.
        foreach (var task in this.tasks)
        {
            task.OnRemoveTask(this);
        }
        _tasks.Clear();
    }

    /// <summary>
    /// Minimal contract of the queue: Process is called every frame while the task is the head, and
    /// OnRemoveTask once when RemoveTask or RemoveAllTask drops it.
    /// </summary>
    public interface ITask
    {
        void Process(PokerTable table);
        void OnRemoveTask(PokerTable table);
    }

    /// <summary>
    /// Base for queued steps that change behaviour over time by swapping the _proceed delegate. It
    /// starts as the abstract Process; a subclass can replace it with DoNothing while a coroutine
    /// runs, with a WaitTimer countdown, or with its next stage. A Process override that neither
    /// changes _proceed nor calls Remove runs again on the next frame.
    /// </summary>
    public abstract class Task : ITask
    {
        protected PokerTable table { get; private set; }

        protected Action _proceed;

        public Task()
        {
            _proceed = Process;
        }

        public void Process(PokerTable table)
        {
            // The table is stored on every call. Remove relies on it, so Remove works only after
            // the task has been processed at least once.
            this.table = table;

            _proceed();
        }

        public void OnRemoveTask(PokerTable table)
        {
            // Preset buttons are disabled for every Task subclass on removal, before the subclass
            // hook runs.
            table.actionControl.DisableAllPresetButtons();
            DebugLog.Print("OnRemoveTask " + GetType().Name);
            _onRemoveTask(table);
        }
        public virtual void _onRemoveTask(PokerTable table) {}

        public virtual void Remove()
        {
            table.RemoveTask(this);
        }

        public abstract void Process();


        public static void DoNothing() { }

        public void WaitTimer(float duration, Action end)
        {
            // Replaces the current step with a countdown. Each frame subtracts Time.deltaTime from
            // the captured duration; once it reaches zero or less, the step becomes end, which
            // first runs on the following frame. With duration 0.5 at a steady 60 frames per
            // second, the countdown takes about 30 frames.
            _proceed = () =>
            {
                duration -= Time.deltaTime;
                if (duration <= 0) { _proceed = end; }
            };
        }

        public void WaitTimer(float duration, Action<object[]> end, params object[] args)
        {
            // Same countdown; on the frame after it expires, end is invoked with the captured
            // argument array.
            _proceed = () =>
            {
                duration -= Time.deltaTime;
                if (duration <= 0) { _proceed = () => { end(args); }; }
            };
        }

        public void WaitTimer<T>(float duration, Action<T> end, T arg)
        {
            // Typed variant of the countdown; Showdown uses it to pass the current pot to
            // AnimateChipPile.
            _proceed = () =>
            {
                duration -= Time.deltaTime;
                if (duration <= 0) { _proceed = () => { end(arg); }; }
            };
        }
    }

    public class TaskDelegate : Task
    {
        Action _action;

        public TaskDelegate(Action action)
        {
            _action = action;
        }

        public override void Process()
        {
            // Runs the action once, tolerating null, and then leaves the queue, so a TaskDelegate
            // occupies the head for a single frame.
            if (_action != null) { _action(); }
            Remove();
        }
    }

    #region TIMER
    /// <summary>
    /// Running timers keyed by TimerId. There is at most one timer per id, because AddTimer stops
    /// and replaces an existing one.
    /// </summary>
    protected SortedList<TimerId, Timer> _timers = new SortedList<TimerId, Timer>();

    /// <summary>
    /// A single-shot countdown driven by a coroutine on the owning table. Its stop flag doubles as
    /// the running state: it starts true, _Tick sets it false, and setting it back to true resets
    /// elapsed and removes the entry for this id from the table.
    /// </summary>
    public class Timer
    {
        public PokerTable table;
        public TimerId id;
        public float duration;
        public float elapsed;
        public Action<Timer> action;

        bool _stop = true;
        public bool stop
        {
            get { return _stop; }
            set
            {
                // Assigning the current value again does nothing, so stopping twice removes the
                // table entry only once.
                if (_stop == value) { return; }

                _stop = value;
                // Stopping resets elapsed and removes the table entry under this id; this is how a
                // finished or cancelled timer leaves _timers.
                if (_stop)
                {
                    elapsed = 0;
                    table.RemoveTimer(id);
                }
            }
        }

        public void Start()
        {
            // Calling Start on a running timer only restarts its count from zero; no second
            // coroutine is started.
            if (!stop)
            {
                DebugLog.Warning("already running...");
                elapsed = 0;
                return;
            }

            elapsed = 0;
            table.StartCoroutine(_Tick());
        }

        protected IEnumerator _Tick()
        {
            // stop becomes false before the first yield, so the timer already counts as running
            // when StartCoroutine returns to Start. The loop then waits a frame and accumulates
            // Time.deltaTime until elapsed reaches duration. stop is checked around the increment,
            // so an external stop ends the coroutine within a frame.
            stop = false;
            yield return null;
            while (duration > elapsed)
            {
                if (stop) { yield break; }
                elapsed += Time.deltaTime;
                if (stop) { yield break; }
                yield return null;
            }

            // The action runs before stop is set, so inside the callback HasTimer still reports
            // this id. Setting stop afterwards removes the entry.
            if (action != null) { action(this); }
            stop = true;
        }
    }

    public void AddTimer(TimerId id, float duration, Action<Timer> action)
    {
        // The new timer starts before it is registered. An existing timer with the same id is then
        // stopped, and its stop setter removes it from _timers, so the Add below does not meet a
        // duplicate key. Any exception from Add is logged instead of thrown.
        var timer = new Timer();
        timer.table = this;
        timer.id = id;
        timer.duration = duration;
        timer.action = action;
        timer.Start();

        try
        {
            Timer t;
            if (_timers.TryGetValue(id, out t))
            {
                t.stop = true;
            }

            _timers.Add(id, timer);
        }
        catch (Exception e)
        {
            DebugLog.Warning(e);
            DebugLog.Warning("id : " + id + ", duration : " + duration + ", action : " + action);
        }
    }

    public bool HasTimer(TimerId id)
    {
        return _timers.ContainsKey(id);
    }

    public bool TryRemoveTimer(TimerId id)
    {
        // Returns whether a timer with this id was registered; in that case the timer has been
        // stopped and removed.
        if (HasTimer(id))
        {
            RemoveTimer(id);
            return true;
        }
        return false;
    }

    public void RemoveTimer(TimerId id)
    {
        Timer timer;
        if (_timers.TryGetValue(id, out timer))
        {
            // Stopping first lets the timer's own setter remove the entry; the explicit Remove
            // afterwards covers a timer that was already stopped.
            if (!timer.stop) { timer.stop = true; }
            _timers.Remove(id);
        }
    }

    #endregion  //TIMER


    #region COLLECT_USERINFO
    /// <summary>
    /// Per-user profile data gathered from room join messages and events, keyed by user number.
    /// _vipClasses uses long keys, so the getters cast.
    /// </summary>
    protected SortedList<ulong, string> _photoUrls = new SortedList<ulong, string>();

    protected SortedList<ulong, string> _countryCodes = new SortedList<ulong, string>();

    protected Dictionary<long, sbyte> _vipClasses = new Dictionary<long, sbyte>();

    public Dictionary<string, Texture> _photoCache = new Dictionary<string, Texture>();

    /// <summary>
    /// Users whose chat messages the chat handler drops; the list holds no duplicates.
    /// </summary>
    List<long> _blockedUsers = new List<long>();

    public string GetPhotoUrl(ulong userNo)
    {
        // TryGetValue overwrites the out variable with its default on a miss, replacing the
        // string.Empty initializer. An unknown user therefore yields null, after a warning.
        string url = string.Empty;
        if (!_photoUrls.TryGetValue(userNo, out url))
        {
            DebugLog.Warning("unable to find the photo url. : " + userNo);
        }
        return url;
    }

    public string GetCountryCode(ulong userNo)
    {
        // As with photo URLs, an unknown user yields null after a warning.
        string code = string.Empty;
        if (!_countryCodes.TryGetValue(userNo, out code))
        {
            DebugLog.Warning("unable to find the country code. : " + userNo);
        }
        return code;
    }

    public sbyte GetVIPClass(ulong userNo)
    {
        // An unknown user yields 0, the sbyte default, after a warning.
        sbyte vipClass = 0;
        if (!_vipClasses.TryGetValue((long)userNo, out vipClass))
        {
            DebugLog.Warning("unable to find the vip class. : " + userNo);
        }
        return vipClass;
    }

    protected void CollectUrls(XR_Ans_JoinRoom_R2C_1 xrMsg)
    {
        // Entries are overwritten for every user listed in the join answer, so a rejoin replaces
        // earlier values.
        foreach (var user in xrMsg.roomInfo.users)
        {
            _photoUrls[(ulong)user.userNo] = user.photoURL;
        }
    }

    protected void CollectCountryCodes(XR_Ans_JoinRoom_R2C_1 xrMsg)
    {
        foreach (var user in xrMsg.roomInfo.users)
        {
            _countryCodes[(ulong)user.userNo] = user.countryCode;
        }
    }

    protected void CollectVIPClasses(XR_Event_UserJoinRoomExList_R2C_1 xrMsg)
    {
        // Both list versions carry the fields used here; entries are overwritten per user number.
        foreach (var user in xrMsg.userInfos)
        {
            _vipClasses[user.userNo] = user.vipClass;
        }
    }

    protected void CollectVIPClasses(XR_Event_UserJoinRoomExList_R2C_2 xrMsg)
    {
        foreach (var user in xrMsg.userInfos)
        {
            _vipClasses[user.userNo] = user.vipClass;
        }
    }

    public void AddBlockedUser(long userNo)
    {
        // Blocking a user twice has no effect; RemoveBlockedUser removes the single entry if it is
        // present.
        if (!_blockedUsers.Contains(userNo))
        {
            _blockedUsers.Add(userNo);
        }
    }

    public void RemoveBlockedUser(long userNo)
    {
        _blockedUsers.Remove(userNo);
    }

    public bool IsBlockedUser(ulong userNo)
    {
        return _blockedUsers.Contains((long)userNo);
    }

    #endregion  //COLLECT_USERINFO

    protected void OnRoomInfo(_JOINROOMINFO2 info)
    {
        // Order matters here. _zeroPosition and _dealerPos are set before any LocalSeat call, and
        // _roomNo before LoadPrefs, which reads preferences stored under the room number. Stakes,
        // buy-in limits and the hand number are copied, and the board cards and pots are restored
        // from the snapshot.
        _title = string.Empty;
        _seatSize = info.table.size;
        _smallBlind = info.table.stakes_small;
        _minBuyin = info.table.buyin_min;
        _maxBuyin = info.table.buyin_max;
        _handNumber = info.table.hand;
        _dealerPos = info.dealerSitNo;
        _zeroPosition = info.currentSitNo;
        _roomNo = info.table.no;
        dealer.SetSharedCards(info.communityCards);
        MoveDealer(LocalSeat(_dealerPos));
        totalPot = info.totalPot;
        _pots.Set(info.pots);
        LoadPrefs();
        giftLog.handNo = _handNumber;

        foreach (var player in info.players)
        {
            // An existing Person is updated in place, so seats that reference it stay valid; a new
            // one is added to the roster.
            Person person;
            if (!_persons.TryGetValue(player.info.sno, out person))
            {
                person = new Person();
                _persons.Add(player.info.sno, person);
            }
            person.Set(player);
            // Players with a negative sitNo stay in the roster but get no seat.
            if (player.info.sitNo < 0) { continue; }

            // Players in READY, RESERVE, SITTINGOUT or FOLD state have their card list emptied, so
            // their seats draw no stale cards.
            if (person.state == USER_STATE.READY || person.state == USER_STATE.RESERVE
                || person.state == USER_STATE.SITTINGOUT || person.state == USER_STATE.FOLD)
            {
                person.cards.Clear();
            }

            // The seat list is indexed by local position; a null slot is logged and skipped.
            var offset = LocalSeat(player.info.sitNo);
            var seat = _seatLocater.seats[offset];
            if (!seat)
            {
                Logger.LogError("invalid sit position : " + player.info.sitNo + ", " + offset);
                continue;
            }

            seat.Occupy(person);
            // If the local player arrives sitting out, the action control is opened in its
            // sitting-out mode.
            if (person.state == USER_STATE.SITTINGOUT && IsMine(person))
            {
                _lowerControls.action.gameObject.SetActive(true);
                actionControl.OnSittingOut();
            }
        }

        _speed = (PokerConfig.Speed)info.table.speed;
        _rule = info.table.limit;
        // A wallet or fold dialog left open is hidden. The stake label is shown only when no
        // seat's card anchor holds cards.
        _wallet.gameObject.SetActive(false);
        _foldDialog.gameObject.SetActive(false);
        CheckShowTableStateInfo();
    }

    public virtual void OnXRO_JoinRoom(XR_Ans_JoinRoom_R2C_1 xrMsg, IMessage[] messages)
    {
        // The poker payload is expected at index 1 of the message batch, and the room identity
        // from the envelope is stored before OnRoomInfo. A player who is not seated tries to sit
        // down with position -1 when the table's size exceeds its current count; otherwise only
        // the menu is refreshed. A seated player has the seats rotated around their own sitNo.
        var joinRoom = messages[1] as XXP_POKER_JoinRoom_R2C_2;
        tab.Reserve();
        CollectUrls(xrMsg);
        CollectCountryCodes(xrMsg);
        var roomId = xrMsg.roomID;
        var table = joinRoom.info.table;
        _type = roomId.type;
        _subtype = roomId.subType;
        _roomNo = roomId.roomNo;
        OnRoomInfo(joinRoom.info);

        if (self == null || self.state == USER_STATE.NONE)
        {
            _stateUi.SetButtonActive(false);
            if (table.size > table.current)
            {
                SendSitDown(-1);
            }
            else
            {
                RefreshControl();
            }
        }
        else
        {
            ArrangeSeats();
        }
    }

    public virtual void OnXRO_RestoreRoom(XR_Ans_JoinRoom_R2C_1 xrMsg, IMessage[] messages)
    {
        // Unlike a fresh join, the payload is located by type within the batch and sit-down is
        // attempted without checking table capacity. A seated player's table is also marked not
        // idle.
        var restore = XLOController.GetMessage<XXP_POKER_RestoreJoinRoom_R2C_2>(messages);
        tab.Reserve();
        CollectUrls(xrMsg);
        CollectCountryCodes(xrMsg);
        var roomId = xrMsg.roomID;
        _type = roomId.type;
        _subtype = roomId.subType;
        _roomNo = roomId.roomNo;
        OnRoomInfo(restore.info);

        if (self == null || self.state == USER_STATE.NONE)
        {
            SendSitDown(-1);
        }
        else
        {
            ArrangeSeats();
            idle = false;
        }
    }

    /// <summary>
    /// Roster of known players keyed by sno, including spectators without a seat. Because it is a
    /// SortedList, iteration follows ascending sno, not seat order.
    /// </summary>
    protected SortedList<ulong, Person> _persons = new SortedList<ulong, Person>();

    public SortedList<ulong, Person> persons { get { return _persons; } }

    protected Person Occupy(_PLAYERINFO user)
    {
        Person p;
        // Updates or creates the roster entry, caches it as _self when it is the local player, and
        // seats it at the local index of its sitNo. The seat lookup needs a sitNo of zero or more,
        // since LocalSeat returns -1 otherwise.
        if (_persons.TryGetValue(user.info.sno, out p))
        {
            p.Set(user);
        }
        else
        {
            p = new Person(user);
            _persons.Add(p.sno, p);
        }

        if (p.sno == PokerSpawner.sno)
        {
            _self = p;
        }

        var offset = LocalSeat(p.sitNo);
        var seat = _seatLocater.seats[offset];
        seat.Occupy(p);
        return p;
    }

    protected Seat Occupy(_USERINFO user)
    {
        Person p;
        // Only updates an existing roster entry and returns its seat; an unknown user is logged
        // and yields null.
        if (_persons.TryGetValue(user.sno, out p))
        {
            p.Set(user);
            return p.seat;
        }

        Logger.LogError("unable to find the person.");
        return null;
    }

    public virtual void LeaveRoom()
    {
        // Coroutines stop first so no animation keeps running during removal. Both overloads then
        // ask the spawner to remove the table, clear chip animations and notify the lobby when one
        // exists; this overload passes false for suppressReturn.
        this.StopAllCoroutines();
        spawner.RemoveTable(this, false);
        _chipMover.Clear();
        if ((spawner.pokerLobby != null)) spawner.pokerLobby.LeaveRoom(((ushort)(_subtype)), roomNo);
    }

    public virtual void LeaveRoom(bool suppressReturn)
    {
        this.StopAllCoroutines();
        spawner.RemoveTable(this, suppressReturn);
        _chipMover.Clear();
        if ((spawner.pokerLobby != null)) spawner.pokerLobby.LeaveRoom(((ushort)(_subtype)), roomNo);
    }

    public void RequestProfile(ulong userNo)
    {
        // The profile panel is taken from the flyweight pool once per table and reused. It is
        // parented to the table at a large vertical offset before the request starts. A pooled
        // object without a GameProfile component aborts the request.
        if (!_profile)
        {
            var p = (GameObject)flyweights.Acquire(Boxer.GameProfile);
            _profile = p.GetComponent<GameProfile>();
            if (!_profile)
            {
                Logger.LogError("unable to find the profile");
                return;
            }
        }
        _profile.transform.SetParent(transform);
        _profile.transform.localPosition = new Vector3(0, 10000, 0);
        _profile.Request(userNo, this);
    }

    protected void ReleaseProfile(GameProfile profile)
    {
        _profile = null;
    }

    public void OnDestroy()
    {
        // Cleanup that touches pooled objects runs only while the flyweight pool still exists.
        // Timer keys are copied to a list first, because stopping a timer removes it from _timers
        // through its setter, and enumerating _timers directly would fail.
        var f = PokerSpawner.flyweights;
        if (f)
        {
            if (tab && !tab.isEmpty) { tab.Empty(this); }
            var keys = _timers.Keys.ToList();
            foreach (var key in keys)
            {
                Timer timer;
                if (_timers.TryGetValue(key, out timer))
                {
                    timer.stop = true;
                }
            }
            _timers.Clear();

            if (_profile)
            {
                f.Release(_profile);
                _profile = null;
            }
        }

        // Pending Invoke calls and coroutines are cancelled and the free-video hook is cleared.
        // Per-room preferences are saved last.
        CancelInvoke();
        StopAllCoroutines();
        FreeVideoProc.instance.pokerTable = null;
        SavePrefs();
    }

    protected void LoadPrefs()
    {
        // Preferences are stored as one JSON object under the room number and deleted as soon as
        // they are read, so each saved state is restored at most once. The gift log is restored
        // from its own JSON text. An unparsable fold option is logged, and the dialog keeps its
        // current selection.
        var obj = Preference.GetStringLru(roomNo.ToString(), string.Empty);
        if (string.IsNullOrEmpty(obj)) { return; }
        Preference.DeleteStringLru(roomNo.ToString());
        var dic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(obj);
        object json;
        if (dic.TryGetValue("giftLog", out json))
        {
            giftLog.FromJSON((string)json);
        }
        if (dic.TryGetValue("foldOption", out json))
        {
            try
            {
                _foldDialog.selectedMethod = (FoldOption)Enum.Parse(typeof(FoldOption), (string)json);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }
    }

    protected void SavePrefs()
    {
        // Writes only when there is a gift log or an enabled fold option, so a session with
        // neither leaves no entry.
        var dic = new Dictionary<string, object>();

        if (!giftLog.isEmpty) { dic.Add("giftLog", giftLog.ToJSON()); }

        if (_foldDialog.optionEnabled) { dic.Add("foldOption", _foldDialog.selectedMethod); }

        if (dic.Count > 0)
        {
            var j = MiniJSON.Json.Serialize(dic);
            Preference.SetStringLru(_roomNo.ToString(), j);
        }
    }

    public void Send(IMessage msg)
    {
        // Every table message travels as a two-message batch: a send envelope addressed with this
        // table's type, subtype and room number, followed by the payload.
        XR_Req_Send_C2R_1 req = new XR_Req_Send_C2R_1();
        req.roomID.type = (ushort)type;
        req.roomID.subType = (ushort)subtype;
        req.roomID.roomNo = roomNo;
        NetController.Instance.Send(new IMessage[] { req, msg });
    }

    public virtual void SendSitDown(int position)
    {
        // Sitting down cancels a pending TimeOutKick timer before the request goes out.
        TryRemoveTimer(TimerId.TimeOutKick);

        XXP_POKER_SitDown_C2R_1 sitDown = new XXP_POKER_SitDown_C2R_1();
        sitDown.sitNo = position;

        Send(sitDown);
    }

    public virtual void SendBuyIn(long money)
    {
        // Manual buy-ins use type 0 and are recorded as pending, so BuyIn refuses duplicates until
        // the answer arrives or the timeout passes.
        XXP_POKER_BuyIn_C2R_1 buyIn = new XXP_POKER_BuyIn_C2R_1();
        buyIn.buyIn = money;
        buyIn.type = 0;
        Logger.Log("BuyIn : " + money);
        Send(buyIn);
        AddRequest(buyIn.GetType());
    }

    public virtual void SendAutoBuyIn(long money)
    {
        var buyIn = new XXP_POKER_BuyIn_C2R_1();
        buyIn.buyIn = money;
        // Type 1 for auto-rebuy, otherwise 2 for auto-top-up, otherwise 0. When both options are
        // on, rebuy wins.
        if (_autoRebuy)
        {
            buyIn.type = 1;
        }
        else if (_autoTopUp)
        {
            buyIn.type = 2;
        }
        else
        {
            buyIn.type = 0;
        }

        Logger.Log("BuyIn : " + money);
        Send(buyIn);
        AddRequest(buyIn.GetType());
    }

    public virtual void SendSitOut(bool tf)
    {
        XXP_POKER_NextHandSittingOut_C2R_1 sitOut = new XXP_POKER_NextHandSittingOut_C2R_1();
        sitOut.sittingout = tf;

        Send(sitOut);
    }

    public virtual void SendStandUp()
    {
        XXP_POKER_StandUp_C2R_1 standup = new XXP_POKER_StandUp_C2R_1();

        Send(standup);
    }

    public virtual void SendStartReady()
    {
        // The previous bet type is reset for the new hand, then the readiness reply is sent with
        // the current UTC tick count.
        _prevBetType = BET_TYPE.NONE;
        XXP_POKER_StartReady_C2R_1 m = new XXP_POKER_StartReady_C2R_1();
        m.tick = DateTime.UtcNow.Ticks;
        Send(m);
    }

    /// <summary>
    /// Last bet type shown on a seat, reset when readiness for a new hand is sent.
    /// </summary>
    public BET_TYPE _prevBetType = BET_TYPE.NONE;

    public virtual void SendShowCard()
    {
        XXP_POKER_Showdown_ShowCard_C2R_1 m = new XXP_POKER_Showdown_ShowCard_C2R_1();

        // The message is built first but sent only when a local player exists; it names the local
        // player's sitNo.
        if (self == null)
        {
            Logger.LogWarning("unable to find the self.");
            return;
        }
        m.isShowCard = true;
        m.sitno = self.sitNo;
        Send(m);
    }

    public void SendBetting(BET_TYPE betType, long betMoney)
    {
        Logger.Log("SendBetting - " + betType + " money - " + betMoney);

        var betting = new XXP_POKER_Betting_C2R_1();
        betting.type = (int) betType;
        betting.chip = betMoney;

        Send(betting);

        // After sending, the turn ends locally at once without waiting for the server echo:
        // hasTurn is cleared and mirrored to the tab, the own fold countdown stops, and an open
        // fold dialog closes.
        hasTurn = false;

        var self = this.self;

        if (self != null)
        {
            self.seat.StopFoldTimer();
        }

        if (_foldDialog.gameObject.activeSelf)
        {
            _foldDialog.gameObject.SetActive(false);
        }
    }

    public void SendEmoticon(int index)
    {
        XXP_POKER_ChatMessage_C2R_1 emote = new XXP_POKER_ChatMessage_C2R_1();
        emote.type = 2;
        emote.sender = PokerSpawner.sno;
        emote.index = index;
        Send(emote);

        // The emoticon appears on the own seat immediately instead of waiting for the echo, and
        // then the history panel closes.
        if (self)
        {
            OnEmoticon(self.sno, index);
        }
        
        this.history.OnClickClose();
    }

    public void SendChat(string text)
    {
        XXP_POKER_ChatMessage_C2R_1 emote = new XXP_POKER_ChatMessage_C2R_1();
        emote.type = 0;
        emote.index = 0;
        emote.text = text;
        emote.sender = PokerSpawner.sno;

        // Text of at least two characters that starts with @ and whose remainder parses as an
        // unsigned number, such as @12345, also sends a SetBombNo message with that number before
        // the chat. The chat itself is sent in every case.
        if (1 < text.Length && text.StartsWith("@"))
        {
            var bomb = new XXP_POKER_SetBombNo_C2R_1();
            ulong userno;
            var b = System.UInt64.TryParse(text.Substring(1), out userno);
            bomb.bombNo = userno;
            if (b)
            {
                DebugLog.Print("SetBombNo:" + bomb.bombNo);
                Send(bomb);
            }
        }
        Send(emote);

        _history.OnClickClose();
    }

    /// <summary>
    /// Pre-selecting an action is allowed only while a local player exists and the seat locater is
    /// not lighting that player's seat.
    /// </summary>
    public bool canReserveBetting { get { return self && !_seatLocater.IsLighting(LocalSeat(self.sitNo)); } }

    /// <summary>
    /// These three methods are conditional on UNITY_EDITOR, so calls to them, arguments included,
    /// are removed from builds without that symbol.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void PrintCards(List<_CARD> cards)
    {
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void PrintCards(List<Card> cards)
    {
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void PrintCards(List<int> cards)
    {
        var s = LogCard(cards);
        DebugLog.Print(s);
        _buffer.Length = 0;
    }

    public static string LogCard(IEnumerable<Card> cards)
    {
        // Null cards are dropped, and the remaining cards are printed by their rank value.
        var ints = cards.Where(c => c).Select(c => c.rank).ToList();
        return LogCard(ints);
    }

    public static string LogCard(List<int> cards)
    {
        // Produces a bracketed, comma-separated list such as [As, 10h]; an empty list yields [].
        // It uses the shared buffer, so the result must be taken before another helper reuses it.
        _buffer.Length = 0;
        _buffer.Append('[');
        for (int i = 0; i < cards.Count - 1; i++)
        {
            LogCard1(_buffer, cards[i]).Append(',').Append(' ');
        }
        if (cards.Count > 0) { LogCard1(_buffer, cards[cards.Count - 1]); }
        _buffer.Append(']');
        return _buffer.ToString();
    }

    public static string LogCard(int card)
    {
        _buffer.Length = 0;
        _buffer.Append('[');
        var t = LogCard1(_buffer, card);
        return t.Append(']').ToString();
    }

    public static StringBuilder LogCard1(StringBuilder sb, int card)
    {
        // Appends one card as its number followed by a suit letter. ACE (1), JACK (11), QUEEN (12)
        // and KING (13) print as letters; other numbers print as digits. A card that Card.ToFrame
        // rejects is logged and appends nothing.
        Suit suit;
        int number;
        if (!Card.ToFrame(card, out suit, out number))
        {
            DebugLog.Error("invalid card.");
            return sb;
        }
        switch (number)
        {
            case ACE:
                sb.Append('A');
                break;
            case JACK:
                sb.Append('J');
                break;
            case QUEEN:
                sb.Append('Q');
                break;
            case KING:
                sb.Append('K');
                break;
            default:
                sb.Append(number);
                break;
        }
        switch (suit)
        {
            case Suit.Spade:
                sb.Append('s');
                break;
            case Suit.Heart:
                sb.Append('h');
                break;
            case Suit.Diamond:
                sb.Append('d');
                break;
            case Suit.Club:
                sb.Append('c');
                break;
        }
        return sb;
    }

    public Seat GetSeat(Person p)
    {
        // Requires a seated person: a negative sitNo produces index -1.
        return seats[LocalSeat(p.sitNo)];
    }

    public Seat GetSeat(ulong sno)
    {
        // Linear search over the local seats; null seats are skipped, and no match yields null.
        return seats.FirstOrDefault(s => s != null && s.sno == sno);
    }

    public Person GetPerson(ulong sno)
    {
        // A missing sno returns null.
        try
        {
            Person p;
            _persons.TryGetValue(sno, out p);
            return p;
        }
        catch (Exception e)
        {
            DebugLog.Error(e);
            return null;
        }
    }

    protected abstract void DistributeCards();

    protected virtual void ArrangeSeats()
    {
        Logger.Log("PokerTable.ArangeSeats");
        // Rotates the table so the local player's sitNo becomes local index 0, or keeps server
        // order when nobody is seated locally.
        _zeroPosition = (self) ? self.sitNo : 0;

        TimeBelt timer = null;
        Person owner = null;
        // A running turn timer is detached before every seat is cleared, so the countdown survives
        // the rotation. Only the last seat found with a timer is remembered.
        foreach (var seat in seats)
        {
            if (seat.hasTimer)
            {
                timer = seat.DetachTimer();
                owner = seat.person;
                Logger.Log("timerOwner : " + owner.nick);
            }
            seat.Nullify();
        }

        foreach (var person in _persons.Values)
        {
            // Players without a seat (sitNo -1) are skipped; the others are placed at their new
            // local index.
            if (person.sitNo == -1) { continue; }
            var position = LocalSeat(person.sitNo);
            var seat = seats[position];
            seat.Occupy(person); /*시트의 유저 상태 반영*/
        }

        // The timer goes back to whichever seat now holds its owner, provided that seat is
        // occupied.
        if (timer && owner)
        {
            var self = owner.seat;
            if (self && self.isOccupied)
            {
                Logger.Log(self.name + ", AttachTimer, zeroPosition : " + _zeroPosition + ", timerOwner : " + owner.nick);
                self.AttachTimer(timer);
            }
        }

        // The dealer button moves to its rotated position, and open buttons appear only when the
        // local player has no seat.
        MoveDealer(LocalSeat(_dealerPos));
        ShowOpenButton(ownedSeat == null);
    }
    /// <summary>
    /// Local index of the seat that made the last bet or raise this round, or -1. NextRound turns
    /// it into the showdown starting seat.
    /// </summary>
    protected int _betStarter = -1;
    public int betStarter { get { return _betStarter; } protected set { _betStarter = value; } }

    public int showdownOffset { get { return _showdownOffset; } protected set { _showdownOffset = value; } }

    protected int nextDealer { get { return NextPerson(_dealerPos); } }

    public int NextPerson(int sitNo)
    {
        DebugLog.Print("PokerTable.NextPerson, sitNo : " + sitNo);
        // Walks the seats clockwise in local order, starting after the given sitNo, and returns
        // the sitNo of the first occupied seat whose player holds cards. With 6 seats and a local
        // offset of 2, it checks local 3, 4, 5, 0 and 1. When nobody qualifies, the occupied seats
        // are logged and -1 is returned.
        var offset = LocalSeat(sitNo);
        for (int i = 1; i < seatCount; i++)
        {
            var seat = seats[(offset + i) % seatCount];
            if (!seat || !seat.isOccupied || !seat.person) { continue; }
            if (!seat.hasCards) { continue; }
            return seat.sitNo;
        }

        var sb = new StringBuilder();
        sb.Append("PokerTable.NextPerson, offset : ").Append(offset).Append(", sitNo : ").Append(sitNo).AppendLine();
        for (int i = 1; i < seatCount; i++)
        {
            var seat = seats[(offset + i) % seatCount];
            if (!seat || !seat.isOccupied || !seat.person) { continue; }
            var p = seat.person;
            PrintPerson(sb, p);
        }

        DebugLog.Warning(sb.ToString());
        return -1;
    }

    protected StringBuilder PrintPersons()
    {
        var sb = new StringBuilder();
        foreach (var p in _persons.Values)
        {
            PrintPerson(sb, p);
        }

        return sb;
    }

    protected void PrintPerson(StringBuilder sb, Person p)
    {
        sb.Append(p.nick).Append(", ")
            .Append(p.sno).Append(", sitNo : ")
            .Append(p.sitNo).Append(", state : ")
            .Append(p.state).Append(", hasCard : ")
            .Append(p.hasCards).AppendLine();
    }

    public virtual void FormatDealer(int potIndex, List<_POTINFO> infos)
    {
        // Writes the dealer summary for one pot in the order Showdown visits the pots. infos has
        // been reversed by then, so the last index is the main pot. With three pots, index 0 is
        // side pot 2, index 1 is side pot 1, and index 2 is the main pot, which also ends with a
        // separator line. Only index 0 is headed by the hand number.
        var pot = infos[potIndex];
        var sb = new System.Text.StringBuilder();
        sb.Length = 0;

        if (potIndex == 0)
        {
            var hand = LanguagePack.GetMultiLingualText("POKER_DM_HAND");
            sb.Append(hand).Append(_handNumber).AppendLine();
        }

        if (potIndex == infos.Count - 1)
        {
            var mainpot = LanguagePack.GetMultiLingualText("POKER_DM_MAINPOT");
            sb.Append(mainpot).AppendLine();
        }
        else
        {
            var sidepot = LanguagePack.GetMultiLingualText("POKER_DM_SIDEPOT");
            sb.Append(sidepot).Append(infos.Count - 1 - potIndex).AppendLine();
        }

        IList<Person> ps = persons.Values;
        ps.DefaultIfEmpty();

        // Hand ranks are printed only when more than one player is still in the hand, that is, not
        // folded, reserved, ready or sitting out.
        var showRank = ps.Count(p => p.state != USER_STATE.FOLD && p.state != USER_STATE.RESERVE && p.state != USER_STATE.READY && p.state != USER_STATE.SITTINGOUT) > 1;
        // A split means several winners who all share one score. A single winner, or winners with
        // different scores, get the win text.
        var wonBySplit = pot.winners.Count > 1 && pot.winners.Select(w => w.score).Distinct().Count() == 1;
        foreach (var winner in pot.winners)
        {
            // Winners no longer in the roster are skipped.
            var person = ps.FirstOrDefault(p => p.sno == winner.sno);
            if (person == null)
            {
                continue;
            }

            if (wonBySplit)
            {
                var tie = LanguagePack.GetMultiLingualText("POKER_DM_TIE");
                sb.AppendFormat(tie, person.nick, Utility.MoneyToString(winner.gainPot));
            }
            else
            {
                var win = LanguagePack.GetMultiLingualText("POKER_DM_WIN");
                sb.AppendFormat(win, person.nick, Utility.MoneyToString(winner.gainPot));
            }
            sb.Append('\n');
            if (showRank)
            {
                var rankText = GetFullRankText(winner.type, winner.ranks);
                sb.Append("<color=#FFFF00FF>").Append(rankText).Append("</color>").
                    AppendLine();
            }
        }
        // The rake line appears only when the rake is positive, showing the rake integer-divided
        // by 100.
        if (pot.totalRake > 0)
        {
            var rake = LanguagePack.GetMultiLingualText("POKER_DM_RAKE");
            sb.AppendFormat(rake, pot.totalRake / 100).Append('\n');
        }
        if (potIndex == infos.Count - 1) { sb.AppendLine("-------------------------------"); }

        PrintDealer(sb.ToString());
    }

    public abstract string GetRankText(uint type);

    public abstract string GetFullRankText(uint type, List<_CARD> cards);

    public abstract string GetRankText(uint type, List<_CARD> cards);

    public string GetRankText(_USERRANK rank)
    {
        return GetRankText(rank.type, rank.ranks);
    }

    public string GetRankText(_USERRANK2 rank)
    {
        return GetRankText(rank.type, rank.cards);
    }

    public abstract List<int> GetRankList(uint type, List<_CARD> cards);

    public void ShowCards()
    {
        // Reveals the cards of every other player who has not folded; the local player's seat is
        // skipped.
        foreach (var p in persons.Values)
        {
            if (IsMine(p)) { continue; }
            if (p.state == USER_STATE.FOLD) { continue; }
            var seat = p.seat;
            if (!seat) { DebugLog.Warning("unable to find the seat."); continue; }
            seat.ShowCards(p.cards);
        }
    }

    public virtual void ReleaseCards()
    {
        // Clears the hand's visuals: the pot total, the tab cards, the board cards, and each
        // seated player's rank and cards.
        totalPot = 0;
        if (tab) { tab.ReleaseCards(); }
        dealer.ReleaseSharedCards();
        foreach (var p in _persons.Values)
        {
            var seat = p.seat;
            if (seat)
            {
                seat.HideRank();
                seat.ReleaseCards();
            }
        }
    }

    public void Brighten(ulong sno, List<int> cards)
    {
        Person p;
        if (!persons.TryGetValue(sno, out p)) { return; }
        var seat = p.seat;
        if (!seat) { return; }

        // The player's seat and the board are darkened first. Each winning card is then brightened
        // on the seat, or on the board when the seat does not hold it. Board cards that are still
        // not white afterwards are turned with Downward.
        seat.Darken();
        dealer.DarkenCards();
        foreach (var card in cards)
        {
            if (!seat.Brighten(card)) { dealer.Brighten(card); }
        }

        foreach (var card in dealer.sharedCards)
        {
            if (card && card.Color != Color.white) { dealer.Downward(card); }
        }
    }

    public void TimeOutFold(TimeBelt timer)
    {
        Logger.LogWarning("TimeOutFold");
        // The owning seat is found from the timer's parent. For the local player, a check is made
        // when nothing is owed, otherwise a timeout fold. That seat's fold timer is stopped in
        // every case.
        var seat = timer.transform.GetComponentInParent<Seat>();
        if (seat.sno == PokerSpawner.sno)
        {
            if (canCheck)
            {
                actionControl.Check();
            }
            else
            {
                actionControl.TimeOutFold();
            }
        }
        seat.StopFoldTimer();
    }

    protected IEnumerator PlayWarning()
    {
        // Three warning sounds, each after 0.95 seconds.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.95f);
            Speaker.instance.Play(SoundTag.fx_Status_Timeout);
        }
    }

    public void OnTimerTick(TimeBelt timer)
    {
        // With under three seconds left, the warning starts and the handler unsubscribes itself,
        // so it fires once per timer.
        if (timer.remains < 3f)
        {
            StartCoroutine("PlayWarning");
            timer.RemoveTickDelegate(OnTimerTick);
        }
    }

    public List<Person> cardRecipients
    {
        // Players in PLAY state ordered by sitNo; CardDistribution deals in this order, starting
        // after the dealer.
        get { return persons.Values.Where(p => p.state == USER_STATE.PLAY).OrderBy(p => p.sitNo).ToList(); }
    }

    private long seconds(DateTime dt)
    {
        // Whole seconds elapsed since REFERENCE, rounded by Convert.ToInt64.
        return Convert.ToInt64((dt - REFERENCE).TotalSeconds);
    }

    /// <summary> 클라이언트 체크 메시지 </summary>
    protected virtual void OnMessage(XXP_POKER_CheckAlive_R2C_1 msg)
    {
        // Answers the server's alive check with a timestamp from seconds().
        XXP_POKER_CheckAlive_C2R_1 m = new XXP_POKER_CheckAlive_C2R_1();
        m.tick = seconds(System.DateTime.Now);
        Send(m);
    }

    protected virtual void OnMessage(XXP_POKER_GetRoomInfo_R2C_1 msg) { }

    protected virtual void OnMessage(XXP_POKER_Invalid_Betting_R2C_1 msg) { }


    public virtual void Fold()
    {
        tab.Fold();
    }

    public virtual void Check() { }

    public void SittingOut()
    {
        // Shows the sitting-out display, clears any pending sit-out request, and starts a kick
        // timer of SITTINGOUT_THRESHOLD seconds. When it fires, the table leaves the room only if
        // it still exists and the local player is still sitting out or reserved. Becoming READY or
        // sending a sit-down cancels the timer earlier.
        tab.SittingOut();
        sitOutNextHand = false;
        RefreshControl();

        AddTimer(TimerId.TimeOutKick, SITTINGOUT_THRESHOLD, t =>
        {
            if (this && self)
            {
                Logger.Log("TimeOutKick, nick : " + self.nick + ", state : " + self.state);
                if (self.state == USER_STATE.SITTINGOUT ||
                self.state == USER_STATE.RESERVE)
                {
                    LeaveRoom();
                }
            }
        });
    }

    public int localDealer { get { return LocalSeat(_dealerPos); } }

    protected virtual void OnMessage(XXP_POKER_EndHandCardsDelivery_R2C_1 msg)
    {
        // Not queued: card distribution is handed to the subclass as soon as the end-of-delivery
        // message arrives.
        DistributeCards();
    }

    protected virtual void OnMessage(XXP_POKER_HandCardsDelivery_R2C_1 msg)
    {
        // Queued, so the own hole cards are stored only after earlier tasks finish; they are
        // converted to frame values by Card.ToFrame.
        AddTask(() =>
        {
            var self = this.self;
            if (self)
            {
                self.cards = msg.hands.ConvertAll<int>(Card.ToFrame);
            }
            else
            {
                DebugLog.Error("unable to find the self.");
            }
        });
    }

    protected bool IsMine(Person p)
    {
        return p && p.sno == PokerSpawner.sno;
    }

    protected void OnMessage(XXP_POKER_EVENT_PlayersCardInfo_R2C_1 msg)
    {
        // Cards are stored for every listed player in the roster, but drawn only for other players
        // who have not folded.
        foreach (var user in msg.players)
        {
            Person person;
            if (!_persons.TryGetValue(user.info.sno, out person)) { continue; }
            person.cards = user.cards.ConvertAll<int>(Card.ToFrame);
            if (person.state == USER_STATE.FOLD || IsMine(person)) { continue; }

            var seat = person.seat;
            if (seat)
            {
                seat.ShowCards(user.cards);
            }
        }
    }

    protected void OnMessage(XXP_POKER_EVENT_Reserve_R2C_1 msg)
    {
        // Only result 1 is processed. Another player's reservation occupies a seat and, for a
        // local spectator, refreshes whether any open seat remains. The local player's own
        // reservation updates the tab.
        if (msg.result != 1)
        {
            DebugLog.Error("XXP_POKER_EVENT_Reserve_R2C_1 : " + msg.result);
            return;
        }

        var user = msg.user;
        if (user.info.sno != PokerSpawner.sno)
        {
            Occupy(user);
            if (!ownedSeat) { ShowOpenButton(seats.Any(s => !s.isOccupied)); }
        }
        else
        {
            tab.Reserve();
        }
    }

    protected virtual void OnMessage(XXP_POKER_NextRound_R2C_1 msg)
    {
        // The showdown later starts from the last bettor's seat, or after the dealer when nobody
        // bet this round. If no player after the dealer holds cards, NextPerson returns -1,
        // LocalSeat keeps it -1, and the Showdown then skips opening cards. The round figures are
        // zeroed and chips are pulled into the pots.
        _showdownOffset = _betStarter < 0 ? LocalSeat(nextDealer) : _betStarter;
        _betStarter = -1;
        _seatLocater.TurnOffIndicater();
        roundMaxBet = callMoney = raiseMoney = 0;
        _pots.BeginPullChipPileTask(msg.pots);
        lowerControls.action.NextRound();
    }

    protected virtual void OnMessage(XXP_POKER_EVENT_LeaveRoom_R2C_1 msg)
    {
        // Queued, so a departure is applied after earlier animations. The person leaves the
        // roster, and the open buttons follow whether any seat is free.
        AddTask(() =>
        {
            Person p;
            if (_persons.TryGetValue(msg.leaveUser.sno, out p))
            {
                _persons.Remove(msg.leaveUser.sno);
                p.Leave();
                ShowOpenButton(seats.Any(s => !s.isOccupied)); // if no seats then remove open buttons.
            }
        });
    }

    protected virtual void OnMessage(XXP_POKER_KickRoom_R2C_1 msg) {}

    protected virtual void OnMessage(XXP_POKER_SitDown_R2C_1 msg)
    {
        AddTask(() =>
        {
            // Only result 0 is handled. The local player's own sit-down also rotates the table
            // around the new seat. In every case the open buttons disappear and the wallet is
            // shown.
            if (msg.result != 0) { return; }

            var user = msg.user;

            if (user.info.sno == PokerSpawner.sno)
            {
                Occupy(user);
                ArrangeSeats();
            }
            else
            {
                Occupy(user);
            }
            RefreshControl();
            ShowOpenButton(false); // 앉았으니깐 당연히 오픈 버튼 사라져야 함
            _wallet.Show(this, false);

            Speaker.instance.Play(SoundTag.fx_Sit);
        });
    }

    protected virtual void OnMessage(XXP_POKER_StandUp_R2C_1 msg)
    {
        AddTask(() =>
        {
            // On success, the local player leaves the seat and the roster and is replaced by a
            // blank Person; the table then returns to unrotated order with open buttons.
            if (msg.result != 0)
            {
                Logger.LogWarning("StandUp_R2C, result : " + msg.result);
                return;
            }

            self.Leave();
            _persons.Remove(self.sno);
            _self = new Person();
            SetOpenButtons();
        });
    }

    protected void SetOpenButtons()
    {
        // Resets the rotation to server order before rearranging the seats, closes the action
        // control, and shows open buttons while any seat is free.
        _zeroPosition = 0;

        ArrangeSeats();
        actionControl.Close();
        ShowOpenButton(seats.Any(s => !s.isOccupied));

        RefreshControl();
    }

    protected virtual void OnMessage(XXP_POKER_EVENT_StandUp_R2C_1 msg)
    {
        // State changes that a queued Showdown deferred for this user are dropped, so they are not
        // replayed for someone who left. Only the first Showdown in the queue is checked.
        foreach (var task in _tasks)
        {
            if (task is Showdown)
            {
                var sd = (Showdown) task;
                sd.RemoveUserStateChange(msg.user.info.sno);
                break;
            }
        }

        Person p;
        if (!_persons.TryGetValue(msg.user.info.sno, out p))
        {
            return;
        }

        // The person is cleared from the seat, updated from the message, and removed from the
        // roster; a local spectator then sees open buttons if any seat is free.
        p.Leave();
        p.Set(msg.user);

        _persons.Remove(msg.user.info.sno);
        if (!ownedSeat) { ShowOpenButton(seats.Any(s => !s.isOccupied)); } // if no seats then remove open buttons.
    }

    protected virtual void OnMessage(XXP_POKER_EVENT_BuyIn_R2C_1 msg)
    {
        // Cards in the message are cleared before seating, so a player who buys in again shows no
        // cards.
        msg.user.cards.Clear();
        Occupy(msg.user);
    }

    protected virtual void OnMessage(XXP_POKER_BuyIn_R2C_1 msg)
    {
        // The pending buy-in is released first, so a new one is allowed whatever the result.
        // Result 1 is only logged. One specific result code asks the server to sit the player out.
        // Any other result sets the own stack to the bought amount, and under auto-top-up a stack
        // still below minBuyin also triggers a sit-out.
        RemoveRequest(typeof(XXP_POKER_BuyIn_C2R_1));

        if (msg.result == 1)
        {
            Logger.LogWarning("BuyIn_R2C Error : result - " + msg.result);
            return;
        }

        if (msg.result == 0x11003001)
        {
            Debug.Log("XXP_POKER_BuyIn_R2C_1 : 0x11003001 - SendSitOut");
            SendSitOut(true);
        }
        else
        {
            if (self)
            {
                self.chip = msg.buyIn;
                if (_autoTopUp && self.chip < minBuyin)
                {
                    SendSitOut(true);
                }
            }
        }
    }

    public void RefreshAccount()
    {
    }

    protected virtual void OnMessage(XXP_POKER_StartReady_R2C_1 msg)
    {
        // Both next-hand flags reset at the start of a hand, the listed players are updated, and
        // readiness is confirmed.
        buyInNextHand = sitOutNextHand = false;
        foreach (var p in msg.players)
        {
            Person person;
            if (!_persons.TryGetValue(p.sno, out person)) { continue; }
            person.Set(p);
        }
        SendStartReady();
    }

    protected virtual void OnMessage(XXP_POKER_Betting_R2C_1 msg)
    {
        // Positive bets go to analytics, divided by 100, as soon as the message arrives, outside
        // the task queue.
        if (msg.chip > 0)
        {
            ToastAnalyticsController.TraceMoneyConsumption("CHIPUSE_PLAY_HOLDEM",
                ToastAnalyticsController.MoneyType.CHIP, msg.chip / 100);
        }

        AddTask(() =>
        {
            // Queued: the pot total and the person's bet grow by the message chip, and the stack
            // is copied from the message unless the player is already ALLIN. A bet or raise moves
            // the turn indicator and makes that local seat betStarter. Blind types record their
            // sitNo in _positions. A check or fold by the local player runs the local handler.
            totalPot += msg.chip;
            Person p;
            _persons.TryGetValue(msg.user.sno, out p);
            if (p == null)
            {
                DebugLog.Error("unable to find person sno : " + msg.user.sno + ", sitNo : " + msg.user.sitNo);
                return;
            }

            p.bet += msg.chip;
            if (p.state != USER_STATE.ALLIN)
            {
                p.chip = msg.user.chip;
            }

            switch ((BET_TYPE)msg.type)
            {
                case BET_TYPE.BET:
                    _seatLocater.TurnOffIndicater();
                    _seatLocater.TurnOnIndicater(betStarter = LocalSeat(msg.user.sitNo));
                    if (!IsMine(p)) { actionControl.NewBet(); }
                    break;
                case BET_TYPE.RAISE:
                    _seatLocater.TurnOffIndicater();
                    _seatLocater.TurnOnIndicater(betStarter = LocalSeat(msg.user.sitNo));
                    if (!IsMine(p)) { actionControl.NewRaise(); }
                    break;
                case BET_TYPE.CALL:
                    break;
                case BET_TYPE.CHECK:
                    if (IsMine(p)) { Check(); }
                    break;
                case BET_TYPE.FOLD:
                    if (IsMine(p)) { Fold(); }
                    break;
                case BET_TYPE.SMALLBLIND:
                    _positions.smallBlind = msg.user.sitNo;
                    break;
                case BET_TYPE.BIGBLIND:
                    _positions.bigBlind = msg.user.sitNo;
                    break;
                case BET_TYPE.POSTBLIND:
                    _positions.postBlind = msg.user.sitNo;
                    break;
            }

            // When the person has a seat, the action control closes, the bet type is remembered,
            // and the seat shows the action badge.
            var seat = p.seat;
            if (seat)
            {
                actionControl.Close();
                _prevBetType = (BET_TYPE)msg.type;
                seat.ShowAction((BET_TYPE)msg.type);
            }
        });
    }

    protected virtual void OnMessage(XXP_POKER_UnCalledBetting_R2C_1 msg)
    {
        Person p;
        if (_persons.TryGetValue(msg.user.sno, out p))
        {
            // An uncalled bet returned to the player is taken off the pot total, and the stack is
            // refreshed from the message.
            totalPot -= msg.uncalled;

            if (p.sno == msg.user.sno)
            {
                p.chip = msg.user.chip;
            }
            return;
        }
        Logger.LogError("Uncalled betting - seat missmatched.");
    }

    protected virtual void OnMessage(XXP_POKER_NextPlayer_R2C_1 msg)
    {
        AddTask(
            () =>
            {
                // The call and raise amounts are capped at msg.user's chips, and roundMaxBet is
                // that user's bet plus the callable amount. From TestRaise2: callable 180000,
                // raiseable 360000 and chips 320000 give a call of 180000 and a raise of 320000.
                _seatLocater.TurnOnIndicater(LocalSeat(msg.next.info.sitNo));
                callMoney = Math.Min(msg.callable, msg.user.info.chip);
                raiseMoney = Math.Min(msg.raiseable, msg.user.info.chip);
                roundMaxBet = msg.user.bet + msg.callable;
                Person p;

                if (SafeSearch(msg.next.info.sno, out p))
                {
                    p.bet = msg.next.bet;
                    p.chip = msg.next.info.chip;
                }
                else
                {
                    DebugLog.Warning("unable to find user : " + msg.next.info.sno + ", nick : " + msg.next.info.nick);
                    return;
                }

                var seat = p.seat;
                // On the local player's turn, the turn flag is raised, the state is copied, and
                // the action control opens; the channel chat popup is closed unless channel chat
                // is hidden. On another player's turn, the local flag drops and the control opens
                // only for pre-selection, when canReserveBetting allows. The next player's seat
                // then starts its fold timer.
                if (self && msg.next.info.sitNo == self.sitNo)
                {
                    hasTurn = true;
                    self.state = (USER_STATE)msg.next.state;
                    if (self.chip == 0)
                    {
                        DebugLog.Warning("Warning : NextPlayer has no money.");
                    }
                    actionControl.Open();
                    if (!GlobalData.HideChannelChat)
                        PopupManager.instance.GetPopup(PopupType.ChannelChatPopup).OnClose();
                }
                else if (self)
                {
                    hasTurn = false;
                    self.state = (USER_STATE) msg.user.state;
                    if (canReserveBetting) { actionControl.Open(); }
                }

                seat.StartFoldTimer();
            });
    }

    public static string FormatRank(string rank, params int[] numbers)
    {
        // The formatted numbers are appended after a space. With no numbers the bare rank text is
        // returned, which also keeps FormatNumbers from reading index -1. The rank text Pair with
        // number 12 yields Pair A.
        _buffer.Length = 0;
        _buffer.Append(rank);
        if (numbers.Length == 0) { return _buffer.ToString(); }
        _buffer.Append(" ");
        FormatNumbers(_buffer, numbers);

        return _buffer.ToString();
    }

    public static StringBuilder FormatNumbers(StringBuilder sb, params int[] numbers)
    {
        // Joins ranks with a comma and a space; needs at least one number.
        for (int i = 0; i < numbers.Length - 1; i++)
        {
            sb.Append(GetRank(numbers[i])).Append(", ");
        }
        return sb.Append(GetRank(numbers[numbers.Length - 1]));
    }

    /// <summary>
    /// Card numbers as Card.ToFrame reports them and LogCard1 prints them; GetRank below uses a
    /// different, zero-based scale.
    /// </summary>
    public const int KING = 13;
    public const int QUEEN = 12;
    public const int JACK = 11;
    public const int ACE = 1;

    public const Suit SPADE = Suit.Spade;
    public const Suit HEART = Suit.Heart;
    public const Suit DIAMOND = Suit.Diamond;
    public const Suit CLUB = Suit.Club;

    public static string GetRank(int i)
    {
        // Zero-based rank scale: 0 to 8 print as 2 to 10, and 9 to 12 as J, Q, K and A. Anything
        // else is logged and yields an empty string.
        int rank = i;
        if (rank < 9) { return (rank + 2).ToString(); }
        switch (rank)
        {
            case 9:
                return "J";
            case 10:
                return "Q";
            case 11:
                return "K";
            case 12:
                return "A";
            default:
                DebugLog.Error("rank : " + rank);
                return string.Empty;
        }
    }

    protected virtual void OnMessage(XXP_POKER_GameResult_R2C_1 msg)
    {
        // Every ranked player's revealed hand is stored. A positive own win goes to analytics, and
        // the ranks and pot info are kept on the table.
        foreach (var r in msg.ranks)
        {
            Person person;
            if (!_persons.TryGetValue(r.sno, out person)) { continue; }
            person.cards = r.hands.ConvertAll<int>(Card.ToFrame);
        }

        if (msg.myrank != null &&
            msg.myrank.gainPot > 0)
        {
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_WIN_EXCLUDE_RAKE_HOLDEM",
                ToastAnalyticsController.MoneyType.CHIP, msg.myrank.gainPot / 100);
        }
        _userRanks = msg.ranks;

        _potInfos = msg.result.potInfos;
        // Chooses how cards are opened. If only one player remains in PLAY or ALLIN, it is a win
        // by fold and no cards are opened. Otherwise, if at most one of them is not all-in, every
        // hand is opened; for example, three players with two all-in give AllIn. Any other case
        // uses Normal, where a losing hand may stay hidden.
        var policy = OpenPolicy.Normal;
        var und = this.persons.Values.Where(p => p.state == USER_STATE.PLAY || p.state == USER_STATE.ALLIN);
        var undCount = und.Count();
        if (undCount == 1)
        {
            policy = OpenPolicy.Fold;
        }
        else
        {
            var alls = und.Where(p => p.state != USER_STATE.ALLIN).Count();
            if (alls <= 1)
            {
                policy = OpenPolicy.AllIn;
            }
        }

        var showdown = new Showdown(msg.result.potInfos, msg.ranks, msg.myrank, policy, this);
        AddTask(showdown);
        SetPendingTime();
    }

    protected virtual void OnMessage(XXP_POKER_Showdown_ShowCard_R2C_1 msg)
    {
        // Shows the target's stored cards and rank on their seat when they choose to show. A
        // hidden result, a missing rank, an unknown person, or a missing seat or card list is
        // logged and ignored.
        if (!msg.isShowCard)
        {
            Logger.LogWarning("do not show the hand cards. : " + msg.sitno);
            return;
        }

        var target = msg.rank;
        if (target == null)
        {
            Logger.LogError("unable to find target rank. : " + msg.sitno);
            return;
        }

        var targetPerson = GetPerson(msg.rank.sno);
        if (targetPerson == null)
        {
            Logger.LogWarning("unable to find the person. : " + target.sno + ", seat : " + target.sitNo);
            return;
        }

        var seat = targetPerson.seat;
        var cards = targetPerson.cards;
        if (!(cards == null || seat == null))
        {
            seat.ShowCards(cards);
            var rankText = GetRankText(target.type, target.ranks);
            seat.ShowRank(rankText, true);
        }
        else
        {
            Logger.LogWarning("card or seat not found. : " + target.sno);
        }
    }

    protected virtual void OnMessage(XXP_POKER_EVENT_UserStateChange_R2C_1 msg)
    {
        var person = GetPerson(msg.user.sno);
        if (person == null) { return; }

        // For a seated player who is part of a queued Showdown, the change is stored in that
        // Showdown and replayed by its NextTask after the pots are paid; otherwise it applies now.
        // Only the first Showdown in the queue is consulted.
        if (person.sitNo >= 0)
        {
            foreach (var task in _tasks)
            {
                if (task is Showdown)
                {
                    var sd = (Showdown)task;
                    var lstSitNo = sd.ShowDownSitNoList();
                    foreach (var sitNo in lstSitNo)
                    {
                        if (person.sitNo == sitNo)
                        {
                            sd.AddUserStateChange(msg);
                            return;
                        }
                    }
                    break;
                }
            }
        }
        OnUserStateChanged(msg);
    }

    void CheckShowTableStateInfo()
    {
        // The stake label stays hidden while any seated player's card anchor has children.
        foreach (var person in _persons.Values)
        {
            if (person.seat && person.seat.cardAnchor.childCount > 0)
            {
                ShowTableStakeState(false);
                return;
            }
        }
        ShowTableStakeState(true);
    }

    void OnUserStateChanged(XXP_POKER_EVENT_UserStateChange_R2C_1 msg)
    {
        Person person;
        if (!_persons.TryGetValue(msg.user.sno, out person))
        {
            Logger.LogWarning("unable to find sitNo : " + msg.user.sitNo);
            return;
        }

        // The stack and new state are copied first. The seat then reacts to the state, and for the
        // local player folding, sitting out, becoming ready, leaving or reserving also updates the
        // tab or the action control. Becoming READY cancels the idle kick, and returning from
        // SITTINGOUT or RESERVE closes the action control.
        person.chip = msg.user.chip;
        person.state = (USER_STATE)(int)msg.newState;
        var mine = IsMine(person);
        var seat = person.seat;
        if (!seat) { return; }
        switch (person.state)
        {
            case USER_STATE.FOLD:
                seat.Fold();
                if (mine) { Fold(); }
                break;
            case USER_STATE.SITTINGOUT:
                seat.SitOut();
                if (mine)
                {
                    SittingOut();
                    actionControl.Open();
                }
                break;
            case USER_STATE.READY:
                seat.Ready();
                if (mine)
                {
                    tab.Ready();

                    TryRemoveTimer(TimerId.TimeOutKick);

                    if (msg.oldState == (uint)USER_STATE.SITTINGOUT
                        || msg.oldState == (uint)USER_STATE.RESERVE)
                    {
                        actionControl.Close();
                        RefreshControl();
                    }
                }
                break;
            case USER_STATE.PLAY:
                seat.Ready();
                break;
            case USER_STATE.ALLIN:
                seat.AllIn();
                break;
            case USER_STATE.NONE:
                person.Leave();
                if (mine)
                {
                    tab.Reserve();
                    actionControl.Close();
                }
                break;
            case USER_STATE.RESERVE:
                seat.Reserve();
                if (mine)
                {
                    tab.Reserve();
                }
                break;
            default:
                DebugLog.Warning(person.nick + "'s state missed : " + person.state);
                break;
        }
    }

    protected virtual void OnMessage(XXP_POKER_EVENT_UserVirtualized_R2L_1 msg)
    {
        Seat seat;
        // Toggles the seat's disconnected look; unknown users or seats are ignored.
        if (!SafeSearch(msg.user.sno, out seat)) { return; }

        if (msg.isVirtual) { seat.OnDisconnected(); }
        else { seat.OnRestored(); }
    }

    protected bool SafeSearch(ulong user, out Person person)
    {
        // Looks a person up and logs a warning when absent; the Seat overload also requires that
        // person to be seated.
        person = GetPerson(user);
        if (!person) { Logger.LogWarning("unable to find user : " + user); return false; }
        return true;
    }

    protected bool SafeSearch(ulong user, out Seat seat)
    {
        Person person;
        if (!SafeSearch(user, out person))
        {
            seat = null;
            return false;
        }

        seat = person.seat;
        if (!seat) { Logger.LogWarning("unable to find seat : " + user); return false; }
        return true;
    }

    private void UpdateVIPClasses()
    {
        foreach (var seat in seats)
        {
            seat.SetVIPClass();
        }
    }

    public void OnChat(ulong sender, string text)
    {
        Seat seat;
        if (!SafeSearch(sender, out seat)) { return; }
        // Whitespace-only text is ignored; other text appears as a seat bubble and in the history
        // under the sender's nick.
        if (string.IsNullOrEmpty(text.Trim())) { return; }
        seat.Chat(text);
        _history.PrintChat(seat.person.nick, text);
    }

    protected void OnEmoticon(ulong sender, int index)
    {
        Seat seat;
        if (!SafeSearch(sender, out seat)) { return; }
        seat.ShowEmoticon(index);
    }

    protected void OnQuickChat(ulong sender, int index)
    {
        // Indexes 0 to 4 select quick-chat strings; any other index is logged.
        switch (index)
        {
            case 0:
                OnChat(sender, desc.QuickChat1);
                break;
            case 1:
                OnChat(sender, desc.QuickChat2);
                break;
            case 2:
                OnChat(sender, desc.QuickChat3);
                break;
            case 3:
                OnChat(sender, desc.QuickChat4);
                break;
            case 4:
                OnChat(sender, desc.QuickChat5);
                break;
            default:
                Logger.LogError("missing quick chat string. : " + index);
                break;
        }
    }

    protected virtual void OnMessage(XXP_POKER_HandRank_R2C_1 msg)
    {
        // Queued, so rank labels appear after earlier animations; folded players get no label.
        AddTask(() =>
        {
            Seat seat;
            if (SafeSearch(msg.rank.sno, out seat))
            {
                Logger.Log("HandRank, " + seat.name);
                var p = seat.person;
                if (p && p.state != USER_STATE.FOLD)
                {
                    seat.ShowRank(msg.rank, false);
                }
            }
        });
    }

    #region TASK

    /// <summary>
    /// Deals cards visually, one round at a time around the recipients, starting after the dealer,
    /// and removes itself when done.
    /// </summary>
    public class CardDistribution : Task
    {
        public List<Person> persons { get { return _persons; } }

        protected List<Person> _persons;

        /// <summary> 카드 분배 시작 위치 </summary>
        int _offset;
        public override void Process()
        {
            // When the task reaches the head, the recipients are re-read from the table, replacing
            // the list given to the constructor. If the dealer is not among them, the task logs
            // and removes itself. Otherwise the deal runs in a coroutine, and _proceed becomes
            // DoNothing so Process is not repeated.
            _persons = table.cardRecipients;
            _offset = SelectOffset(this.table);
            if (_offset < 0)
            {
                DebugLog.Error("CardDistribution SelectOffset minus");
                Remove();
                return;
            }

            table.StartCoroutine(_Animate());
            _proceed = DoNothing;
        }

        public CardDistribution(List<Person> recipients, int count)
        {
            // Pads each recipient's card list with zeros up to the dealt count, creating the list
            // when it is missing.
            _persons = recipients;
            _count = count;
            foreach (var p in _persons)
            {
                if (!p) { continue; }
                if (p.cards == null) { p.cards = new List<int>(); }
                while (p.cards.Count < _count) { p.cards.Add(0); }
            }
        }
        public CardDistribution(int count) { _count = count; }

        /// <summary> 카드 분배 시작 위치 선정 </summary>
        protected virtual int SelectOffset(PokerTable t)
        {
            // Returns the index after the dealer's in the recipients list, wrapping around. With
            // four recipients and the dealer at index 1, dealing starts at index 2 and goes 2, 3,
            // 0, 1. A dealer not in the list gives -1.
            var offset = _persons.FindIndex(p => p.sitNo == t.dealerPos);
            if (offset < 0)
            {
                return -1;
            }
            return (offset + 1) % _persons.Count;
        }

        int _count = 2;
        float _interval = 0.2f;
        float _outterInterval = 0.2f;

        public int count { get { return _count; } set { _count = value; } }

        public float interval { get { return _interval; } set { _interval = value; } }

        public float outterInterval { get { return _outterInterval; } set { _outterInterval = value; } }

        public int offset { get { return _offset; } set { _offset = value; } }

        IEnumerator _Animate()
        {
            // Waits one frame, then for each card round throws one card per recipient and waits
            // interval seconds before the card lands on the seat; after each round it waits
            // outterInterval. With the defaults, two cards to four players take about 8 × 0.2 + 2
            // × 0.2 = 2 seconds.
            yield return null;
            Speaker.instance.Play(SoundTag.fx_Deal_First_Hand_Card);

            for (int c = 0; c < _count; c++)
            {
                for (int u = offset; u - offset < _persons.Count; u++)
                {
                    var i = u % _persons.Count;
                    var person = _persons[i];
                    var seat = person.seat;
                    table.dealer.ThrowCard(seat.GetWorldCardPoint(c) + new Vector3(0, 0, -10));
                    yield return new WaitForSeconds(_interval);
                    _TaskHoldCardAnimating(c, seat);
                }
                yield return new WaitForSeconds(_outterInterval);
            }
            Remove();
        }

        protected virtual void _TaskHoldCardAnimating(int i, Seat seat)
        {
            var person = seat.person;
            if (person == null) { return; }
            // Uses the player's stored card for this round when there is one, otherwise 0.
            if (person.cards != null && person.cards.Count > i) { seat.HoldCardAnimating(i, person.cards[i]); }
            else { seat.HoldCardAnimating(i, 0); }
        }

        /// <summary>
        /// Non-animated counterpart with the same choice of card.
        /// </summary>
        protected virtual void _TaskHoldCard(int i, Seat seat)
        {
            var person = seat.person;
            if (person == null) { return; }
            if (person.cards != null && person.cards.Count > i) { seat.HoldCard(i, person.cards[i]); }
            else { seat.HoldCard(i, 0); }
        }
    }

    /// <summary>
    /// How the showdown opens cards: Normal shows hands as needed, Fold skips opening, and AllIn
    /// shows every hand.
    /// </summary>
    protected enum OpenPolicy
    {
        Normal, Fold, AllIn,
    }

    /// <summary>
    /// Queued on the game result. It opens hands in seat order, pays each pot with chip animations,
    /// then signals readiness and resets the table. State changes for its players that arrive in
    /// the meantime are held in userStateChangeList.
    /// </summary>
    protected class Showdown : Task
    {
        protected _USERRANK _ownRank;
        protected List<ulong> _winners;
        protected List<_USERRANK2> _users;
        protected OpenPolicy _openPolicy;
        protected List<_POTINFO> _infos;
        protected PokerPots _pots;
        protected List<XXP_POKER_EVENT_UserStateChange_R2C_1> userStateChangeList = new List<XXP_POKER_EVENT_UserStateChange_R2C_1>();

        protected List<int> _sitNOList = new List<int>();
        public Showdown(List<_POTINFO> infos, List<_USERRANK2> users, _USERRANK ownRank, OpenPolicy openPolicy, PokerTable table_)
        {
            _openPolicy = openPolicy;
            _infos = infos;
            _users = users;
            // Collects the seat numbers of ranked players who are still seated; these decide which
            // state changes are deferred. The winners of all pots are collected once, without
            // duplicates.
            var tts = from userinfo in _users
                where table_.GetPerson(userinfo.sno).sitNo >= 0
                select table_.GetPerson(userinfo.sno).sitNo;
            foreach (var ksk in tts)
                _sitNOList.Add(ksk);
           
            _ownRank = ownRank;
            _winners = infos.SelectMany(p => p.winners).Select(w => w.sno).Distinct().ToList();
        }

        public void AddUserStateChange(XXP_POKER_EVENT_UserStateChange_R2C_1 msg)
        {
            userStateChangeList.Add(msg);
        }

        public void RemoveUserStateChange(ulong sno)
        {
            userStateChangeList.RemoveAll(m => m.user.sno == sno);
        }

        public List<_USERRANK2> ShowDownUsers(){
            return _users;
        }

        public List<int> ShowDownSitNoList()
        {
            return _sitNOList;
        }

        public override void Process()
        {
            // Captures the pots and refreshes the pending time, then either opens cards or, for a
            // win by fold, goes straight to paying the pots.
            _pots = table.pots;
            table.SetPendingTime();

            if (!wonByFold)
            {
                OpenCards();
            }
            else
            {
                StartPotProcess();
            }
        }

        public void OpenCards()
        {
            // Opening runs in a coroutine; _proceed stays DoNothing until the coroutine hands over
            // to StartPotProcess.
            _proceed = DoNothing;
            table.StartCoroutine(ForEachPersons());
        }

        public ulong GetScore(ulong sno)
        {
            // Score of a ranked player, or 0 when unranked.
            var s = _users.Find(u => u.sno == sno);
            if (s != null) { return s.score; }
            return 0;
        }

        protected bool IsMine(ulong sno)
        {
            return PokerSpawner.sno == sno;
        }

        protected bool IsWinner(ulong sno)
        {
            return _winners.Contains(sno);
        }

        protected bool MustOpen(ulong sno)
        {
            // A hand must be shown in an all-in showdown, for any winner, and for a player who is
            // all-in; any other hand may stay hidden.
            if (_openPolicy == OpenPolicy.AllIn) { return true; }

            if (IsWinner(sno)) { return true; }

            var person = table.GetPerson(sno);
            if (!person) { return false; }

            if (person.state == USER_STATE.ALLIN) { return true; }

            return false;
        }

        protected IEnumerator ForEachPersons()
        {
            var highestScore = 0UL;
            DebugLog.Print("showdownOffset : " + table.showdownOffset
                + ", betStarter : " + table.betStarter
                + ", dealer : " + table.localDealer);

            // Without a starting seat there is nothing to open, so the showdown is treated as a
            // win by fold.
            if (table.showdownOffset < 0)
            {
                _proceed = StartPotProcess;
                _openPolicy = OpenPolicy.Fold;
                yield break;
            }

            // Visits every local seat once, starting at the showdown offset. Occupied seats that
            // are face down or the player's own are considered; folded players are skipped. A hand
            // is shown when it must be, or when its score is at least the highest shown so far;
            // otherwise only the local player is offered the choice to show. Scores 50, 40, 60 in
            // that order show the first and third. Each considered seat waits 0.5 seconds.
            for (int i = 0; i < table.seatCount; i++)
            {
                var seat = table.seats[(table.showdownOffset + i) % table.seatCount];
                if (seat.isOccupied &&
                    (seat.faceDown || seat.isMine))
                {
                    if (seat.person.state == USER_STATE.FOLD) { continue; }
                    var score = GetScore(seat.sno);

                    if (MustOpen(seat.sno))
                    {
                        highestScore = Math.Max(highestScore, score);
                        seat.ShowCards();
                    }
                    else if (highestScore <= score)
                    {
                        highestScore = score;
                        seat.ShowCards();
                    }
                    else if (seat.isMine)
                    {
                        AskToOpenCards();
                    }
                    yield return new WaitForSeconds(.5f);
                }
            }
            _proceed = StartPotProcess;
        }

        protected virtual void PrintOwnRank()
        {
            if (table.self)
            {
                var me = table.self;
                if ((me.state == USER_STATE.PLAY || me.state == USER_STATE.ALLIN))
                {
                    var mySeat = me.seat;
                    if (mySeat) { mySeat.ShowRank(_ownRank, true); }
                }
            }
        }

        int _potIndex;

        public void StartPotProcess()
        {
            // Pots are visited from the last server entry to the first. The own rank is printed,
            // and the first pot follows after half a second.
            _potIndex = 0;
            if (_infos.Count > 1)
            {
                _infos.Reverse(0, _infos.Count);
            }
            PrintOwnRank();
            WaitTimer(.5f, ForEachPot);
        }

        public void NextTask()
        {
            // Reports completion and leaves the queue before the deferred messages are replayed
            // through SendMessage, so this Showdown is no longer queued and cannot take them in
            // again. The table then clears cards, shows the stake label, tries an automatic
            // buy-in, hides the show-cards choice, becomes idle, and runs a pending maintenance
            // trigger.
            table.Send(new XXP_POKER_ReadyCompleted_C2R_1());
            DebugLog.Print("Showdown.NextTask");
            Remove();

            foreach (var msg in userStateChangeList)
            {
                table.SendMessage("OnMessage", msg);
            }

            table.ReleaseCards();
            table.ShowTableStakeState(true);
            table.TryAutoBuyIn(false);
            table.actionControl.OpenShowCards(false);
            table.idle = true;
            if (PokerSpawner.instance.maintenancePended)
            {
                PokerSpawner.instance.TriggerMaintenace();
            }
        }

        public void ForEachPot()
        {
            // After the last pot, the task waits in half-second steps while any seat is still lit,
            // then resets the pending time and waits two seconds before NextTask.
            if (_potIndex >= _infos.Count)
            {
                if (table.seats.Any(s => s.isLighting))
                {
                    WaitTimer(.5f, ForEachPot);
                    table.SetPendingTime();
                    return;
                }
                else
                {
                    table.SetPendingTime(0);
                    WaitTimer(2f, NextTask);
                    return;
                }
            }

            // For each pot: presets for a local player still holding cards, winning cards
            // brightened unless the pot was won by fold, winner ranks, the dealer log, and after
            // 0.7 seconds the chip animation.
            table.SetPendingTime();
            if (table.self && table.self.hasCards)
            {
                ShowPresets();
            }

            var pot = _infos[_potIndex];
            if (!wonByFold) { BrightenWinnerCards(pot); }
            ShowRank(pot);

            table.FormatDealer(_potIndex, _infos);
            WaitTimer(.7f, AnimateChipPile, pot);
        }

        public void BrightenWinnerCards(_POTINFO info)
        {
            // Every seat showing a face-up card is darkened, then each winner's ranked cards are
            // brightened on their seat or on the board.
            foreach (var person in table.persons.Values)
            {
                var seat = person.seat;
                if (!seat) { continue; }
                foreach (var card in seat.cards)
                {
                    if (card && !card.faceDown)
                    {
                        seat.Darken();
                        break;
                    }
                }
            }

            foreach (var w in info.winners)
            {
                var frames = w.ranks.ConvertAll<int>(Card.ToFrame);
                table.Brighten(w.sno, frames);
            }
        }

        public virtual void AskToOpenCards()
        {
            var self = table.self;
            // The show-cards choice is offered only to a local player who has not folded and still
            // holds cards.
            if (self && self.state != USER_STATE.FOLD && self.hasCards)
            {
                table.actionControl.OpenShowCards(true);
            }
        }

        public bool wonByAllIn { get { return _openPolicy == OpenPolicy.AllIn; } }

        public bool wonByFold { get { return _openPolicy == OpenPolicy.Fold; } }

        /// <summary>칩 이동이 모두 끝난 후, 다음 팟 구성 및 프로세스 스타트 한다</summary>
        public void AnimateChipPile(_POTINFO pot)
        {
            // In a fold win, the winner is offered the choice to show cards. Each winner's gain is
            // added to their stack, and a winner without a seat is dropped from the roster. Each
            // started animation increments a counter and each completion decrements it; the last
            // completion hides the pot, advances the index and resumes ForEachPot. If no animation
            // started, the index advances at once; otherwise the task idles until the callbacks
            // finish.
            if (wonByFold)
            {
                AskToOpenCards();
            }

            int animatedPiles = 0;
            foreach (var winner in pot.winners)
            {
                Person person;
                if (!table.persons.TryGetValue(winner.sno, out person)) { continue; }
                person.chip += winner.gainPot;
                var seat = person.seat;
                if (!seat)
                {
                    table.persons.Remove(winner.sno);
                    continue;
                }

                seat.UpdatePot(person.chip);
                // The pot views hold the main pot first, the reversed infos last.
                int viewIndex = _infos.Count - 1 - _potIndex;
                var sidePot = GetPot(viewIndex);
                if (!sidePot) { continue; }
                sidePot.moneyLabel.Count(0, 0.3f);
                sidePot.chip.gameObject.SetActive(false);
                ++animatedPiles;
                Speaker.instance.Play(SoundTag.fx_Showdown_Collect);
                table.PushChipPile(viewIndex, table.LocalSeat(person.sitNo), () =>
                {
                    // If the table was destroyed during the animation, the callback only resumes
                    // iteration.
                    if (!table) { _proceed = ForEachPot; return; }
                    if (--animatedPiles == 0)
                    {
                        sidePot.Hide();
                        ++_potIndex;
                        _proceed = ForEachPot;
                    }
                });
            }

            if (animatedPiles == 0)
            {
                ++_potIndex;
                _proceed = ForEachPot;
            }
            else
            {
                _proceed = DoNothing;
            }
        }

        PokerSidePot GetPot(int index)
        {
            // Returns null, after logging, when the index is outside the side-pot list.
            try
            {
                return _pots.sidePots[index];
            }
            catch (Exception e)
            {
                DebugLog.Warning("GetPot(int) : " + index);
                DebugLog.Error(e);
                return null;
            }
        }

        public void ShowRank(_POTINFO pot)
        {
            // Lights each winner's seat edge and shows the winning rank unless the pot was won by
            // fold.
            foreach (var winner in pot.winners)
            {
                Person p;
                if (!table.persons.TryGetValue(winner.sno, out p)) { continue; }
                var s = p.seat;
                if (s)
                {
                    s.ShowEdgeLight();
                    if (!wonByFold)
                    {
                        s.ShowRank(winner, true);
                    }
                }
            }
        }

        public void ShowPresets()
        {
            // Preset buttons open with a flag telling whether the lobby member number is among the
            // winners.
            table.actionControl.OpenPresets(IsWinner((ulong)LobbyNetworkController.GetMemberNo()));
        }
    }
    #endregion  //TASK

    /// <summary>
    /// Nice-chat messages waiting for the lobby's Like answer; each answer consumes the oldest
    /// entry.
    /// </summary>
    public List<XXP_POKER_ChatMessage_C2R_1> niceChatList = new List<XXP_POKER_ChatMessage_C2R_1>();

    public void XXP_CASINO_Like_L2C_1(IMessage msg)
    {
        // The oldest entry's text holds the receiver's number and is parsed with ulong.Parse,
        // which throws on non-numeric text. The receiver is recorded in the gift log. The chat
        // goes out only if the receiver is in the roster, and the icon animates when both players
        // are seated.
        if (niceChatList.Count == 0) { return; }

        var chat = niceChatList[0];
        niceChatList.RemoveAt(0);
        var receiverNo = ulong.Parse(chat.text);
        giftLog.AddNiceRecipient(receiverNo);
        var receiver = GetPerson(receiverNo);
        if (receiver)
        {
            Send(chat);
            if (self && self.seat && receiver && receiver.seat)
            {
                TranslateIcon(IconFrame.Nice, (Seat)self, (Seat)receiver);
            }
        }
    }

    protected virtual void OnMessage(XXP_POKER_ChatMessage_R2C_1 msg)
    {
        Logger.Log("PokerTable::OnMessage XXP_POKER_ChatMessage_R2C_1");
        // Messages from blocked senders are dropped before any type is handled. Types: 0 is free
        // text, 1 quick chat, 2 emoticon, and 3 an icon from the sender to the receiver number
        // carried in the text; other types are ignored.
        if (_blockedUsers.Contains((long)msg.sender))
        {
            Logger.Log("blocked user message : " + msg.sender);
            return;
        }

        switch (msg.type)
        {
            case 0:
                OnChat(msg.sender, msg.text);
                break;
            case 1:
                OnQuickChat(msg.sender, msg.index);
                break;
            case 2:
                OnEmoticon(msg.sender, msg.index);
                break;
            case 3: // NICE, CARAT
                ulong receiver;
                if (ulong.TryParse(msg.text, out receiver))
                {
                    TranslateIcon((IconFrame)msg.index, msg.sender, receiver);
                }
                else
                {
                    DebugLog.Error("unable to parse receiver.");
                }
                break;
        }
    }

    protected virtual void OnMessage(XXP_POKER_DealGame_R2C_1 msg)
    {
        AddTask(() =>
        {
            // Queued start of a hand. The dealer is re-seated, and the button animates before
            // _dealerPos changes, because MoveDealer(int) starts from the stored position. The
            // hand number, pot info, cards, stake label, ranks and blind positions are reset, the
            // action control starts a new game, immediate mode ends, and a GameProfile child, if
            // any, refreshes its buttons.
            idle = false;
            _giftLog.Clear();

            Occupy(msg.dealer);
            if (_dealerPos != msg.dealer.sitNo)
            {
                MoveDealer(LocalSeat(msg.dealer.sitNo));
                _dealerPos = msg.dealer.sitNo;
            }
            _potInfos = null;
            _giftLog.handNo = _handNumber = msg.handNo;
            ReleaseCards();
            ShowTableStakeState(false);
            foreach (var seat in seats) { seat.HideRank(); }
            _positions.Nullify(); /*포지션 정보 초기화*/

            lowerControls.action.StartNewGame();
            spawner.immediateMode = false;
            TryRefreshProfile();
        });
    }
    #region REGION_EVENT_USERINFO
    /// <summary>유저가 조인했을때 받아오는 이벤트 (VIP 카드 아이콘은 따로있음)</summary>
    public void exe_XR_Event_UserJoinRoom_R2C_1(IMessage[] msg)
    {
        // Stores the joining user's photo URL and country code from the first message in the
        // batch.
        DebugLog.Warning("exe_XR_Event_UserJoinRoom_R2C_1");
        var m = (XR_Event_UserJoinRoom_R2C_1)msg[0];
        _photoUrls[(ulong)m.userInfo.userNo] = m.userInfo.photoURL;
        _countryCodes[(ulong)m.userInfo.userNo] = m.userInfo.countryCode;
    }

    /// <summary>자신이 LeaveRoom을 하면 받아오는 메시지</summary>
    public void exe_XR_Ans_LeaveRoom_R2C_1(IMessage[] msg)
    {
        // The own leave answer removes the table only when the batch carries more than one
        // message.
        if (msg.Length > 1) { spawner.RemoveTable(this); }
    }

    /// <summary>유저가 LeaveRoom을 하면 받아오는 이벤트</summary>
    public void exe_XR_Event_UserLeaveRoom_R2C_1(IMessage[] msg)
    {
        // Drops the leaving user's cached photo and profile data; an empty URL skips the photo
        // cache.
        var m = (XR_Event_UserLeaveRoom_R2C_1)msg[0];
        var url = m.userInfo.photoURL;
        if (!string.IsNullOrEmpty(url))
        {
            _photoCache.Remove(url);
        }

        _photoUrls.Remove((ulong)m.userInfo.userNo);
        _countryCodes.Remove((ulong)m.userInfo.userNo);
    }

    protected virtual void OnMessage(XR_Event_UserJoinRoomEx_R2C_1 msg)
    {
        DebugLog.Print("XR_Event_UserJoinRoomEx_R2C_1");
        // Each VIP update stores the class and refreshes every seat, not only the changed one.
        _vipClasses[msg.userInfo.userNo] = msg.userInfo.vipClass;
        UpdateVIPClasses();
    }

    protected virtual void OnMessage(XR_Event_UserJoinRoomEx_R2C_2 msg)
    {
        DebugLog.Print("XR_Event_UserJoinRoomEx_R2C_2");
        _vipClasses[msg.userInfo.userNo] = msg.userInfo.vipClass;
        UpdateVIPClasses();
    }

    protected virtual void OnMessage(XR_Event_UserJoinRoomExList_R2C_1 msg)
    {
        DebugLog.Print("XR_Event_UserJoinRoomExList_R2C_1");
        CollectVIPClasses(msg);
        UpdateVIPClasses();
    }

    protected virtual void OnMessage(XR_Event_UserJoinRoomExList_R2C_2 msg)
    {
        DebugLog.Print("XR_Event_UserJoinRoomExList_R2C_2");
        CollectVIPClasses(msg);
        UpdateVIPClasses();
    }

    public void UpdateVIPClasse()
    {
        // Takes the own class from global data; requires a seated local player.
        _vipClasses[GlobalData.UserNo] = (sbyte)GlobalData.VipClass;
        self.seat.SetVIPClass();
    }
    #endregion


    protected void OnMessage(XR_Fail_R2C_1 msg)
    {
        // Logs every message type whose public static nMsgID equals the failed id.
        var messageTypes = GetMessageType(msg.failedMsgID);
        foreach (var mt in messageTypes)
        {
            DebugLog.Warning("failed message : " + mt.AssemblyQualifiedName
                + ", code : " + msg.errorCode + ", message : " + msg.errorMessage);
        }
    }

    protected IEnumerable<System.Type> CollectMessages()
    {

        // Lazy query over the loaded assemblies whose names start with Assembly-CSharp, listing
        // exported types that derive from IMessage. It is re-evaluated on every enumeration, so
        // each failure repeats the reflection scan.
        var messageTypes = from assembly in AppDomain.CurrentDomain.GetAssemblies()
                           where assembly.GetName().Name.StartsWith("Assembly-CSharp")
                           from t in assembly.GetExportedTypes()
                           where t.IsSubclassOf(typeof(IMessage))
                           select t;
        return messageTypes;
    }

    protected IEnumerable<Type> GetMessageType(int msgId)
    {
        var allMessages = CollectMessages();
        var messageTypes = from m in allMessages
                           let prop = m.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static)
                           where prop != null && (int)prop.GetValue(null) == msgId
                           select m;
        return messageTypes;
    }

    public virtual void OnMessage(XXP_CASINO_GetAccount_L2C_1 msg)
    {
        // The wallet is refreshed with the new balance only while it is open.
        if (_wallet.gameObject.activeSelf)
        {
            _wallet.Refresh(msg.chip);
        }
    }

    public void OnMessage(XXP_COMM_FailToC msg)
    {
    }

    public void AskFold(Action checkDel, Action foldDel)
    {
        // Replaces the field with a scene instance if it still references the prefab asset, then
        // shows the dialog with the check and fold callbacks.
        if (Extensions.IsPrefab(_foldDialog))
        {
            Extensions.AllocatePrefab(this, ref _foldDialog);
        }
        _foldDialog.Show(checkDel, foldDel);
    }

    public void OnBack()
    {
        // Back closes the top-most open panel in the order profile, fold dialog, wallet; with none
        // open, it acts like the exit button.
        if (_profile != null && _profile.gameObject.activeSelf)
        {
            _profile.SendMessage("OnBack");
        }
        else if (_foldDialog != null && _foldDialog.gameObject.activeSelf)
        {
            _foldDialog.SendMessage("OnBack");
        }
        else if (_wallet != null && _wallet.gameObject.activeSelf)
        {
            _wallet.SendMessage("OnBack");
        }
        else
        {
            OnExitButton();
        }
    }

    public void PrintDealer(string msg)
    {
        // Dealer text goes to the log and to the history panel; PrintChat does the same for chat
        // but ignores whitespace-only text.
        Logger.Log(msg);
        _history.PrintDealer(msg);
    }

    public void PrintChat(string nick, string msg)
    {
        if (string.IsNullOrEmpty(msg.Trim())) { return; }
        Logger.Log(msg);
        _history.PrintChat(nick, msg);
    }

    protected virtual void OnTest(Event evt)
    {
        // Offline debug keys: icon animations, card throws to local seats 0 to 8, chip pushes from
        // pot 0, the buy-in particle, a dealer move, sample dealer text, a test deal from the
        // first occupied seat, and sample ranks with two pots.
        switch (evt.keyCode)
        {
            case KeyCode.Comma:
                TranslateIcon(IconFrame.Nice, 0, 5);
                TranslateIcon(IconFrame.Carat, 0, 4);
                break;
            case KeyCode.Period:
                break;

            case KeyCode.PageDown:
                break;
            case KeyCode.PageUp:
                break;

            case KeyCode.Keypad0:
                ThrowCard(0);
                break;
            case KeyCode.Keypad1:
                ThrowCard(1);
                break;
            case KeyCode.Keypad2:
                ThrowCard(2);
                break;
            case KeyCode.Keypad3:
                ThrowCard(3);
                break;
            case KeyCode.Keypad4:
                ThrowCard(4);
                break;
            case KeyCode.Keypad5:
                ThrowCard(5);
                break;
            case KeyCode.Keypad6:
                ThrowCard(6);
                break;
            case KeyCode.Keypad7:
                ThrowCard(7);
                break;
            case KeyCode.Keypad8:
                ThrowCard(8);
                break;

            case KeyCode.Alpha1:
                PushChipPile(0, 0);
                break;
            case KeyCode.Alpha2:
                PushChipPile(0, 1);
                break;
            case KeyCode.Alpha3:
                PushChipPile(0, 2);
                break;
            case KeyCode.Alpha4:
                PushChipPile(0, 3);
                break;
            case KeyCode.Alpha5:
                PushChipPile(0, 4);
                break;
            case KeyCode.Alpha6:
                PushChipPile(0, 5);
                break;
            case KeyCode.Alpha7:
                PushChipPile(0, 6);
                break;
            case KeyCode.Alpha8:
                PushChipPile(0, 7);
                break;
            case KeyCode.Alpha9:
                PushChipPile(0, 8);
                break;
            case KeyCode.E:
                AnimateBuyIn(0);
                break;
            case KeyCode.Z:
                MoveDealer(1, 7);
                break;
            case KeyCode.W:
                PrintDealer("the quick brown fox jumps over the lazy dog\n" +
                    "------------------------------------");
                break;
            case KeyCode.C:
                DebugLog.Print("CardDistribution");
                var firstSeat = seats.Find(s => s.isOccupied);
                if (firstSeat)
                {
                    _dealerPos = firstSeat.sitNo;
                    DistributeCards();
                }
                break;
            case KeyCode.B:
                foreach (var seat in seats)
                {
                    if (seat.isOccupied)
                    {
                        seat.ShowRank("Royal Straight Flush", false);
                        seat.person.bet = 2;
                    }
                }
                var pots = new List<_POT>();
                for (uint i = 0; i < 2; i++)
                {
                    var p = new _POT();
                    p.index = i;
                    p.chip = 20;
                    pots.Add(p);
                }
                this.pots.Set(pots);
                break;
            case KeyCode.V:
                break;
        }
    }

    /// <summary>
    /// Editor-only: brightens up to four random cards drawn from the board and from one occupied
    /// seat.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void TestBrighten()
    {
        var persons = seats.Where(s => s.isOccupied).ToList();
        if (persons.Count == 0) { return; }

        var theGuy = persons[UnityEngine.Random.Range(0, persons.Count)];
        var cards = dealer.sharedCards.Union(theGuy.cards).Where(c => c != null).ToList();
        var showdownCard = new List<int>();
        for (int i = 0; i < 4 && cards.Count > 0; i++)
        {
            var index = UnityEngine.Random.Range(0, cards.Count);
            showdownCard.Add(cards[index].rank);
            cards.RemoveAt(index);
        }
        Brighten(theGuy.sno, showdownCard);
    }

    /// <summary>
    /// Editor-only: seats five fake players, rotates the table around the first, and feeds a
    /// handcrafted GameResult through the normal handler to replay a showdown.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    protected void TestShowdown()
    {
        var testPerson = new Person();
        testPerson.nick = "1";
        testPerson.chip = 3970;
        testPerson.sno = 88899626759632646;
        testPerson.cards = new List<int>() { 0, 0, 0, 0 };
        testPerson.state = USER_STATE.PLAY;
        testPerson.sitNo = 0;

        if (!_persons.ContainsKey(testPerson.sno))
        {
            _persons.Add(testPerson.sno, testPerson);
        }
        seats[0].Occupy(testPerson);

        var testPerson2 = new Person();
        testPerson2.nick = "2";
        testPerson2.chip = 2;
        testPerson2.sno = 88899626759632641;
        testPerson2.state = USER_STATE.PLAY;
        testPerson2.sitNo = 1;
        testPerson2.cards = new List<int>() { 0, 0, 0, 0 };
        if (!_persons.ContainsKey(testPerson2.sno))
        {
            _persons.Add(testPerson2.sno, testPerson2);
        }
        seats[1].Occupy(testPerson2);

        var testPerson3 = new Person();
        testPerson3.nick = "3";
        testPerson3.chip = 3980;
        testPerson3.sno = 88899626759632648;
        testPerson3.state = USER_STATE.PLAY;
        testPerson3.sitNo = 2;
        testPerson3.cards = new List<int>() { 0, 0, 0, 0 };
        if (!_persons.ContainsKey(testPerson3.sno))
        {
            _persons.Add(testPerson3.sno, testPerson3);
        }
        seats[2].Occupy(testPerson3);

        var testPerson4 = new Person();
        testPerson4.nick = "4";
        testPerson4.chip = 4075;
        testPerson4.sno = 88899626759632645;
        testPerson4.state = USER_STATE.PLAY;
        testPerson4.sitNo = 3;
        testPerson4.cards = new List<int>() { 0, 0, 0, 0 };
        if (!_persons.ContainsKey(testPerson4.sno))
        {
            _persons.Add(testPerson4.sno, testPerson4);
        }
        seats[3].Occupy(testPerson4);

        var testPerson5 = new Person();
        testPerson5.nick = "5";
        testPerson5.chip = 3950;
        testPerson5.sno = 88899626759632647;
        testPerson5.state = USER_STATE.PLAY;
        testPerson5.sitNo = 4;
        testPerson5.cards = new List<int>() { 0, 0, 0, 0 };
        if (!_persons.ContainsKey(testPerson5.sno))
        {
            _persons.Add(testPerson5.sno, testPerson5);
        }
        seats[4].Occupy(testPerson5);
        _self = testPerson;
        _zeroPosition = _self.sitNo;

        ArrangeSeats();
        MoveDealer(LocalSeat(1));
        _showdownOffset = LocalSeat(testPerson3.sitNo);

        var infos = new List<_POTINFO>();
        var potInfo = new _POTINFO();
        potInfo.totalPot = 5000;
        potInfo.totalRake = 200;
        var u = new _USERRANK();
        u.sno = 88899626759632647;
        u.sitNo = 4;
        u.type = 13;
        u.gainPot = 4800;
        u.score = 936748722493127934;
        u.rankText = "3 Card Hands";
        u.ranks = new List<_CARD>() { Card.ToCard(2, 9), Card.ToCard(8, 8), Card.ToCard(4, 0) };
        u.noneRanks = new List<_CARD>();
        potInfo.winners.Add(u);
        infos.Add(potInfo);
        var myRank = new XXP_POKER_GameResult_R2C_1();
        myRank.result.potInfos = infos;


        var r1 = new _USERRANK2();
        r1.sno = 88899626759632646;
        r1.type = 12;
        r1.score = 864691128455200671;
        r1.cards = new List<_CARD>() { Card.ToCard(8, 7), Card.ToCard(8, 5), Card.ToCard(1, 6), Card.ToCard(4, 6) };

        var r2 = new _USERRANK2();
        r2.sno = 88899626759632641;
        r2.type = 13;
        r2.score = 936748722493126643;
        r2.cards = new List<_CARD>() { Card.ToCard(8, 3), Card.ToCard(1, 2), Card.ToCard(2, 11), Card.ToCard(8, 11) };

        var r3 = new _USERRANK2();
        r3.sno = 88899626759632648;
        r3.type = 13;
        r3.score = 936748722493126015;
        r3.cards = new List<_CARD>() { Card.ToCard(2, 8), Card.ToCard(2, 7), Card.ToCard(4, 9), Card.ToCard(1, 11) };

        var r4 = new _USERRANK2();
        r4.sno = 88899626759632645;
        r4.type = 12;
        r4.score = 864691128455200761;
        r4.cards = new List<_CARD>() { Card.ToCard(1, 4), Card.ToCard(1, 1), Card.ToCard(8, 2), Card.ToCard(8, 10) };

        var r5 = new _USERRANK2();
        r5.sno = 88899626759632647;
        r5.type = 13;
        r5.score = 936748722493127934;
        r5.cards = new List<_CARD>() { Card.ToCard(1, 8), Card.ToCard(4, 0), Card.ToCard(8, 8), Card.ToCard(2, 9) };

        myRank.ranks = new List<_USERRANK2>() { r1, r2, r3, r4, r5};
        var my = myRank.ranks.Where(r => r.sno == self.sno).ToList()[0];
        myRank.myrank = new _USERRANK();
        myRank.myrank.sno = self.sno;
        myRank.myrank.sitNo = self.sitNo;
        myRank.myrank.type = my.type;
        myRank.myrank.score = my.score;
        myRank.myrank.ranks = my.cards;
        self.cards = my.cards.ConvertAll<int>(Card.ToFrame);
        self.seat.ShowCards();
        OnMessage(myRank);
    }

    /// <summary>
    /// Editor-only: makes the local player the next actor with callable 180000, raiseable 360000
    /// and a stack of 1000000, so NextPlayer sets a call of 180000 and a raise of 360000.
    /// TestRaise2 repeats this with a 320000 stack, which caps the raise at 320000.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    protected void TestRaise()
    {
        _zeroPosition = 0;
        var nextPlayerMsg = new XXP_POKER_NextPlayer_R2C_1();
        nextPlayerMsg.bettingable = true;
        nextPlayerMsg.next.info.sitNo = 0;
        nextPlayerMsg.next.info.sno = 88899626759632638;
        nextPlayerMsg.next.info.nick = "23";
        nextPlayerMsg.next.info.chip = 1000000;
        nextPlayerMsg.next.bet = 0;
        nextPlayerMsg.next.state = 5;
        nextPlayerMsg.next.cards = new List<_CARD>()
        {
            Card.ToCard(1, 2), Card.ToCard(4, 8)
        };
        nextPlayerMsg.user = nextPlayerMsg.next;

        nextPlayerMsg.callable = 180000;
        nextPlayerMsg.raiseable = 360000;
        nextPlayerMsg.type = 1;

        _self = new Person();
        _self.sno = nextPlayerMsg.user.info.sno;
        _persons[_self.sno] = _self;
        self.Set(nextPlayerMsg.user);
        seats[0].Occupy(self);
        wallet.bankroll = 1000000;
        _smallBlind = 100000;
        OnMessage(nextPlayerMsg);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    protected void TestRaise2()
    {
        _zeroPosition = 0;
        var nextPlayerMsg = new XXP_POKER_NextPlayer_R2C_1();
        nextPlayerMsg.bettingable = true;
        nextPlayerMsg.next.info.sitNo = 0;
        nextPlayerMsg.next.info.sno = 88899626759632638;
        nextPlayerMsg.next.info.nick = "23";
        nextPlayerMsg.next.info.chip = 320000;
        nextPlayerMsg.next.bet = 0;
        nextPlayerMsg.next.state = 5;
        nextPlayerMsg.next.cards = new List<_CARD>()
        {
            Card.ToCard(1, 2), Card.ToCard(4, 8)
        };
        nextPlayerMsg.user = nextPlayerMsg.next;

        nextPlayerMsg.callable = 180000;
        nextPlayerMsg.raiseable = 360000;
        nextPlayerMsg.type = 1;

        _self = new Person();
        _self.sno = nextPlayerMsg.user.info.sno;
        _persons[_self.sno] = _self;
        self.Set(nextPlayerMsg.user);
        seats[0].Occupy(self);
        wallet.bankroll = 1000000;
        _smallBlind = 100000;
        OnMessage(nextPlayerMsg);
    }

    const string TAG_AUTO_REBUY = "TAG_AUTO_REBUY";
    const string TAG_AUTO_TOPUP = "TAG_AUTO_TOPUP";
    public bool autoRebuy
    {
        get { return _autoRebuy; }
        set
        {
            // The preference is written only when the value changes, under a key that includes
            // PokerSpawner.sno.
            if (_autoRebuy != value)
            {
                Preference.SetIntLru(TAG_AUTO_REBUY + PokerSpawner.sno, value ? 1 : 0);
            }
            _autoRebuy = value;
        }
    }

    public bool autoTopUp
    {
        get { return _autoTopUp; }
        set
        {
            if (_autoTopUp != value)
            {
                Preference.SetIntLru(TAG_AUTO_TOPUP + PokerSpawner.sno, value ? 1 : 0);
            }
            _autoTopUp = value;
        }
    }

    [SerializeField] protected bool _autoRebuy;

    [SerializeField] protected bool _autoTopUp;

    public bool canAutoBuyIn
    {
        get
        {
            // No automatic buy-in without a local player, while away from the seat, or with a
            // sit-out pending. Rebuy needs a stack below the big blind and a bankroll of at least
            // minBuyin. Top-up needs a positive bankroll and a bankroll plus stack above the big
            // blind. With big blind 20, stack 15, bankroll 100 and minBuyin 200, rebuy gives false
            // and top-up gives true.
            if (!self || actionControl.awayFromSeat || sitOutNextHand) { return false; }
            if (autoRebuy)
            {
                return self.chip < bigBlind && !(_wallet.bankroll < minBuyin);
            }
            else if (autoTopUp)
            {
                return _wallet.bankroll > 0 && _wallet.bankroll + self.chip > bigBlind;
            }
            return false;
        }
    }

    public bool allinPopup
    {
        get {
            // Considered only with exactly one open table, and every other table must also be
            // all-in before IsAllin decides for this one.
            if (PokerSpawner.instance.tableCount != 1)
            {
                return false;
            }
            var tables = PokerSpawner.instance.tables;
            var sameTableAllIn = true;
            foreach (var table in tables)
            {
                if (table != null && this != table && !table.IsAllin())
                {
                    sameTableAllIn = false;
                    break;
                }
            }

            if (sameTableAllIn == false)
            {
                return false;
            }

            return IsAllin();
        }
    }

    public bool IsAllin()
    {
        var spawner = PokerSpawner.instance;
        // All-in here means exactly one table, a stack of at most the big blind, and stack plus
        // bankroll below minBuyin. With big blind 20, stack 10, bankroll 150 and minBuyin 200, it
        // is true.
        if (spawner.tableCount != 1)
        {
            return false;
        }
        if (!self) { return false; }
        return self.chip <= bigBlind &&
                self.chip + wallet.bankroll < minBuyin;
    }

    public void TryAutoBuyIn(bool cancelFreeVideo = false)
    {

        // Immediate mode is switched on before the early returns, so it stays on even when nothing
        // else happens. An open wallet blocks everything. The all-in popup takes priority.
        // Otherwise, without a usable automatic option, a stack below the big blind queues the
        // manual buy-in task; if automatic buy-in is possible, it is queued behind the current
        // tasks.
        spawner.immediateMode = true;
        if (!self || _wallet.gameObject.activeInHierarchy) { return; }

        if (allinPopup)
        {
            DebugLog.Print("new AllInPopupManually");
            AddTask(new AllInPopupManually());
            return;
        }

        if (!canAutoBuyIn)
        {
            if (self.chip < bigBlind)
            {
                DebugLog.Print("new TryBuyInManually");
                AddTask(new TryBuyInManually());
            }
            return;
        }

        AddTask(() =>
        {
            _TryAutoBuyIn();
        });
    }

    /// <summary>
    /// One-shot queued step: sits the player out unless already sitting out, opens the wallet, and
    /// removes itself. A missing local player just removes it.
    /// </summary>
    private class TryBuyInManually : PokerTable.ITask
    {
        public TryBuyInManually() { }

        public void Process(PokerTable table)
        {
            if (table == null) { return; }
            if (table.self == null)
            {
                table.RemoveTask(this);
                return;
            }
            if (table.self.state != USER_STATE.SITTINGOUT)
            {
                table.SendSitOut(true);
            }
            table.wallet.Show(table, false);
            table.RemoveTask(this);
        }

        public void OnRemoveTask(PokerTable table)
        {
            DebugLog.Print("TryBuyInManually OnRemoveTask");
        }
    }

    /// <summary>
    /// One-shot queued step: sits the player out if needed, requests a purchase product with this
    /// room number, shows the loading indicator, binds the all-in popup to the table and wallet,
    /// and then removes itself.
    /// </summary>
    private class AllInPopupManually : PokerTable.ITask
    {
        public AllInPopupManually() { }

        public void Process(PokerTable table)
        {
            if (table == null) { return; }
            if (table.self == null)
            {
                table.RemoveTask(this);
                return;
            }
            if (table.self.state != USER_STATE.SITTINGOUT)
            {
                table.SendSitOut(true);
            }

            bool isPaymentDone = true;

            if (isPaymentDone) {
                var popup = (AllinPopup)PopupManager.instance.GetPopup(PopupType.AllinPopup);
                XXP_CASINO_GetPurchaseProductID_C2L_1 message = new XXP_CASINO_GetPurchaseProductID_C2L_1();
                message.param["roomNo"] = table.roomNo.ToString();
                message.type = 61441;
                message.os = 12;
                NetController.Instance.Send(new IMessage[] { message });
                PopupManager.instance.ShowLoading(true);
                popup.SetPokerTable(table, table.wallet);
            }
            table.RemoveTask(this);
        }

        public void OnRemoveTask(PokerTable table)
        {
            DebugLog.Print("AllInPopupManually OnRemoveTask");
        }
    }

    protected bool hasEnoughBankroll { get { return (minBuyin < _wallet.bankroll); } }

    private bool _TryAutoBuyIn(Wallet wallet)
    {
        // An empty bankroll never buys; with a stack below the big blind the player is sat out.
        // Rebuy with a bankroll under minBuyin also sits out, as does top-up that still cannot
        // reach the big blind.
        if (wallet.bankroll <= 0)
        {
            if (self.chip < bigBlind)
            {
                // 자신의 칩이 모자란데 지갑도 없으면 한판쉬기
                SendSitOut(true);
            }
            return false;
        }

        if (autoRebuy && wallet.bankroll < minBuyin)
        {
            SendSitOut(true);
            return false;
        }

        if (autoTopUp && self.chip + wallet.bankroll < bigBlind)
        {
            SendSitOut(true);
            return false;
        }

        // The target stack is the wallet's initialProgress when positive, otherwise maxBuyin; the
        // amount to buy is the difference from the current stack. A stack already at or above the
        // target only returns from sitting out with a zero buy-in.
        var ip = wallet.initialProgress;
        var buyInMoney = ip > 0 ? ip : maxBuyin;
        var diffMoney = buyInMoney - self.chip;

        if (diffMoney <= 0)
        {
            Logger.Log("unnecessary to buy-in.");
            if (self.state == USER_STATE.SITTINGOUT)
            {
                SendBuyIn(0);
            }
            return false;
        }

        // A bankroll smaller than the difference is adjusted: rebuy rounds the bankroll down to a
        // multiple of minBuyin, and top-up uses the whole bankroll. Example: maxBuyin 2000, stack
        // 500, bankroll 1000 and minBuyin 400 give a difference of 1500, which is too much; rebuy
        // then buys 800 and top-up buys 1000.
        if (wallet.bankroll < diffMoney)
        {
            if (autoRebuy)
            {
                diffMoney = AdjustAutoRebuy(wallet.bankroll);
                DebugLog.Warning("adjusted money : " + diffMoney + ", bankroll : " + wallet.bankroll);
                if (diffMoney <= 0)
                {
                    return false;
                }
            }
            else if (autoTopUp)
            {
                diffMoney = wallet.bankroll;
            }
        }

        // A covered amount plays the buy-in effect and sends the automatic buy-in, sitting out
        // first when the player cannot buy in right now. An uncovered amount, which can occur when
        // neither option is on, sits the player out and opens the wallet.
        if (wallet.bankroll >= diffMoney)
        {
            if (!self.canBuyIn) { SendSitOut(true); }
            AnimateBuyIn(0);
            SendAutoBuyIn(diffMoney);
            return true;
        }

        if (self.state != USER_STATE.SITTINGOUT)
        {
            SendSitOut(true);
        }
        wallet.Show(this, false);
        return true;
    }

    private long AdjustAutoRebuy(long money)
    {
        // Rounds down to a whole multiple of minBuyin, and returns 0 below one multiple: money
        // 1000 with minBuyin 400 gives 800.
        var minBuyin = this.minBuyin;
        if (money < minBuyin) { return 0; }
        return money - (money % minBuyin);
    }

    public void ComeBack()
    {
        // With the wallet's top-up option, a bankroll that can lift the stack above the big blind
        // buys automatically, a stack already above the big blind returns with a zero buy-in, and
        // otherwise the wallet opens. With rebuy, a short stack and enough bankroll buy
        // automatically. Failing both, a stack above the big blind returns with a zero buy-in, and
        // anything else is only logged.
        var wallet = this.wallet;

        if (wallet.autoTopUp)
        {
            if (wallet.bankroll > 0 && wallet.bankroll + self.chip > bigBlind)
            {
                _TryAutoBuyIn(wallet);
            }
            else if (self.chip > bigBlind)
            {
                SendBuyIn(0);
            }
            else
            {
                wallet.Show(this, false);
            }
        }
        else if (autoRebuy && self.chip <= bigBlind && wallet.bankroll >= minBuyin)
        {
            _TryAutoBuyIn(wallet);
        }
        else if (self.chip > bigBlind)
        {
            SendBuyIn(0);
        }
        else
        {
            DebugLog.Print("not enough money.");
        }
    }

    public static Flyweights flyweights { get { return PokerSpawner.flyweights; } }

    #region WALLET
    [SerializeField] protected Wallet _wallet;
    public Wallet wallet { get { return _wallet; } }
    public void _TryAutoBuyIn()
    {
        // Queued body of the automatic buy-in. A pending buy-in for the next hand opens the
        // wallet, sitting out first when buying is not possible, and clears the flag. Otherwise a
        // playing player is topped up, or rebought when the stack is at most the big blind.
        DebugLog.Print("TryAutoBuyIn");
        if (!self)
        {
            DebugLog.Warning("unable to find self.");
            return;
        }
        if (buyInNextHand)
        {
            if (!self.canBuyIn) { SendSitOut(true); }
            _wallet.Show(this, false);
            buyInNextHand = false;
        }
        else if (self.isPlaying)
        {
            if (autoTopUp)
            {
                DebugLog.Print("auto-top-up");
                _TryAutoBuyIn(_wallet);
            }
            else if (autoRebuy && self.chip <= bigBlind)
            {
                DebugLog.Print("auto-re-buy");
                _TryAutoBuyIn(_wallet);
            }
        }
    }

    public void AddFreeVideoTask()
    {
    }

    private void AnimateBuyIn(int i)
    {
        // The effect always plays on local seat 0, which holds the local player after
        // ArrangeSeats. An existing particle child is reused, otherwise one is taken from the
        // pool. Its release is rescheduled to 0.1 seconds after the particle duration, replacing
        // any earlier schedule.
        var seat = seats[0];
        if (!seat.isOccupied) { return; }

        var name = flyweights.GetName(Boxer.AutoBuyIn);
        var found = seat.transform.Find(name);
        var go = found ? found.gameObject : (GameObject)flyweights.Acquire(Boxer.AutoBuyIn);
        go.transform.SetParent(seat.transform);
        go.transform.localPosition = new Vector3(0, 56, -30);
        go.GetComponent<ParticleSystem>().Play(true);

        if (IsInvoking("_ReleaseAutoBuyInParticle"))
        {
            CancelInvoke("_ReleaseAutoBuyInParticle");
        }
        Invoke("_ReleaseAutoBuyInParticle", go.GetComponent<ParticleSystem>().duration + 0.1f);
    }

    private void _ReleaseAutoBuyInParticle()
    {
        // Detaches the particle from seat 0 and returns it to the pool, if it is still there.
        var name = flyweights.GetName(Boxer.AutoBuyIn);
        var found = seats[0].transform.Find(name);
        if (found)
        {
            found.SetParent(null);
            flyweights.Release(found.gameObject);
        }
    }
    #endregion WALLET

    #region TRANSLATE_ICON
    public void TranslateIcon(IconFrame frame, ulong senderNo, ulong receiverNo)
    {
        // Both players must be in the roster; the Person-to-Seat conversion then selects their
        // seats.
        var sender = GetPerson(senderNo);
        var receiver = GetPerson(receiverNo);
        if (sender && receiver)
        {
            TranslateIcon(frame, (Seat)sender, (Seat)receiver);
        }
        else
        {
            DebugLog.Error("unable to find the person.");
            return;
        }
    }

    public void TranslateIcon(IconFrame frame, Seat begin, Seat dest) {

        // Plays the send sound and runs the sender seat's gift transfer. In its callback, a pooled
        // gift icon flies between the seats, 20 units in front of them, for 0.5 seconds; on
        // arrival the receiving seat runs its transfer and the icon returns to the pool.
        if (!begin || !dest) { DebugLog.Error("unable to find the seat."); return; }

        Speaker.instance.Play(SoundTag.fx_miniprofile_send);

        begin.TransferGift(() =>
        {
            var go = (GameObject)flyweights.Acquire(Boxer.GiftIcon);
            var icon = go.GetComponent<GiftIcon>();

            icon.Translate(frame, begin.transform.position + new Vector3(0, 0, -20),
                dest.transform.position + new Vector3(0, 0, -20),
                0.5f, () =>
                {
                    dest.TransferGift();
                },
                () =>
                {
                    flyweights.Release(go);
                });
        });
    }

    public void TranslateIcon(IconFrame frame, int begin, int dest)
    {
        // Takes local seat indexes, with no bounds check.
        TranslateIcon(frame, seats[begin], seats[dest]);
    }
    #endregion

    public void AllocateSeats(int seats)
    {
        // Picks the first seat-locater prefab with exactly as many layouts as requested seats,
        // instantiates it under the mover, and tells it its table. Without a match, the available
        // layout counts are logged and _seatLocater keeps its previous value.
        foreach (var p in _seatLocaterPrefabs)
        {
            if (p.layouts.Count == seats)
            {
                _seatLocater = UnityEngine.Object.Instantiate<SeatLocater>(p);
                _seatLocater.transform.SetParent(_seatLocaterMover);
                _seatLocater.transform.localPosition = new Vector3(0, 0, -2);
                _seatLocater.SendMessage("OnTable", this);
                return;
            }
        }
        var allocatedSeats = _seatLocaterPrefabs.Select(s => s.layouts.Count).ToList();
        _buffer.Length = 0;
        foreach (var i in allocatedSeats)
        {
            _buffer.Append(i).Append(' ');
        }
        DebugLog.Error("unable to find seatLocater. : " + seats + ", prefabs : " + _buffer);
    }

    /// <summary>
    /// Outstanding requests by message type, with the Time.time they were sent. Entries older than
    /// REQUEST_TIMEOUT seconds are dropped, so a lost answer blocks further requests for at most
    /// that long.
    /// </summary>
    Dictionary<System.Type, float> _pendingRequests = new Dictionary<Type, float>();
    List<System.Type> _expiredRequests = new List<Type>();
    const float REQUEST_TIMEOUT = 5f;

    protected void UpdateRequests()
    {
        // Expired types are gathered in a separate list and removed afterwards, because a
        // Dictionary cannot be modified while it is enumerated; the list is then cleared for the
        // next frame.
        if (_pendingRequests.Count == 0) { return; }

        foreach (var req in _pendingRequests)
        {
            if (Time.time - req.Value > REQUEST_TIMEOUT)
            {
                _expiredRequests.Add(req.Key);
            }
        }
        if (_expiredRequests.Count > 0)
        {
            foreach (var req in _expiredRequests)
            {
                _pendingRequests.Remove(req);
            }
            _expiredRequests.Clear();
        }
    }

    protected bool HasRequest(Type type)
    {
        return _pendingRequests.ContainsKey(type);
    }

    protected void AddRequest(Type type)
    {
        // A type that is already pending makes Add throw; the exception is logged, and the
        // original send time is kept.
        try
        {
            _pendingRequests.Add(type, Time.time);
        }
        catch (Exception e)
        {
            DebugLog.Warning(e);
        }
    }

    protected bool RemoveRequest(Type type)
    {
        // Returns whether the type was pending.
        return _pendingRequests.Remove(type);
    }
}
