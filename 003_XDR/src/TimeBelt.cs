/*
 * Runs a countdown bar. StartTimer resets the elapsed time and starts the Animate coroutine. Each
 * frame, Animate sets the image fill to the remaining fraction, calls the tick callbacks and adds
 * the frame time, then calls the timeout callbacks once the duration is used up. The bar's colour
 * moves from green to yellow to red by thirds through DOTween tweens, and setting running to false
 * kills the active tween.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using DG.Tweening;

public class TimeBelt : MonoBehaviour 
{
    [SerializeField] protected float _duration = 10f;

    [SerializeField] protected Image _timebelt;
    [SerializeField] protected float _elapsed;
    private Action<TimeBelt> _timeOut;
    private Action<TimeBelt> _tick;
    [SerializeField] protected bool testMode;
    private bool _deleted;
    [SerializeField] protected bool _running;
    private Tweener _transition;
    
    public float duration { get { return _duration; } set { _duration = value; } }
    public float elapsed { get { return _elapsed; } set { _elapsed = value; } }
    public float remains { get { return _duration - _elapsed; } }
    public Action<TimeBelt> timeOut { get { return _timeOut; } }
    public Action<TimeBelt> tick { get { return _tick; } }
	
	public void AddTickDelegate(Action<TimeBelt> del) {
		_tick -= del;
		_tick += del;
	}

	public void RemoveTickDelegate(Action<TimeBelt> del) {
		_tick -= del;
	}

	public void AddTimeOutDelegate(Action<TimeBelt> del) {
		_timeOut -= del;
		_timeOut += del;
	}

	public void RemoveTimeoutDelegate(Action<TimeBelt> del) {
		_timeOut -= del;
	}

	public void RemoveTimeoutDelegate() {
		_timeOut = null;
	}

    public void StartTimer(float dur) {
		_duration = dur;
		_elapsed = 0;
		_timebelt.color = Color.green;
		// Animate exits at once if running is set, so a restart must stop the old coroutine first.
		if (running) {
            StopCoroutine("Animate");
            running = false;
        }

		StartCoroutine("Animate");
	}

	public void StopTimer() {
        if (running) {
            StopCoroutine("Animate");
            running = false;
        }
        // Stopping also drops every callback, so they must be registered again after the next
        // StartTimer.
        _timeOut = null;
		_tick = null;
    }

	protected void OnDestroy() {
		_deleted = true;
	}

	protected void OnDisable() {
		// Cleanup is skipped when the object is being destroyed.
		if (_deleted) return;
		ReleaseTransition();
		_timeOut = null;
		_tick = null;
	}

	protected void ReleaseTransition() {
		if (_transition != null) {
			_transition.Kill();
			_transition = null;
		}
	}

    public bool running {
		get {
			return _running;
		}
		private set {
			_running = value;
			if (!value) {
				ReleaseTransition();
			}
		}
	}

    protected IEnumerator Animate() {
        if (running) yield break;
		
		running = true;
		
		while (_elapsed < _duration) {
			// With elapsed 7 of 10, the fill is 0.3, which also switches the bar straight to red.
			_timebelt.fillAmount = (1 - _elapsed / duration);
			if (_timebelt.fillAmount <= 0.3f)
			{
				_timebelt.color = new Color(1f, 0f, 0f, 1f);
			}

			yield return null;
			// Tick callbacks run before this frame's time is added, so they see the previous
			// elapsed value.
			UpdateTime();
		}

		running = false;
		
		if (_timeOut != null) _timeOut(this);
	}

    protected void UpdateTime() {
		if (_tick != null) _tick(this);

		_elapsed += Time.deltaTime;
		float ratio = _elapsed / _duration;

		// A new colour tween starts only while _transition is null, which ReleaseTransition
		// restores.
		if (_transition == null) {
			if (ratio < 0.33333f) {
				UpdateColor(Color.green);
			}
			else if (ratio < 0.66666f) {
				UpdateColor(Color.yellow);
			}
			else {
				UpdateColor(Color.red);
			}
		}
	}

	protected void UpdateColor(Color c) {
		if (_timebelt.color != c) {
            var c1 = _timebelt.color;
			// The red channel is forced to 1 before tweening toward the target colour.
			c1.r = 1;
			_timebelt.color = c1;
			_transition = _timebelt.DOColor(c, 0.16f);
		}
	}
}
