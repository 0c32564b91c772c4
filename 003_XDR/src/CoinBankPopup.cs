/*
 * Shows a coin bank that fills over days and is opened by a paid purchase or a key-based free
 * open. On Show it either renders a message passed to Init or requests one from the server, and
 * the reply handler feeds it to Set. Set derives a fill day from the current, next and max
 * amounts, then lays out the key meter, buttons and reward labels. A successful open reply
 * disables the buttons and plays the gold effect. After a delay a reward popup appears, and its
 * close callback re-renders the bank from the returned state and re-enables the buttons. Purchases
 * go through HSPPayment, whose result callback records tracking and reports the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class CoinBankPopup : PopupBase , HSPPayment.HSPPurchaseCB
	, HSPPayment.HSPGoogleProductInfoCB
{
	public enum OpenBtnType
	{
		free_open,
		cash_open,
		none,
	}
	public Image _keyState;
	public Text _dDayTxt;
	public Text _todayRewardTxt;
	public Text _tomorrowRewardTxt;
	public Text _openCostTxt;
	public Text _keyPercentTxt;
	/// <summary>
	/// Indexed by the collected key count, clamped to _maxKeyCount. The list therefore needs
	/// _maxKeyCount + 1 sprites.
	/// </summary>
	public List<Sprite> _keySprites = new List<Sprite>();
	public CoinEffectItem[] _coinEffect;
	public Animation _openBtnEffect;//cash open button effect
	public Animation _goldKeyEffect;// free open button effect
	public UnityEngine.Object _openGoldEffectPrefabs;
	private ParticleSystem _openGoldPotEffect;
	public GameObject _coinBoxBodyObj;
	public GameObject _rewardTapObj;
	public GameObject _todayTxtObj;
	public GameObject _tomorrowObj;
	/// <summary>
	/// Button 0's interactable flag also serves as the busy signal that OnClose checks.
	/// </summary>
	public Button[] _allButton;
	/// <summary>
	/// Positions follow OpenBtnType order; ShowOpenBtn activates only the entry at the enum's
	/// value.
	/// </summary>
	public GameObject[] _openBtnObject;

	public ImageForAnimation[] _coinShakeAnim;
	public Text infoTxt;


	/// <summary>
	/// Stays true while shown, so a repeated Show skips InitCoinBank; OnClose clears it.
	/// </summary>
	private bool bShow = false;
	long _getChip = 0;
	bool _bFreeOpen;
	int _keyDay;
	XXP_CASINO_Product_1 _cashItemInfo;
	/// <summary>
	/// Bank state returned with an open result. It is held until the reward popup closes, then
	/// rendered and cleared.
	/// </summary>
	XXP_CASINO_CoinBank_L2C_1 _afterOpenResultMsg;
	XXP_CASINO_CoinBank_L2C_1 _msg;
	/// <summary>
	/// True when Init received any argument. Show then renders that message instead of requesting
	/// one, and analytics reports the entry mode.
	/// </summary>
	bool _isAutoOpen;
	/// <summary>
	/// Seven keys fill the meter, and from fill day three onward the bank shakes.
	/// </summary>
	int _maxKeyCount = 7;
	int _maxStackDay = 3;

	/// <summary>
	/// Always returns false. As a result, Set always shows the cash-open button and
	/// ClickFreeOpenBtn returns at once.
	/// </summary>
	bool IsKeyAllCollect()
	{
		return false;
	}

	/// <summary>
	/// Builds the pot effect before Init or Show can use it; later SetEffect calls return early.
	/// </summary>
	void Awake()
	{
		SetEffect();
	}

	public override void OnClose()
	{
		// Buttons are disabled from a successful open or purchase until they are re-enabled, and
		// close requests are ignored during that time.
		if (_allButton[0].interactable == false)
			return;

		// If IsPurchase reports a purchase, NotifyPurchase(false) runs and the purchase-triggered
		// popup list is requested.
		if (IsPurchase() == true) {
			NotifyPurchase(false);
			PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);
		}
		base.OnClose();

		// Cancels pending delayed calls so the reward popup and the shake cannot fire after
		// closing.
		if(IsInvoking("ShowResultPopup"))
			CancelInvoke("ShowResultPopup");

		if(IsInvoking("PlayShakeCoinBoxEffect"))
			CancelInvoke("PlayShakeCoinBoxEffect");

		// Restores the flag that Show cleared, and lets the next Show reinitialise.
		GlobalData.bProcessNext = true;
		bShow = false;
	}

	private void SetEffect()
	{
		if (_openGoldPotEffect)
			return;

		// The prefab is instantiated once. The key effect, the pot effect and the cost label then
		// start hidden; SetCurrencyCashCost later shows the cost label.
		GameObject _openGold = UnityEngine.Object.Instantiate(_openGoldEffectPrefabs) as GameObject;
		_openGoldPotEffect = _openGold.GetComponent<ParticleSystem>();
		PlayGoldKeyEffect(false);
		_openGoldPotEffect.gameObject.SetActive(false);
		_openCostTxt.gameObject.SetActive(false);
	}

	public override void Init(params object[] args)
	{
		_msg = null;
		// Any argument counts as auto-open. If it is not a coin bank message, _msg stays null, and
		// Show then neither renders nor sends a request.
		if (args.Length > 0)
		{
			_isAutoOpen = true;
			_msg = args[0] as XXP_CASINO_CoinBank_L2C_1;
		}
		else
			_isAutoOpen = false;

		InitCoinBank();
	}

	private void InitCoinBank()
	{
		SetEffect();
		SetCashItem();

		_bFreeOpen = false;
		BtnDisable(false);
		PlayGoldKeyEffect(false);
		_openGoldPotEffect.gameObject.SetActive(false);
		// The bank body stays hidden until Set receives data.
		_coinBoxBodyObj.SetActive(false);

	}

	public override void Show()
	{
		if (bShow == false)
		{
			InitCoinBank();
		}

		base.Show();
		// bProcessNext is held false while the popup is open and restored in OnClose.
		GlobalData.bProcessNext = false;
		bShow = true;

		if(_isAutoOpen)
		{
			if(_msg != null)
			{
				Set(_msg);
			}
		}
		else
		{
			// The loading indicator is cleared by the reply handler below, which passes the reply
			// to Set.
			PopupManager.instance.ShowLoading(true);
			XXP_CASINO_CoinBank_C2L_1 msg = new XXP_CASINO_CoinBank_C2L_1();
			msg.userno = GlobalData.UserNo;
			NetController.Instance.Send(msg);
		}
	}

	private void BtnDisable(bool bDisable)
	{
		foreach(var _btn in _allButton)
		{
			if(bDisable)
			{
				_btn.interactable = false;
			}
			else
			{
				_btn.interactable = true;
			}
		}
	}

	/// <summary>
	/// For example, cash_open (value 1) activates the second object and deactivates all the others.
	/// </summary>
	private void ShowOpenBtn(OpenBtnType type)
	{
		int _idx = 0;
		foreach(GameObject _obj in _openBtnObject)
		{
			_obj.SetActive((int)type == _idx);
			_idx++;
		}
	}

	private void PlayGoldKeyEffect(bool bPlay)
	{
		_goldKeyEffect.gameObject.SetActive(bPlay);
		if(bPlay)
		{
			Speaker.instance.Play (SoundTag.cb_open_key);
			_goldKeyEffect.Play ();
		}
		else
			_goldKeyEffect.Stop ();
	}


	/// <summary>
	/// A free open plays the key effect for 1.5 s; a paid open waits 0.2 s instead. Then the piles
	/// are hidden, the pot effect and sound play, and the result popup is scheduled 2.2 s later.
	/// </summary>
	IEnumerator PlayOpenGoldEffect()
	{
		if(_bFreeOpen)
		{
			PlayGoldKeyEffect(true);
			yield return new WaitForSeconds(1.5f);
			PlayGoldKeyEffect(false);
		}
		else
		{
			yield return new WaitForSeconds(0.2f);
		}

		_openGoldPotEffect.gameObject.SetActive(true);
		foreach(CoinEffectItem _item in _coinEffect)
		{
			_item.coinEffect[0].SetActive(false);
		}
		
		Speaker.instance.Play (SoundTag.cb_open_success);
		_openGoldPotEffect.Play(true);
		Invoke("ShowResultPopup" , 2.2f);
	}

	private void ShowResultPopup()
	{
		string _strTitle = LanguagePack.GetMultiLingualText("POTOFGOLD_GOLDPOT");
		if(_bFreeOpen)
		{
			// A free open also adds _getChip to the displayed account immediately. A paid open
			// shows the product's vipPoint when the product is known.
			PopupManager.instance.OpenPurchaseRewardPopup(_strTitle , _getChip , 0, EndOpenEvent);
			MCasinoLobby.instance.UpdateAccount(GlobalData.Chips + _getChip, GlobalData.Carats);
		}
		else
		{
			if(_cashItemInfo == null)
				PopupManager.instance.OpenPurchaseRewardPopup(_strTitle , _getChip , 0, EndOpenEvent);
			else
			PopupManager.instance.OpenPurchaseRewardPopup(_strTitle , _getChip , _cashItemInfo.vipPoint , EndOpenEvent);
		}

		_bFreeOpen = false;
	}

	/// <summary>
	/// Setting CoinBankDay to -1 never matches a day of 1 to 3. The next Set therefore replays the
	/// fill animation and the delayed shake.
	/// </summary>
	private void EndOpenEvent()
	{
		GlobalData.CoinBankDay = -1;
		Set(_afterOpenResultMsg);
		_afterOpenResultMsg = null;
		BtnDisable(false);
	}

	private void PlayOpenBtnEffect(bool bPlay)
	{
		_openBtnEffect.gameObject.SetActive(bPlay);
		if(bPlay)
		{	
			_openBtnEffect.Play ();
		}
		else
			_openBtnEffect.Stop ();
	}

	/// <summary>
	/// Shows only the pile for the given day (day 2 activates index 1) and restarts every pile's
	/// animation from time 0 at normal speed.
	/// </summary>
	private void PlayShowCoinEffect(int day)
	{
		int _idx = day - 1;
		int i = 0;
		foreach(CoinEffectItem _item in _coinEffect)
		{
			_item.coinEffect[0].SetActive( _idx == i );

			var anim = _item.coinEffect[0].GetComponent<Animation>();
			anim.Stop();
			foreach (AnimationState state in anim) 
			{
				state.speed = 1.0f;
				state.time = 0;
			}

			anim.Play ();

			// If this is the same day as last shown, the first animation state jumps to its end
			// with speed 0, so it appears filled without replaying.
			if(GlobalData.CoinBankDay == day)
			{
				foreach (AnimationState state in anim.GetComponent<Animation>()) 
				{
					state.time = state.length;
					state.speed = 0;
					break;
				}
				// Once the day reaches 3 on an already-seen day, the shake plays at once.
				if(day >= _maxStackDay)
				{
					PlayShakeCoinBoxEffect();
					infoTxt.text = LanguagePack.GetMultiLingualText("POTOFGOLD_GUIDE_2");
				}
				else
				{
					infoTxt.text = LanguagePack.GetMultiLingualText("POTOFGOLD_GUIDE_1");
				}
			}
			else
			{
				if(day >= _maxStackDay)
				{
					// On a new day the shake waits 3 s. Cancelling first keeps only one shake
					// pending.
					CancelInvoke("PlayShakeCoinBoxEffect");
					Invoke("PlayShakeCoinBoxEffect" , 3.0f);
					infoTxt.text = LanguagePack.GetMultiLingualText("POTOFGOLD_GUIDE_2");
				}
				else
				{
					infoTxt.text = LanguagePack.GetMultiLingualText("POTOFGOLD_GUIDE_1");
				}
			}

			i++;
		}
		// Remembered so that a later call with the same day skips the fill animation.
		GlobalData.CoinBankDay = day;

	}

	/// <summary>
	/// Always shakes the third pile, which is the day-3 pile, and restarts its states from time 0
	/// at normal speed.
	/// </summary>
	private void PlayShakeCoinBoxEffect()
	{
		CoinEffectItem _item = _coinEffect[2];
		var anim = _item.coinEffect[0].GetComponent<Animation>();

		anim.Play ("MainLobby_GoldPot_Coin03_Shake");
		foreach (AnimationState state in anim) 
		{
			state.speed = 1.0f;
			state.time = 0;
		}

	}

	/// <summary>
	/// Handles the coin bank reply by hiding the loading indicator that Show turned on and
	/// rendering the message.
	/// </summary>
	private void XXP_CASINO_CoinBank_L2C_1(XDR.IMessage message)
	{
		PopupManager.instance.ShowLoading(false);
		XXP_CASINO_CoinBank_L2C_1 msg = (XXP_CASINO_CoinBank_L2C_1)message;
		Set(msg);
	}

	/// <summary>
	/// The hard cast throws for any other message type; a null message is ignored.
	/// </summary>
	private void XXP_CASINO_UseHammer_L2C_1(XDR.IMessage message)
	{
		XXP_CASINO_UseHammer_L2C_1 msg = (XXP_CASINO_UseHammer_L2C_1)message;
		if(msg != null)
		{
			OnOpenSuccess(msg);
		}
	}


	public void Set(XXP_CASINO_CoinBank_L2C_1 msg)
	{
		// Messages that arrive while the popup object is inactive are dropped.
		if(gameObject.activeSelf == false)
			return;
		
		_coinBoxBodyObj.SetActive(true);
		_keyDay = msg.hammerCount;
		// current + (next - current) reduces to next. So the day is 3 when current equals max, 2
		// when next equals max, and 1 otherwise. For example, current 500, next 800, max 800 gives
		// day 2.
		int day = 1;
		if(msg.coinBankCurrent == msg.coinBankMax ) day = 3;
		else if(msg.coinBankCurrent+(msg.coinBankNext-msg.coinBankCurrent) == msg.coinBankMax) day = 2;
		GlobalData.PotOfGold_6THDay = msg.hammerCount == 6 ? true : false;
		GlobalData.PotOfGold_2THDay =  (day == 2) ? true : false;

		PlayShowCoinEffect(day);
		PlayOpenBtnEffect(true);
		ShowKeyState(_keyDay);
		if(IsKeyAllCollect())
			ShowOpenBtn(OpenBtnType.free_open);
		else
			ShowOpenBtn(OpenBtnType.cash_open);

		// Both values count keys: hammerCount 4 gives "D-3". The percent is truncated, so 4/7
		// gives "57%".
		_dDayTxt.text = "D-" +(_maxKeyCount - msg.hammerCount);
		_keyPercentTxt.text =  ((int)(((float)_keyDay/(float)_maxKeyCount)*100)).ToString() + "%";
		long _todayChip = msg.coinBankCurrent;
		long _tomorrowChip = msg.coinBankNext;

		// Chips are shown in hundredths: 123456 becomes "1,234". The "#,##" format prints an empty
		// string for amounts below 100.
		_todayRewardTxt.text = (_todayChip/100).ToString("#,##");
		// When tomorrow's amount differs, the reward tab grows to height 300 and today's labels
		// move up to make room for the tomorrow row. Otherwise the tab shrinks to 150 and the
		// tomorrow row is hidden.
		if(_todayChip != _tomorrowChip)
		{
			Vector2 _size = _rewardTapObj.GetComponent<RectTransform>().sizeDelta;
			_size.y = 300;
			_rewardTapObj.GetComponent<RectTransform>().sizeDelta = _size;
			Vector3 _pos = _todayTxtObj.GetComponent<RectTransform>().localPosition;
			_pos.y = 90f;
			_todayTxtObj.GetComponent<RectTransform>().localPosition = _pos;
			_pos = _todayRewardTxt.GetComponent<RectTransform>().localPosition;
			_pos.y = 45f;
			_todayRewardTxt.GetComponent<RectTransform>().localPosition = _pos;

			_tomorrowObj.SetActive(true);
			_tomorrowRewardTxt.text = (Mathf.Abs(_tomorrowChip) /100).ToString("#,##");
		}
		else
		{
			Vector2 _size = _rewardTapObj.GetComponent<RectTransform>().sizeDelta;
			_size.y = 150;
			_rewardTapObj.GetComponent<RectTransform>().sizeDelta = _size;
			Vector3 _pos = _todayTxtObj.GetComponent<RectTransform>().localPosition;
			_pos.y = 25f;
			_todayTxtObj.GetComponent<RectTransform>().localPosition = _pos;
			_pos = _todayRewardTxt.GetComponent<RectTransform>().localPosition;
			_pos.y = -20f;
			_todayRewardTxt.GetComponent<RectTransform>().localPosition = _pos;
			
			_tomorrowObj.SetActive(false);
		}
	}


	public void OnOpenSuccess(XXP_CASINO_UseHammer_L2C_1 msg)
	{
		// A result of 1 is success. Any other value re-enables the buttons and stops.
		if(msg.result != 1)
		{
			BtnDisable(false);
			return;
		}
		BtnDisable(true);

		if(GlobalData.CoinBankFirstOpen == false)
		{
			GlobalData.CoinBankFirstOpen = true;
		}

		// Analytics records chips in display units (divided by 100). A free open also logs a
		// purchase event that carries the entry mode.
		ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_COLLECT_CB_OPEN", ToastAnalyticsController.MoneyType.CHIP, msg.chip/100);
		if(_bFreeOpen)
		{
			ToastAnalyticsController.TraceEvent("COLLECT", "CB_OPEN", "FREE", string.Empty, 0);
			ToastAnalyticsController.TraceEvent("PURCHASE", "GOLDPOT_OPENBTN", "FREE", _GetParam2OfToastAnalytics(), 0);
		}
		else
		{
			if( GlobalData.CoinBankFirstPayOpen == false )
			{
				GlobalData.CoinBankFirstPayOpen = true;
			}
			ToastAnalyticsController.TraceEvent("COLLECT", "CB_OPEN", "PAID", string.Empty, 0);
		}

		// Held for the reward popup, and for EndOpenEvent once that popup closes.
		_getChip = msg.chip;
		_afterOpenResultMsg = msg.coinbank;
		ProcessCoinBankOpen();
	}

	private void ShowKeyState(int state)
	{
		// Counts above the maximum are capped; for example, 9 keys shows sprite 7.
		state = _maxKeyCount < state ? _maxKeyCount : state;
		_keyState.sprite = _keySprites[state];
	}
	
	private void ProcessCoinBankOpen()
	{
		StartCoroutine(PlayOpenGoldEffect());
	}

	#region Button Event
	public void ClickFreeOpenBtn()
	{
		if(IsKeyAllCollect() == false)
			return;

		// Set before sending so that OnOpenSuccess and the effect coroutine take the free path.
		_bFreeOpen = true;
		XXP_CASINO_UseHammer_C2L_1 msg = new XXP_CASINO_UseHammer_C2L_1();
		msg.userno = GlobalData.UserNo;
		LobbyPacketHandler.Send (msg);
	}


	public void ClickCashOpenBtn()
	{
		// If the store product list is empty, the market login failure popup is shown instead.
		if(GlobalData.IsMobileStoreProductEmpty())
		{		
			PopupManager.instance.ShowMarketLoginFailPopup();
			return;
		}

		_bFreeOpen = false;
		if(_cashItemInfo == null)
			return;

		DebugLog.Warning ("ClickCashOpenBtn = " + _cashItemInfo.productID);
		// Cleared before purchasing; OnPurchase sets it back to true.
		GlobalData.bConnectWhenLogin = false;
		HSPPayment.Purchase ((_cashItemInfo.productID), this); 
	}
	#endregion

	#region Payment
	public void SetCashItem()
	{
		if(GlobalData.ProductList == null)
		{
			DebugLog.Error("SetCashItem == null");
			return;
		}

		UpdatePaymentData(GlobalData.ProductList);
	}

	private void UpdatePaymentData(List<XXP_CASINO_Product_1> productList)
	{
		// The product comes from ShopControl.CoinBankProduct. If store info is already cached, it
		// sets the price label at once.
		_cashItemInfo = ShopControl.CoinBankProduct;

		if(GlobalData.googleProductInfoList != null)
		{
			onProductInfos(GlobalData.googleProductInfoList);
		}
	}

	/// <summary>
	/// Store callback that finds the entry with a matching product id and shows its price. If none
	/// matches, the cost label is left as it was.
	/// </summary>
	public void onProductInfos (List<GoogleProductInfo> googleProductInfoList)
	{
		if(_cashItemInfo == null)
			return;

		if(googleProductInfoList == null)
		{
			DebugLog.Error("onProductInfos == null");
			return;
		}

		foreach(GoogleProductInfo _googleInfo in googleProductInfoList)
		{
			if(_googleInfo.mProductId != _cashItemInfo.productID)
				continue;

			SetCurrencyCashCost(_googleInfo);
			break;
		}
	}

	public void SetCurrencyCashCost(GoogleProductInfo productInfo)
	{
		_openCostTxt.gameObject.SetActive(true);
		_openCostTxt.text = productInfo.mPrice;
	}

	/// <summary>
	/// The result is disposed when the using block ends. The lobby reconnects only when this is not
	/// a restore login and the user is logged in with a ticket.
	/// </summary>
	public void OnPurchase (HSPResult result)
	{
		using(result)
		{
			GlobalData.bConnectWhenLogin = true; //not connect, then connect when login
			GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.CoinBank;

			if(NetController.Instance.isRestoreLogin == false && HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
			{
				LobbyNetworkController.ConnectLobby();
				DebugLog.Print("CoinBank : OnPurchase ConnectLobby");
			}

			if (result.IsSuccess ()) {
				// Tracking uses the first price entry's currency and price.
				string _currency = _cashItemInfo.priceList[0].currency;
				float _cost =  float.Parse(_cashItemInfo.priceList[0].price.ToString()); 
				
				com.adjust.sdk.Adjust.trackPurchase("ADJUST_EVENT_TOKEN", _currency, _cost);
				if ((int)DebugLog.logLevel < 2) {
					DebugLog.Print("Purchase success START!!!!!!!!");
					DebugLog.Print("productID " + _cashItemInfo.productID);
					DebugLog.Print("price " + _cost);
					DebugLog.Print("currency " + _currency);
				}

				ToastAnalyticsController.TracePurchase(_cashItemInfo.productID, _cost, _cost, _currency);
				ToastAnalyticsController.TraceEvent("PURCHASE", "GOLDPOT_OPENBTN", "PURCHASED", _GetParam2OfToastAnalytics(), 0);
				

				if(GlobalData.IsFirstPurchase())
				{
					GlobalData.SetFirstPurchase();
				}
		
				// Buttons stay disabled after a successful purchase; on failure they are
				// re-enabled.
				BtnDisable(true);

				GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
				NotifyPurchase(true);
			} else {
				BtnDisable(false);
				GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
				DebugLog.Print("Result code - " + result.GetCode());
				DebugLog.Print("Result detail – " + result.GetMessage());

				ToastAnalyticsController.TraceEvent("PURCHASE", "GOLDPOT_OPENBTN", "NOTPURCHASED", _GetParam2OfToastAnalytics(), 0);
			}
		}
	}
	#endregion

	/// <summary>
	/// Reports whether the popup opened from an Init message or by request.
	/// </summary>
	private string _GetParam2OfToastAnalytics()
	{
		string _param2 = string.Empty;
		if(_isAutoOpen)
			_param2 = "AUTO_ENTERED";
		else
			_param2 = "MANUAL_ENTERED";
		
		
		return _param2;
	}

}
