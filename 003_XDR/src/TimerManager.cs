/*
 * Counts down once per second through InvokeRepeating and raises named events carrying the
 * remaining time. In time-left mode it decrements a seconds counter set by SetTimeLeft. Otherwise
 * it recomputes the span from the timestamp and optional interval given to SetTimer. Listeners
 * register per event key; each tick fires TIMER, and when time runs out StopTimer(true) fires
 * TIMER and then TIMER_COMPLETE. The static GetRemainTimeSpan overloads compute remaining time
 * without an instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class TimerManager : MonoBehaviour
{
    // ============================================================================
    //  Constant Values
    // ============================================================================

    public const string TIMER = "timer";
    public const string TIMER_COMPLETE = "timerComplete";

    // ============================================================================
    //  Member variables
    // ============================================================================

    public bool isTimeLeftMode = false;

    /// <summary>
    /// One multicast handler per event key, combined by AddEventListener.
    /// </summary>
    Dictionary<string, Action<TimeSpan>> _handlerDic = new Dictionary<string, Action<TimeSpan>>();

    private TimeSpan _remainTimeSpan;

    private long _timeIntervalTicks;

    private long _unixTimestamp;

    private long _leftSeconds;

    // ============================================================================
    //  Funtions
    // ============================================================================
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void OnDestory()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Interval minus time elapsed since the timestamp, for example a 10-minute interval with 4
    /// minutes elapsed gives 6 minutes.
    /// </summary>
    public static TimeSpan GetRemainTimeSpan(long unixTimestamp, long timeIntervalTicks)
    {
        TimeSpan timeSpan = DateTime.UtcNow - Utility.ConvertFromUnixTimestamp(unixTimestamp);
        return TimeSpan.FromTicks(timeIntervalTicks - timeSpan.Ticks);
    }

    /// <summary>
    /// 런처에 접근하지 않고 만료 시각까지 남은 시간 계산
    /// </summary>
    /// <param name="expireTimestamp"></param>
    /// <returns></returns>
    public static TimeSpan GetRemainTimeSpan(long expireTimestamp)
    {
        TimeSpan remainTimeSpan = Utility.ConvertFromUnixTimestamp(expireTimestamp) - DateTime.UtcNow;
        return remainTimeSpan;
    }

    public TimeSpan GetRemainTimeSpan()
    {
        TimeSpan remainTimeSpan = TimeSpan.FromSeconds(_leftSeconds);
        return remainTimeSpan;
    }

    /// <summary>
    /// The default -1 means no interval, so the timestamp is treated as the expiry time.
    /// </summary>
    public void SetTimer(long unixTimestamp, long timeIntervalTicks = -1)
    {
        _timeIntervalTicks = timeIntervalTicks;
        _unixTimestamp = unixTimestamp;
    }

    public void SetTimeLeft(long leftSeconds)
    {
        _leftSeconds = leftSeconds;
    }

    private bool _RunTimer()
    {
        if (isTimeLeftMode)
        {
            // Decrements before checking, so from 3 the ticks give 2 and 1 with TIMER, then 0
            // completes.
            _leftSeconds--;

            _remainTimeSpan = this.GetRemainTimeSpan();

            if (_leftSeconds > 0) return true;
        }
        else
        {
            if (_timeIntervalTicks < 0)
            {
                _remainTimeSpan = GetRemainTimeSpan(_unixTimestamp);
            }
            else
            {
                _remainTimeSpan = GetRemainTimeSpan(_unixTimestamp, _timeIntervalTicks);
            }

            // Stops once one second or less remains, rather than at zero.
            if (_remainTimeSpan.TotalSeconds > 1) return true;
        }

        return false;
    }

    public void StartTimer()
    {
        // Guard against stacking a second repeating invoke, which would tick twice per second.
        if (IsInvoking("_Timer")) return;

        // The first tick runs immediately, then once every second.
        InvokeRepeating("_Timer", 0, 1f);
    }

    public void StopTimer(bool isComplete = false)
    {
        CancelInvoke("_Timer");


        // On completion, listeners get a last TIMER with the final span before TIMER_COMPLETE.
        if (isComplete)
        {   //타임 종료시
            _Fire(TIMER);
            _Fire(TIMER_COMPLETE);
        }
    }

    private void _Timer()
    {
        if (_RunTimer())
        {
            _Fire(TIMER);
        }
        else
        {
            StopTimer(true);
        }
    }

    #region Event

    //=====================event============================
    public void AddEventListener(string eventString, Action<TimeSpan> handler)
    {
        if (_handlerDic.ContainsKey(eventString))
        {
            _handlerDic[eventString] += handler;
        }
        else
        {
            _handlerDic.Add(eventString, handler);
        }
    }

    public void RemoveEventListener(string eventString, Action<TimeSpan> handler)
    {
        if (_handlerDic.ContainsKey(eventString))
        {
            _handlerDic[eventString] -= handler;
        }
        else
        {
            _handlerDic.Remove(eventString);
        }
    }

    private void _Fire(string eventString)
    {
        // Every handler fired by _Fire receives the span stored by the latest _RunTimer call.
        if (_handlerDic.ContainsKey(eventString) && _handlerDic[eventString] != null) _handlerDic[eventString](_remainTimeSpan);
    }

    #endregion Event
}
