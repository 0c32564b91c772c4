/*
 * Shows one special offer and sells it through the store. Init takes the first offer from a server
 * message. Show falls back to SpecialOfferProc's priority offer when none was given, and SetOffer
 * fills the bonus, price, chip and countdown texts. GetProduct starts a purchase through
 * PurchaseManager, and its callback OnPurchase reconnects the lobby and records the result; on
 * success it marks the offer bought, stops the timer and closes. Downloaded title sprites are
 * cached by URL in SpecialOfferProc.specialOfferTitleList.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpecialOfferPopup : PopupBase
{
	public Image Title;
	public Image ChipIcon;
	public Text bonusPercent;
	public Text bonusTime;
	public Text payment;
	public Text getChip;
	public TimerManager timerMgr;

    [SerializeField]
    private float iconSpace;

    private PurchaseManager _purchaseManager;
    /// <summary>
    /// Offer shown here; while it is null, IsAvailable returns false.
    /// </summary>
    private SpecialOfferItem _specialOfferItem = null;

    /// <summary>
    /// Set once SetOffer has registered timer listeners, so OnPurchase knows it must stop the timer
    /// and remove them.
    /// </summary>
    private bool isSetTime = false;
    /// <summary>
    /// Purchase gate: Show and OnClose open it, GetProduct closes it when a purchase starts, and
    /// OnPurchase reopens it when the store answers.
    /// </summary>
    private bool isBuyProduct = false;

	public override void Init(params object[] args)
	{
		// Cleared first, so an Init with no args or an empty offer list leaves the popup
		// unavailable instead of keeping an earlier offer.
		_specialOfferItem = null;

		if(args.Length > 0)
		{
            XXP_CASINO_GetSpecialOffer_Infomation_L2C_1 msg = args[0] as XXP_CASINO_GetSpecialOffer_Infomation_L2C_1;
			if(msg.specialOffers.Count > 0)
			{
				_specialOfferItem = new SpecialOfferItem();
				// Only the first offer in the message is used.
				_specialOfferItem.Set(msg.specialOffers[0]);
			}
		}
	}

	public override bool IsAvailable()
	{
		if(_specialOfferItem == null)
		{
			return false;
		}
		
		return true;
	}

    void Awake()
    {
        _purchaseManager = new PurchaseManager(OnPurchase);
    }

	public override void Show()
	{
		base.Show();

        isBuyProduct = true;

        if (_specialOfferItem == null)
        {
            // An offer from Init takes precedence. The priority offer may also be null, and
            // SetOffer then only logs a warning.
            _specialOfferItem = SpecialOfferProc.GetPrioritySpecialOffer();
        }

        SetOffer(_specialOfferItem);
	}

    public override void OnClose()
    {
        base.OnClose();

        isBuyProduct = true;
    }

    IEnumerator DownloadTitle(string url)
    {
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            Rect rect = new Rect(0, 0, texture.width, texture.height);
            Sprite sprite = Sprite.Create(
                texture, 
                rect, 
                Vector2.zero);

            Title.sprite = sprite;

            // The key check avoids a duplicate-key exception when the same URL was cached while
            // this download ran.
            if (!SpecialOfferProc.specialOfferTitleList.ContainsKey(url))
            {
                SpecialOfferProc.specialOfferTitleList.Add(url, sprite);
            }

            sprite = null;
        }
        else
        {
            DebugLog.Print("Download Title Fail");
        }
    }

    void SetOffer(SpecialOfferItem item)
    {
        if (item == null)
        {
            DebugLog.Warning("SpecialOfferPopup.SetOffer Item is null");
            return;
        }

        if(item.productData != null)
        {
            string price = GlobalData.PriceString(item.productData.productID);

            if(price == null)
            {
                // Used when no price string is stored for the product: the first list price with
                // two decimals, so 4.5 shows "4.50".
                price = string.Empty + item.productData.priceList[0].price.ToString("F2");
            }

            SetOffer(
                item.additionalBonusPercent,
                item.LeftTime(),
                price,
                item.productData.chipBase);
        }
        else
        {
            SetOffer(
                item.additionalBonusPercent,
                item.LeftTime(),
                string.Empty,
                0);
        }
    }

    void SetOffer(int bonus, long leftTime, string pay, long chip)
    {
        timerMgr.SetTimeLeft(leftTime);
        timerMgr.AddEventListener("timer", _OnTimer);
        timerMgr.AddEventListener("timerComplete", _OnTimerComplete);
		timerMgr.StartTimer ();

        // Total bonus adds the VIP class purchase reward as a whole percent: an offer of 20 and a
        // reward of 0.15 give 35.
        int vipBonusPercent = bonus + (int)(GlobalData.VIPRewardTableData.classList[GlobalData.VipClass].purchaseReward * 100);
        bonusPercent.text = string.Format(LanguagePack.GetMultiLingualText("SPECIALOFFER_POPUP_1"), vipBonusPercent.ToString());
        payment.text = string.Format("{0} {1}", LanguagePack.GetMultiLingualText("SPECIALOFFER_POPUP_3"), pay);
        // Chips include the bonus: a base of 1000000 at 35 percent gives 1000000 * 135 / 100 =
        // 1350000. Multiplying before dividing keeps integer precision.
        getChip.text = Utility.MoneyToString(chip * (vipBonusPercent + 100) / 100);

        isSetTime = true;

        // Reads _specialOfferItem rather than the item passed in. URLs containing the checked host
        // text get no title; otherwise a cached sprite is reused or a download starts.
        if (_specialOfferItem.imageUrl.Contains("google.com") == false)
        {
            if (SpecialOfferProc.specialOfferTitleList.ContainsKey(_specialOfferItem.imageUrl))
            {
                Title.sprite = SpecialOfferProc.specialOfferTitleList[_specialOfferItem.imageUrl];
            }
            else
            {
                StartCoroutine("DownloadTitle", _specialOfferItem.imageUrl);
            }
        }

        // Runs last because the icon offset depends on the chip text set above.
        CalcPosChipIconAndChip();
    }

	private void _OnTimer(System.TimeSpan timeSpan)
	{
		// Uses TotalHours so countdowns over a day keep counting: 1 day, 2 h, 5 min, 9 s shows
		// 26:05:09.
		bonusTime.text = "<color=#f4c81c>" + ((int)timeSpan.TotalHours).ToString("D2") + ":" + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2") + "</color>";
	}
	private void _OnTimerComplete(System.TimeSpan elapsedTimeSpan)
	{
	}

	public void OnBuyNow()
	{
		GetProduct();
	}

	public void GetProduct()
    {
        if (isBuyProduct == false)
        {
            return;
        }

        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // With no store products loaded, a market login failure popup is shown instead of a
        // purchase.
        if(GlobalData.IsMobileStoreProductEmpty())
        {
            PopupManager.instance.ShowMarketLoginFailPopup();
            return;
        }

        if (_specialOfferItem != null)
        {
            // Cleared before buying; OnPurchase sets it to this offer's id only on success.
            SpecialOfferProc.offeredID = -1;

            DebugLog.Print("Click GetProduct = " + _specialOfferItem.productCode);

            // 로딩 처리
            GlobalData.bConnectWhenLogin = false;
            isBuyProduct = false;
            _purchaseManager.Purchase(_specialOfferItem.productCode);
            PopupManager.instance.ShowLoading(true);
        }
    }

    public void OnPurchase(HSPResult result)
    {
        DebugLog.Print("OnPurchase SpecialOffer");

        // 로딩 처리
        PopupManager.instance.ShowLoading(false);
        // Reopened before the result is checked, so a failed purchase can be retried.
        isBuyProduct = true;

        using (result)
        {
            GlobalData.bConnectWhenLogin = true;
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.SpecialOffer;

            // The lobby reconnects only outside a restore login, and only with a logged-in session
            // that holds a ticket.
            if (NetController.Instance.isRestoreLogin == false
                && HSPCore.IsLoggedIn
                && HSPCore.GetInstance().GetTicket() != null)
            {
                LobbyNetworkController.ConnectLobby();
                DebugLog.Print("OnPurchase ConnectLobby");
            }

            if (result.IsSuccess())
            {
                if(GlobalData.IsFirstPurchase())
                {
                    GlobalData.SetFirstPurchase();
                }

                if (_specialOfferItem != null)
                {
                    _specialOfferItem.SetPurchase(true);
                    SpecialOfferProc.offeredID = _specialOfferItem.id;
                }

                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);

                if (isSetTime)
                {
                    timerMgr.StopTimer(false);
                    timerMgr.RemoveEventListener("timer", _OnTimer);
                    timerMgr.RemoveEventListener("timerComplete", _OnTimerComplete);
                    timerMgr.isTimeLeftMode = true;

                    isSetTime = false;
                }

                OnClose();                
            }
            else
            {
                // On failure the popup stays open, and only the result code and message are
                // logged.
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;

                DebugLog.Print("Result code - " + result.GetCode());
                DebugLog.Print("Result detail ?? " + result.GetMessage());
            }
        }
    }

    void CalcPosChipIconAndChip()
    {
        // Widens the chip text to twice its measured width plus 36 and moves the icon left by the
        // width plus iconSpace. A width of 80 with iconSpace 10 puts the icon at x = -90.
        Rect3D rect = Utility.CalcSize(getChip, getChip.text);

        getChip.rectTransform.sizeDelta = new Vector2(rect.width * 2 + 36, getChip.rectTransform.sizeDelta.y);

        ChipIcon.rectTransform.anchoredPosition = new Vector2(-(rect.width + iconSpace), ChipIcon.rectTransform.anchoredPosition.y);
    }
}
