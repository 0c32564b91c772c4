/*
 * Runs a wheel mini-game that costs carats. Awake binds the inner wheel's amount slots, and
 * SetCaratGameInfo fills them from the server table, resets both wheels and starts the idle light.
 * OnSpin checks credit and sends the run request. The reply reaches RunCaratGame, which finds the
 * slot matching the won chips and calls DoSpin. The outer wheel's finish calls OnSpinCompleted,
 * which shows the win and schedules OnIdle after three seconds. _innerCurrentIndex and
 * _outCurrentIndex carry each landing into the next spin, and the neon coroutine and the Invoke
 * timers are stopped as a group by StopAllCoroutines and CancelInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

using UnityEngine;
using XDR;

public class CaratWheelController : CaratGameController
{
	[SerializeField]
	private Image _idleLight;
	[SerializeField]
	private Image _winLight;
	[SerializeField]
	private Animation _luckyTextBGAnimation;
	[SerializeField]
	private Animation _wheelTextAnimation;
	[SerializeField]
	private Animation _neonsignAnimationWait;
	[SerializeField]
	private Image _neonsignAnimationSpin;
	[SerializeField]
	private SpriteSetter _neonSpriteSetter;
	/// <summary>
	/// Seconds each neon sprite stays before NeonAnimation moves to the next.
	/// </summary>
	public float _neonTime;
	[SerializeField]
	private Image _spinningBtnImg;
	[SerializeField]
	protected Wheel _outerWheel;
	[SerializeField]
	protected Wheel _innerWheel;
	[SerializeField]
	protected WheelAmount _prefabAmount;
	/// <summary>
	/// Filled by CreateAmount in child order, so list index i is inner slot i; DoSpin's inner index
	/// and RunCaratGame's search both rely on that.
	/// </summary>
	protected List<WheelAmount> _amountList = new List<WheelAmount>();
	[SerializeField]
	protected int _innerWheelCount = 16;
	[SerializeField]
	protected int _outerWheelCount = 8;
	[SerializeField]
	protected int _defaultSpinCnt = 2;
	protected const float D360 = 360f;
	private string[] _luckyTextBGClipName = new string[]
	{
		"LUCKY_TEXT_BG_WAITING",
		"LUCKY_TEXT_BG_SPIN"
	};
	private string[] _wheelTextClipName = new string[]
	{
		"LuckyWheel_Wheel_Text_Waiting",
		"LuckyWheel_Wheel_Text_Spin"
	};
	public Transform _amountListText;
	protected int _innerCurrentIndex;
	protected int _outCurrentIndex;
	protected float _currentAngle = 360f;
	public Image[] _wheelSprites;
	public Sprite[] _wheelImage;
	public List<Color> _idleColors = new List<Color>();
	/// <summary>
	/// Degrees per inner slot: with the default 16 slots, 360 / 16 = 22.5.
	/// </summary>
	protected float _innerWheelPerAngle
	{
		get
		{
			return 360f / (float)this._innerWheelCount;
		}
	}
	protected float _outerWheelPerAngle
	{
		get
		{
			return 360f / (float)this._outerWheelCount;
		}
	}
	/// <summary>
	/// The setter adds 360 once when the value is zero or below, so -22.5 becomes 337.5; Idle
	/// writes the field directly and skips this.
	/// </summary>
	protected float currentAngle
	{
		get
		{
			return this._currentAngle;
		}
		set
		{
			this._currentAngle = value;
			if (this._currentAngle <= 0f)
			{
				this._currentAngle += 360f;
			}
		}
	}
	private void Awake()
	{
		this.CreateAmount();
	}
	private void Start()
	{
		this._spinningBtnImg.enabled = false;
		this.ChangeWheelSprite(0);
	}
	public override void Init()
	{
		base.Init();
	}
	/// <summary>
	/// Uses the first _innerWheelCount existing children of _amountListText, so that transform
	/// needs at least that many children or GetChild throws. Each child is rotated back by its slot
	/// angle, so slot 1 gets 360 - 22.5 = 337.5 degrees, and holds 10000 + i until SetCaratGameInfo
	/// writes the server amounts.
	/// </summary>
	protected void CreateAmount()
	{
		for (int i = 0; i < this._innerWheelCount; i++)
		{
			WheelAmount component = this._amountListText.GetChild(i).GetComponent<WheelAmount>();
			component.SetColor(i);
			component.transform.SetParent(this._amountListText.transform);
			component.transform.localPosition = Vector3.zero;
			component.transform.localRotation = Quaternion.Euler(0f, 0f, 360f - (float)i * this._innerWheelPerAngle);
			component.SetAmount(10000 + i);
			this._amountList.Add(component);
		}
	}
	private void PlaySpinAnimations()
	{
		if (!this._wheelTextAnimation.IsPlaying(this._wheelTextClipName[1]))
		{
			this._wheelTextAnimation.Play(this._wheelTextClipName[1]);
		}
		if (!this._luckyTextBGAnimation.IsPlaying(this._luckyTextBGClipName[1]))
		{
			this._luckyTextBGAnimation.Play(this._luckyTextBGClipName[1]);
		}
		base.StartCoroutine(this.NeonAnimation());
	}
	/// <summary>
	/// Steps through the neon sprites and wraps to 0 after the last, with no end condition; it
	/// stops only when ChangeWheelSprite calls StopAllCoroutines.
	/// </summary>
	private IEnumerator NeonAnimation()
	{
		SpriteSetter ss = null;
		ss = this._neonSpriteSetter;
		int index = -1;
		while (true)
		{
			index++;
			if (ss.GetSpritesLength() <= index)
			{
				index = 0;
			}
			ss.Set(index);
			yield return new WaitForSeconds(this._neonTime);
		}
	}
	public void OnSpin()
	{
		DebugLog.Warning("OnSpin");
		// With too few carats only an error popup opens and no request is sent.
		if (!base.HasEnoughCredit(this.carat))
		{
			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("POP_SENDCARAT_FAIL"), 0, null);
			return;
		}
		// If a wheel is still turning the request is dropped and the button restored; otherwise it
		// stays disabled until DoSpin, which the server reply triggers through RunCaratGame.
		this._startGameBtn.interactable = false;
		if (this._innerWheel.spinning || this._outerWheel.spinning)
		{
			this._startGameBtn.interactable = true;
			return;
		}
		XXP_CASINO_RunCaratGame_C2L_1 xXP_CASINO_RunCaratGame_C2L_ = new XXP_CASINO_RunCaratGame_C2L_1();
		xXP_CASINO_RunCaratGame_C2L_.gameNo = this._gameType;
		NetController.Instance.Send(xXP_CASINO_RunCaratGame_C2L_);
		this.PlayStartSound();
	}
	public void DoSpin(int outIndex, int inIndex)
	{
		this._startGameBtn.interactable = true;
		this._spinningBtnImg.enabled = true;
		this.StopIdle();
		this.StopWinLight();
		// ChangeWheelSprite stops every coroutine, so it must run before PlaySpinAnimations starts
		// the neon coroutine.
		this.ChangeWheelSprite(0);
		this.PlaySpinAnimations();
		this._commonUI.SetDisableUI();
		// Targets add _defaultSpinCnt full turns in opposite directions: with the default of 2,
		// inner index 5 gives 5 * 22.5 + 720 = 832.5, and outer index 0 gives 0 - 720 = -720.
		float destAngle = (float)inIndex * this._innerWheelPerAngle + D360 * (float)this._defaultSpinCnt;
		float destAngle2 = (float)outIndex * this._outerWheelPerAngle - D360 * (float)this._defaultSpinCnt;
		Speaker.instance.Play(SoundTag.fx_caratgame_wheel_spin);
		// Only the outer wheel gets the completion callback. Start angles come from the previous
		// landing indices, which are overwritten only after both Spin calls.
		this._outerWheel.Spin((float)this._outCurrentIndex * this._outerWheelPerAngle, destAngle2, new System.Action(this.OnSpinCompleted));
		this._innerWheel.Spin((float)this._innerCurrentIndex * this._innerWheelPerAngle, destAngle);
		this._innerCurrentIndex = inIndex;
		this._outCurrentIndex = outIndex;
	}
	protected void OnSpinCompleted()
	{
		Speaker.instance.Play(SoundTag.fx_caratgame_wheel_stop);
		this._spinningBtnImg.enabled = false;
		this.StopSpinAnimations();
		this.PlayWinLight();
		this.ChangeWheelSprite(1);
		this._commonUI.SetEnableUI();
		// The big-win popup opens only when this win equals the game's largest prize.
		if (this._winChip == this._biggestWinChip)
		{
			DebugLog.Print("Wheel : BigWin Popup");
			CaratGameShareRewardPopup caratGameShareRewardPopup = (CaratGameShareRewardPopup)PopupManager.instance.OpenPopup(PopupType.CaratGameShareRewardPopup);
			if (caratGameShareRewardPopup)
			{
				caratGameShareRewardPopup.SetRewardText(this._biggestWinChip, 0);
			}
		}
		this._commonUI.CountChips(this.chip / 100L, delegate
		{
		});
		// Idle effects resume three seconds after the wheels stop.
		this.Invoke(new Extensions.Method(this.OnIdle), 3f);
	}
	private void PlayWinLight()
	{
		this._winLight.gameObject.SetActive(true);
		this._winLight.GetComponent<Animation>().Play();
	}
	private void StopWinLight()
	{
		this._winLight.gameObject.SetActive(false);
		this._winLight.GetComponent<Animation>().Stop();
	}
	private void ChangeWheelSprite(int spriteIndex)
	{
		Image[] wheelSprites = this._wheelSprites;
		for (int i = 0; i < wheelSprites.Length; i++)
		{
			Image image = wheelSprites[i];
			image.sprite = this._wheelImage[spriteIndex];
		}
		base.StopAllCoroutines();
		this._neonSpriteSetter.Set(0);
	}
	private void StopSpinAnimations()
	{
		this._wheelTextAnimation.Stop();
		this._luckyTextBGAnimation.Stop();
		this._luckyTextBGAnimation.Play(this._luckyTextBGClipName[0]);
	}
	private void OnIdle()
	{
		// The guard keeps a second repeating Idle from stacking; the light then advances every 0.6
		// seconds.
		if (!base.IsInvoking())
		{
			this._idleLight.enabled = true;
			this.InvokeRepeating(new Extensions.Method(this.Idle), 0.6f, 0.6f);
		}
		this.StopWinLight();
		this.ChangeWheelSprite(0);
		this._neonsignAnimationWait.Play();
		this._wheelTextAnimation.Play(this._wheelTextClipName[0]);
	}
	private void StopIdle()
	{
		this._idleLight.enabled = false;
		this._neonsignAnimationWait.Stop();
		this._wheelTextAnimation.Stop();
		// CancelInvoke with no arguments clears every Invoke pending on this behaviour, ending the
		// repeating Idle.
		if (base.IsInvoking())
		{
			base.CancelInvoke();
		}
	}
	private void Idle()
	{
		this._currentAngle -= 360f / (float)this._innerWheelCount;
		if (this._idleColors.Count > 0)
		{
			// The colour follows how many slots the angle lies from zero: one tick from 360 gives
			// 337.5, 337.5 / 22.5 = 15, and with four colours 15 % 4 = 3. Abs keeps the index
			// valid once the angle goes negative.
			int index = (int)(Mathf.Abs(this._currentAngle) / (360f / (float)this._innerWheelCount)) % this._idleColors.Count;
			this._idleLight.color = this._idleColors[index];
		}
		this._idleLight.transform.localRotation = Quaternion.Euler(0f, 0f, this._currentAngle);
	}
	public override void RunCaratGame(XXP_CASINO_RunCaratGame_L2C_1 message)
	{
		base.RunCaratGame(message);
		// Shows the carats left after this play's cost.
		this._commonUI.SetCarat(this.carat - this._credit);
		XXP_CASINO_RunCaratGame_L2C_1 xXP_CASINO_RunCaratGame_L2C_ = message;
		int i;
		// Looks for the slot whose amount equals the won chips / 100. If none matches, i ends at
		// the list count, which DoSpin turns into one more whole turn and so the slot-0 position.
		for (i = 0; i < this._amountList.Count; i++)
		{
			if (this._amountList[i].GetAmount() == xXP_CASINO_RunCaratGame_L2C_.chip / 100L)
			{
				break;
			}
		}
		// The outer wheel always lands on index 0.
		this.DoSpin(0, i);
		ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_WIN_CARATGAME_WHEEL", ToastAnalyticsController.MoneyType.CHIP, Convert.ToDouble(xXP_CASINO_RunCaratGame_L2C_.chip / 100L));
		ToastAnalyticsController.TraceMoneyConsumption("CARATUSE_PLAY_CARATGAME_WHEEL", ToastAnalyticsController.MoneyType.CARAT, Convert.ToDouble(this._credit));
	}
	public override void SetCaratGameInfo(XXP_CASINO_GetCaratGame_L2C_1 msg)
	{
		base.SetCaratGameInfo(msg);
		// A count mismatch is only logged; the loop below still runs over the server table's
		// count.
		if (msg.chipTable.Count != this._amountList.Count)
		{
			DebugLog.Error("ERROR:CHECK LIST COUNT");
		}
		for (int i = 0; i < msg.chipTable.Count; i++)
		{
			this._amountList[i].SetAmount(msg.chipTable[i] / 100L);
		}
		// Zeroes the stored indices and both wheels, so the next DoSpin starts from slot 0.
		this.Reset();
		this.SetGameCredit(msg.credit);
		this.OnIdle();
		this.StopWinLight();
	}
	protected override void SetGameCredit(long c)
	{
		this._credit = c;
		// The label shows the credit multiplied by 100.
		this._creditLabel.text = " " + Utility.MoneyToString(c * 100L, true, new M2S_OPT[0]);
	}
	protected void Reset()
	{
		this._innerCurrentIndex = 0;
		this._outCurrentIndex = 0;
		this._innerWheel.Reset();
		this._outerWheel.Reset();
	}
}
