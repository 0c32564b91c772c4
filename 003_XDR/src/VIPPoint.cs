/*
 * Backs the VIP point tab. It looks up a product by ID in GlobalData.ProductList and hands it to
 * the shop item. If store product details are loaded, it replaces the item's price label with the
 * store's localized price.
 */
using UnityEngine;
using System.Collections.Generic;

public class VIPPoint : MonoBehaviour
{
    [SerializeField]
    private VIPShopItem _shopItem;

    public void SetData(string productID)
    {
		// Find returns null when no product matches. SetItem then returns at once and leaves the
		// item unchanged.
		XXP_CASINO_Product_1 prod = GlobalData.ProductList.Find(info => info.productID == productID);
        _shopItem.SetItem(prod);

        if (GlobalData.googleProductInfoList == null) return;
        updateProductInfos(GlobalData.googleProductInfoList);
    }

    /// <summary>
    /// Only the first entry whose ID matches the shop item's product is applied. The loop stops
    /// there.
    /// </summary>
    public void updateProductInfos(List<GoogleProductInfo> googleProductInfoList)
    {
        for (int i = 0; i < googleProductInfoList.Count; ++i)
        {
            GoogleProductInfo i_prodInfo = googleProductInfoList[i];

            if (_shopItem._info.productID == i_prodInfo.mProductId)
            {
                _shopItem.SetCurrency(i_prodInfo);

                UnityEngine.DebugLog.Print("[updateProductInfos : GoogleProductInfo]");
                UnityEngine.DebugLog.Print(i_prodInfo.mProductId);
                UnityEngine.DebugLog.Print(i_prodInfo.mTitle);
                UnityEngine.DebugLog.Print(i_prodInfo.mPrice);
                UnityEngine.DebugLog.Print(i_prodInfo.mCurrencyCode);

                break;
            }
        }
    }
    public void OnClickShop()
    {
        PopupManager.instance.OpenPopup(PopupType.ShopPopup);
    }
}
