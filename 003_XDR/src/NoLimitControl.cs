/*
 * Drives a no-limit poker action panel. From the table state it decides which bet buttons and
 * pre-turn reservation toggles are on, sizes a raise with a slider and quick-bet buttons, and maps
 * keys to these controls. UpdateBettingButtons picks a minimum amount and passes it to
 * SetQuickBetting, which fills the shared minimum, maximum and pot fields. SetMoney, the quick
 * buttons and OnBtnRaiseUp then move the slider, and OnMoneyChanged turns the slider position back
 * into betMoney and raiseMoney. Reservations stay mutually exclusive through ToggleReservation and
 * run later through ReservedBetting. Layout uses a fixed 1280x360 reference and runs again
 * whenever the real screen size changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

/// <summary>
/// Holds its own state for the amount panel, the quick-bet range and the CheckOrFold snapshot;
/// everything else, including table, callMoney and the button lists, comes from ActionControl.
/// </summary>
public class NoLimitControl : ActionControl
{
	[SerializeField]
	protected Transform _amountPanel;
	
	[SerializeField]
	protected Text _sliderText;

	[SerializeField]
	protected Image _sliderTextBack;

	[SerializeField]
	protected Button _moreRaiseBtn;

	[SerializeField]
	protected Slider _moneySlider;

	/// <summary>
	/// Amount that the right-arrow step starts from; in this class only NextRound and OnBtnRaiseUp
	/// write it, so slider drags and quick buttons leave it unchanged.
	/// </summary>
	protected long _sliderMoney;

	/// <summary>
	/// The order here must match _quickBets, since Handle(Quick) and SetQuickBetting index that
	/// list by (int)Quick: Min 0, HalfPot 1, FullPot 2, AllIn 3.
	/// </summary>
	public enum Quick
	{
		Min,
		HalfPot,
		FullPot,
		AllIn,
	};

	[SerializeField]
	protected List<Button> _quickBets = new List<Button>();

	/// <summary>
	/// Call amount captured when CheckOrFold was switched on; -1 means no snapshot is held.
	/// </summary>
	protected long _markedCallMoney = -1;
	public long markedCallMoney
	{
		get
		{
			return _markedCallMoney;
		}
		protected set
		{
			_markedCallMoney = value;
		}
	}
	
	/// <summary>
	/// Quick-bet targets that SetQuickBetting works out and the HalfPot and FullPot handlers apply.
	/// </summary>
	protected long _halfPot;
	protected long _fullPot;

	/// <summary>
	/// Last screen size that LayoutButtons laid out for; they start at 0, so the first call always
	/// lays out.
	/// </summary>
	public int screenWidth;
	public int screenHeight;

	/// <summary>
	/// Lays out once at start; Update repeats the call, but LayoutButtons does nothing unless the
	/// screen size changed.
	/// </summary>
	public override void Start()
	{
		LayoutButtons();
	}

	void Update()
	{
		LayoutButtons();
	}
	
	public override void StartNewGame()
	{
		base.StartNewGame ();
	}

	/// <summary>
	/// Clears the raise step and hides both the amount panel and the more-raise button, so each
	/// betting round begins with the panel closed.
	/// </summary>
	public override void NextRound()
	{
		base.NextRound ();

		_sliderMoney = 0;
		_moreRaiseBtn.gameObject.SetActive(false);
		_amountPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Picks the action set for the player's turn and the minimum amount the amount panel starts
	/// from.
	/// </summary>
	protected override void UpdateBettingButtons()
	{
		long bet = table.self.bet;
		long chip = table.self.chip;
		Logger.Log("SetBettingButton - callMoney : " + table.roundMaxBet + " bet : " + bet + " chip : " + chip);
		if(GlobalData.OptionVibrateOn)
			Handheld.Vibrate();

		// The check branches use Bet when nothing is bet yet and Raise otherwise. For example,
		// chip 150 and bigBlind 200 give betMoney 150.
		if (table.canCheck)
		{
			if (table.canBet)
			{
				EnableButtons(Betting.Fold, Betting.Check, Betting.Bet);
				betMoney = System.Math.Min(chip, table.bigBlind);
				// SetQuickBetting opens the amount panel for any nonzero minimum, and the lines
				// below close it again. The panel therefore stays hidden behind the more-raise
				// button until OnClickMoreRaise.
				SetQuickBetting(betMoney);

				Button raiseButton = GetButton(Betting.Raise);
				raiseButton.interactable = true;

				_amountPanel.gameObject.SetActive(false);
				_moreRaiseBtn.gameObject.SetActive(true);

			}
			else
			{
				EnableButtons(Betting.Fold, Betting.Check, Betting.Raise);
				raiseMoney = System.Math.Min(chip, table.roundMaxBet);
				SetQuickBetting(raiseMoney);

				Button raiseButton = GetButton(Betting.Raise);
				raiseButton.interactable = true;

				_amountPanel.gameObject.SetActive(false);
				_moreRaiseBtn.gameObject.SetActive(true);
			}
		}
		else if (table.canRaise)
		{
			EnableButtons(Betting.Fold, Betting.Call, Betting.Raise);
			// Example: chip 5000, table.raiseMoney 300, bigBlind 200 gives max(300,200)=300, then
			// min(5000,300)=300; with chip 250 the minimum becomes 250, an all-in.
			raiseMoney = System.Math.Min(chip, System.Math.Max(table.raiseMoney, table.bigBlind));
			SetQuickBetting(raiseMoney);

			Button raiseButton = GetButton(Betting.Raise);
			raiseButton.interactable = true;

			_amountPanel.gameObject.SetActive(false);
			_moreRaiseBtn.gameObject.SetActive(true);
		}
		else
		{
			EnableButtons(Betting.Fold, Betting.Call);
			SetQuickBetting(0);
			DisableButton(Betting.Raise);

			_amountPanel.gameObject.SetActive(false);
			_moreRaiseBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// At showdown the amount panel is closed with SetQuickBetting(0) and the more-raise button is
	/// hidden.
	/// </summary>
	protected override void OpenShowCards()
	{
		EnableShowCard();

		SetQuickBetting(0);
		_moreRaiseBtn.gameObject.SetActive(false);
	}

	protected override void OpenDraw()
	{
		// When FireReservedDraw returns true a reserved draw was used and nothing else happens.
		// Otherwise the live Discard/StandPat buttons are shown, or the reservation toggles when
		// it is not this player's turn, and BlockDiscard runs in both of those paths.
		if (table.hasTurn)
		{
			if (FireReservedDraw())
				return;
			else
			{
				EnableButtons(Betting.Discard, Betting.StandPat);

				if(_amountPanel.gameObject.activeSelf)
				{
					_amountPanel.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			EnableButtons(Reserve.Discard, Reserve.StandPat);
		}
		BlockDiscard();
	}

	/// <summary>
	/// Carries out the first toggle that is on, in Reserve declaration order, so that order decides
	/// priority if several are on. Null or inactive slots are skipped. It then clears the toggle,
	/// deactivates this control's GameObject and returns true; false means no reservation was
	/// pending.
	/// </summary>
	protected override bool ReservedBetting()
	{
		foreach (Reserve key in (Reserve[])System.Enum.GetValues(typeof(Reserve)))
		{
			Toggle button = _reserves[(int)key];
			if (!button || !button.gameObject.activeSelf)
				continue;
			if (button.isOn)
			{
				DoReservedBet(key);
				button.isOn = false;
				gameObject.SetActive(false);
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Checks only if the call amount still equals the snapshot taken in OnCheckOrFoldReserved. Any
	/// bet since then changes callMoney, and the player folds.
	/// </summary>
	public virtual void CheckOrFold ()
	{
		if (markedCallMoney == callMoney)
		{
			Check ();
		}
		else
		{
			Fold ();
		}
	}
	
	/// <summary>
	/// Call and CallAny become a Check when the previous action on the table was a check. Reserve
	/// values not listed here, such as Discard or StandPat, do nothing.
	/// </summary>
	protected void DoReservedBet(Reserve reserve)
	{
		switch (reserve)
		{
		case Reserve.Call:
		case Reserve.CallAny:
			if (table._prevBetType == BET_TYPE.CHECK)
			{
				Check();
			}
			else
			{
				Call();
			}
			break;
		case Reserve.Check:
			Check ();
			break;

		case Reserve.CheckOrFold:
			CheckOrFold();
			break;
		case Reserve.Fold:
			Fold ();
			break;
		}
	}

	public override void OnSittingOut ()
	{
		base.OnSittingOut();

		if(_amountPanel.gameObject.activeSelf)
		{
			_amountPanel.gameObject.SetActive(false);
			_moreRaiseBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// After an opponent raises, check-type reservations are swapped for the Fold/Call/CallAny set.
	/// A pending Fold or CheckOrFold turns slot 1 on and slots 3 and 6 off, and a pending Call or
	/// Check clears those slots.
	/// </summary>
	public override void NewRaise()
	{
		if (IsReserved(Reserve.Fold) || IsReserved(Reserve.CheckOrFold))
		{
			EnableButtons (Reserve.Fold, Reserve.Call, Reserve.CallAny);
			_reserves[1].isOn = true;
			_reserves[3].isOn = false;
			_reserves[6].isOn = false;
		}
		else if (IsReserved(Reserve.Call) || IsReserved(Reserve.Check))
		{
			EnableButtons (Reserve.Fold, Reserve.Call, Reserve.CallAny);
			_reserves[1].isOn = false;
			_reserves[3].isOn = false;
			_reserves[6].isOn = false;
		}
		else if (IsEnabled(Reserve.Check, Reserve.CheckOrFold))
		{
			EnableButtons (Reserve.Call, Reserve.Fold, Reserve.CallAny);
			_reserves[3].isOn = false;
			_reserves[1].isOn = false;
		}
	}

	/// <summary>
	/// Same swap as NewRaise, except that only a pending Check clears the slots; a pending Call is
	/// left as it was.
	/// </summary>
	public override void NewBet()
	{
		if (IsReserved(Reserve.Fold) || IsReserved(Reserve.CheckOrFold))
		{
			EnableButtons (Reserve.Fold, Reserve.Call, Reserve.CallAny);
			_reserves[1].isOn = true;
			_reserves[3].isOn = false;
			_reserves[6].isOn = false;
		}
		else if (IsReserved(Reserve.Check))
		{
			EnableButtons (Reserve.Fold, Reserve.Call, Reserve.CallAny);
			_reserves[1].isOn = false;
			_reserves[3].isOn = false;
			_reserves[6].isOn = false;
		}
		else if (IsEnabled(Reserve.Check, Reserve.CheckOrFold))
		{
			EnableButtons (Reserve.Call, Reserve.Fold, Reserve.CallAny);
			_reserves[3].isOn = false;
			_reserves[1].isOn = false;
		}
	}
	
	/// <summary>
	/// Before the player's turn, if the reservation panel is not already shown: when roundMaxBet
	/// equals the player's own bet nothing is owed, so check-style toggles are offered; otherwise
	/// the call-style set is.
	/// </summary>
	protected override void UpdateReservation()
	{
		if(!IsEnabled(Child.Reservation) && !table.hasTurn)
		{
			if (table.roundMaxBet == table.self.bet)
			{
				EnableButtons (Reserve.CheckOrFold, Reserve.Check, Reserve.CallAny);
			}
			else
			{ 
				EnableButtons (Reserve.Call, Reserve.Fold, Reserve.CallAny);
			}
		}
	}
	
	/// <summary>
	/// A min of 0 just hides the panel and returns before any range or pot field changes, so the
	/// previous values stay.
	/// </summary>
	protected override void SetQuickBetting(long min)
	{
		if (min == 0)
		{
			_amountPanel.gameObject.SetActive(false);
			return;
		}
		if (!_amountPanel.gameObject.activeSelf)
		{
			_amountPanel.gameObject.SetActive(true);
		}
		// Example: totalPot 1000 and callMoney 200 give _potMoney 1200, _halfPot 600+200=800 and
		// _fullPot 1400. The half is taken through a float, so an odd pot rounds down: 1201*0.5
		// gives 600.
		_potMoney = table.totalPot + callMoney;
		_maxMoney = table.self.chip;
		_minMoney = min;
		// SetMoney needs _minMoney and _maxMoney already set, since it maps money onto the
		// slider's 0..1 range with them.
		SetMoney (min);

		_halfPot = (long)(_potMoney * 0.5f) + callMoney;
		_fullPot = _potMoney + callMoney;
		
		if (_minMoney == 0)
		{
			foreach (Quick btn in (Quick[])System.Enum.GetValues(typeof(Quick)))
			{
				_quickBets [(int)btn].interactable = false;
			}
		}
		else
		{
			_quickBets [0].interactable = _minMoney > 0;
			_quickBets [3].interactable = _maxMoney > 0;

			// With halfPot 800 and fullPot 1400, chips 700 disable both pot buttons, 1000 leave
			// only HalfPot on, and 2000 enable both.
			if (_maxMoney < _halfPot)
			{
				_quickBets [1].interactable = false;
				_quickBets [2].interactable = false;
			}
			else if (_maxMoney < _fullPot)
			{
				_quickBets [1].interactable = _fullPot > 0;
				_quickBets [2].interactable = false;
			}
			else
			{
				_quickBets [1].interactable = _halfPot > 0;
				_quickBets [2].interactable = _fullPot > 0;
			}
		}
	}

	public virtual void OnQuickMin ()
	{
		SetMoney (_minMoney);
	}
	
	public virtual void OnQuickHalfPot ()
	{
		SetMoney(_halfPot);
		Logger.Log("half pot : " + _halfPot);
	}

	public virtual void OnQuickBet3 ()
	{
		Logger.Log("OnQuickBet3 - is obsolete");
	}

	public virtual void OnQuickFullPot ()
	{
		SetMoney(_fullPot);
		Logger.Log("full pot : " + _fullPot);
	}
	
	public virtual void OnQuickAllIn ()
	{
		SetMoney(_maxMoney);
	}

	/// <summary>
	/// Sets the slider first and then lets OnMoneyChanged work out betMoney and raiseMoney from the
	/// slider, so the assignment below is overwritten. Example: min 200, max 1200, money 700 gives
	/// (500)/1000=0.5. When max equals min the divisor becomes Mathf.Epsilon.
	/// </summary>
	protected void SetMoney(long money)
	{
		DebugLog.Print("SetMoney -  slider : " + _sliderMoney + ", max : " + _maxMoney +  ",  min : " + _minMoney + ", money : " + money);
		_moneySlider.value = (money - _minMoney) / Mathf.Max(_maxMoney - _minMoney, Mathf.Epsilon);
		betMoney = raiseMoney = money;
		OnMoneyChanged();
	}
	
	/// <summary>
	/// Maps the slider's 0..1 value over the range above the minimum and adds the minimum back.
	/// Unity's overloaded test returns early while table is missing or destroyed.
	/// </summary>
	public override void OnMoneyChanged()
	{
		if (!table)
			return;

		long blind = table.bigBlind;
		long richMoney = AdjustMoney((long)((_maxMoney - _minMoney) * _moneySlider.value));
		// Only for a point strictly inside the range, the minimum's remainder against the big
		// blind is taken off. Example: min 300, blind 200 subtracts 100; if AdjustMoney returned
		// 400, the amount becomes 300+300=600. The ends of the range are left as they are, so
		// all-in stays exact.
		if (richMoney > 0 && richMoney < _maxMoney - _minMoney)
		{
			richMoney -= _minMoney % blind;
		}
		
		betMoney = raiseMoney = _minMoney + richMoney;

		AdjustPosition();
	}

	/// <summary>
	/// Sizes the label background to the slider text plus 16 px padding on each side, with 42 px as
	/// the least. Text 20 px wide gives 52; text 5 px wide gives 37, raised to 42.
	/// </summary>
	void AdjustPosition()
	{
		if(IsEnabled (Betting.Raise))
		{
			raiseMoney = raiseMoney;
		}
		else
		{
			betMoney = betMoney;
		}
		Rect3D size = Utility.CalcSize(_sliderText, _sliderText.text);
		float width = size.width + 16 * 2;
		if (width < 42)
		{
			width = 42;
		}
		_sliderTextBack.rectTransform.sizeDelta = new Vector2 (width, _sliderTextBack.rectTransform.sizeDelta.y);
	}

	/// <summary>
	/// Coroutine that waits 0.2 s and then clicks target, if it still exists and is interactable.
	/// </summary>
	IEnumerator _PollHoldedButton(Button target)
	{
		yield return new WaitForSeconds(.2f);
		if (target && target.interactable)
		{
			target.onClick.Invoke();
		}		
	}

	/// <summary>
	/// Steps _sliderMoney to the next multiple of the big blind and adds the small blind when this
	/// player's bet equals it. Example: 450 with blind 200 gives 450+200-50=600 before AdjustMoney.
	/// The result is capped at _maxMoney and then applied through SetMoney.
	/// </summary>
	protected virtual void OnBtnRaiseUp()
	{
		DebugLog.Print("OnBtnRaiseUp -  _sliderMoney : " + _sliderMoney + ",  _maxMoney : " + _maxMoney);
		long blind = table.bigBlind;
		if(selfBet == table.smallBlind)
		{
			_sliderMoney = AdjustMoney(_sliderMoney + blind - _sliderMoney % blind) + table.smallBlind;
		}
		else
		{
			_sliderMoney = AdjustMoney(_sliderMoney + blind - _sliderMoney % blind);
		}
		
		if (_sliderMoney > _maxMoney)
		{
			_sliderMoney = _maxMoney;
		}
		SetMoney(_sliderMoney);
	}

	protected virtual void OnBtnRaiseDown()
	{
		DebugLog.Print("OnBtnRaiseUp -  _sliderMoney : " + _sliderMoney + ",  _minMoney : " + _minMoney);
	}

	/// <summary>
	/// Makes the reservation toggles act as a radio group: every other toggle that is on and whose
	/// parent is active is switched off. The current toggle keeps whatever state the click gave it.
	/// </summary>
	void ToggleReservation(Reserve current)
	{
		foreach (Reserve key in (Reserve[])System.Enum.GetValues(typeof(Reserve)))
		{
			if (key == current)
				continue;
			Toggle button = _reserves[(int)key];

			if (button && button.transform.parent.gameObject.activeSelf
			    && button.isOn)
			{
				button.isOn = false;
			}
			// This logs only when a toggle is assigned to the slot.
			if (button)
				DebugLog.Print("Reservation, values = " + key + ", isOn = " + button.isOn);
		}
	}

	public void OnCallReserved()
	{
		ToggleReservation(Reserve.Call);
	}

	public void OnCallAnyReserved()
	{
		Logger.LogWarning("OnCallAnyReserved");
		ToggleReservation(Reserve.CallAny);
	}

	public void OnCheckReserved()
	{
		ToggleReservation(Reserve.Check);
	}
	
	/// <summary>
	/// Reads slot 2 after the exclusive toggle and takes a callMoney snapshot for CheckOrFold while
	/// it is on, or resets it to -1.
	/// </summary>
	public void OnCheckOrFoldReserved()
	{
		ToggleReservation(Reserve.CheckOrFold);
		if (_reserves[2].isOn)
		{
			markedCallMoney = callMoney;
		}
		else
		{
			markedCallMoney = -1;
		}
	}
	
	public void OnFoldReserved()
	{
		ToggleReservation(Reserve.Fold);
	}
	
	/// <summary>
	/// The three Handle overloads try the given controls in argument order and stop at the first
	/// one HandleButton accepts, so the first argument has priority. Each overload does nothing
	/// while its panel is disabled.
	/// </summary>
	protected void Handle(params Betting[] events)
	{
		if (IsEnabled (Child.Betting))
		{
			foreach (Betting btn in events)
			{
				if (HandleButton<Button>(_buttons [(int)btn]))
					break;
			}
		}
	}

	protected void Handle(params Reserve[] events)
	{
		if (IsEnabled (Child.Reservation))
		{
			foreach (Reserve btn in events)
			{
				if (HandleButton<Toggle>(_reserves [(int)btn]))
					break;
			}
		}
	}
	
	protected void Handle(params Quick[] events)
	{
		// Quick bets react to keys only while the amount panel is visible in the hierarchy, not
		// just active on its own object.
		if (_amountPanel.gameObject.activeInHierarchy)
		{
			foreach (Quick btn in events)
			{
				if (HandleButton<Button>(_quickBets [(int)btn]))
					break;
			}
		}
	}

	
	protected void ToggleBadugiCard(int i)
	{
	}
	
	/// <summary>
	/// Left and right arrows step the raise amount through OnBtnRaiseDown and OnBtnRaiseUp.
	/// </summary>
	public override void OnKeyDown(Event evt)
	{
		switch (evt.keyCode)
		{
			case KeyCode.LeftArrow:
			OnBtnRaiseDown();
			break;
			
			case KeyCode.RightArrow:
			OnBtnRaiseUp();
			break;
		}
	}
	
	/// <summary>
	/// These locals hide the screenWidth/screenHeight fields, so the layout always uses a 1280x360
	/// reference whatever the real screen is.
	/// </summary>
	public void LayoutBettingButtons()
	{
		float screenWidth = 1280f;
		float screenHeight = 360f;

		// Places the amount panel at (467, -20) and the more-raise button at (620, -232) in that
		// reference space.
		_amountPanel.transform.localPosition = new Vector3(screenWidth * .5f - 173, -screenHeight + 340, _amountPanel.transform.localPosition.z);
		_moreRaiseBtn.transform.localPosition = new Vector3(screenWidth * .5f - 20, -screenHeight + 128, _moreRaiseBtn.transform.localPosition.z);

		Text textCmp; 
		Transform tr;

		int height = 68;
		// Three columns of equal width: x starts at -640+115=-525, width 1280-130=1150 gives
		// buttonWidth about 383.3, and each step adds buttonWidth+5, giving about -525, -136.7 and
		// 251.7. All rows sit at y=-360+34=-326.
		float x = -screenWidth / 2 + 10 + 100 + 5;
		float width = screenWidth - 10 - 100 - 5 - 5 - 10;

		float buttonWidth = width / 3;
		Image bg;

		//Fold, ComeBack, Check, Call, Buyin, Raise, Bet, MoreChip
		Button btn;
		btn = GetButton(Betting.Fold);

		// Moves the icon by half of the button's change in width, so it keeps its place relative
		// to the resized edge. On later runs the width is already buttonWidth, xGap is 0, and the
		// shifts don't add up.
		float xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);
		// ComeBack shares Fold's column, and Call, BuyIn and Check share the second. The states
		// that show each pair are set elsewhere.
		btn = GetButton(Betting.ComeBack);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);

		x += buttonWidth + 5;
		btn = GetButton(Betting.Check);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight  + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);

		btn = GetButton(Betting.Call);
		Button callButton = btn;
		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		
		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);

		// The money label goes to the button's right edge, 8 px in, and 2 units closer in z than
		// the Call button. Raise and Bet reuse the Call button's z.
		tr = btn.transform.Find ("Money");
		if(tr != null)
		{
			textCmp = tr.GetComponent<Text>();
			if(textCmp != null)
			{
				(textCmp.GetComponent<RectTransform>() as RectTransform).localPosition = new Vector3(buttonWidth-8, 0, btn.transform.position.z - 2);
			}
		}
		
		btn = GetButton(Betting.BuyIn);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);

		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);

		
		// Raise, Bet and MoreChips share the third column.
		x += buttonWidth + 5;
		btn = GetButton(Betting.Raise);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);

		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);
		tr = btn.transform.Find ("Money");
		if(tr != null)
		{
			textCmp = tr.GetComponent<Text>();
			if(textCmp != null)
			{
				(textCmp.GetComponent<RectTransform>() as RectTransform).localPosition = new Vector3(buttonWidth-8, 0, callButton.transform.position.z - 2);
			}
		}
		
		btn = GetButton(Betting.Bet);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);

		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);
		tr = btn.transform.Find ("Money");
		if(tr != null)
		{
			textCmp = tr.GetComponent<Text>();
			if(textCmp != null)
			{
				(textCmp.GetComponent<RectTransform>() as RectTransform).localPosition = new Vector3(buttonWidth-8, 0, callButton.transform.position.z - 2);
			}
		}
		
		btn = GetButton(Betting.MoreChips);

		xGap = (btn.targetGraphic.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);

		bg = btn.transform.Find ("icon").GetComponent<Image> ();
		bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x + xGap, bg.transform.localPosition.y, bg.transform.localPosition.z);
	}

	/// <summary>
	/// Uses the same three-column grid as the betting row. Fold and CheckOrFold go in column one,
	/// Check and Call in column two, CallAny in column three. The Background image is resized and
	/// the toggle's graphic is moved by the xGap it produced.
	/// </summary>
	public void LayoutReservationButtons()
	{
		float screenWidth = 1280f;
		float screenHeight = 360f;

		int height = 68;
		float width = screenWidth - 10 - 100 - 5 - 5 - 10;
		
		float x = -screenWidth / 2 + 10 + 100 + 5;
		float buttonWidth = width / 3;

		Toggle btn;
		Image bg;

		//Fold, CheckOrFold, Check, Call, CallAny
		btn = GetButton(Reserve.Fold);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("Background").GetComponent<Image> ();

		float xGap = (bg.rectTransform.sizeDelta.x - buttonWidth)*.5f;

		bg.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		
		Image activeBg = btn.graphic as Image;
		activeBg.transform.localPosition = new Vector3 (activeBg.transform.localPosition.x + xGap, activeBg.transform.localPosition.y, activeBg.transform.localPosition.z);

		btn = GetButton(Reserve.CheckOrFold);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("Background").GetComponent<Image> ();
		xGap = (bg.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		bg.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		activeBg = btn.graphic as Image;
		activeBg.transform.localPosition = new Vector3 (activeBg.transform.localPosition.x + xGap, activeBg.transform.localPosition.y, activeBg.transform.localPosition.z);

		x += buttonWidth + 5;
		btn = GetButton(Reserve.Check);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("Background").GetComponent<Image> ();
		xGap = (bg.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		bg.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		activeBg = btn.graphic as Image;
		activeBg.transform.localPosition = new Vector3 (activeBg.transform.localPosition.x + xGap, activeBg.transform.localPosition.y, activeBg.transform.localPosition.z);

		btn = GetButton(Reserve.Call);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("Background").GetComponent<Image> ();
		xGap = (bg.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		bg.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		activeBg = btn.graphic as Image;
		activeBg.transform.localPosition = new Vector3 (activeBg.transform.localPosition.x + xGap, activeBg.transform.localPosition.y, activeBg.transform.localPosition.z);

		var tr = btn.transform.Find ("Money");
		if(tr != null)
		{
			var textCmp = tr.GetComponent<Text>();
			if(textCmp != null)
			{
				(textCmp.GetComponent<RectTransform>() as RectTransform).localPosition = new Vector3(buttonWidth-8, 0, btn.transform.position.z - 2);
			}
		}

		x += buttonWidth + 5;
		btn = GetButton(Reserve.CallAny);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		bg = btn.transform.Find ("Background").GetComponent<Image> ();
		xGap = (bg.rectTransform.sizeDelta.x - buttonWidth)*.5f;
		bg.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		activeBg = btn.graphic as Image;
		activeBg.transform.localPosition = new Vector3 (activeBg.transform.localPosition.x + xGap, activeBg.transform.localPosition.y, activeBg.transform.localPosition.z);
	}

	/// <summary>
	/// Puts the Win/Lose preset pairs in the same three columns and sizes only their target
	/// graphics, so no icon needs moving.
	/// </summary>
	public void LayoutPresetButtons()
	{
		float screenWidth = 1280f;
		float screenHeight = 360f;
		int height = 68;
		
		float x = -screenWidth / 2 + 10 + 100 + 5;
		float width = screenWidth - 10 - 100 - 5 - 5 - 10;
		float buttonWidth = width / 3;

		Button btn;
		//Win01, Lose01, Win02, Lose02, Win03, Lose03
		btn = GetButton(Preset.Win01);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		btn = GetButton(Preset.Lose01);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		x += buttonWidth + 5;
		btn = GetButton(Preset.Win02);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		btn = GetButton(Preset.Lose02);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		x += buttonWidth + 5;
		btn = GetButton(Preset.Win03);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
		btn = GetButton(Preset.Lose03);
		btn.targetGraphic.rectTransform.sizeDelta = new Vector2(buttonWidth, height);
		btn.transform.localPosition = new Vector3(x, -screenHeight + height * .5f, btn.transform.localPosition.z);
	}

	/// <summary>
	/// Lays out only when Screen size differs from the stored size. BroadcastMessage then tells
	/// child components through OnLayoutChange, and having no receiver is not an error.
	/// </summary>
	public void LayoutButtons()
	{
		if (Screen.width == screenWidth && Screen.height == screenHeight)
			return;
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		LayoutBettingButtons();
		LayoutReservationButtons();
		LayoutPresetButtons();
		BroadcastMessage("OnLayoutChange", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Opens the amount panel that UpdateBettingButtons keeps closed behind this button.
	/// </summary>
	public void OnClickMoreRaise()
	{
		_amountPanel.gameObject.SetActive(true);
		_moreRaiseBtn.gameObject.SetActive(false);
	}

	public override void OnKeyUp(Event evt)
	{
		switch (evt.keyCode)
		{
		case KeyCode.Q:
			// Raise is tried before Bet; only one of them is normally enabled, and HandleButton
			// picks the one that accepts.
			Handle(Betting.Raise, Betting.Bet);
			break;
				
		case KeyCode.W:
			Handle(Reserve.Call, Reserve.Check);
			break;
				
		case KeyCode.E:
			Handle(Betting.Fold);
			break;
				
		case KeyCode.R:
			Handle(Reserve.CheckOrFold, Reserve.Fold);
			break;
				
		case KeyCode.C:
			Handle(Reserve.CallAny);
			break;
				
		case KeyCode.I:
			Handle(Betting.StandPat);
			Handle(Reserve.StandPat);
			break;
					
		case KeyCode.U:
			Handle(Betting.Discard);
			Handle(Reserve.Discard);
			break;
				
		case KeyCode.A:
			Handle(Quick.Min);
			break;
				
		case KeyCode.S:
			Handle(Quick.HalfPot);
			break;
				
		case KeyCode.D:
			Handle(Quick.FullPot);
			break;
				
		case KeyCode.F:
			Handle(Quick.AllIn);
			break;
		
		case KeyCode.Alpha7:
			ToggleBadugiCard(0);
			break;
		
		case KeyCode.Alpha8:
			ToggleBadugiCard(1);
			break;
		
		case KeyCode.Alpha9:
			ToggleBadugiCard(2);
			break;
		
		case KeyCode.Alpha0:
			ToggleBadugiCard(3);
			break;
		}
	}
}
