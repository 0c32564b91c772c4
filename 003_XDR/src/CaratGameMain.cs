/*
 * Runs the carat exchange screen. It shows chip and carat totals, describes the current exchange
 * offer from GlobalData.CaratExchangeData, and offers either spending an exchange ticket or buying
 * a product from the store. Exchange requests go to the lobby server, and
 * XXP_CASINO_UseCaratExchange_L2C_1 applies the reply to GlobalData and the lobby account.
 * Purchases go through HSPPayment with this object as the callback, so OnPurchase receives the
 * result. CountChips and CountCarats animate label changes with a counter that advances in
 * whole-percent steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class CaratGameMain : MonoBehaviour, HSPPayment.HSPPurchaseCB
{
    long _prevChips = 0;

    [SerializeField] protected Text _labelChips, _labelCarats;
    [SerializeField] protected GameObject _buyNowRoot;
    [SerializeField] protected GameObject _exchangeNowRoot;
	[SerializeField] protected ParticleSystem _coinEffect;

    XXP_CASINO_Product_1 _cashItemInfo;
    public Text _labelUpto;
    public Text _labelAmountCarat;
    public Text _labelAmountChip;
    public Text _labelMyTickets;
    public Text _amountRatio;

	public RectTransform _leftBG, _rightBG;

    void OnRectTransformDimensionsChange()
    {
		// Splits the width between the two backgrounds with the left one 20 units wider: a width
		// of 1280 gives 660 and 620.
		RectTransform rect = GetComponent<RectTransform>();
		_leftBG.sizeDelta  = new Vector2 (rect.sizeDelta.x/2f + 20f,rect.sizeDelta.y);
		_rightBG.sizeDelta  = new Vector2 (rect.sizeDelta.x/2f - 20f , rect.sizeDelta.y);
    }

    void Awake()
    {
        // The product is cached once here; UpdateCushion and the purchase path read its ID and
        // price list.
        _cashItemInfo = ShopControl.CaratGameProduct;
    }

    void Start()
    {
        Speaker.instance.PlayMusic(SoundTag.bgm_caratgame);

		// Chips are shown divided by 100 with integer division; carats are shown as they are.
		_labelChips.text = (GlobalData.Chips / 100).ToString("N0");
        _labelCarats.text = GlobalData.Carats.ToString("N0");

        UpdateCushion();
    }

  
    public void UpdateCushion()
    {
        if (GlobalData.CaratExchangeData != null)
        {
            string s = null;

            GameObject contentsGo = GameObject.Find("BG_LEFT/contentsbox_img");
            DebugLog.Warning("contents : " + (contentsGo == null));
            s = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_02");
            _labelUpto.text = string.Format(s, GlobalData.CaratExchangeData.uptoRatio);

            _labelAmountCarat.text = GlobalData.CaratExchangeData.consumptionCarat.ToString("N0");
            _labelAmountChip.text = Utility.MoneyToString(GlobalData.CaratExchangeData.gainChip);
            s = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_03");
            _labelMyTickets.text = string.Format(s, GlobalData.CaratExchangeData.userTicketCount);

            s = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_04");
            // When the store has no price string for the product, "x.xx" is shown instead.
            string productPrice = GlobalData.PriceString(_cashItemInfo.productID);
            if (productPrice == null)
                productPrice = "x.xx";
            _amountRatio.text = string.Format(s, GlobalData.CaratExchangeData.buyTicketCount,
                                               productPrice);
        }
        // Runs even without exchange data, so in that case the buy button is shown.
        UpdateCushionButton();
    }

    public void UpdateCushionButton()
    {
        if (GlobalData.CaratExchangeData != null)
        {
            // The exchange button appears only with at least one ticket; zero tickets or missing
            // data show the buy button instead.
            if (GlobalData.CaratExchangeData.userTicketCount > 0)
            {
                _exchangeNowRoot.SetActive(true);
                _buyNowRoot.SetActive(false);
            }
            else
            {
                _exchangeNowRoot.SetActive(false);
                _buyNowRoot.SetActive(true);
            }

        }
        else
        {
            _exchangeNowRoot.SetActive(false);
            _buyNowRoot.SetActive(true);
        }
    }

    void PlayBtnSound()
    {
		Speaker.instance.Play (SoundTag.btn_caratgame_choose);
    }

    void OnWheelBtn()
    {
    }

    void OnMatchGameBtn()
    {
    }

    void OnLottoBtn()
    {
    }

    void OnExchangeNowBtn()
    {
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);
        // CaratExchangeData must be set here; UpdateCushionButton shows the exchange button only
        // when that data exists.
        if (GlobalData.Carats < GlobalData.CaratExchangeData.consumptionCarat)
        {
            string s = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_NOTENOUGHCARAT");
            var popup = PopupManager.instance.OpenPopup(PopupType.CaratExchangeMsgPopup)
                                                   .GetComponent<CaratExchangeMsgPopup>();
            popup.SetMsg(s);
			Speaker.instance.Play (SoundTag.fx_carat_lack);
            return;
        }
        // The loading overlay stays up until the exchange reply handler hides it.
        PopupManager.instance.ShowLoading(true);
        XXP_CASINO_UseCaratExchange_C2L_1 _message = new XXP_CASINO_UseCaratExchange_C2L_1();
        _message.userNo = LobbyNetworkController.GetMemberNo();
        NetController.Instance.Send(_message);
    }

    void OnBuyNowBtn()
    {
		Speaker.instance.Play (SoundTag.btn_lobby_common_btn_press);

		if (GlobalData.IsMobileStoreProductEmpty()) {
			PopupManager.instance.ShowMarketLoginFailPopup();
			return;
		}

		PopupManager.instance.ShowLoading(true);
        // bConnectWhenLogin is turned off for the purchase and set back on in OnPurchase.
        GlobalData.bConnectWhenLogin = false;
        HSPPayment.Purchase(_cashItemInfo.productID, this);
    }

	public void OnPurchase(HSPResult result)
	{
		// The using block disposes the result when handling ends, on both success and failure.
		using (result)
		{
			GlobalData.bConnectWhenLogin = true;
			GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.CaratGame;

            // The reconnect is skipped during a restore login, and also when there is no login or
            // no ticket.
            if (!NetController.Instance.isRestoreLogin &&
              HSPCore.IsLoggedIn &&
              HSPCore.GetInstance().GetTicket() != null) {

                //결제후 계정정보가 사라지지 않게 로비에 접속한다.
                LobbyNetworkController.ConnectLobby();
                DebugLog.Print("CaratGameMain : OnPurchase ConnectLobby");
            }

			if (result.IsSuccess())
			{
                // Only the first price entry is reported to the tracking calls.
                string currency = _cashItemInfo.priceList[0].currency;
                float price = float.Parse(_cashItemInfo.priceList[0].price.ToString());
                com.adjust.sdk.Adjust.trackPurchase("ADJUST_PURCHASE_EVENT_TOKEN", currency, price);

                DebugLog.Print("CARATGAme Purchase success START!!!!!!!!");
                DebugLog.Print("productID " + _cashItemInfo.productID);
                DebugLog.Print("price " + price);
                DebugLog.Print("currency " + currency);

                ToastAnalyticsController.TracePurchase(_cashItemInfo.productID, price, price, currency);

                if (GlobalData.IsFirstPurchase())
				{
					GlobalData.SetFirstPurchase();
				}
                // On success the loading overlay is left on; only the failure branch hides it
                // here.
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
            }
			else
			{
				PopupManager.instance.ShowLoading(false);
				PopupManager.instance.OpenErrorPopup(result.GetMessage(), result.GetCode());

				GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;

				DebugLog.Print ("Result code - " + result.GetCode() );
				DebugLog.Print ("Result detail – " + result.GetMessage() );
			}
		}
	}

    public void XXP_CASINO_GetCaratExchange_L2C_1(IMessage message)
    {
        PopupManager.instance.ShowLoading(false);
        UpdateCushion();
    }




	public void XXP_CASINO_GetAccount_L2C_1(IMessage m)
    {
        XXP_CASINO_GetAccount_L2C_1 _message = (XXP_CASINO_GetAccount_L2C_1) m;
        _labelChips.text = (_message.chip / 100).ToString("N0");
        _labelCarats.text = _message.carat.ToString("N0");
    }

	/// <summary>
	/// Values are written exactly as passed, without the division by 100 applied in Start.
	/// </summary>
	public void CountChips(long prevChips, long chips, Action action)
	{
		StartCoroutine( Count( _labelChips, prevChips,  chips, 1.2f, () => {
			action();
		} ) );
		_coinEffect.Play();
	}

	public void CountCarats(long prevCarats, long carats, Action action)
	{
		StartCoroutine( Count( _labelCarats, prevCarats,  carats, 1.2f, () => {
			action();
		} ) );
	}

	IEnumerator Count (Text textObj, long start, long dest, float duration, Action action)
	{
		long current = 0;
		float begin = Time.time;
		if (start != dest)
		{
			while (Time.time - begin < duration)
			{
				var elapsed = Time.time - begin;
				current = Lerp(start, dest, elapsed / duration);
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

	long Lerp(long a, long b, float t)
	{
		// Progress advances in whole percent: start 0, dest 500, t 0.337 gives 500 * 33 / 100 =
		// 165.
		return a + (b - a) * (long)(t * 100) / 100L;
	}

	public void OnClose()
	{
		Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);
	}




    // ------- Lobby Message ---------------
    // XXP_CASINO_UseCaratExchange_C2L_1
    // XXP_CASINO_UseCaratExchange_L2C_1
    void XXP_CASINO_UseCaratExchange_L2C_1(IMessage message)
    {

        XXP_CASINO_UseCaratExchange_L2C_1 msg = (XXP_CASINO_UseCaratExchange_L2C_1)message;
        PopupManager.instance.ShowLoading(false);

        // A result of 0 counts as success; any other value shows a fixed error popup.
        if (msg.result == 0)
        {
            
            // The exchange data is replaced before the subtraction, so the carats deducted come
            // from the new info in the reply.
            GlobalData.CaratExchangeData = msg.info;
            GlobalData.Carats -= GlobalData.CaratExchangeData.consumptionCarat;
            GlobalData.Chips += msg.chip;

            var popup = (CaratCushionPopup)PopupManager.instance.OpenPopup(PopupType.CaratCushionPopup);
            popup.SetChangeMoney(msg.chip);
            // The popup is given a reference back to this screen.
            popup.caratGameMain = this;

            // The scene root is found by tag and given the new totals, so its display matches
            // GlobalData.
            MCasinoLobby cl = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<MCasinoLobby>();
            cl.UpdateAccount(GlobalData.Chips, GlobalData.Carats);

            // Send Toast Log
            ToastAnalyticsController.TraceMoneyAcquisition("CARATUSE_EXCHANGE_CARAT ", ToastAnalyticsController.MoneyType.CARAT,
                GlobalData.CaratExchangeData.consumptionCarat);
            // Chips are logged divided by 100; carats are logged as they are.
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_EXCHANGE_CARAT", ToastAnalyticsController.MoneyType.CHIP,
                msg.chip / 100);

        }
        else
        {
            string s = "Ticket Exchange failed";
            PopupManager.instance.OpenErrorPopup(s);
        }
    }

    // XXP_CASINO_GetCaratGame_C2L_1
    // XXP_CASINO_GetCaratGame_L2C_1
    void XXP_CASINO_GetCaratGame_L2C_1(IMessage message)
    {
        
    }

    // XXP_CASINO_RunCaratGame_C2L_1
    // XXP_CASINO_RunCaratGame_L2C_1
    void XXP_CASINO_RunCaratGame_L2C_1(IMessage message)
	{
	}
}
