/*
 * Runs the carat game popup. It switches between a lobby view and the wheel and match games held
 * in _games, shows chip and carat balances, and offers a carat exchange that uses tickets or is
 * bought through HSPPayment. Buttons send requests through NetController. The handlers named after
 * the XXP_CASINO_*_L2C_1 messages apply the replies, hide the loading indicator and refresh
 * labels. Choosing a game only stores gameType and requests its info; the game appears once
 * GetCaratGameInfo runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CaratGamePopup : PopupBase, HSPPayment.HSPPurchaseCB {
    /// <summary>
    /// Values double as indexes into _games, so the list order must follow this enum: element 0 is
    /// the wheel and element 1 is the match game.
    /// </summary>
    public enum TYPE {
        WHEEL = 0,
        MATCH,
        LOBBY
    }

    private long _prevChips;
    [SerializeField] protected Text _labelChips;
    [SerializeField] protected Text _labelCarats;
    [SerializeField] protected GameObject _buyNowButton;
    [SerializeField] protected GameObject _exchangeNowButton;
    [SerializeField] protected CaratGameCommonUI _commonUI;
    [SerializeField] protected ParticleSystem _coinEffect;

    private XXP_CASINO_Product_1 _cashItemInfo;

    public Text _labelUpto;
    public Text _labelAmountCarat;
    public Text _labelAmountChip;
    public Text _labelMyTickets;
    public Text _amountRatio;

    [SerializeField]
    protected List<CaratGameController> _games = new List<CaratGameController>();
    [SerializeField]
    protected List<GameObject> _lobbyObjList = new List<GameObject>();

    private TYPE _gameType = TYPE.LOBBY;
    /// <summary>
    /// Setting WHEEL or MATCH asks that game for its info before the value is stored, but shows
    /// nothing yet. SetGame runs later in GetCaratGameInfo with the value stored here. Setting
    /// LOBBY only stores it.
    /// </summary>
    private TYPE gameType {
        get {
            return _gameType;
        }
        set {
            if (value != TYPE.LOBBY) {
                _games[(int)value].RequestGameInfo();
            }
            _gameType = value;
        }
    }

    public override void Show() {
        base.Show();

        Speaker.instance.PlayMusic(SoundTag.bgm_caratgame);

        // Chips are held in hundredths, so integer division drops the last two digits: 123456
        // shows as 1,234, with the separator depending on culture.
        _labelChips.text = (GlobalData.Chips/100).ToString("N0");
        _labelCarats.text = GlobalData.Carats.ToString("N0");
    }

    void Awake() {
        CreateCaratGames();
        SetGame(TYPE.LOBBY);

        _cashItemInfo = ShopControl.CaratGameProduct;
    }

    void CreateCaratGames()
    {
        _commonUI.SetGameDelegator(() => OnWheelBtn(), () => OnMatchGameBtn());
        _commonUI.SetLobbyBtnDelegator(() => OnBackBtn());

        foreach (var game in _games)
        {
            game.transform.localPosition = Vector3.zero;
            game.SetCommonUI(_commonUI);
        }
    }

    void Start() {
        UpdateCushion();
    }

    /// <summary>
    /// Repeats the setup from Awake: it returns to the lobby, reloads the product from ShopControl
    /// and refreshes the exchange panel, which Awake leaves to Start.
    /// </summary>
    public override void Init(params object[] args) {

        CreateCaratGames();
        SetGame(TYPE.LOBBY);

        _cashItemInfo = ShopControl.CaratGameProduct;

        UpdateCushion();
    }

    /// <summary>
    /// Fills the exchange panel from GlobalData.CaratExchangeData and the product price. Without a
    /// product it returns before touching the buttons. Without exchange data only the labels are
    /// skipped, and UpdateCushionButton still runs.
    /// </summary>
    public void UpdateCushion() {

        if (_cashItemInfo == null) {
            DebugLog.Warning("CaratGamePopup.UpdateCushion, _cashItemInfo is null");
            return;
        }

        if (GlobalData.CaratExchangeData != null) {
            string strMultiLanguageString = null;
            var contetntsbox = GameObject.Find("BG_LEFT/contentsbox_img");
            DebugLog.Warning("contents : "+(contetntsbox==null));
            strMultiLanguageString = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_02");
            _labelUpto.text = string.Format(strMultiLanguageString, GlobalData.CaratExchangeData.uptoRatio );

            _labelAmountCarat.text = GlobalData.CaratExchangeData.consumptionCarat.ToString("N0");
            _labelAmountChip.text = Utility.MoneyToString(GlobalData.CaratExchangeData.gainChip);

            strMultiLanguageString = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_03");
            _labelMyTickets.text = string.Format(strMultiLanguageString, GlobalData.CaratExchangeData.userTicketCount);

            strMultiLanguageString = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_04");

            // The store's price string is preferred. When it is null, the first list price is
            // shown with two decimals, so 4.5 becomes "4.50".
            string strPriceString = GlobalData.PriceString(_cashItemInfo.productID);
            if (strPriceString == null) {
                strPriceString = _cashItemInfo.priceList[0].price.ToString("F2");
            }
            _amountRatio.text = string.Format(strMultiLanguageString, GlobalData.CaratExchangeData.buyTicketCount, strPriceString);
        }

        UpdateCushionButton();
    }

    /// <summary>
    /// Exactly one of the two buttons is active. Exchange Now shows only while the user holds at
    /// least one ticket; Buy Now shows otherwise, including when no exchange data has arrived.
    /// </summary>
    public void UpdateCushionButton() {
        if (GlobalData.CaratExchangeData != null) {
            if (GlobalData.CaratExchangeData.userTicketCount > 0) {
                _exchangeNowButton.gameObject.SetActive(true);
                _buyNowButton.gameObject.SetActive(false);
            }
            else {
                _exchangeNowButton.gameObject.SetActive(false);
                _buyNowButton.gameObject.SetActive(true);
            }
        } else {

            _exchangeNowButton.gameObject.SetActive(false);
            _buyNowButton.gameObject.SetActive(true);
        }
    }

    void OnDestroy() {
        StopAllCoroutines();
    }

    public void RunCaratGame(XXP_CASINO_RunCaratGame_L2C_1 msg) {
        _games[(int)gameType].RunCaratGame(msg);
    }

    /// <summary>
    /// Activates the game whose index equals t, moves it to z -10, initialises it and hides the
    /// rest. With two games, LOBBY (2) matches none, so all are hidden and only the lobby objects
    /// stay visible. The choose sound plays only when a game is activated.
    /// </summary>
    private void SetGame(TYPE t) {
        for (int i = 0; i < _games.Count; ++i) {
            if ((int)i == (int)t) {
                PlayBtnSound();
                _games[i].gameObject.SetActive(true);
                _games[i].transform.localPosition = new Vector3(0f, 0f, -10f);
                _games[i].Init();
            }
            else {
                _games[i].gameObject.SetActive(false);
            }
        }

        foreach (var obj in _lobbyObjList) {
            obj.gameObject.SetActive(t == TYPE.LOBBY);
        }

        // OnBack reads _commonUI.type to decide between closing and returning to the lobby.
        _commonUI.type = t;
    }

    void Update() {
    }

    private void PlayBtnSound()
    {
        Speaker.instance.Play(SoundTag.btn_caratgame_choose);
    }

    public void OnWheelBtn() {
        gameType = CaratGamePopup.TYPE.WHEEL;
    }

    public void OnMatchGameBtn() {
        gameType = CaratGamePopup.TYPE.MATCH;
    }

    public void OnExchangeNowBtn() {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // With too few carats, a message popup explains it and no request is sent, so the loading
        // indicator is never shown.
        if (GlobalData.Carats < GlobalData.CaratExchangeData.consumptionCarat) {
            var strMessage = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_NOTENOUGHCARAT");
            PopupBase targetPopup = PopupManager.instance.OpenPopup(PopupType.CaratExchangeMsgPopup);
            targetPopup.GetComponent<CaratExchangeMsgPopup>().SetMsg(strMessage);

            Speaker.instance.Play(SoundTag.fx_carat_lack);

            return;
        }

        PopupManager.instance.ShowLoading(true);
        XXP_CASINO_UseCaratExchange_C2L_1 msg = new XXP_CASINO_UseCaratExchange_C2L_1();
        msg.userNo = LobbyNetworkController.GetMemberNo();
        NetController.Instance.Send(msg);
    }

    /// <summary>
    /// Starts a store purchase of the carat game product, and the result comes back through
    /// OnPurchase.
    /// </summary>
    public void OnBuyNowBtn() {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        if (GlobalData.IsMobileStoreProductEmpty())
        {
            PopupManager.instance.ShowMarketLoginFailPopup();
            return;
        }

        PopupManager.instance.ShowLoading(true);

        GlobalData.bConnectWhenLogin = false;
        HSPPayment.Purchase(_cashItemInfo.productID, this);
    }

    public void OnPurchase(HSPResult result) {
        using (result) {
            GlobalData.bConnectWhenLogin = true;
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.CaratGame;
            // Reconnects to the lobby only when this is not a restore login and the platform
            // session is logged in with a ticket.
            if (!NetController.Instance.isRestoreLogin && HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null) {
                LobbyNetworkController.ConnectLobby();
                DebugLog.Print("CaratGamePopup : OnPurchase ConnectLobby");
            }

            if (result.IsSuccess()) {
                var currency = _cashItemInfo.priceList[0].currency;
                float price = float.Parse(_cashItemInfo.priceList[0].price.ToString());
                com.adjust.sdk.Adjust.trackPurchase("ADJUST_EVENT_TOKEN", currency, price);
                DebugLog.Print("CARATGAme Purchase success START!!!!!!!!");
                DebugLog.Print("productID " + _cashItemInfo.productID);
                DebugLog.Print("price " + price);
                DebugLog.Print("currency " + currency);
                ToastAnalyticsController.TracePurchase(_cashItemInfo.productID, price, price, currency);

                if (GlobalData.IsFirstPurchase()) {
                    GlobalData.SetFirstPurchase();
                }

                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                NotifyPurchase(true);
            }
            else {
                // In this method, only the failure path hides the loading indicator.
                PopupManager.instance.ShowLoading(false);
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                DebugLog.Print("Result code - " + result.GetCode());
                DebugLog.Print("Result detail – " + result.GetMessage());
            }
        }
    }

    public void XXP_CASINO_GetCaratExchange_L2C_1(XDR.IMessage message) {
        PopupManager.instance.ShowLoading(false);
        UpdateCushion();
    }

    /// <summary>
    /// The game chosen through the gameType setter is actually shown here, and then given the
    /// server's info.
    /// </summary>
    public void GetCaratGameInfo(XXP_CASINO_GetCaratGame_L2C_1 msg) {
        SetGame(gameType);
        _games[(int)gameType].SetCaratGameInfo(msg);
    }

    /// <summary>
    /// Takes the balances from the message, not from GlobalData, and again shows chips divided by
    /// 100. Each game also gets the update.
    /// </summary>
    public void OnUpdateAccount(XXP_CASINO_GetAccount_L2C_1 msg) {
        _labelChips.text = (msg.chip / 100).ToString("N0");
        _labelCarats.text = msg.carat.ToString("N0");

        foreach (var g in _games){
            g.OnUpdateAccount(msg);
        }
    }

    // 칩 카운팅 Effect
    public void CountChips(long prevChips, long chips, Action action) {
        StartCoroutine(Count(_labelChips, prevChips, chips, 1.2f, () => {
            action.Invoke();
        }));
        _coinEffect.Play();
    }

    public void CountCarats(long prevCarats, long carats, Action action) {
        StartCoroutine(Count(_labelCarats, prevCarats, carats, 1.2f, () => {
            action.Invoke();
        }));
    }

    /// <summary>
    /// Animates textObj from start to dest over duration seconds, updating once per frame. Equal
    /// values skip the animation but still set the final text and invoke action. The final text is
    /// set to dest exactly, since the loop can stop short of it.
    /// </summary>
    IEnumerator Count(Text textObj, long start, long dest, float duration, Action action)
    {
        long current = 0;
        var begin = Time.time ;

        if (start != dest)
        {
            while(Time.time - begin < duration)
            {
                float elapsed = Time.time - begin;
                current =Lerp(start, dest, elapsed / duration);
                textObj.text = current.ToString("N0");
                yield return null;
            }
        }

        start = dest;
        textObj.text = dest.ToString("N0");   

        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// Interpolates integers with t cut to a whole percent before scaling. With a=1000, b=2000 and
    /// t=0.456, (long)45.6 gives 45, then 1000*45/100 gives 450, so the result is 1450. Multiplying
    /// before dividing keeps small spans from rounding to zero.
    /// </summary>
    private long Lerp(long a, long b, float t)
    {    
        return a + (b - a) * (long)(t * 100 ) / 100 ;
    }

    private void OnBackBtn() {
        // While the common UI is disabled (the wheel disables it during a spin), back does
        // nothing.
        if (_commonUI.IsEnable) {
            SetGame(TYPE.LOBBY);
        }
    }

    /// <summary>
    /// Device back closes the popup from the lobby and otherwise returns to the lobby.
    /// </summary>
    public override void OnBack() {
        if (_commonUI.type == TYPE.LOBBY) {
            OnClose();
        } else {
            OnBackBtn();
        }
    }

    public override void OnClose() {
        if (IsPurchase()) {
            NotifyPurchase(false);
            PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);
        }

        base.OnClose();

        if (MCasinoLobby.instance != null) {
            MCasinoLobby.instance.UpdateAccount();
        }

    }

    private void XXP_CASINO_UseCaratExchange_L2C_1(XDR.IMessage message) {        // 캐럿 교환

        XXP_CASINO_UseCaratExchange_L2C_1 msg = (XXP_CASINO_UseCaratExchange_L2C_1)message;
        PopupManager.instance.ShowLoading(false);

        // Result 0 is success. The exchange data is replaced first, so the carats deducted are the
        // consumptionCarat from the reply's info.
        if (msg.result == 0)
        {
            GlobalData.CaratExchangeData = msg.info;

            GlobalData.Carats -= GlobalData.CaratExchangeData.consumptionCarat;
            GlobalData.Chips += msg.chip;
            CaratCushionPopup popup = (CaratCushionPopup)PopupManager.instance.OpenPopup(PopupType.CaratCushionPopup);
            popup.SetChangeMoney(msg.chip);
            popup.caratGamePopup = this;
            // Finds the lobby by the SceneRoot tag and passes it the already updated GlobalData
            // balances.
            var lobby = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<MCasinoLobby>();
            
            lobby.UpdateAccount(GlobalData.Chips, GlobalData.Carats);

            ToastAnalyticsController.TraceMoneyAcquisition("CARATUSE_EXCHANGE_CARAT ", ToastAnalyticsController.MoneyType.CARAT, GlobalData.CaratExchangeData.consumptionCarat);
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_EXCHANGE_CARAT", ToastAnalyticsController.MoneyType.CHIP, msg.chip / 100);
        }
        else
        {
            
            string errorMessage = "Ticket Exchange failed";
            PopupManager.instance.OpenErrorPopup(errorMessage);
        }
    }

    private void XXP_CASINO_GetCaratGame_L2C_1(XDR.IMessage message) {      // 캐럿 게임 가져오기
        GetCaratGameInfo(message as XXP_CASINO_GetCaratGame_L2C_1);
    }

    private void XXP_CASINO_GetAccount_L2C_1(XDR.IMessage message) {    // 유저 정보 가져오기

        XXP_CASINO_GetAccount_L2C_1 msg = message as XXP_CASINO_GetAccount_L2C_1;
        GlobalData.Chips = msg.chip;
        GlobalData.Carats = msg.carat;

        DebugLog.Print("XXP_CASINO_GetAccount_L2C_1, chip : " + GlobalData.Chips + ", carats : " + GlobalData.Carats);

        OnUpdateAccount(msg);
    }

    private void XXP_CASINO_RunCaratGame_L2C_1(XDR.IMessage message) {
        RunCaratGame(message as XXP_CASINO_RunCaratGame_L2C_1);
    }

    public void OnClickTest() {
        DebugLog.Print("ClickTest");
    }
}
