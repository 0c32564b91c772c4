/*
 * Drives the carat wheel game. OnSpin sends a run request, and DoSpin turns the outer and inner
 * wheels to the given indices. OnSpinCompleted is called by the outer wheel when it stops: it
 * restores the button and common UI, counts chips and later returns to idle. The last indices are
 * kept so each spin starts where the previous one ended. While idle, a light steps around the
 * wheel on a repeating timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredLong = CodeStage.AntiCheat.ObscuredTypes.ObscuredLong;
using XDR;

public class CaratGameWheel : MonoBehaviour
{
    protected long _biggestWinChip;
    protected long _winChip;
    protected long _credit;
    [SerializeField] private Button _startGameBtn;
    [SerializeField] private Image _idleLight;
    [SerializeField] private Animation _luckyTextBGAnimation;
    [SerializeField] private Animation _wheelTextAnimation;
    [SerializeField] private Animation _neonsignAnimationWait;
    [SerializeField] protected Wheel _outerWheel;
    [SerializeField] protected Wheel _innerWheel;
    [SerializeField] protected WheelAmount _prefabAmount;
    [SerializeField] protected CaratGameCommonUI _commonUI;

    protected const float D360 = 360f;
    protected int _innerCurrentIndex = 0;
    protected int _outCurrentIndex = 0;

    protected List< WheelAmount > _amountList = new List<WheelAmount>();

    [SerializeField] protected int _innerWheelCount = 16;
    [SerializeField] protected int _outerWheelCount = 8;
    [SerializeField] protected int _defaultSpinCnt = 2;

    string[] _luckyTextBGClipName = { "LUCKY_TEXT_BG_WAITING", "LUCKY_TEXT_BG_SPIN" };
    string[] _wheelTextClipName = { "LuckyWheel_Wheel_Text_Waiting", "LuckyWheel_Wheel_Text_Spin" };

    protected float _innerWheelPerAngle {
        get {
            return D360 / _innerWheelCount;
        }
    }

    protected float _outerWheelPerAngle {
        get {
            return D360 / _outerWheelCount;
        }
    }


    protected float _currentAngle = 360f;
    /// <summary>
    /// Setting a value at or below 0 adds one turn, so -22.5 is stored as 337.5.
    /// </summary>
    protected float currentAngle {
        get {
            return _currentAngle;
        }
        set {
            _currentAngle = value;
            if (_currentAngle <= 0) {
                _currentAngle += D360;
            }
        }
    }

    public List<Color> _idleColors = new List<Color>();

    void Awake() {
        CreateAmount();
    }

    void Start() {
        ChangeWheelSprite(0);
    }

    /// <summary>
    /// Builds one amount label per inner segment, each rotated back by its index. With 16 segments
    /// the step is 22.5 degrees, so label 1 sits at 337.5.
    /// </summary>
    protected void CreateAmount() {
        for (int i = 0; i < _innerWheelCount; ++i) {

            var amount = Instantiate<WheelAmount>(_prefabAmount);
            amount.SetColor(i);

            amount.transform.SetParent(_innerWheel._pivot.transform);
            amount.transform.localPosition = Vector3.zero;
            amount.transform.localRotation = Quaternion.Euler(0f, 0f, D360 - ( i * _innerWheelPerAngle ));

            amount.SetAmount(10000 + i);
            _amountList.Add(amount); ;

        }
    }

    private void PlaySpinAnimations()
    {
        if (!_wheelTextAnimation.IsPlaying(_wheelTextClipName[1]))
        {
            _wheelTextAnimation.Play(_wheelTextClipName[1]);
        }

        if (!_luckyTextBGAnimation.IsPlaying(_luckyTextBGClipName[1]))
        {
            _luckyTextBGAnimation.Play(_luckyTextBGClipName[1]);
        }
    }


    /// <summary>
    /// Nothing is sent while either wheel is still turning. DoSpin makes the button interactable
    /// again, then hides it until the spin ends.
    /// </summary>
    protected void OnSpin() {

        DebugLog.Warning("OnSpin");
        _startGameBtn.interactable = false;
        
        if (_innerWheel.spinning || _outerWheel.spinning) {
            return;
        }

        XXP_CASINO_RunCaratGame_C2L_1 msg = new XXP_CASINO_RunCaratGame_C2L_1();
        msg.gameNo = 10;

        NetController.Instance.Send(msg);
        
        Speaker.instance.Play(SoundTag.btn_caratgame_start);

    }

    /// <summary>
    /// Target angles add _defaultSpinCnt full turns, added for the inner wheel and subtracted for
    /// the outer. With index 3 of 16 and 2 turns, the inner target is 67.5+720=787.5; with index 5
    /// of 8, the outer target is 225-720=-495.
    /// </summary>
    public void DoSpin( int outIndex, int inIndex ) {
        _startGameBtn.interactable = true;
        _startGameBtn.gameObject.SetActive(false);
        StopIdle();
        StopWinLight();

        ChangeWheelSprite(0);
        PlaySpinAnimations();
        _commonUI.SetDisableUI();

        float inAngle = inIndex * _innerWheelPerAngle + D360 * _defaultSpinCnt ;
        float outAngle = outIndex * _outerWheelPerAngle - D360 * _defaultSpinCnt;

        if (!Speaker.instance.isPlaying(SoundTag.fx_caratgame_wheel_spin)) {
            Speaker.instance.PlayLoop(SoundTag.fx_caratgame_wheel_spin);
        }

        // Only the outer wheel reports completion, so OnSpinCompleted runs once per spin. Start
        // angles come from the previous indices, which are updated only after both spins begin.
        _outerWheel.Spin(_outCurrentIndex * _outerWheelPerAngle, outAngle, OnSpinCompleted);
        _innerWheel.Spin(_innerCurrentIndex * _innerWheelPerAngle, inAngle);
        
        _innerCurrentIndex = inIndex;
        _outCurrentIndex = outIndex;
    }
    
    protected void OnSpinCompleted() {
        Speaker.instance.StopLoop(SoundTag.fx_caratgame_wheel_spin);
        Speaker.instance.Play(SoundTag.fx_caratgame_wheel_stop);

        _startGameBtn.gameObject.SetActive(true);
        StopSpinAnimations();
        PlayWinLight();
        ChangeWheelSprite(1);

        _commonUI.SetEnableUI();

        // A win equal to _biggestWinChip counts as the big win and opens the share popup with game
        // type 0.
        if (_winChip == _biggestWinChip) {
            DebugLog.Print("Wheel : BigWin Popup");
            var popup = (CaratGameShareRewardPopup)PopupManager.instance.OpenPopup(PopupType.CaratGameShareRewardPopup);
            if (popup)
            {
                popup.SetRewardText(_biggestWinChip, 0);
            }

        }

        // After the chip count, the start button is enabled only if carats cover _credit.
        _commonUI.CountChips(GlobalData.Chips / 100, () => {

            if (GlobalData.Carats >= _credit) {
                _startGameBtn.interactable = true;
            } else {
                _startGameBtn.interactable = false;
            }
        });

        this.Invoke(OnIdle, 3f);
    }

    void PlayWinLight() {
    }

    void StopWinLight() {
    }

    void ChangeWheelSprite(int spriteIndex)
    {
    }

    private void StopSpinAnimations()
    {
        _wheelTextAnimation.Stop();
        _luckyTextBGAnimation.Stop();
        _luckyTextBGAnimation.Play(_luckyTextBGClipName[0]);
    }

    /// <summary>
    /// IsInvoking() with no argument is true while any Invoke is pending on this behaviour, so the
    /// repeating Idle starts only when none is.
    /// </summary>
    private void OnIdle() {

        if (!IsInvoking()) {
            _idleLight.gameObject.SetActive(true);
            this.InvokeRepeating(Idle, 0.6f, 0.6f);
        }
        
        StopWinLight();
        
        ChangeWheelSprite(0);
        
        _neonsignAnimationWait.Play();
        _wheelTextAnimation.Play(_wheelTextClipName[0]);
    }

    private void StopIdle() {
        _idleLight.gameObject.SetActive(false);
        _neonsignAnimationWait.Stop();
        _wheelTextAnimation.Stop();

        // CancelInvoke() cancels every pending Invoke on this behaviour, including the repeating
        // Idle.
        if (IsInvoking()) {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Steps the light back one inner segment per call and picks its color from the angle. From 360
    /// the first call gives 337.5, and 337.5/22.5 is 15, so with 4 colors the index is 15%4=3. It
    /// writes the field directly, so the currentAngle wrap does not apply.
    /// </summary>
    private void Idle() {
        _currentAngle -= D360 / _innerWheelCount;
        if (_idleColors.Count > 0) {
            int index = (int)(Mathf.Abs(_currentAngle) / (D360 / _innerWheelCount)) % _idleColors.Count;
            _idleLight.color = _idleColors[index];
        }
        _idleLight.transform.localRotation = Quaternion.Euler(0f, 0f, _currentAngle);
    }

    /// <summary>
    /// Zeroing the indices makes the next spin start from angle 0 on both wheels.
    /// </summary>
    protected void Reset() {
        _innerCurrentIndex = 0;
        _outCurrentIndex = 0;
        _innerWheel.Reset();
        _outerWheel.Reset();
    }
}
