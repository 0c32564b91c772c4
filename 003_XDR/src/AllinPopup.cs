/*
 * Shows the all-in offer for one cash product, fills its texts from the server product list and
 * the store price list, and runs the purchase. SetCashItem picks the product and prices it through
 * UpdatePaymentData, onProductInfos and SetText, and copies the texts into GlobalData.
 * PurchaseCashItem starts a purchase through PurchaseManager, whose callback is OnPurchase. While
 * a game is open, a session-time message with ttl 100 goes to the baccarat or poker table before
 * buying, and one with ttl 0 follows the result. OnClose hands control to the next popup list,
 * chosen by whether a purchase happened.
 */
using Facebook;
using Facebook.Unity;
using Toast;
using Toast.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Collections.Generic;

public class AllinPopup : PopupBase
{
    /// <summary>
    /// Server product chosen by UpdatePaymentData; if no product matches the current ID, it keeps
    /// its previous value.
    /// </summary>
    private XXP_CASINO_Product_1 _cashItemInfo;
    private PurchaseManager _purchaseManager;

    /// <summary>
    /// Set by SetPokerTable. It picks the stake label in analytics and receives the poker
    /// session-time messages when no baccarat table exists.
    /// </summary>
    private PokerTable _pokerTable;
    private string _productID;
    /// <summary>
    /// Room of the last non-null table passed to SetPokerTable; GetCurTable uses it to find the
    /// table to sit out from.
    /// </summary>
    private long _roomNo;
    //다음 금액을 결제시에 추가 보너스
    public long _nextAddBonusPercent;

    public string _desc1;
    public string _desc2;
    public string _desc3;

    public Text[] _Type1Text;
    public Text[] _Type2Text;
    public Text _GetCostText;
    public string _CurCostText;

    public GameObject[] _descTypeObjs;

    /// <summary>
    /// Set by SetCashItem. When false, SetCashItem traces no analytics and no session-time messages
    /// are sent around a purchase.
    /// </summary>
    private bool _isGame;

    /// <summary>
    /// Blocks a second PurchaseCashItem until OnPurchase or Show clears it.
    /// </summary>
    private bool isBuyProduct = false;

    /// <summary>
    /// True between Show and OnClose, so only the first OnClose of a showing requests the next
    /// popups.
    /// </summary>
    private bool _bShow = false;

    private void Awake()
    {
        // The price label stays hidden until SetCurrencyCashCost has a store price to show.
        _GetCostText.gameObject.SetActive(false);

        _purchaseManager = new PurchaseManager(OnPurchase);
    }

    public override void Show()
    {
        base.Show();

        _bShow = true;

        isBuyProduct = false;
    }

    public void SetCashItem(string productID, bool isGame = true)
    {
        // The ID must be set before UpdatePaymentData runs, because that method matches products
        // against it and reads characters 5 and 6 as its group.
        GlobalData.AllinPopupProductID = _productID = productID;

        if (GlobalData.ProductList != null)
        {
            UpdatePaymentData(GlobalData.ProductList);
        }

        // Type 2, for gg_pu IDs, selects the ALLINSPECIALS_POPUP_6 footer in SetText; type 1
        // selects POPUP_7.
        int type = 1;
        if (_productID.Contains("gg_pu"))
        {
            type = 2;
        }

        if (_productID.Contains("gg_np"))
        {
            _Type1Text[2].gameObject.SetActive(true);
        }
        else
        {
            _Type1Text[2].gameObject.SetActive(false);
        }

        SetText(type);

        _isGame = isGame;

        if (!isGame)
        {
            return;
        }

        // The stake label divides the blinds by 100, so a small blind of 5000 gives STAKE_50_100.
        if (_pokerTable != null)
        {
            ToastAnalyticsController.TraceEvent("EVENT", "ALLIN",
                "STAKE_" + (_pokerTable.smallBlind / 100).ToString() + "_" + (_pokerTable.smallBlind * 2 / 100).ToString(),
                _cashItemInfo.productID, 0);
        }
        else if (GlobalData.IsBaccaratOnVIPRoom == true)
        {
            ToastAnalyticsController.TraceEvent("EVENT", "ALLIN",
                "BACCARAT_VIP",
                _cashItemInfo.productID, 0);
        }
        else
        {
            ToastAnalyticsController.TraceEvent("EVENT", "ALLIN",
                "BACCARAT_NORMAL",
                _cashItemInfo.productID, 0);
        }
    }

    public override void OnClose()
    {
        if (_bShow == true)
        {
            // When IsPurchase reports true, NotifyPurchase(false) is sent and the PURCHASE popup
            // list is requested; otherwise the ALLIN list is requested.
            if (IsPurchase())
            {
                NotifyPurchase(false);
                PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);
            }
            else
            {
                PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.ALLIN);
            }
        }

        // Cleared before base.OnClose, so a later close does not request the popup lists again.
        _bShow = false;

        base.OnClose();
    }

    public void ResetStatus()
    {
        GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.None;
    }

    private void SetText(int type)
    {
        // The texts are cleared first, so with no product all three descriptions end up empty,
        // while the labels keep their old text.
        _desc1 = string.Empty;
        _desc2 = string.Empty;
        _desc3 = string.Empty;

        if (_cashItemInfo == null)
        {
            DebugLog.Error("AllinPopup.SetText._cashItemInfo is null : " + _productID);
            return;
        }

        // Rates are fractions, and the int cast truncates, so 0.2 gives 20. With chipBase
        // 1,000,000, discount 20 and VIP 5, receive is 1,000,000 + 1,000,000*25/100 = 1,250,000,
        // and the label shows 12,500 after dividing by 100.
        int discountPercent = (int)(_cashItemInfo.discountRate * 100);
        int vipPercent = (int)(GlobalData.VIPRewardTableData.classList[GlobalData.VipClass].purchaseReward * 100);

        long receive = _cashItemInfo.chipBase + _cashItemInfo.chipBase * (discountPercent + vipPercent) / 100;

        _desc1 = (receive / 100).ToString("N0");
        _Type1Text[0].text = _desc1;

        // The format slots are base chips/100, then the discount, then the VIP percent where
        // present. With neither discount nor VIP, the second line stays empty.
        if (discountPercent > 0)
        {
            if (vipPercent > 0)
            {
                _desc2 = "(" + LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_9") + ")";
                _desc2 = string.Format(_desc2, (_cashItemInfo.chipBase / 100).ToString("N0"), discountPercent, vipPercent);
            }
            else
            {
                _desc2 = LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_4");
                _desc2 = string.Format(_desc2, (_cashItemInfo.chipBase / 100).ToString("N0"), discountPercent);
            }
        }
        else
        {
            if (vipPercent > 0)
            {
                _desc2 = "(" + LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_10") + ")";
                _desc2 = string.Format(_desc2, (_cashItemInfo.chipBase / 100).ToString("N0"), vipPercent);
            }
        }

        _Type1Text[1].text = _desc2;

        _desc3 = type == 1
            ? LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_7")
            : LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_6");
        _desc3 = string.Format(_desc3, _nextAddBonusPercent);

        _Type1Text[3].text = _desc3;

        // Mirrors the three texts into GlobalData, alongside the product ID stored by SetCashItem.
        GlobalData.AllinPopupDesc1 = _desc1;
        GlobalData.AllinPopupDesc2 = _desc2;
        GlobalData.AllinPopupDesc3 = _desc3;
    }

    public void OnClickCloseBtn()
    {
        ResetStatus();

        // Closing with the button clears any purchase result and marks the all-in popup as allowed
        // again.
        GlobalData.AllinPopupEnable = true;

        OnClose();
    }

    public void EndDissconnect()
    {
        // Builds an empty result and passes it first to the lobby's OnRestoreLogin, then to
        // OnPurchase, which disposes it at the end of its using block, so this order must stay.
        // Needs an object tagged SceneRoot that carries MPokerLobby.
        HSPResult hspResult = new HSPResult("", 0, 0, null);

        GameObject pokerLobbyObj = GameObject.FindGameObjectWithTag("SceneRoot");
        MPokerLobby pokerLobby = pokerLobbyObj.GetComponent<MPokerLobby>();
        pokerLobby.OnRestoreLogin(hspResult);

        OnPurchase(hspResult);
    }

    public void SetPokerTable(PokerTable table, Wallet wallet)
    {
        _pokerTable = table;

        // A null table keeps the previous room number.
        if (table != null)
        {
            _roomNo = table.roomNo;
        }
    }

    public void PurchaseCashItem()
    {
        if (isBuyProduct == true)
        {
            return;
        }

        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // With no store products, the market login failure popup is shown and nothing is bought.
        if (GlobalData.IsMobileStoreProductEmpty() == true)
        {
            PopupManager.instance.ShowMarketLoginFailPopup();
            return;
        }

        ResetStatus();

        if (_cashItemInfo != null)
        {
            DebugLog.Print("PurchaseCashItem.ClickCashOpenBtn = " + _cashItemInfo.productID);

            // Sends ttl 100 to the baccarat table when one exists, otherwise to the poker table.
            // OnPurchase later sends ttl 0, choosing the table the same way.
            if(_isGame)
            {
                if(BaccaratTable.Instance)
                {
                    XXP_BACCARAT_EnsureSessionTime_C2R_1 ensure = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
                    ensure.ttl = 100;
                    BaccaratTable.Instance.SendXRO(ensure);

                }
                else
                {
                    XXP_POKER_EnsureSessionTime_C2R_1 ensure = new XXP_POKER_EnsureSessionTime_C2R_1();
                    ensure.ttl = 100;
                    _pokerTable.Send(ensure);

                }

            }

            // Stays false until OnPurchase sets it back to true.
            GlobalData.bConnectWhenLogin = false;

            _purchaseManager.Purchase(_cashItemInfo.productID);
            PopupManager.instance.ShowLoading(true);

            // Set only once the purchase has started, so a missing product leaves the button
            // usable.
            isBuyProduct = true;
        }
        else
        {
            DebugLog.Error("AllinPopup.PurchaseCashItem._cashItemInfo is null : " + _productID);
        }
    }

    public void OnPurchase(HSPResult result)
    {
        DebugLog.Print("OnPurchase Allin");
        PopupManager.instance.ShowLoading(false);

        // The result is disposed when this block ends, so it must not be used after it.
        using (result)
        {
            GlobalData.bConnectWhenLogin = true;

            isBuyProduct = false;

            // Reconnects to the lobby whether or not the purchase succeeded, unless a login
            // restore is running or there is no logged-in ticket.
            if (NetController.Instance.isRestoreLogin == false &&
                HSPCore.IsLoggedIn &&
                HSPCore.GetInstance().GetTicket() != null)
            {
                LobbyNetworkController.ConnectLobby();
                DebugLog.Print("OnPurchase ConnectLobby");
            }

            if (result.IsSuccess())
            {
                DebugLog.Print("OnPurchase Success");

                GlobalData.AllinPopupEnable = false;

                if (GlobalData.IsFirstPurchase())
                {
                    GlobalData.SetFirstPurchase();
                }

                // The active scene's name decides whether the result is recorded for the lobby or
                // for a game room.
                string tarSceneName = SceneManager.GetActiveScene().name;
                if (tarSceneName.Equals(SceneType.Lobby.ToString()))
                {
                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                }
                else
                {
                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.GameRoom;
                }

                NotifyPurchase(true);

                ReportToastAnalytics();

                OnClose();
            }
            else
            {
                // A failure leaves the popup open and records Failed for later readers of
                // GlobalData.PurchaseResult.
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                GlobalData.AllinPopupEnable = true;

                DebugLog.Print("Result code - " + result.GetCode());
                DebugLog.Print("Result detail ?? " + result.GetMessage());

            }
        }

        // Ends the session-time request sent in PurchaseCashItem with ttl 0. This runs after the
        // using block, on success and failure alike.
        if(_isGame)
        {
            if(BaccaratTable.Instance != null)
            {
                XXP_BACCARAT_EnsureSessionTime_C2R_1 ensure = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
                ensure.ttl = 0;
                BaccaratTable.Instance.SendXRO(ensure);
            }
            else
            {
                XXP_POKER_EnsureSessionTime_C2R_1 ensure = new XXP_POKER_EnsureSessionTime_C2R_1();
                ensure.ttl = 0;
                _pokerTable.Send(ensure);

            }

        }



    }

    private PokerTable GetCurTable()
    {
        PokerTable table = null;
        PokerSpawner spawner = null;

        if (PokerSpawner.instance)
        {
            spawner = PokerSpawner.instance;
        }

        // A table is returned only when the spawner exists and holds exactly one table. Otherwise
        // the result is null and SetSitOut does nothing.
        if (spawner != null && spawner.tableCount == 1)
        {
            table = spawner.GetTable(_roomNo);
        }

        return table;
    }

    private long GetBonusPercent(long current, long next)
    {
        // Percent increase from current to next, computed in float and truncated, so 1000 to 1500
        // gives 50.
        return (long)((float)(next - current) / (float)(current) * 100);
    }

    public void SetSitOut()
    {
        PokerTable tb = GetCurTable();
        if (tb == null)
        {
            return;
        }
        tb.SendSitOut(true);
    }


    private void UpdatePaymentData(List<XXP_CASINO_Product_1> productList)
    {
        if (_productID.Equals(string.Empty))
        {
            DebugLog.Error("AllinPopup.UpdatePaymentData._productID is empty");
            return;
        }

        string cashProductID;
        // Characters 5 and 6 of the product ID name the group. For group 03, the partner IDs
        // searched are gg_pu03 and gg_rp03.
        string cashProductGroup = _productID.Substring(5, 2);
        string middleBonusProductGroup;

        XXP_CASINO_Product_1 smallBonus = null;
        XXP_CASINO_Product_1 middleBonus = null;

        cashProductID = "gg_pu" + cashProductGroup;
        middleBonusProductGroup = "gg_rp" + cashProductGroup;

        // Matching uses Contains and keeps overwriting, so for each of the three the last matching
        // product in the list wins.
        for (int i = 0; i < productList.Count; i++)
        {
            if (productList[i].productID.Contains(_productID))
            {
                _cashItemInfo = productList[i];
            }

            if (productList[i].productID.Contains(cashProductID))
            {
                smallBonus = productList[i];
            }
            if (productList[i].productID.Contains(middleBonusProductGroup))
            {
                middleBonus = productList[i];
            }
        }

        if (smallBonus != null && middleBonus != null)
        {
            _nextAddBonusPercent = GetBonusPercent(smallBonus.chip, middleBonus.chip);
        }

        // The store price is applied only after _cashItemInfo is chosen, because onProductInfos
        // matches on its product ID.
        if (GlobalData.googleProductInfoList != null)
        {
            onProductInfos(GlobalData.googleProductInfoList);
        }
    }

    public void onProductInfos(List<GoogleProductInfo> googleProductInfoList)
    {
        if (googleProductInfoList == null)
        {
            DebugLog.Error("onProductInfos == null");
            return;
        }

        // Only the first store entry with the same product ID is used; with no match, the price
        // label is left as it was.
        foreach (GoogleProductInfo gbd in googleProductInfoList)
        {
            if (gbd.mProductId != _cashItemInfo.productID)
            {
                continue;
            }
            else
            {
                SetCurrencyCashCost(gbd);
                break;
            }
        }
    }

    public void SetCurrencyCashCost(GoogleProductInfo productInfo)
    {
        _GetCostText.gameObject.SetActive(true);
        _GetCostText.text = productInfo.mPrice;

        // The price string is stored in both _CurCostText and GlobalData.AllinPopupCurrency.
        GlobalData.AllinPopupCurrency = _CurCostText = productInfo.mPrice;
    }

    private void ReportToastAnalytics()
    {
        if (_cashItemInfo == null)
        {
            return;
        }

        // Only the first price entry is reported, and its value is parsed to float through its
        // string form.
        string currency = _cashItemInfo.priceList[0].currency;
        float price = float.Parse(_cashItemInfo.priceList[0].price.ToString());
        com.adjust.sdk.Adjust.trackPurchase("ADJUST_EVENT_TOKEN", currency, price);

        DebugLog.Print("Purchase success START!!!!!!!!");
        DebugLog.Print("productID " + _cashItemInfo.productID);
        DebugLog.Print("price " + price);
        DebugLog.Print("currency " + currency);

        // Chips are reported divided by 100, as in the texts.
        ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_PURCHASE_ALLINPRODUCT",
            ToastAnalyticsController.MoneyType.CHIP, _cashItemInfo.chip / 100);
        ToastAnalyticsController.TracePurchase(_cashItemInfo.productID, price, price, currency);

        // Checks the baccarat table before the poker table, the reverse of the order used in
        // SetCashItem.
        if (BaccaratTable.Instance != null)
        {
            if (GlobalData.IsBaccaratOnVIPRoom == true)
            {
                ToastAnalyticsController.TraceEvent("EVENT", "BUY_ALLIN_PRODUCT",
                    "BACCARAT_VIP",
                    _cashItemInfo.productID, 0);
            }
            else
            {
                ToastAnalyticsController.TraceEvent("EVENT", "BUY_ALLIN_PRODUCT",
                    "BACCARAT_NORMAL",
                    _cashItemInfo.productID, 0);
            }
        }
        else if (_pokerTable != null)
        {
            ToastAnalyticsController.TraceEvent("EVENT", "BUY_ALLIN_PRODUCT",
                "STAKE_" + (_pokerTable.smallBlind / 100).ToString() + "_" + (_pokerTable.smallBlind * 2 / 100).ToString(),
                _cashItemInfo.productID, 0);
        }
    }
}
