/*
 * Shows one chip product in the shop and runs its purchase. SetItem stores the product, computes
 * the bonus and chip totals through SetNumbers, and styles the icons and frame. SetCurrency and
 * SetPokerTable are supplied separately. OnPurchaseBtn checks store and VIP conditions, asks the
 * active table to keep the session alive, and starts the payment with this object as callback.
 * OnPurchase then reconnects the lobby when needed, records the outcome in GlobalData, shows the
 * reward, and sets the table's session time back to 0. _totalChip links the two halves: it is
 * computed when the item is set and read when the purchase completes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using com.adjust.sdk;

public class ShopPopupItem : MonoBehaviour, HSPPayment.HSPPurchaseCB
{
	public XXP_CASINO_Product_1 _info;
    [SerializeField] private Image _imgItemFrame;
    [SerializeField] private Image _imgItemBG;
    [SerializeField] private Image _imgPopularIcon;
    [SerializeField] private Image _imgBestIcon;
    [SerializeField] private Image _imgLimitedIcon;
    [SerializeField] private Image _imgBonusRate;

	[SerializeField] private Text _txtBonusRate;
    [SerializeField] private Text _txtBaseChip;
	[SerializeField] private Text _txtTotalChip;
	[SerializeField] private Text _txtVipPoint;
	[SerializeField] private Text _txtPrice;
	/// <summary>
	/// Chip total including every bonus, kept in the same units as chipBase (display value ×
	/// divider); OnPurchase reads it for the reward popup and analytics.
	/// </summary>
	private long _totalChip;
	
	public Color colorPopular = new Color(101/255f, 45/255f, 159/255f);
	public Color colorBest = new Color(153/255f, 24/255f, 24/255f);
	public Color colorLimited = new Color(191/255f, 119/255f, 16/255f);

	private PokerTable _pokerTable;

	/// <summary>
	/// Raw chip amounts are divided by this for display, with integer division, so any remainder
	/// below 100 is dropped.
	/// </summary>
	private const long divider = 100L;
	private const int tempVipBonusRate = 0;

	public void SetItem(XXP_CASINO_Product_1 info)
	{
		if(info == null)
		{
			return;
		}

		_info = info;
		// Clears any table from a previous use of this item, so session messages only go to a
		// table set after this call.
		_pokerTable = null;

		SetNumbers();

        if (info.productID.Contains("gg_lg"))
        {
            _imgLimitedIcon.gameObject.SetActive(false);
			_imgBonusRate.GetComponent<SpriteSetter>().Set(1);
        	_imgItemFrame.color = colorLimited;
        }
        else
        {
            _imgLimitedIcon.gameObject.SetActive(false);
			_imgBonusRate.GetComponent<SpriteSetter>().Set(0);
		}

        // Frame colour assignments follow the order limited, popular, best, so a best-value
        // product shows the best colour even when it is also popular or limited. When none apply,
        // the frame keeps whatever colour it already had.
        _imgPopularIcon.gameObject.SetActive(_info.mostPopular);
		if(_info.mostPopular)
        {
            _imgItemFrame.color = colorPopular;
        }

        _imgBestIcon.gameObject.SetActive(_info.bestValue);
		if(_info.bestValue)
		{
        	_imgItemFrame.color = colorBest;
		}
	}

	public void SetNumbers()
	{
		// Bonus rates are handled as whole percentages: a discountRate of 0.2 becomes 20, and the
		// fraction is truncated by the int cast.
		int totalRate = (int)(_info.discountRate * 100);
		long totalVipPoint = _info.vipPoint;

		if(TimePromotion.IsOn)
		{
			// A time promotion matched by productID replaces the base rate with discountRate +
			// itemRates[0], and raises VIP points by vipPoint × itemRates[6].
			XXP_CASINO_PromotionRate_1 promotion = TimePromotion.ProductList.Find((t) => { return _info.productID == t.productID; });
			if(promotion != null)
			{
				totalRate = (int)((_info.discountRate + promotion.itemRates[0]) * 100);
				totalVipPoint = _info.vipPoint + (long)(_info.vipPoint * promotion.itemRates[6]);
			}
		}
		
		if(GlobalData.VIPRewardTableData != null)
		{
			// The purchase reward for the player's current VIP class is added on top, so it stacks
			// with any promotion.
			totalRate += (int)(GlobalData.VIPRewardTableData.classList[GlobalData.VipClass].purchaseReward * 100);
		}

		// Example: chipBase 100000 and totalRate 20 give 100000 + 2000000/100 = 120000, which is
		// displayed as 1,200.
		_totalChip = _info.chipBase + ((_info.chipBase * totalRate) / divider);

		_txtBonusRate.text = string.Format(LanguagePack.GetMultiLingualText("POP_SHOP_CHIP_BONUS"), totalRate);
        _txtBaseChip.text = (_info.chipBase / divider).ToString("N0");
		_txtTotalChip.text = (_totalChip / divider).ToString("N0");
		_txtVipPoint.text = LanguagePack.GetMultiLingualText("POP_SHOP_CHIP_VIPPOINT") + " : " + totalVipPoint.ToString("N0");
	}

	public void SetCurrency(GoogleProductInfo productInfo)
	{
		DebugLog.Print("price=" + productInfo.mPrice);
		_txtPrice.text = productInfo.mPrice;
	}

	public void SetPokerTable(PokerTable table)
	{
		_pokerTable = table;
	}

	public void OnPurchaseBtn()
    {
		// The checks must come before anything else, because once the session messages below are
		// sent, only OnPurchase sets their time back to 0.
		if (GlobalData.IsMobileStoreProductEmpty())
		{
			PopupManager.instance.ShowMarketLoginFailPopup();
			return;
		}

		if(_info == null)
			return;
		
		if(!GlobalData.HideVersion && _info.productID.Contains("gg_lg"))
		{
			// Limited products need at least the lowest VIP class marked for the limited offer.
			// Lower classes get an error popup whose button closes all popups and opens the VIP
			// popup.
			XXP_CASINO_VIPClass_2 vip = GlobalData.VIPRewardTableData.classList.Find((x) => {bool f = true; return x.limitVIPOffer == f;});
			if(GlobalData.VipClass < vip.vipClass)
			{
				string title = LanguagePack.GetMultiLingualText("POP_SHOP_LIMITEDVIP_1");
				string message = string.Format(LanguagePack.GetMultiLingualText("POP_SHOP_LIMITEDVIP_2"), VIPPopup.GetVIPClassName(vip.vipClass));
				PopupManager.instance.OpenSystemPopup(SystemPopupType.Error, title, message, "LEARN MORE", () =>
				{
					PopupManager.instance.CloseAllPopups();
					PopupManager.instance.OpenPopup(PopupType.VIPPopup, PopupManager.OpenMode.Overlay, 1);
				}, 0);
				return;
			}
		}

		// Tells the active table to keep the session for 100 while the store flow runs. A baccarat
		// table takes priority over the poker table, and only one of them is sent the message.
		if (BaccaratTable.Instance != null)
		{
			XXP_BACCARAT_EnsureSessionTime_C2R_1 msg = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
			msg.ttl = 100;
			BaccaratTable.Instance.SendXRO(msg);
		}
		else if (_pokerTable != null)
		{
			XXP_POKER_EnsureSessionTime_C2R_1 msg = new XXP_POKER_EnsureSessionTime_C2R_1();
			msg.ttl = 100;
			_pokerTable.Send(msg);
		}

        if (_info != null)
        {
			DebugLog.Warning("OnPurchaseBtn = " + _info.productID);
            // Cleared here and set back to true at the start of OnPurchase.
            GlobalData.bConnectWhenLogin = false;
			GlobalData.AllinPopupEnable = false;
            
            // The payment result comes back through OnPurchase on this object.
            HSPPayment.Purchase(_info.productID, this);
        }
    }

	public void OnPurchase(HSPResult result)
	{
		// The result is disposed when this block ends, so it must not be kept after the callback
		// returns.
		using (result)
		{
			GlobalData.bConnectWhenLogin = true;
			GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.MainShop;

			// The lobby is reconnected after any outcome, unless a restore login is in progress or
			// there is no logged-in ticket.
			if (!NetController.Instance.isRestoreLogin &&
				HSPCore.IsLoggedIn &&
				HSPCore.GetInstance().GetTicket() != null)
			{
				LobbyNetworkController.ConnectLobby();
				DebugLog.Print("ShopItem : OnPurchase ConnectLobby");
			}
			if (result.IsSuccess())
			{
				// Tracking uses only the first price entry. Its price is turned into a float by
				// parsing its string form.
				string currency = _info.priceList[0].currency;
				float price = float.Parse(_info.priceList[0].price.ToString());
				Adjust.trackPurchase("ADJUST_EVENT_TOKEN", currency, price);

				DebugLog.Print("Purchase success START!!!!!!!!");
				DebugLog.Print("productID " + _info.productID);
				DebugLog.Print("price " + price);
				DebugLog.Print("currency " + currency);

				ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_PURCHASE_SHOP", ToastAnalyticsController.MoneyType.CHIP, _totalChip / divider);
				ToastAnalyticsController.TracePurchase(_info.productID, price, price, currency);
				if (GlobalData.IsFirstPurchase() == true)
				{
					GlobalData.SetFirstPurchase();
				}

				PopupManager.instance.OpenPurchaseRewardPopup(string.Empty, _totalChip, _info.vipPoint, null);

				string sceneName = SceneManager.GetActiveScene().name;
				// The active scene decides where the purchase result is reported: the lobby scene
				// gives CasinoLobby, and any other scene gives GameRoom.
				if (sceneName.Equals(SceneType.Lobby.ToString()))
				{
					GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
				}
				else
				{
					GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.GameRoom;
				}

				PopupManager.instance.GetPopup(PopupType.ShopPopup).NotifyPurchase(true);
			}
			else
			{
				GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
				DebugLog.Print("Result code - " + result.GetCode());
				DebugLog.Print("Result detail ?? " + result.GetMessage());
			}

			// Runs on success and on failure, and undoes the session time set in OnPurchaseBtn.
			if (BaccaratTable.Instance != null)
			{
				XXP_BACCARAT_EnsureSessionTime_C2R_1 msg = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
				msg.ttl = 0;
				BaccaratTable.Instance.SendXRO(msg);
			}
			else if (_pokerTable != null)
			{
				XXP_POKER_EnsureSessionTime_C2R_1 msg = new XXP_POKER_EnsureSessionTime_C2R_1();
				msg.ttl = 0;
				_pokerTable.Send(msg);
			}
		}
	}
}
