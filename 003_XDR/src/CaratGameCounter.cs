/*
 * Shows a number as a row of per-character text objects and animates changes to it. Changed digits
 * roll from 0 to 9 one after another, then pop in scale, and then _completed is invoked with true.
 * Awake builds a fixed pool of maxDigit hidden characters, and SetText reuses them for each
 * value's formatted text. The _scaleNumbers list built there, ordered from the rightmost
 * character, drives both rolling and scaling. GetDigitCnt decides how many low digits take part,
 * and _endCnt counts finished tweens so the coroutine knows when to report completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CaratGameCounter : MonoBehaviour {

    [SerializeField] private int maxDigit = 20;
    public DynamicText _numberPrefab;
    [SerializeField] private float _countingDuration = 1f;
    [SerializeField] private float _scaleDuration = 0.12f;
    [SerializeField] private float _scaleDelay = 0.01f;
    [SerializeField] private Vector3 _scale = new Vector3(1.8f, 1.8f, 1f);
    private List<DynamicText> _listNumbers = new List<DynamicText>();
    public List<DynamicText> _scaleNumbers = new List<DynamicText>();
    private long _number = 100000;
    private int _changedDigitCnt = 0;
    public Action<bool> _completed;
    private int _endCnt = 0;

    void Awake() {
        Init();
    }

    /// <summary>
    /// Positions set here are overwritten by SetText, which runs at the end with the starting
    /// value.
    /// </summary>
    void Init() {
        float xpos = 0f;
        for (int i = 0; i < maxDigit; i++) {
            DynamicText dt = Instantiate(_numberPrefab);
            dt.Text = "0";
            xpos += dt.CalcSize().width;
            dt.transform.SetParent(transform);
            xpos += dt.CalcSize().width;
            dt.transform.localPosition = new Vector3(xpos,  0f, -1f);
            dt.gameObject.SetActive(false);
            dt.name = "digit" + i;
            _listNumbers.Add(dt);
        }

        SetText(_number);
    }

    private void DestoryNumbers() {
        foreach (var dt in _listNumbers) {
            Destroy(dt.gameObject);
        }
        _listNumbers.Clear();
        _scaleNumbers.Clear();
    }

    /// <summary>
    /// Compares both numbers digit by digit from the ones place while both stay positive and
    /// returns the 1-based place of the highest differing digit: 12345 to 12945 gives 3. Places
    /// above the shorter number are not compared, so 999 to 1000 also gives 3, and a zero on either
    /// side gives 0.
    /// </summary>
    private int GetDigitCnt(long from, long to) {
        int lastChangedDigit = 1;
        int changedDigitCnt = 0;
        long sum = 10;
        for (; 0 < from && 0 < to; lastChangedDigit++) {
            if (from % sum != to % sum) {
                changedDigitCnt = lastChangedDigit;
            }
            from /= sum;
            to /= sum;
        }

        return changedDigitCnt;
    }

    public void SetValue(long n) {
        SetText(n);
    }

    void ClearText() {
        foreach (var dt in _listNumbers) {
            if (dt.gameObject.activeInHierarchy) {
                dt.gameObject.SetActive(false);
            }
        }
    }

    void SetText(long n) {
        ClearText();

        _scaleNumbers.Clear();
        // The formatted text includes group separators and must fit in the maxDigit pool:
        // 1,234,567 takes nine entries.
        var chars = string.Format("{0:N0}", n).ToCharArray();
        float xpos = 0f;
        float lastCharHalfWidth = 0f;
        // Walking from the last character lays the text out right to left from x = 0, so the
        // number stays right-aligned and _scaleNumbers[0] is the ones digit.
        for (int i = chars.Length - 1; 0 <= i; i--) {

            var text = chars[i].ToString();
            var dt = _listNumbers[i];
            dt.Text = text;
            // Each step moves left by half the previous character's width plus half this one's, so
            // neighbouring characters sit edge to edge.
            xpos -= i == (chars.Length - 1) ? 0f : lastCharHalfWidth / 2f + dt.CalcSize().width / 2f;
            dt.transform.localPosition = new Vector3(xpos,  0f, -1f);
            lastCharHalfWidth = dt.CalcSize().width;
            dt.gameObject.SetActive(true);
            _scaleNumbers.Add(dt);
        }

        _number = n;
    }

    public void Count(long n) {
        StartCoroutine(Count(n, _countingDuration));
    }

    public void Close() {
        DestoryNumbers();
    }

    private static long Lerp(long a, long b , float t) { 
        return (long) ((a + (b - a) * t));
    }

    IEnumerator Count(long n, float duration) {
        // The digit count must be taken before SetText replaces _number with the target.
        _changedDigitCnt = GetDigitCnt(_number, n);

        SetText(n);
        float t;
        var cnt = 0;
        for (var i = 0; i < _scaleNumbers.Count; i++) {
            var s = _scaleNumbers[i];
            var currText = s.Text;
            // Separators are skipped and do not count toward the changed digits.
            if (currText == "." || currText == ",") {
                continue;
            }

            if (cnt >= _changedDigitCnt) {
                break;
            }

            t = 0f;
            // Each digit rolls alone for the full duration, so three changed digits take about
            // three times _countingDuration.
            while (t <= 1f) {
                t += Time.smoothDeltaTime / (duration);
                s.Text = Lerp(0, 9, t).ToString();
                yield return null;
            }
            s.Text = currText;
            cnt++;
        }

        // ScaleText indexes _scaleNumbers directly, so a separator among the lowest entries takes
        // one of the `until` slots.
        ScaleText(Vector3.one, _scale, _scaleDuration, _scaleDelay, _changedDigitCnt);

        // Waits for every scale tween to finish; with no changed digits both counts are 0 and
        // completion is reported at once.
        while (_endCnt != _changedDigitCnt) {
            yield return null;
        }

        if (_completed != null) {
            _completed(true);
        }
    }

	void ScaleText(Vector3 from, Vector3 to, float duration, float delay, int until) {
		_endCnt = 0;
		for (int i = 0; i < until; i++) {
			DynamicText dt = _scaleNumbers[i];

			// Each character's tween starts delay*i later, scales up and then back down, and only
			// the return tween increments _endCnt.
			dt.transform.DOScale(to, duration).SetDelay(delay*i).OnComplete(()=>{
				dt.transform.DOScale(from, duration).OnComplete (()=>{
					_endCnt++;
				});
			});


		}
	}
}
