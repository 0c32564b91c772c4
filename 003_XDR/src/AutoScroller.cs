using UnityEngine;

//! 자동 스크롤링을 처리해주는 유틸 클래스.
public class AutoScroller
{
  protected float m_maxWidth;
  protected float m_time;

  private float m_targetTime;

  private float m_deltaTime;

  private bool m_isScrolling = false;

  private EasingFunction m_easingFunction = new EasingFunction ();

  public AutoScroller ()
  {
  }

  //! 값을 초기화합니다.
  //! @param[in] maxWidth 최대 가로값
  //! @param[in] time 스크롤 시간 (프레임 변화값이 아님)
  public void Init (float maxWidth, float time)
  {
    m_maxWidth = maxWidth;
    m_time = time;
  }

  //! 스크롤 시작
  //! @param[in] cx 스크롤을 처리하고자 하는 가로 값.
  public void StartScroll (float cx)
  {
    float c = Mathf.Abs (cx);
    if (c >= m_maxWidth) {
      m_targetTime = m_time;
    } else {
      // Shorter distances scroll proportionally faster; with maxWidth 100, time 1 and cx 40, the
      // scroll takes 0.4.
      m_targetTime = m_time * (c / m_maxWidth);
    }

    // Eases from cx back to 0.
    m_easingFunction.Init (EasingFunction.EaseType.easeOutQuart, cx, 0, m_targetTime);
    m_deltaTime = 0;
    m_isScrolling = true;
  }

  public bool IsScrolling ()
  {
    return m_isScrolling;
  }

  //! 현재 시간값(m_delta)을 이용해 cx값([-m_maxWidth, m_maxWidth])을 리턴해주는 함수.
  public float GetValue ()
  {
    if (m_isScrolling) {
      return m_easingFunction.GetValue (m_deltaTime);
    } else {
      return 0;
    }
  }

  //! 델타 시간 증가.
  public void AddTime (float deltaTime)
  {
    m_deltaTime += deltaTime;
    // After the target time GetValue returns 0, not the last eased value.
    if (m_deltaTime >= m_targetTime) {
      m_isScrolling = false;
    }
  }
}
