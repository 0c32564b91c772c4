/*
 * Drives the buy-in panel for a poker table. Show(PokerTable) binds the table, chooses between the
 * normal options and an all-in special offer, and parents the panel to the table. It then calls
 * the numeric Show, which stores the min and max buy-in and the current table chips, fills the
 * labels and bars, and sets the chosen amount. The slider and the plus/minus buttons all go
 * through SetProgress, which clamps the amount and aligns it through AlignMoney. OnBuyIn sends the
 * chosen amount minus the table chips. A timer closes the panel if the player stays sitting out or
 * reserved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Wallet : MonoBehaviour 
{
    [SerializeField] protected Toggle _autoRebuyButton;
    [SerializeField] protected Toggle _autoTopUpButton;
    [SerializeField] protected Button _buyInButton = null;
    [SerializeField] protected Button _moreChipsButton = null;

    [SerializeField] protected Transform _anchor;
    [SerializeField] protected Text _bankrollText;
    [SerializeField] protected Text _minLabel;
    [SerializeField] protected Text _maxLabel;
    [SerializeField] protected Transform _amount;
    [SerializeField] protected Text _moneyText;
    [SerializeField] protected Text _tableMoneyText;
    [SerializeField] protected Slider _deltaMoneySlider;
    [SerializeField] protected Image _tableMoneyProgress;
    [SerializeField] protected Image _background;
    [SerializeField] protected Image _buyInProgress;
    [SerializeField] protected Sprite[] _progressSprite = new Sprite[2];

    private long _stakes;
    private GAME_TYPE _type;

	protected PokerTable _table;

    public GameObject _optionObj;
    public GameObject _allinSpecialObj;
    public Text[] _AllinSpecialText;

	[SerializeField] protected bool forcedMoney = false;
	private long _tableMoney = 0;
	// Poker Only
	private long _additionalMoney = 0;
	private long _min = 0;
	private long _max = 0;
	public const float KICK_TIMEOUT = 300f;//in seconds

    [SerializeField] protected string _forcedMoneyVal = "0";

    /// <summary>
    /// Returns the forced value when forcedMoney is set and the string parses, otherwise the global
    /// chip count. The setter always writes the global value, even in forced mode.
    /// </summary>
    public long bankroll { 
		get { 
			long val; 
			if(forcedMoney && long.TryParse(_forcedMoneyVal, out val)) {
				return val;
			}
			return GlobalData.Chips; 
		} 
		set { 
			GlobalData.Chips = value;
		}
	}

	/// <summary>
	/// -1 means no remembered amount, in which case Show starts at _max.
	/// </summary>
	private long _initialProgress = -1;

    // Used for buy-in
    public long initialProgress {
        get { return _initialProgress; }
        set { _initialProgress = value; }
    }

	// Used for buy-in and rebuy
	private long _progressMoney = -1;

    public long additionalMoney {
		get { return _additionalMoney; }
		set {
            _additionalMoney = value;
            _moneyText.text = Utility.MoneyToString(value);
		}
	}

    /// <summary>
    /// Chips to be added on top of the chips already on the table.
    /// </summary>
    public long deltaMoney { get { return _additionalMoney - _tableMoney; } }

    public bool autoTopUp { get { bool tmp=true; return _autoTopUpButton.isOn ==  tmp; } }
	public bool autoRebuy { get { bool tmp=true; return _autoRebuyButton.isOn == tmp;} }

    public virtual void Awake() {
        AdjustPosition();
    }

    public virtual void Start() {
		TablePlacement placement = GetComponentInChildren<TablePlacement>();
        if(placement) {
			placement.tableTransform = _table.transform;
			placement.Reposition();
            placement.bRepositionInStart = false;
		}

        _anchor.transform.localScale = Vector3.one * 0.9f;
        _anchor.transform.DOScale(Vector3.one, 0.2f);
    }

    public void OnAutoRebuy() {
        bool tmp=true;
        // Auto rebuy and auto top-up exclude each other: turning one on switches the other off on
        // both the toggle and the table.
        if(_autoRebuyButton.isOn==true && _autoTopUpButton.isOn== true)
        {
            _autoTopUpButton.isOn = false;
            _table.autoTopUp = false;
        }
        _table.autoRebuy = _autoRebuyButton.isOn == tmp;
    }

    public void OnAutoTopUp() {
        bool tmp=true;
        if(_autoTopUpButton.isOn==true && _autoRebuyButton.isOn== true)
        {
            _autoRebuyButton.isOn = false;
            _table.autoRebuy = false;
        }
        _table.autoTopUp = _autoTopUpButton.isOn == tmp;
    }

    public void OnClose() {
        if (_table) {
            Person self = _table.self;
            // Closing while in the reserve state sends a stand-up request.
            if (self && self.state == USER_STATE.RESERVE) {
                _table.SendStandUp();
            }
        }
        
        GlobalData.AutoRebuyOn = autoRebuy;
        GlobalData.AutoTopupOn = autoTopUp;

        this.gameObject.SetActive(false);
    }


    public void OnBack()
    {
        OnClose();
    }

	public void OnDisable() {
		CancelTimeOutStandup();
        _progressMoney = -1;
    }

    public void OnMoreChips() {
        ShopPopup2 shopPopup = (PopupManager.instance.OpenPopup(PopupType.ShopPopup))as ShopPopup2;
        shopPopup.SetPokerTable(_table);
        ToastAnalyticsController.TraceEvent("ENTER_POP", "ENTER_SHOP", "HOLDEM_BUYIN_MORECHIPS");
        OnClose();
    }

    public void Show(PokerTable table, bool allinSpecial = false) {
        // The remembered amount is dropped for a different table. It is also dropped when the
        // minimum or the amount itself exceeds the bankroll.
        if (!_table || _table != table) {
			initialProgress = -1;
		}

        if (initialProgress > 0) {
			if (_min > bankroll) {
				initialProgress = -1;
			} else if (initialProgress > bankroll) {
				initialProgress = -1;
			}
		}

        _table = table;
		
		Person self = table.self;
		
		// Invoke with zero delay defers LoadSettings instead of running it inline.
		Invoke("LoadSettings", 0f);

        // When enabled globally, this overrides the argument: the offer shows only if every
        // non-null table reports all-in. With no tables it stays true.
        if (GlobalData.AllinPopupEnable) {
            PokerSpawner pokerSpawner = PokerSpawner.instance;

            bool allSpecial = true;
            foreach (PokerTable pokerTable in pokerSpawner.tables) {
                if (pokerTable != null && pokerTable.IsAllin() == false) {
                    allSpecial = false;
                    break;
                }
            }
            allinSpecial = allSpecial;
        }
        _optionObj.SetActive(!allinSpecial);
        _allinSpecialObj.SetActive(allinSpecial);
        if (allinSpecial) {
            SetTextAllinSpecial();
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.Wallet_AllinSpecial;
        }

        this.transform.SetParent(table.transform);
        this.transform.localPosition = new Vector3(0, 0, -70);

        Show(table.smallBlind, self ? self.chip : 0, table.minBuyin, table.maxBuyin, (GAME_TYPE) table.subtype);
    }

    private void SetTextAllinSpecial() {
        _AllinSpecialText[0].text = GlobalData.AllinPopupCurrency;
        _AllinSpecialText[1].text = GlobalData.AllinPopupDesc1 + GlobalData.AllinPopupDesc2;
        if (GlobalData.AllinPopupProductID.Contains("gg_np")) {
            Text text = _AllinSpecialText[1];
            text.text += "<size=20><color=#72FF00> " + LanguagePack.GetMultiLingualText("ALLINSPECIALS_POPUP_BUYIN_3") + "</color></size>";
        }
        _AllinSpecialText[2].text = GlobalData.AllinPopupDesc3;
    }

	private void LoadSettings() {
		_autoRebuyButton.isOn = (GlobalData.AutoRebuyOn) ? true : false;
		_autoTopUpButton.isOn = (GlobalData.AutoTopupOn) ? true : false;

		_table.autoRebuy = GlobalData.AutoRebuyOn;
		_table.autoTopUp = GlobalData.AutoTopupOn;
	}

	public void TimeOutStandup() {
        if (!_table) { 
            return;
        }

        // After KICK_TIMEOUT seconds the panel closes, but only if the player is still sitting out
        // or reserved. OnDisable cancels this timer.
        _table.AddTimer(TimerId.TimeOutStandup, KICK_TIMEOUT, t => {
            Person self = _table.self;
            if (_table && self) {
                if (self.state == USER_STATE.SITTINGOUT || self.state == USER_STATE.RESERVE) {
                    this.OnClose();
                } 
            }
        });
	}

	public void CancelTimeOutStandup() {
		if (_table) {
            _table.RemoveTimer(TimerId.TimeOutStandup);
		}
	}

    private void SetBuyInBtn()
    {
        // The buy-in button is hidden when the bankroll can't cover the minimum, and the
        // more-chips button then moves to x = 0.
        var isExcute = _min <= bankroll;
        _buyInButton.gameObject.SetActive(isExcute);
        _moreChipsButton.gameObject.transform.localPosition = new Vector3(isExcute ? -140f : 0, _moreChipsButton.gameObject.transform.localPosition.y, _moreChipsButton.gameObject.transform.localPosition.z);
    }

    public void Show(long stakes, long tableMoney, long minBuyin, long maxBuyin, GAME_TYPE type) {
        _stakes = stakes;
        _min = minBuyin;
        _max = maxBuyin;
        _type = type;

		this.gameObject.SetActive(true);
        
        additionalMoney = _tableMoney = tableMoney;
        _tableMoneyText.text = Utility.MoneyToString(tableMoney);
        _bankrollText.text = "<color=#ffff8d>" + LanguagePack.GetMultiLingualText("POP_SENDCHIP_MYCHIP5") + "</color><color=#ffffff> " + Utility.MoneyToString(bankroll) + "</color>";

        SetBuyInBtn();

        _minLabel.text = Utility.MoneyToString(_min, Utility.GetMoneyUnit(_min));
        _maxLabel.text = Utility.MoneyToString(_max, Utility.GetMoneyUnit(_max));
        // _max is raised to the table chips only after the labels are drawn, so the labels show
        // the table's range while the ratios cover a stack above it.
        _max = Math.Max(_max, tableMoney);

        float ratio = GetRatio(tableMoney);
		var value = ratio;
		_tableMoneyProgress.fillAmount = value;
        _deltaMoneySlider.value = value;
		// Shifts the table-money label right by the filled width of the table-money bar.
		_tableMoneyText.transform.localPosition = tableMoneyOffset;

        if (_progressSprite[0] != null && _progressSprite[1] != null)
        {
            if (_tableMoneyProgress.fillAmount > 0)
            {
                _buyInProgress.sprite = _progressSprite[1];
                _tableMoneyProgress.sprite = _progressSprite[0];
            }
            else // 테이블이 새로 생성되는 경우
            {
                _buyInProgress.sprite = _progressSprite[0];
                _tableMoneyProgress.sprite = _progressSprite[1];
            }
        }

        SetProgress(initialProgress < 0 ? _max : initialProgress);

		// The slider is usable only when there is room above both the minimum and the chips
		// already on the table.
		_deltaMoneySlider.enabled = _max > _min && _max > tableMoney;

		TimeOutStandup();
    }

	public void Refresh(long chips) {
		bankroll = chips;
		_bankrollText.text = "<color=#ffff8d>" + LanguagePack.GetMultiLingualText("POP_SENDCHIP_MYCHIP5") + "</color><color=#ffffff> " + Utility.MoneyToString(bankroll) + "</color>";

        SetBuyInBtn();
	}

    private Vector3 tableMoneyOffset {
		get {
			Vector3 pos = _tableMoneyText.transform.localPosition;
			pos.x += tableMoneyRange;
			return pos;
		}
	}

    private float tableMoneyRange {
		get {
			return _tableMoneyProgress.rectTransform.rect.width * _tableMoneyProgress.fillAmount;
		}
	}

    private float GetRatio(long money) {
		if (_max == _min) return 0;
		// With min 1000 and max 5000, money 3000 gives 0.5, and anything at or below 1000 gives 0.
		float ratio = Mathf.Clamp01((float) (money - _min) / (_max - _min));
        return ratio;
    }

    private void SetProgress(long money) {
		if (money == _progressMoney) return;
		_progressMoney = money;

		// Clamps to [max(min, table), min(max, bankroll + table)]. With min 1000, max 10000, table
		// 2000 and bankroll 5000, the range is 2000 to 7000.
		long min = Math.Max(this._min, _tableMoney);
		if (min > money) money = min;
		long max = Math.Min(this._max, this.bankroll + _tableMoney);
		if (max < money)	money = max;
		
		if (this._max >= this._min) {
			long newValue = AlignMoney(money, this._max, this._min);
			if (newValue != additionalMoney) {
                _deltaMoneySlider.value = GetRatio(money);
                additionalMoney = newValue;
			}
        }
    }

	protected long AlignMoney(long money, long max, long min) {
		long aligner = min;

		// Values at or past either end, and the current table chips, are returned unaligned.
		if (money >= max || money <= min || money == _tableMoney) return money;
        if (money > max) return max;

		// Rounds to multiples of the minimum. With min 1000, 3400 has remainder 400 (≤ 500) and
		// drops to 3000, but never below max(min, table). 3700 rises to 4000, then falls by 1000
		// steps while it exceeds bankroll + table, and it never ends below the table chips.
		long delta = money % aligner;
		if (delta == 0) return money;

		if (delta <= min / 2) {
			long result = Math.Max(money - delta, Math.Max(min, _tableMoney));
            return result;
		} else {
			long result = Math.Min(money + (aligner - delta), max);
			long bankroll = this.bankroll + _tableMoney;
			if (result > bankroll) {
				while (result > bankroll) {
					result -= aligner;
				}
				result = Math.Max(result, _tableMoney);
			}
			return result;
		}
	}

    public void OnBuyIn() {
        this.gameObject.SetActive(false);

        if (_table == null) {
			return;
		}

        initialProgress = _additionalMoney;
        // Only the chips added beyond the current stack are sent. The chosen amount is kept for
        // the next Show.
        _table.SendBuyIn(initialProgress - _tableMoney);

        GlobalData.AutoRebuyOn = autoRebuy;
        GlobalData.AutoTopupOn = autoTopUp;
    }

    public void OnAdd() {
		// Plus adds one minimum-sized step, capped by both the bankroll plus table chips and the
		// max.
		if (_additionalMoney == _max || _additionalMoney == bankroll) return;
        SetProgress(Math.Min(_additionalMoney + _min, Math.Min(bankroll + _tableMoney, _max)));
    }

    public void OnSub() {
		if (_additionalMoney == _min || _additionalMoney == _tableMoney) return;
		// Minus removes one minimum-sized step, floored at the minimum and the table chips.
		SetProgress(Math.Max(Math.Max(_additionalMoney - _min, _min), _tableMoney));
    }

    public void OnMoneyChanged() {
        float value = _deltaMoneySlider.value;

		{//Check exceed tableMoney
			// The slider can't go below the fill that marks the chips already on the table.
			if (_tableMoneyProgress.fillAmount > value) {
				value = _tableMoneyProgress.fillAmount;
				_deltaMoneySlider.value = value;
                AdjustPosition();
            }
		}

		{//Check exceed range
			// Caps the slider at what the player can afford. For example, a bankroll plus table of
			// 3000 against a max of 6000 caps it at 0.5.
			float maxValue = (float) (bankroll + _tableMoney) / _max;
			if (value > maxValue) {
				value = maxValue;
				_deltaMoneySlider.value = value;
                AdjustPosition();
            }
		}

		// Maps the slider value linearly onto [min, max] before clamping and alignment.
		long money = Math.Max((long) ((_max - _min) * value) + _min, _min);
		SetProgress(money);

        AdjustPosition();
    }

    protected void AdjustPosition() {
        RectTransform knob = _deltaMoneySlider.handleRect;
        
        if (knob == null) {
            DebugLog.Error("[AdjustPosition]knob is null!!");
            return;
        }

        // Reparents the amount label under the slider handle so that it follows the knob.
        if (!_amount.transform.IsChildOf(knob.transform)) {
            _amount.transform.SetParent(knob.transform);
            _amount.transform.localPosition = Vector3.zero;
        }
    }

    public void PurchaseAllinSpecial()
    {
        this.gameObject.SetActive(false);

        PopupManager.instance.ShowLoading(true);
        AllinPopup allinPopup = (AllinPopup) PopupManager.instance.OpenPopup(PopupType.AllinPopup);
        allinPopup.SetPokerTable(_table, this);
        // The popup is placed far off-screen at x = -10000, and the purchase starts directly.
        allinPopup.transform.localPosition = new Vector3(-10000, 0, 0);
        GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.Wallet_AllinSpecial;
        allinPopup.PurchaseCashItem();
        
        this.gameObject.SetActive(false);
    }
}
