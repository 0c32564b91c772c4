/*
 * Animates money as chips flying from this object's transform to a target MoneyReceiver, using
 * DOTween moves. ShootMoney breaks an amount into power-of-ten chips of 100 and up and fires one
 * chip per timer tick. ShootMoneyInReceiver instead pops chips already held by _srcReceiver and
 * flies those. Each landed chip calls the receiver's CallBackReceiveOneChip, and
 * totalShootChipCount tells the receiver how many chips to expect. Stop cancels the repeating
 * timers, fires onShootEndHandler and then drops both handlers, and Clear resets all state when
 * the shooter is disabled.
 */
using UnityEngine;
using DG;
using System;

using DG.Tweening;

public class MoneyShooter : MonoBehaviour {
    public ObjectPool _chipPool;

    public ulong _ownerSno = 0;

    /// <summary>
    /// Source of chips for ShootMoneyInReceiver. Clear deactivates it and drops the reference, and
    /// the receiver's OnDisable then empties its grid.
    /// </summary>
    public MoneyReceiver _srcReceiver;
    public object param = null;
    public delegate void OnShootEnd(MoneyShooter moneyShooter) ;
    public delegate void OnShootOneChip(ChipSetter c) ;
    public OnShootOneChip onShootOneChipHandler = null;
    public OnShootEnd onShootEndHandler = null;
    public int totalShootChipCount = 0;
    public string _id;
    /// <summary>
    /// Flight time in seconds. Any negative value picks a random 0.4–0.6 s per chip instead.
    /// </summary>
    public float _time = -1;

    public delegate void OnComplete(ChipSetter c) ;
    public OnComplete _onComplete = null;

    public void CallBackShootEnd() {
        if (onShootEndHandler != null)
            onShootEndHandler (this);

        // Handlers are cleared after firing, so a second Stop in the same run reports nothing.
        onShootEndHandler = null;
        onShootOneChipHandler = null;
    }

    public MoneyReceiver targetReceiver
    {
        get { return _targetReceiver; }
        set 
        {
            // Also caches the receiver's transform as the flight end point. The Test methods set
            // _tEnd directly.
            _targetReceiver = value;
            if (value != null)
                _tEnd = _targetReceiver.transform;
            else 
                _tEnd = null;
        }
    }

    /// <summary>
    /// Money not yet shot. For ShootMoney it drops by each chip's value, and for receiver shooting
    /// it holds the value of the chip that flies next.
    /// </summary>
    public long _remainMoney = 0;
    /// <summary>
    /// Number of digits in _remainMoney/100, fixed when money is added. It bounds the digit scan in
    /// ShootRemainMoneyTimer.
    /// </summary>
    int _remainMoneyDigitCount = 0;
    MoneyReceiver _targetReceiver;

    Transform _tStart;
    Transform _tEnd;

    /// <summary>
    /// Next chip to fly when shooting from a receiver. It is popped one tick ahead so that
    /// _remainMoney can carry its value.
    /// </summary>
    ChipSetter popChip = null;

	void Awake () 
    {
        _tStart = this.transform;
        UnityEngine.Random.InitState(678);

        onShootEndHandler = null;
        onShootOneChipHandler = null;
	}

    void OnDisable() 
    {
        Clear();
    }

    public void TestShoot() {
        _tEnd = _targetReceiver.transform;
        ShootMoney((long)UnityEngine.Random.Range(100f, 10000000000000f), "TestShoot");
    }
    public void TestShootInReceiver() {
        _tEnd = _targetReceiver.transform;
        ShootMoneyInReceiver();
    }

    public void Clear() {
        // Cancels every Invoke on this component, both the amount timer and the receiver timer.
        this.CancelInvoke();
        totalShootChipCount = 0;
        _remainMoney = 0;
        _remainMoneyDigitCount = 0;

        if (_srcReceiver != null) {
            _srcReceiver.gameObject.SetActive(false);
            _srcReceiver = null;
        }

        _id = null;
        _time = -1;

        _remainMoney = 0;
        _onComplete = null;
        param = null;

        onShootEndHandler = null;
        onShootOneChipHandler = null;

        _ownerSno = 0;
    }

    public void Stop() {
        this.CancelInvoke();
        CallBackShootEnd();
    }

    void ShootRemainMoney(long money) {
        // Adds to any amount still being shot, so repeated calls merge into one running timer.
        // Amounts under 100 don't start it.
        _remainMoney += money;
        _remainMoneyDigitCount = (_remainMoney /100).ToString().Length;

        if (_remainMoney >= 100 && IsInvoking("ShootRemainMoneyTimer") == false) {
            // First tick after 1/120 s, then 25 chips per second.
            InvokeRepeating("ShootRemainMoneyTimer", 1.0f/120, 1.0f/25);
        }
    }

    void ShootRemainMoneyTimer() {
        if (_remainMoney < 100) {
            Stop();
            return;
        }

        // Works in units of 100. Example: 30,500 gives tmpRemain 305, and 305 % 10 is 5, so a 100
        // chip is shot and 30,400 remains. After five such ticks, 300 % 10 and 300 % 100 are 0 but
        // 300 % 1000 is not, so a 10,000 chip is shot. Smaller denominations therefore go first,
        // one per tick, and any part under 100 is never shot.
        long tmpRemain = (_remainMoney/100);
        long digitValue;
        for (int digitIndex = 0 ; digitIndex < _remainMoneyDigitCount ; ++ digitIndex) {
            digitValue = tmpRemain % (long)Math.Pow(10, (digitIndex+1));
            if (digitValue != 0) {
                digitValue = (long)Math.Pow(10, digitIndex);
                _remainMoney -= digitValue *100;
                ShootOneChip(digitValue*100);
                break;
            }
        }
        // Stops on the same tick that the last chip leaves, instead of waiting for an extra tick.
        if (_remainMoney < 100) {
            Stop();
            return;
        }
    }

    // receiver 로 부터 머니 쏘기
    void ShootReceiverMoney() {
        // A pending chip while the timer runs means a shoot is already in progress, so a repeat
        // call does nothing.
        if (popChip != null && IsInvoking("ShootReceiverMoneyTimer"))
            return;
        popChip = _srcReceiver.PopChip();
        if (popChip == null) {
            Stop();
            return;
        }
        _remainMoney = popChip.value;

        if (IsInvoking("ShootReceiverMoneyTimer") == false) {
            InvokeRepeating("ShootReceiverMoneyTimer", 1.0f/120, 1.0f/25);
        }
    }

    void ShootReceiverMoneyTimer() {
        if (popChip == null) {
            _remainMoney = 0;
            Stop();
            return;
        }
        // Shoots the chip popped on the last tick and pops the following one. When that pop
        // returns null, the next tick ends the run.
        ChipSetter prevChip = popChip;
        popChip = _srcReceiver.PopChip();
        if (popChip == null) {
            _remainMoney = 0;
        } else {
            _remainMoney = popChip.value;
        }
        ShootOneChip(prevChip);
    }

    void ShootOneChip(long money) {
        GameObject go = _chipPool.GetPooledObject();
        go.SetActive(true);

        ChipSetter chipSetter = go.GetComponent<ChipSetter>();

        chipSetter.SetChip(money);
        chipSetter.param = param;
        chipSetter._shooter = this;
        chipSetter._receiver = targetReceiver;

        go.transform.position = _tStart.position;
        Utility.LocalZTo0(go.transform);

        // 쏠때 마다 위치를 조금씩 랜덤하게 변경한다.
        var randomV = (Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.forward)* Vector3.up * UnityEngine.Random.Range(-25f, 25f));
        Tweener t = null;

        // Range(_time, _time) always yields _time, so a non-negative _time gives every chip the
        // same duration.
        if (_time < 0) {
            t = go.transform.DOMove(_tEnd.position+ randomV, UnityEngine.Random.Range(0.4f, 0.6f));
        } else {
            t = go.transform.DOMove(_tEnd.position+ randomV, UnityEngine.Random.Range(_time, _time));
        }

        if (onShootOneChipHandler != null)
            onShootOneChipHandler(chipSetter);

        t.SetEase(Ease.OutSine);
        if (!String.IsNullOrEmpty(_id))
            t.SetId(_id);
        else 
            t.SetId(null);

        if (chipSetter._particle != null) {
            chipSetter._particle.SetActive(false);
            chipSetter._particle = null;
        }

        BaccaratTable.Instance.PlayChipSound();

        totalShootChipCount ++;
        // The receiver and completion callback are captured now, so retargeting or Clear during
        // the flight doesn't redirect chips already in the air.
        var captured = _targetReceiver;
        var capturedComplete = this._onComplete;
        t.OnComplete(() => {
            {
                if (capturedComplete != null)
                    capturedComplete(chipSetter);
                t.SetId(null);
                t.Kill();
                
                // The receiver counts the chip and runs its handler, which may deactivate the
                // receiver once it matches totalShootChipCount.
                captured.CallBackReceiveOneChip(chipSetter);

                return; } });
    }

    /// <summary>
    /// Flies an existing chip, such as one popped from _srcReceiver, straight to the target with no
    /// random offset. Otherwise it follows the same steps as the pooled version.
    /// </summary>
    void ShootOneChip(ChipSetter chipSetter) {

        chipSetter.param = param;
        chipSetter._shooter = this;
        chipSetter._receiver = targetReceiver;

        Tweener t = null;

        if (_time < 0) {
            t = chipSetter.transform.DOMove(_tEnd.position, UnityEngine.Random.Range(0.4f, 0.6f));
        } else {
            t = chipSetter.transform.DOMove(_tEnd.position, UnityEngine.Random.Range(_time, _time));
        }

        if (onShootOneChipHandler != null)
            onShootOneChipHandler(chipSetter);

        t.SetEase(Ease.OutSine);
        if (!String.IsNullOrEmpty(_id))
            t.SetId(_id);
        else 
            t.SetId(null);

        if (chipSetter._particle != null) {
            chipSetter._particle.SetActive(false);
            chipSetter._particle = null;
        }

        BaccaratTable.Instance.PlayChipSound();

        totalShootChipCount ++;
        var captured = _targetReceiver;
        var capturedComplete = this._onComplete;
        t.OnComplete(() => 
        {
            if (capturedComplete != null)
                capturedComplete(chipSetter);
            t.SetId(null);
            t.Kill();
            captured.CallBackReceiveOneChip(chipSetter);
            return; 
        }
        );
    }

    public void ShootMoney(long money, string id = null, float time = -1) {
        // Below 100 nothing is shot, and the end handler fires at once.
        if (money < 100) {
            Stop();
            return;
        }

        this._id = id;
        _time = time;

        ShootRemainMoney(money);
    }

    public void ShootMoneyInReceiver() {
        if (this._srcReceiver == null) {
            Stop();
            DebugLog.Error("ShootMoneyInReceiver() : _srcReceiver is null");
            return;
        }
        ShootReceiverMoney();
    }

    /// <summary>
    /// Matches the OnShootEnd signature, so it can be set as onShootEndHandler. Deactivating the
    /// shooter runs Clear through OnDisable.
    /// </summary>
    public void DeleteShooter(MoneyShooter s) {
        s.gameObject.SetActive(false);
    }
}
