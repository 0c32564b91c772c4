/*
 * Displays one purchasable coin product and runs its purchase. SetItem stores the product and
 * fills in the count, bonus and discount texts, while SetCurrency fills in the store price
 * separately. OnClickPurchase starts a store purchase with this object as the callback. OnPurchase
 * then reconnects to the lobby; on success it requests the purchase popups, reports the sale to
 * the analytics calls and marks the result for the casino lobby, and on failure it records a
 * failed result.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FortuneWheel
{
    public class CoinProductListItem : MonoBehaviour, HSPPayment.HSPPurchaseCB
    {
        public string productID;
        public Text priceTxt;
        public Text coinCountTxt;
        public Text freeCoinCountTxt;
        public GameObject disCountRateObj;
        public Text disCountRateTxt;
        private XXP_CASINO_Product_1 _product;

        public void SetItem(XXP_CASINO_Product_1 product)
        {
            // A null product keeps the earlier state, so OnClickPurchase goes on using the
            // previous product.
            if (product == null)
                return;
            
            //продукт
            _product = product;
            productID = _product.productID;
            DebugLog.Warning("[COIN]=============== _product.chip " + _product.chip);
            coinCountTxt.text = $"{_product.chipBase} {LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON1")}";
            // The bonus is the amount beyond the base count, so chip 120 with chipBase 100 gives
            // 20; the bonus line is hidden unless this is positive.
            var bonus = _product.chip - _product.chipBase;
            var defBonusStr = LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON3") + " " + LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON1");
            // The localized bonus text serves as a format string, and its {0} receives the bonus.
            freeCoinCountTxt.text = string.Format(defBonusStr, bonus);
            freeCoinCountTxt.gameObject.SetActive(bonus > 0);
        
            //할인율
            disCountRateTxt.text = (_product.discountRate * 100).ToString() + "%";
            disCountRateObj.SetActive(_product.discountRate > 0);
        }

        public void SetCurrency(GoogleProductInfo productInfo)
        {
            priceTxt.text = productInfo.mPrice;
        }
    
        public void OnClickPurchase()
        {
            // Without store product data no purchase can start, so the market login failure popup
            // is shown instead.
            if (GlobalData.IsMobileStoreProductEmpty())
            {
                PopupManager.instance.ShowMarketLoginFailPopup();
                return;
            }

            if (_product != null)
            {
                DebugLog.Warning("FortuneWheel OnPurchaseBtn = " + _product.productID);
                // Cleared for the duration of the store flow and set back to true at the start of
                // OnPurchase.
                GlobalData.bConnectWhenLogin = false;
                HSPPayment.Purchase(_product.productID, this);
            }
        }
    
        public void OnPurchase(HSPResult result)
        {
            // The result is disposed when this block ends, so it must not be kept beyond this
            // method.
            using (result)
            {
                GlobalData.bConnectWhenLogin = true;
                GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.FortuneItem;
                // The lobby is reconnected for both outcomes, but only outside a restore login and
                // when HSPCore reports a login with a ticket.
                if (!NetController.Instance.isRestoreLogin
                    && HSPCore.IsLoggedIn
                    && HSPCore.GetInstance().GetTicket() != null)
                {
                    LobbyNetworkController.ConnectLobby();
                    DebugLog.Print("[FortuneWheel] OnPurchase ConnectLobby");
                }
            
                if (result.IsSuccess())
                {
                    PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);
                
                    // The first price entry supplies the currency and amount sent to both
                    // analytics calls, so priceList must not be empty.
                    var currency = _product.priceList[0].currency;
                    var price = float.Parse(_product.priceList[0].price.ToString());
                    //adjust 분석 코드 추가
                    com.adjust.sdk.Adjust.trackPurchase("ADJUST_EVENT_TOKEN", currency, price); //구매 완료됨을 알림
                
                    DebugLog.Print("FortuneWheel Purchase success START!!!!!!!!");
                    DebugLog.Print("productID " + _product.productID);
                    DebugLog.Print("price " + price);
                    DebugLog.Print("currency " + currency);
                
                    ToastAnalyticsController.TracePurchase(_product.productID, price, price, currency);
                
                    Speaker.instance.Play(SoundTag.fortune_wheel_start);
                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                }
                else
                {
                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                    DebugLog.Print("Result code - " + result.GetCode() + ", Result detail – " + result.GetMessage());
                    ToastAnalyticsController.TraceEvent("PURCHASE", "SHOPNOTI_BUYBTN", "NOTPURCHASED", string.Empty, 0);
                }
            }
        }
    }
}
