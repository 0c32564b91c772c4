/*
 * A shop popup that binds nine prebuilt child rows to the server products held in ShopControl,
 * then lays store prices, the VIP bonus and a time promotion on top. Awake takes the rows, chooses
 * the CN or global VIP sprite setter by language, fills rows with LG products then RG products,
 * and destroys unused rows. OnEnable applies store prices once. Show sends a tracking event and
 * refreshes the VIP title and the promotion banner, asking affected rows to recompute their
 * numbers. OnClose requests follow-up popups depending on whether a purchase happened.
 */
using com.ootii.Messages;
using System.Collections.Generic;
using UnityEngine;
using XXP_CASINO;
using XDR;
using UnityEngine.UI;
using NE;
using NE.Hsp;

public class ShopPopup2 : PopupBase
{
    [SerializeField] RectTransform _tItemRoot;

    [SerializeField] private SpriteSetter _vipSetter_Global;
    [SerializeField] private SpriteSetter _vipSetter_CN;
    private SpriteSetter _vipSetter;

    [SerializeField] Text _txtTitle;
    [SerializeField] ScrollRect _scrollRect;

    public TimePromotionBanner timePromotion;
    public Text timePromotionRate;

    /// <summary>
    /// Set once store prices have been applied, so later OnEnable calls skip the work. It stays
    /// false while the store list is null, so the next enable tries again.
    /// </summary>
    private bool _isStoreSetting = false;

    List<ShopPopupItem> _itemList = new List<ShopPopupItem> ();
	
	void Awake ()
	{
		_Init ();
	}

    void OnEnable()
    {
        updateProductPrice();
    }

	void _Init()
	{
		// Needs _tItemRoot to have at least nine children, each carrying a ShopPopupItem; GetChild
		// throws if there are fewer.
		for (int i = 0; i < 9; i++) 
		{
			_itemList.Add (_tItemRoot.GetChild(i).GetComponent<ShopPopupItem>());
		}

        if( LanguagePack.IsLanguage_CN () )
        {
            _vipSetter_Global.gameObject.SetActive(false);
            _vipSetter_CN.gameObject.SetActive(true);

            _vipSetter = _vipSetter_CN;

        }
        else
        {
            _vipSetter_Global.gameObject.SetActive(true);
            _vipSetter_CN.gameObject.SetActive(false);
            
            _vipSetter = _vipSetter_Global;

        }

        this.updateProductInfos();
	}

    public override void Show()
    {
        com.adjust.sdk.Adjust.trackEvent("x4ujqg");
        base.Show();

        ApplyVIPBonusRate();

        ApplyTimePromotion();
    }

    public void ApplyVIPBonusRate()
    {
        _vipSetter.Set(GlobalData.VipClass);
        _vipSetter_CN.Set(GlobalData.VipClass);

        string classText = LanguagePack.GetMultiLingualText("POP_SHOP_VIPREWARD");
        string vipText = VIPPopup.GetVIPClassName ((byte)GlobalData.VipClass);
        // purchaseReward is a fraction, truncated to a whole percent: 0.15 becomes 15 and the
        // title reads "+ 15%". The class table is indexed by VipClass, so that index must be in
        // range.
        int percent = (int)(GlobalData.VIPRewardTableData.classList [GlobalData.VipClass].purchaseReward * 100);
        _txtTitle.text = " " + string.Format(classText, vipText, "+ " + percent + "%" );

        // Only rows whose productID appears in GlobalData.ProductList recompute; GetItem returns
        // null for the rest.
        foreach (var e in GlobalData.ProductList)
        {
            ShopPopupItem item = GetItem(e.productID);

            if (item != null)
            {
                item.SetNumbers();
            }
        }
    }

    public void ApplyTimePromotion()
    {
        if (TimePromotion.IsOn) 
        {
            timePromotion.gameObject.SetActive(true);

            // Passes the remaining time as EndTime minus the current UTC Unix timestamp.
            timePromotion.Set(TimePromotion.IsOn, TimePromotion.EndTime - Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow));
            // Converts the bonus fraction to a whole percent; 0.3 becomes 30.
            timePromotionRate.text = string.Format(LanguagePack.GetMultiLingualText("PROMOTION_SHOP_TITLE2"), (int)(TimePromotion.BonusPercent * 100) );
        }
        else
        {
            timePromotion.gameObject.SetActive(false);
        }

        // Runs even when the promotion is off, so the rows listed there can recompute their
        // numbers.
        foreach (var promotionRate in TimePromotion.ProductList) 
        {
            ShopPopupItem item = GetItem (promotionRate.productID);

            if (item != null) 
            {
                item.SetNumbers ();
            }
        }
    }

    private ShopPopupItem GetItem(string productID)
    {
        // Returns null when no row carries that productID; every caller skips null.
        return _itemList.Find (s => s._info.productID == productID);
    }

    public void updateProductInfos()
    {
        // Fills rows in order, LG first and then RG. Their combined count must not exceed the rows
        // left, or the indexer throws. Rows destroyed on an earlier call are gone for good.
        int idx = 0;

        ShopControl.ShopProductLgList.ForEach( p => 
            {
                _itemList[idx++].SetItem(p);
            }
        );

        ShopControl.ShopProductRgList.ForEach( p =>
            {
                _itemList[idx++].SetItem(p);
            }
        );
            

        // destroy
        List<ShopPopupItem> destroyItemList = new List<ShopPopupItem> ();
        // Rows past the last filled index are removed; for example 5 LG and 2 RG products fill
        // rows 0 to 6, and rows 7 and 8 are destroyed.
        for(int i = 0; i< _itemList.Count; ++i)
        {
            if(i >= idx)
            {
                destroyItemList.Add (_itemList[i]);
            }
        }

        for(int i = 0; i< destroyItemList.Count; ++i)
        {
            _itemList.Remove (destroyItemList[i]);
            Destroy (destroyItemList[i].gameObject);
        }

        RectTransform contentTr = _scrollRect.content;
        float fHeight = 86f;
        // The scroll content is 86 units per remaining row, so 7 rows give a height of 602.
        contentTr.sizeDelta = new Vector2 (contentTr.sizeDelta.x, fHeight * _itemList.Count);
    }

    private void updateProductPrice()
    {
        DebugLog.Print("updateProductPrice");

        if (_isStoreSetting)
            return;

        if (null == GlobalData.googleProductInfoList)
        {
            DebugLog.Print("GlobalData.googleProductInfoList is null");
            return;
        }


        updateProductInfos(GlobalData.googleProductInfoList);
    }

    public  void updateProductInfos(List<GoogleProductInfo> googleProductInfoList)
    {
        // Set before the loop, so the one-time price pass counts as done even if no id matched.
        _isStoreSetting = true;

        foreach (var item in googleProductInfoList)
        {
            ShopPopupItem shopItem = GetItem (item.mProductId);

            // Store entries with no matching row are skipped.
            if (null == shopItem)
                continue;

            shopItem.SetCurrency (item);

            DebugLog.Print (item.mProductId);
            DebugLog.Print (item.mTitle);
            DebugLog.Print (item.mPrice);
            DebugLog.Print (item.mCurrencyCode);
        }
    }

	public void SetPokerTable(PokerTable table)
	{
		for (int i = 0; i < _itemList.Count; i++) {
			// Skips null entries in _itemList.
			if (_itemList [i] != null) {
				_itemList [i].SetPokerTable (table);
			}
		}
	}

    public override void OnClose()
    {
        com.adjust.sdk.Adjust.trackEvent ("flys59");

        // When IsPurchase reports a purchase, NotifyPurchase(false) is called and the
        // purchase-close trigger is requested instead of the plain close trigger. Both run before
        // the base close.
        if (IsPurchase()) 
        {
            NotifyPurchase (false);
            PopupManager.instance.RequestPopupList (PopupManager.PopupTriggerType.SHOP_CLOSE_PURCHASE);
        } 
        else 
        {
            PopupManager.instance.RequestPopupList (PopupManager.PopupTriggerType.SHOP_CLOSE);
        }

        base.OnClose();
    }

}
