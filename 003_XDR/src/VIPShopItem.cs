/*
 * Shows one purchasable chip product and runs its store purchase. SetItem derives the bonus
 * percentage and VIP points from the product, the player's VIP class and any timed promotion. It
 * stores the resulting chip total in _totalChip, which OnPurchase later reports, so SetItem must
 * run before a purchase. OnPurchaseBtn starts the store purchase with this object as the callback.
 * OnPurchase handles the result, including the lobby reconnect, analytics, the reward popup and
 * the VIP popup notification. Around a purchase, any open baccarat table is sent a session-time
 * request with ttl 100 and then 0.
 */
using UnityEngine;
using DATA;
using UnityEngine.UI;

public class VIPShopItem : MonoBehaviour, HSPPayment.HSPPurchaseCB
{
    [SerializeField]
    protected Text _labelChipAmountTotal;
    [SerializeField]
    protected Text _labelVipPoint;
    [SerializeField]
    protected Text _labelPrice;

    public XXP_CASINO_Product_1 _info;

	// analytics
	private long _totalChip = 0L;

    /// <summary>
    /// Rates are stored as fractions and turned into whole percentages with truncation. With
    /// chipBase 100000, discountRate 0.10 and a class purchaseReward of 0.05, vipRate is 10 + 5 =
    /// 15, and _totalChip is 100000 + 100000 * 15 / 100 = 115000.
    /// </summary>
    public void SetItem(XXP_CASINO_Product_1 info)
    {
        if (info == null) return;
        _info = info;
        int vipRate = (int)(_info.discountRate * 100);
        long vipPoint = _info.vipPoint;
        if (GlobalData.VIPRewardTableData != null)
        {
            // GlobalData.VipClass indexes the class table directly, so it must lie within
            // classList.
            vipRate += (int)(GlobalData.VIPRewardTableData.classList[GlobalData.VipClass].purchaseReward * 100);
        }
        if (TimePromotion.IsOn)
        {
            // Promotion rates are read by position: index 0 adds to the chip bonus percentage, and
            // index 6 scales extra VIP points from the base vipPoint.
            var promotionProduct = TimePromotion.ProductList.Find(t => info.productID == t.productID);
            if (promotionProduct != null)
            {
                vipRate += (int)(promotionProduct.itemRates[0] * 100);
                vipPoint += (long)(_info.vipPoint *
                    promotionProduct.itemRates[6]);
            }
        }

		_totalChip = _info.chipBase + (_info.chipBase * vipRate / 100);

        _labelChipAmountTotal.text = Utility.MoneyToString(_totalChip);
        _labelVipPoint.text = LanguagePack.GetMultiLingualText("POP_SHOP_CHIP_VIPPOINT") + " : " + vipPoint.ToString("N0");

        // The first price entry is scaled by 100 and rounded, because MoneyToString works in
        // hundredths; the currency code is then appended. SetCurrency later replaces this text
        // with the store's own price string.
        _labelPrice.text = Utility.MoneyToString((long)System.Math.Round(_info.priceList[0].price * 100d), true, M2S_OPT.SHOW_HUNDREDTH_PLACE);
        _labelPrice.text += _info.priceList[0].currency;
    }

    /// <summary>
    /// Replaces the price label with the store's localized price string.
    /// </summary>
    public void SetCurrency(GoogleProductInfo productInfo)
    {
        _labelPrice.text = productInfo.mPrice;
    }
    
    /// <summary>
    /// When the store product list is empty, the player gets the market login failure popup and no
    /// purchase starts. bConnectWhenLogin stays false until OnPurchase sets it back to true.
    /// </summary>
    public void OnPurchaseBtn()
    {
        if (GlobalData.IsMobileStoreProductEmpty())
        {
            PopupManager.instance.ShowMarketLoginFailPopup();
            return;
        }

        if (BaccaratTable.Instance != null)
        {
            XXP_BACCARAT_EnsureSessionTime_C2R_1 req = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
            req.ttl = 100L;
            BaccaratTable.Instance.SendXRO(req);
        }

        if (_info != null)
        {
            UnityEngine.DebugLog.Warning("OnPurchaseBtn = " + _info.productID);
            GlobalData.bConnectWhenLogin = false;

            HSPPayment.Purchase(_info.productID, this);
        }
    }

    /// <summary>
    /// The using block disposes the result whether the purchase succeeded or failed.
    /// </summary>
    public void OnPurchase(HSPResult result)
    {
        using (result)
        {
            GlobalData.bConnectWhenLogin = true;
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.VIPShop;

            // The lobby is reconnected only outside a restore login, and only when the purchase
            // SDK reports a login with a ticket.
            if (!NetController.Instance.isRestoreLogin && HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
            {
                LobbyNetworkController.ConnectLobby();
                UnityEngine.DebugLog.Print("ShopItem : OnPurchase ConnectLobby");
            }

            if (result.IsSuccess())
            {
                string currency = _info.priceList[0].currency;
                // The price is converted to float through its string form for the tracking and
                // analytics calls.
                float moneyForAdjust = float.Parse(_info.priceList[0].price.ToString());
                com.adjust.sdk.Adjust.trackPurchase("ADJUST_EVENT_TOKEN",
                                                     currency,  // currency
                                                     moneyForAdjust);                   // price

                UnityEngine.DebugLog.Print("Purchase success START!!!!!!!!");
                UnityEngine.DebugLog.Print("productID " + _info.productID);
                UnityEngine.DebugLog.Print("price " + moneyForAdjust);
                UnityEngine.DebugLog.Print("currency " + currency);

                {//analytics
					ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_PURCHASE_SHOP", 
                        ToastAnalyticsController.MoneyType.CHIP, _totalChip / 100L);

					ToastAnalyticsController.TracePurchase(_info.productID, moneyForAdjust, moneyForAdjust, currency);
                }

                if (GlobalData.IsFirstPurchase())
                {
                    GlobalData.SetFirstPurchase();
                }
                // The reward popup gets the bonus-inclusive _totalChip but the product's base
                // vipPoint, not the promotion-adjusted points shown on the label.
                PopupManager.instance.OpenPurchaseRewardPopup(string.Empty, _totalChip, _info.vipPoint, null);

                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                // Flags the VIP popup, so its OnClose requests the popups queued for the purchase
                // trigger.
                PopupManager.instance.GetPopup(PopupType.VIPPopup).NotifyPurchase(true);
            }
            else
            {
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                UnityEngine.DebugLog.Print("Result code - " + result.GetCode());
                UnityEngine.DebugLog.Print("Result detail – " + result.GetMessage());
            }
            
            if (BaccaratTable.Instance != null)
            {
                XXP_BACCARAT_EnsureSessionTime_C2R_1 req = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
                req.ttl = 0L;
                BaccaratTable.Instance.SendXRO(req);
            }
        }
    }
}
