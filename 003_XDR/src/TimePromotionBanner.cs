/*
 * Shows a promotion countdown driven by a TimerManager. Each tick updates the label, completion
 * hides the banner and calls callbackTimeOver, and a click reports the remaining whole seconds
 * through callbackClickBanner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimePromotionBanner : MonoBehaviour {

	public TimerManager timer;
	public Text time;
	public Action<long> callbackClickBanner;
	public Action callbackTimeOver;
	public bool notStopTimerOnDisable;

	private TimeSpan _timeSpan;

	void Awake () {
		timer.AddEventListener("timer", OnTimer);
		timer.AddEventListener("timerComplete", OnTimeOver);
	}

	void OnDestroy () {
		timer.RemoveEventListener("timer", OnTimer);
		timer.RemoveEventListener("timerComplete", OnTimeOver);
		timer.StopTimer(false);
	}

	void OnDisable () {
		if (!notStopTimerOnDisable) {
			timer.StopTimer(false);
		}
	}

	/// <summary>
	/// Any running countdown is stopped first, and with isOn false the timer stays stopped.
	/// </summary>
	public void Set (bool isOn, long leftSeconds) {
		timer.StopTimer(false);
		timer.isTimeLeftMode = true;
		if (isOn) {
			timer.SetTimeLeft(leftSeconds);
			timer.StartTimer();
		}
	}

	void OnTimer (TimeSpan timeSpan) {
		_timeSpan = timeSpan;
		// Hours are total hours, so a span of 1 day 2 hours 5 minutes shows as 26:05:00.
		time.text = "<color=#f4c81c>" + ((int)timeSpan.TotalHours).ToString("D2") + ":" + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2") + "</color>";
	}

	void OnTimeOver (TimeSpan timeSpan) {
		_timeSpan = timeSpan;
		gameObject.SetActive(false);
		if (callbackTimeOver != null) {
			callbackTimeOver();
		}
	}

	public void OnClickBanner () {
		if (callbackClickBanner != null) {
			// Uses the span from the last tick, truncated to whole seconds, which is zero before
			// any tick.
			callbackClickBanner((long)_timeSpan.TotalSeconds);
		}
	}
}
