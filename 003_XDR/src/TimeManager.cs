using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Counts down to a Unix end time once per second, writes the time left into an optional Text and
/// calls the tick and completion callbacks.
/// </summary>
public class TimeManager : MonoBehaviour
{
    // ============================================================================
    //  Member variables
    // ============================================================================

    private const string METHOD_TIMER = "OnTimer";

    //타임 매니저의 타이머가 1초마다 실행할 함수
    private Action<TimeSpan> _callbackTimer;

    //타임 매니저의 타이머가 끝났을 때 실행할 함수
    private Action _callbackTimerComplete;

    //타이머 종료시간
    private long _endTime;

    //현재 남은 시간 = 종료시간 - 현재시간 (단위:초)
    private long _leftSeconds;

    //타이머 텍스트
    [SerializeField]
    private Text _timeTxt;

    //타이머 텍스트의 유니티 스테이트별 아이디들
    [SerializeField]
    private string _timeLanguageKey;

    // ============================================================================
    //  Funtions
    // ============================================================================
    void OnEnable()
    {
        // The end time and callbacks survive disable, so re-enabling restarts from the stored end
        // time and recomputes the time left from the clock.
        if (_leftSeconds > 0)
        {
            this.StartTimer(_endTime, _callbackTimer, _callbackTimerComplete);
        }
    }

    /// <summary>
    /// Disabling only cancels the repeating invoke; the end time and callbacks are kept for
    /// OnEnable.
    /// </summary>
    void OnDisable()
    {
        this.StopTimer();
    }

    void OnDestory()
    {
        CancelInvoke();
    }

    // 타임 매니저 실행
    public void StartTimer(long endTime, Action<TimeSpan> callbackTimer = null, Action callbackTimerComplete = null)
    {
        // Cancels any running invoke first, so calling this twice never leaves two OnTimer repeats
        // running.
        this.StopTimer();

        _endTime = endTime;

        //남은시간 계산
        TimeSpan timeLeft = Utility.ConvertFromUnixTimestamp(endTime) - DateTime.UtcNow;
        // The cast truncates toward zero, so 2.9 seconds left becomes 2.
        _leftSeconds = (long)timeLeft.TotalSeconds;

        _callbackTimer = callbackTimer;
        _callbackTimerComplete = callbackTimerComplete;


        // An end time already in the past completes at once without ticking, so the tick callback
        // is never called in that case.
        if (_leftSeconds <= 0)
        {
            this.OnTimerComplete();
            return;
        }

        //0초부터 1초간격으로 OnTimer함수 실행
        InvokeRepeating(METHOD_TIMER, 0, 1f);
    }

    // 타임 매니저 실행
    public void StartTimer(DateTime endDate, Action<TimeSpan> callbackTimer = null, Action callbackTimerComplete = null)
    {
        StartTimer(Utility.ConvertToUnixTimestamp(endDate), callbackTimer, callbackTimerComplete);
    }

    // 타임 매니저 정지
    public void StopTimer()
    {
        CancelInvoke();
    }

    // 실제 작동하는 부분
    void OnTimer()
    {
        //1초마다 _leftSeconds 1씩 감소시킴
        _leftSeconds--;
        // Clamps at zero so a late or extra tick never shows a negative time.
        _leftSeconds = _leftSeconds <= 0 ? 0 : _leftSeconds;

        //_leftSeconds를 TimeSpan으로 변경
        TimeSpan leftTimeSpan = TimeSpan.FromSeconds(_leftSeconds);

        //현재 로그인한 국가에 따라 시각, 시간이 바뀌는 부분
        //Text가 있으면 시간을 변경
        if (_timeTxt != null)
        {
            // The key passed here is the serialized field, but the overload checks the field
            // itself for emptiness.
            this.SetTimeFormat(leftTimeSpan, _timeLanguageKey);
        }

        //타임매니저 시작시 입력했던 콜백 실행
        if (_callbackTimer != null)
        {
            _callbackTimer(leftTimeSpan);
        }

        //_leftSeconds가 0이면 타이머 종료 처리
        if (_leftSeconds <= 0)
        {
            // Completion runs after the last tick callback, so listeners see a final 00:00:00
            // before the completion callback.
            this.OnTimerComplete();
        }
    }

    private void SetTimeFormat(TimeSpan timeSpan)
    {
        //Text에 Text 형식에 맞게 변경되도록 수정

        //00:00:00 형식으로 변경
        this._timeTxt.text = string.Format("{0:HH:mm:ss}", new DateTime(timeSpan.Ticks));

        //String Table에서 시간에 관련된 부분을 전부 가져와서 필요한 값으로 치환
        int iT = (int)timeSpan.TotalDays;
        if (iT >= 1)
        {
            string temp;
            // One day and several days use different language strings; each is formatted with the
            // day count as argument 0.
            if (iT == 1)
            {
                temp = LanguagePack.GetMultiLingualText("IPHONERACE_POPUP_03");
            }
            else
            {
                temp = LanguagePack.GetMultiLingualText("IPHONERACE_POPUP_02");
            }

            this._timeTxt.text = String.Format(temp + " ", iT) + this._timeTxt.text;
        }
    }

    private void SetTimeFormat(TimeSpan timeSpan, string timeLanguageKey)
    {
        //지정된 시간 텍스트 형식이 비어있을 경우
        if (string.IsNullOrEmpty(this._timeLanguageKey) == true)
        {
            // With no language key, falls back to the HH:mm:ss format with a day prefix.
            this.SetTimeFormat(timeSpan);
            return;
        }
        
        //시간 텍스트 형식이 있으면 텍스트 형식에 맞춰서 변경
        this._timeTxt.text = string.Format(LanguagePack.GetMultiLingualText(timeLanguageKey), new DateTime(timeSpan.Ticks));
    }

    // 타이머 종료
    void OnTimerComplete()
    {
        this.StopTimer();

        // Zeroing the time left stops OnEnable from restarting a finished timer.
        _leftSeconds = 0;

        //타이머 종료시 실행시킨 Action
        if (_callbackTimerComplete != null)
        {
            _callbackTimerComplete();
        }
    }
}
