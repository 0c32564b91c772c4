/*
 * Runs a slide-in numeric keypad that builds a long value digit by digit and reports it. Open
 * stores the allowed range and the starting value, then tweens the panel from _closed to _opened.
 * Each digit handler shifts the value one decimal place left and adds the digit. Delete drops the
 * last digit, and both paths recolor the display through CheckRange. Okay sends OnNumberPadChanged
 * to _target, or up the hierarchy when no target is set, and then closes the panel with the
 * reverse tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Logger = Flush.Components.Logger;
using Vec3 = UnityEngine.Vector3;

public class NumberPad : MonoBehaviour {
	[SerializeField]protected Vector3			_closed = new Vector3(0,0,0);
	[SerializeField]protected Vector3			_opened = new Vector3(393,0,0);
	[SerializeField]protected Text				_digits;
	[SerializeField]protected Image				_cursor;
	[SerializeField]protected long				_min;
	[SerializeField]protected long				_max;
	[SerializeField]protected long				_amount;
	[SerializeField]protected MonoBehaviour		_target;

	Tweener _tweener;
	const int RADIX = 10;

	public long amount	{ get { return _amount; } }

	public void SetTarget(MonoBehaviour script) { _target = script; }

	public void Open() { Open(long.MinValue, long.MaxValue, 0); }
	public void Open(long min, long max, long amount)
	{
		_min = min;
		_max = max;
		_amount	= amount;
		_digits.text = amount.ToString("N0");
		CheckRange();

		// Killing a running tween first stops an unfinished close tween from completing later and
		// deactivating the pad that has just been opened.
		if(_tweener != null)	_tweener.Kill();

		transform.localPosition = _closed;
		_tweener = transform.DOLocalMove(_opened, 0.25f, true).OnStart(()=> {
			gameObject.SetActive(true);
			_cursor.gameObject.SetActive(true);
		});

		ShowCursor();
	}

	public void ShowCursor() {
		_cursor.rectTransform.sizeDelta = new Vector2(_digits.rectTransform.sizeDelta.x+3, _cursor.rectTransform.sizeDelta.y);
		_cursor.gameObject.SetActive(true);
	}

	public void HideCursor() {
		_cursor.gameObject.SetActive(false);
	}

	public void OnClose()
	{
		if(_tweener != null)	_tweener.Kill();

		transform.localPosition = _opened;
		_tweener = transform.DOLocalMove(_closed, 0.25f, true).OnComplete(()=> {
			gameObject.SetActive(false);
			_cursor.gameObject.SetActive(false);
		});
	}

	public void OnOkay()
	{
		if(_target)	_target.SendMessage("OnNumberPadChanged", this);
		else		SendMessageUpwards("OnNumberPadChanged", this, SendMessageOptions.DontRequireReceiver);

		OnClose();
	}

	public void OnDelete()
	{
		// Subtracting the last digit before dividing gives exact truncation: 1234 becomes 1230 and
		// then 123, and -23 becomes -20 and then -2.
		long last = _amount % RADIX;
		_amount -= last;
		_amount /= RADIX;
		CheckRange();
		_digits.text = _amount.ToString("N0");

		HideCursor();
	}

	void OnNumber(int digit)
	{
		_amount *= RADIX;
		_amount += digit;
		CheckRange();

		_digits.text = _amount.ToString("N0");

		HideCursor();
	}

	/// <summary>
	/// Returns whether the value lies within _min to _max inclusive and paints the digits red when
	/// it does not; an out-of-range value is kept and only flagged.
	/// </summary>
	bool CheckRange()
	{
		if(_amount < _min || _amount > _max){
			Logger.Log("out of range");
			_digits.color = Color.red;
			return false;
		}

		_digits.color = Color.white;
		return true;
	}

	void OnZero()
	{
		OnNumber(0);
	}

	void OnOne()
	{
		OnNumber(1);
	}

	void OnTwo()
	{
		OnNumber(2);
	}

	void OnThree()
	{
		OnNumber(3);
	}

	void OnFour()
	{
		OnNumber(4);
	}

	void OnFive()
	{
		OnNumber(5);
	}

	void OnSix()
	{
		OnNumber(6);
	}

	void OnSeven()
	{
		OnNumber(7);
	}

	void OnEight()
	{
		OnNumber(8);
	}

	void OnNine()
	{
		OnNumber(9);
	}
}
