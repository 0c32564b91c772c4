/*
 * Drives the in-game betting panel for a poker seat: shows and hides action buttons, reservation
 * toggles, post-hand presets and the show-card button, and forwards the chosen action to the
 * owning PokerTable. Every button, toggle and preset list is indexed by casting an enum value to
 * int, so each list's order must match its enum. The panel has three child groups, and enabling
 * any button set activates only its own group and hides the others. A hand starts with
 * StartNewGame and NextRound clearing state, then Open or OpenDraw rebuilds the visible controls
 * from the table's current state. Subclasses supply the betting-button layout, quick bets,
 * reservation refresh and keyboard handling.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;
using System;
using Logger = Flush.Components.Logger;

public abstract class ActionControl : MonoBehaviour {
    public enum Betting {
        Call, Check, Fold, Raise, Bet, ComeBack, BuyIn, MoreChips, Discard, StandPat
    }

    public enum Reserve {
        Check, Fold, CheckOrFold, Call, Discard, StandPat, CallAny
    }

    public enum BettingState
    {
        Check, Call
    }

    public enum Preset {
        Win01, Win02, Win03, Lose01, Lose02, Lose03
    }

    /// <summary>
    /// Indexed by (int)Betting, so slot order must follow the Betting enum; slots may be empty,
    /// which IsEnabled and DisableButton check for.
    /// </summary>
    [SerializeField] protected List<Button> _buttons = null;
    [SerializeField] protected List<Toggle> _reserves = null;
    [SerializeField] protected List<Button> _presets = null;

    [SerializeField] protected Button _showCard = null;

    /// <summary>
    /// Min and max bounds read by AdjustMoney; NextRound resets both to zero.
    /// </summary>
    protected long _potMoney = 0;
    protected long _minMoney = 0;
    protected long _maxMoney = 0;

    [SerializeField] protected Text[] _call = null;
    protected long _callMoney = 0;

    [SerializeField] protected Text[] _raise = null;
    protected long _raiseMoney = 0;

    [SerializeField] protected Text[] _bet = null;
    protected long _betMoney = 0;

    protected PokerTable _table = null;
    /// <summary>
    /// Indexed by (int)Child; EnableChild toggles every entry, so there must be at least one slot
    /// per Child value.
    /// </summary>
    [SerializeField] protected GameObject[] _children = null;
    public enum Child { Betting, Reservation, Presets }

    protected abstract void UpdateBettingButtons();
    protected abstract void SetQuickBetting(long minMoney);
    protected abstract void UpdateReservation();
    public abstract void OnKeyDown(Event evt);
    public abstract void OnKeyUp(Event evt);

    /// <summary>
    /// The setter writes the formatted amount to every call label so all copies of the label stay
    /// in step.
    /// </summary>
    public long callMoney {
        get { return _callMoney; }
        set {
            _callMoney = value;
            DebugLog.Warning("callMoney : " + value);
            foreach(Text text in _call) {
                text.text = Utility.MoneyToString(value);
            }
        }
    }

    public long selfBet
    {
        get
        {
            return table.self ? table.self.bet : 0;
        }
    }

    /// <summary>
    /// The labels show the raise plus the seat's own bet on the table, while the field and Raise
    /// keep the bare amount: a raise of 400 with 100 already bet shows 500 but sends 400.
    /// </summary>
    public long raiseMoney {
        get { return _raiseMoney; }
        set {
            _raiseMoney = value;

            var amount = value + selfBet;
            var str = Utility.MoneyToString(amount);
            foreach(Text text in _raise) {
                text.text = str;
            }
        }
    }

    public long betMoney {
        get { return _betMoney; }
        set {
            _betMoney = value;
            var str = Utility.MoneyToString(value);
            foreach(Text text in _bet) {
                text.text = str;
            }
        }
    }

    protected void OnTable(PokerTable table) {
        _table = table;
    }

    /// <summary>
    /// Looks the table up from the transform only while the cached reference is missing or
    /// destroyed, using Unity's object-to-bool test.
    /// </summary>
    public PokerTable table {
        get {
            if (!_table) {
                _table = PokerTable.GetOwnTable(transform);
            }
            return _table;
        }
    }

    public void OnLowerControls(GameObject lowerControls) {
        _children[(int)Child.Presets].GetComponent<QuickChatPanel>().ChatSender = lowerControls;
    }

    /// <summary>
    /// Presses a shown, interactable button or toggle as a click would; false when it can't be.
    /// </summary>
    protected bool HandleButton<T>(T control) where T : Selectable {
        if (control == null || !control.gameObject.activeInHierarchy || !control.interactable) return false;
        Button button = control as Button;
        if (button != null) { button.onClick.Invoke(); return true; }
        Toggle toggle = control as Toggle;
        if (toggle != null) { toggle.isOn = !toggle.isOn; return true; }
        return false;
    }

    public virtual void Start () {

    }

    public virtual void StartNewGame() {
        _potMoney = 0;
        NextRound();
    }

    /// <summary>
    /// Controls are cleared only for a seated player who is not sitting out, so the sitting-out
    /// buttons stay up between rounds.
    /// </summary>
    public virtual void NextRound() {
        if (table == null)
        {
            DebugLog.Warning("NextRound table is null spawner have " + PokerSpawner.instance.tables.Count + " tables");
            return;
        }
        if (table.self && !table.self.isSittingOut) {
            DisableAllButtons();
            DisableAllReserveButtons();
            DisableAllPresetButtons();
            DisableShowCard();
        }

        // These fields are written directly, bypassing the setters, so the text labels keep their
        // previous values until the next SetBettingState.
        _minMoney = 0;
        _maxMoney = 0;
        _raiseMoney = 0;
        _betMoney = 0;

        _callMoney = -1;
    }

	public void Close() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A playing seat gets fresh call and raise amounts and reservation toggles first; betting
    /// buttons appear only on this seat's turn and only when ReservedBetting did not already act,
    /// which in this class it never does.
    /// </summary>
    public void Open() {
        var state = table.self ? table.self.state : USER_STATE.NONE;
        if (state == USER_STATE.SITTINGOUT) {
            OnSittingOut();
        } else if(state == USER_STATE.PLAY) {
            SetBettingState();
            UpdateReservation();
            if (table.hasTurn && !ReservedBetting()) {
                UpdateBettingButtons();
            }
        } else {
            Logger.LogWarning("Control refresh cancelled : [user state:" + state + "]");
        }        
    }

    public virtual void OnSittingOut() {
        EnableButtons(Betting.ComeBack, Betting.BuyIn, Betting.MoreChips);
        OpenShowCards(false);
    }
    
    public virtual void OpenPresets(bool isWin) {
        if (isWin) {
            EnableButtons(Preset.Win01, Preset.Win02, Preset.Win03);
        } else {
            EnableButtons(Preset.Lose01, Preset.Lose02, Preset.Lose03);
        }
    }

    protected virtual void SetBettingState() {
        callMoney = table.callMoney;
        raiseMoney = table.raiseMoney;
        Logger.Log("[call:" + table.callMoney + ", raise:" + table.raiseMoney + "]");
    }

    public virtual void Raise()
    {
        // Each deliberate action resets the timeout counter, so only consecutive timeouts lead to
        // a sit-out.
        timeOutCount = 0;
        SendBetting(BET_TYPE.RAISE, raiseMoney);
    }

    public virtual void Bet()
    {
        timeOutCount = 0;
        SendBetting(BET_TYPE.BET, betMoney);
    }

    public virtual void Call()
    {
        timeOutCount = 0;
        SendBetting(BET_TYPE.CALL, callMoney);
    }

    public virtual void Check() {
        timeOutCount = 0;
        SendBetting(BET_TYPE.CHECK, 0);
    }

    /// <summary>
    /// When checking is possible, the table is asked to confirm: its first callback checks instead,
    /// its second sends the fold.
    /// </summary>
    public virtual void Fold() {
        timeOutCount = 0;
        if (table.canCheck)
        {
            table.AskFold(() => Check(), () => SendBetting(BET_TYPE.FOLD, 0));
        }
        else 
        {
            SendBetting(BET_TYPE.FOLD, 0);
        }
    }

    public void ResetTimeOutCount() {
        timeOutCount = 0;
    }

    int _timeOutCount = 0;

    public int timeOutCount
    {
        get
        {
            return this._timeOutCount;
        }
        protected set
        {
            DebugLog.Print("timeOutCount = " + value);
            this._timeOutCount = value;
        }
    }

    public const int TIME_OUT_THRESHOLD = 2;

    /// <summary>
    /// The fold is sent first, then the counter is bumped; on the second consecutive timeout
    /// (TIME_OUT_THRESHOLD) the seat is also sent to sit out.
    /// </summary>
    public void TimeOutFold() {
        SendBetting(BET_TYPE.FOLD, 0);
        if (++timeOutCount >= TIME_OUT_THRESHOLD) {
            table.SendSitOut(true);
        }
    }

    public void SendBetting(BET_TYPE type, long money) {
        table.SendBetting(type, money);

        // The stake label divides the small blind by 100 with integer division: a small blind of
        // 500 gives "STAKE_5_10", and 150 gives "STAKE_1_2".
        var texasTable = (HoldemTable)_table;
        ToastAnalyticsController.TraceEvent("BETTINGACTION_HOLDEM", type.ToString(), "STAKE_" + (texasTable.smallBlind/100) + "_" + (texasTable.smallBlind/100 * 2), texasTable.phase.ToString());
    }

    public virtual void OnShowCard() {
        table.SendShowCard();
        DisableShowCard();
    }

    public virtual void OnComeBack() {
        table.ComeBack();
    }

    /// <summary>
    /// True shows the show-card button and makes sure the panel itself is active; false hides the
    /// button only if it is currently visible.
    /// </summary>
    public void OpenShowCards(bool tf) {
        DebugLog.Print("OpenShowCards, " + tf);
        if (tf) {
            OpenShowCards();
            gameObject.SetActive(true);
        } else {
            if(IsEnabledShowCard()) DisableShowCard();
        }
    }

    protected virtual void OpenShowCards() {
        EnableShowCard();
    }

    [SerializeField] protected List<Image> _discardText = null;
    [SerializeField] protected Image _discardShortCut = null;
    protected int _discardCount = 0;

    /// <summary>
    /// With zero cards picked, Discard cannot be pressed and its reservation toggle is switched off
    /// and locked, leaving Stand Pat as the only draw choice; with cards picked both are allowed.
    /// The shortcut colour switches between two fixed colours with the same rule.
    /// </summary>
    protected void BlockDiscard() {
        if (_discardCount == 0) {
            if (_buttons[(int)Betting.Discard].gameObject.activeSelf) {
                _buttons[(int)Betting.Discard].interactable = false;
                _buttons[(int)Betting.StandPat].interactable = true;
                _discardShortCut.color = new Color(31/255.0f, 31/255.0f, 31/255.0f, 1);
            } else if (_reserves[(int)Reserve.Discard].gameObject.activeSelf) {
                _reserves[(int)Reserve.StandPat].interactable = true;
                _reserves[(int)Reserve.Discard].interactable = false;
                _reserves[(int)Reserve.Discard].isOn = false;
            }
        } else {
            if (_buttons[(int)Betting.Discard].gameObject.activeSelf) {
                _buttons[(int)Betting.Discard].interactable = true;
                _buttons[(int)Betting.StandPat].interactable = true;
                _discardShortCut.color = new Color(3/255.0f, 47/255.0f, 104/255.0f, 1);
            } else if (_reserves[(int)Reserve.Discard].gameObject.activeSelf) {
                _reserves[(int)Reserve.Discard].interactable = true;
                _reserves[(int)Reserve.StandPat].interactable = true;
            }
        }
    }

    public int discardCount { get { return _discardCount; } }

    /// <summary>
    /// Stores the count and re-applies the discard rules before touching the labels.
    /// </summary>
    public void UpdateDiscard(int count)
    {
        _discardCount = count;
        BlockDiscard();

        // Each label that is hidden in the hierarchy is detached to the scene root and activated
        // for a moment, then put back under its original parent with its own active flag restored;
        // labels already visible are left as they were.
        foreach (Image image in _discardText) {
            var p = image.transform.parent;
            var active = image.gameObject.activeSelf;

            if (!image.gameObject.activeInHierarchy) {
                image.transform.SetParent(null);
                image.gameObject.SetActive(true);
            }
            if (!image.transform.parent) {
                image.transform.SetParent(p);
                image.gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// Discard and Stand Pat reservations exclude each other: turning one on turns the other off.
    /// </summary>
    public void OnDiscardToggled() {
        if (_reserves[(int)Reserve.Discard].isOn) {
            _reserves[(int)Reserve.StandPat].isOn = false;
        }
    }

    public void OnStandPatToggled() {
        if (_reserves[(int)Reserve.StandPat].isOn) {
            _reserves[(int)Reserve.Discard].isOn = false;
        }
    }

    public bool drawReserved {
        get {
            return _reserves[(int)Reserve.Discard].isOn || _reserves[(int)Reserve.StandPat].isOn;
        }
    }

    /// <summary>
    /// Consumes a pending draw reservation by clearing its toggle; Discard is checked before Stand
    /// Pat, and true means one was set.
    /// </summary>
    public bool FireReservedDraw() {
        var toggle = _reserves[(int)Reserve.Discard];

        if (toggle.isOn) {
            toggle.isOn = false;
            return true;
        } else if (_reserves[(int)Reserve.StandPat].isOn) {
            _reserves[(int)Reserve.StandPat].isOn = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// False hides Discard and Stand Pat in whichever group is showing, betting first, and hides
    /// that group too.
    /// </summary>
    public void OpenDraw(bool tf) {
        if (tf) {
            OpenDraw();
            gameObject.SetActive(true);
        } else {
            if (IsEnabled(Child.Betting)) {
                DisableButton(Betting.Discard, Betting.StandPat);
                DisableChild(Child.Betting);
            } else if (IsEnabled(Child.Reservation)) {
                DisableButton(Reserve.Discard, Reserve.StandPat);
                DisableChild(Child.Reservation);
            }
        }
    }

    /// <summary>
    /// On this seat's turn a pending reservation is consumed and the draw buttons are not shown;
    /// otherwise the draw buttons appear, or the reservation toggles when it is not this seat's
    /// turn. BlockDiscard then applies the current discard count.
    /// </summary>
    protected virtual void OpenDraw() {
        if (table.hasTurn) {
            if (FireReservedDraw()) {
                return;
            }

            EnableButtons(Betting.Discard, Betting.StandPat);
        } else {
            EnableButtons(Reserve.Discard, Reserve.StandPat);
        }
        BlockDiscard();
    }

    protected bool IsEnabled(Child child) {
        return _children[(int)child].gameObject.activeInHierarchy;
    }

    protected void DisableChild(Child child) {
        _children[(int)child].gameObject.SetActive(false);
    }

    public bool IsEnabled(Betting action) {
        var button = _buttons[(int)action];

        if (!button) {
            return false;
        }
        return button.gameObject.activeInHierarchy;
    }
    
    public bool IsEnabledShowCard()
    {
        return _showCard.gameObject.activeInHierarchy;
    }

    public virtual void OnBuyIn() {
        Logger.Log("ActionControl::OnBuyIn");
        table.BuyIn();
    }

    public virtual void OnMoreChips() {
        Logger.Log("ActionControl::OnMoreChips");
        var popup = PopupManager.instance.OpenPopup(PopupType.ShopPopup) as ShopPopup2;
        popup.SetPokerTable(_table);
        ToastAnalyticsController.TraceEvent("ENTER_POP", "ENTER_SHOP", "HOLDEM_ACTION_MORECHIPS");
    }

    public virtual void OnMoneyChanged() {
        Logger.Log("ActionController::OnMoneyChanged");
    }

    public Button GetButton(Betting action) {
        return _buttons[(int)action];
    }

    public Toggle GetButton(Reserve action) {
        return _reserves[(int)action];
    }

    public Button GetButton(Preset action) {
        return _presets[(int)action];
    }

    /// <summary>
    /// Activates the panel if needed, then sets each child group active exactly when it is named in
    /// args, so the groups not named are hidden.
    /// </summary>
    protected void EnableChild(params Child[] args) {

        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }

        var values = Enum.GetValues(typeof(Child));

        foreach (Child value in values) {
            _children[(int)value].SetActive(Array.Exists(args, (arg) => {
                return arg == value;
            }));
        }
    }

    /// <summary>
    /// All Betting buttons not named are hidden, and the betting group replaces the reservation and
    /// preset groups; an exception, such as a missing slot, is logged with the arguments instead of
    /// being thrown.
    /// </summary>
    public void EnableButtons(params Betting[] args) {
        try {
            EnableChild(Child.Betting);
            var values = Enum.GetValues(typeof(Betting));
            foreach (Betting value in values) {
                _buttons[(int)value].gameObject.SetActive(Array.Exists(args, (arg) => {
                    return arg == value;
                }));
            }
        } catch(Exception e) {
            DebugLog.Error(e);
            DebugLog.Warning(PrintArgs(args));
        }
    }

    /// <summary>
    /// Activating the preset group this way hides the betting and reservation groups.
    /// </summary>
    public void EnableShowCard() {
        EnableChild(Child.Presets);
        _showCard.gameObject.SetActive(true);
    }

    public void DisableButton(params Betting[] actions) {
        foreach (Betting action in actions) {
            var button = _buttons[(int)action];
            if (button && button.gameObject.activeSelf) {
                button.gameObject.SetActive(false);
            }
        }
    }

    public void DisableButton(params Reserve[] reserves) {
        foreach (Reserve reserve in reserves) {
            var toggle = _reserves[(int)reserve];
            if (toggle && toggle.gameObject.activeSelf) {
                toggle.gameObject.SetActive(false);
            }
        }
    }

    public void DisableShowCard() {
        _showCard.gameObject.SetActive(false);
    }

    public void DisableAllButtons() {
        foreach(Button button in _buttons) {
            if (button) {
                button.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Snaps an amount to a multiple of twice the small blind, rounding down below half a step and
    /// up otherwise, and never above max minus min. With small blind 100 and range 0..1000: 250
    /// gives 200, 350 gives 400, 950 gives 1000, and 0 or 1000 are returned unchanged.
    /// </summary>
    protected long AdjustMoney(long money) {
        long maxMinus = _maxMoney - _minMoney;
        if (money == maxMinus || money == 0) {
            return money;
        }
        long doubleBlind = table.smallBlind * 2;
        var mod = money % doubleBlind;
        if (mod == 0) {
            return money;
        } else if (mod < table.smallBlind) {
            return Math.Max(money - mod, 0);
        } else {
            return Math.Min(money + doubleBlind - mod, maxMinus);
        }
    }

    protected virtual bool ReservedBetting() { return false; }

    /// <summary>
    /// True only when every named toggle is visible; with no arguments it is true.
    /// </summary>
    protected bool IsEnabled(params Reserve[] reserves) {
        foreach (Reserve reserve in reserves) {
            if (!_reserves[(int)reserve].gameObject.activeInHierarchy) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A toggle counts as reserved only while it is visible and on, so a hidden toggle left on is
    /// ignored here.
    /// </summary>
    protected bool IsReserved(Reserve reserve) {
        if (_reserves[(int)reserve] == null) return false;

        if (!_reserves[(int)reserve].gameObject.activeInHierarchy) return false;
        return _reserves[(int)reserve].isOn;
    }

    /// <summary>
    /// Toggles being hidden are also switched off, so drawReserved and FireReservedDraw, which read
    /// isOn without checking visibility, never see a hidden reservation as set.
    /// </summary>
    public void EnableButtons(params Reserve[] args) {
        try {
            EnableChild(Child.Reservation);
            var values = Enum.GetValues(typeof(Reserve));
            foreach (Reserve value in values) {
                Toggle toggle = _reserves[(int)value];
                if (toggle != null) {
                    var enable = Array.Exists(args, (arg) => {
                        return arg == value;
                    });
                    if (enable == false)
                    {
                        toggle.isOn = false;
                    }
                    toggle.gameObject.SetActive(enable);
                }
            }
        }catch(Exception e) {
            DebugLog.Error(e);
            DebugLog.Warning(PrintArgs(args));
        }
    }

    /// <summary>
    /// Joins the values with ", " after an "arg : " prefix; an empty list gives just the prefix.
    /// </summary>
    private string PrintArgs(params System.Object[] args) {
        StringBuilder sb = new StringBuilder();
        sb.Append("arg : ");
        for (int i = 0; i < args.Length - 1; ++i) {
            sb.Append(args[i]).Append(", ");
        }
        if (args.Length > 0) {
            sb.Append(args[args.Length - 1]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Switches each toggle off before hiding it, for the same reason as in the Reserve overload of
    /// EnableButtons.
    /// </summary>
    public void DisableAllReserveButtons() {
        var values = Enum.GetValues(typeof(Reserve));
        foreach (Reserve value in values) {
            if (_reserves[(int)value] != null) {
                _reserves[(int)value].isOn = false;
                _reserves[(int)value].gameObject.SetActive(false);
            }
        }
    }

    public void EnableButtons(params Preset[] args) {
        try {
            EnableChild(Child.Presets);
            var values = Enum.GetValues(typeof(Preset));
            foreach (Preset value in values) {
                _presets[(int)value].gameObject.SetActive(Array.Exists(args, (arg) => {
                    return arg == value;
                }));
            }
        }
        catch (Exception e) {
            DebugLog.Error(e);
            DebugLog.Warning(PrintArgs(args));
        }
    }

    public void DisableAllPresetButtons() {
        foreach (Button button in _presets) {
            if (button) {
                button.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Becomes true at the same count that makes TimeOutFold send the sit-out, and stays true until
    /// a manual action or ResetTimeOutCount clears the counter.
    /// </summary>
    public bool awayFromSeat {
        get { return timeOutCount >= TIME_OUT_THRESHOLD; }
    }

    public virtual void NewBet() {}
    public virtual void NewRaise() {}
}
