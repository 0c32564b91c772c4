/*
 * Positions, shifts and rescales this object once in Awake, using screen metrics from the
 * CameraSize singleton, which must be set up before this Awake runs. Each of the three adjustments
 * runs only when its flags are set: an absolute world position from m_pos, a local offset scaled
 * by the resolution ratio, and a fixed local scale.
 */
using UnityEngine;

//! @brief 화면 사이즈에 따라 적정 위치에 App을 위치시키는 코드.
public class Align : MonoBehaviour
{
  //! Y축 위치 사전 계산
  public Vector2 m_pos = new Vector2 (0, 0);

  public bool m_useX = false;
  public bool m_useY = false;

  public Vector2 m_resolutionReposition;
  public bool m_useRepositionX = false;
  public bool m_useRepositionY = false;

  public Vector2 m_resolutionResize;
  public bool m_useResizeWidth = false;
  public bool m_useResizeHeight = false;

  public Vector2 m_resolutionScale;
  public bool m_useScale = false;
  public bool m_useScaleOnly4x3 = true;

  //! 시작시 Y축 위치 수정
  public void Awake ()
  {
    if (m_useX || m_useY) {
      Vector3 v = transform.position;
      if (m_useX) {
        // m_pos is a fraction of the half-width, e.g. m_pos.x 0.5 with a width of 720 gives x =
        // 0.5 × 720 × 0.5 = 180.
        v.x = m_pos.x * CameraSize.instance.m_width * 0.5f;
      }
      if (m_useY) {
        v.y = m_pos.y * CameraSize.instance.m_height * 0.5f;
      }
      transform.position = v;
    }

    if (m_useRepositionX || m_useRepositionY) {
      Vector3 v = transform.localPosition;
      if (m_useRepositionX) {
        // The offset is added to the current local position, so it stacks with whatever position
        // the object already has.
        v.x += m_resolutionReposition.x * CameraSize.instance.m_resolutionRatio;
      }
      if (m_useRepositionY) {
        v.y += m_resolutionReposition.y * CameraSize.instance.m_resolutionRatio;
      }
      transform.localPosition = v;
    }

    if (m_useScale && transform.gameObject != null) {
      // With m_useScaleOnly4x3 cleared the scale is always applied; with it set, only when
      // CameraSize reports a 4:3 screen.
      if ((m_useScaleOnly4x3 && CameraSize.instance.IsScreen4to3Ratio ()) || !m_useScaleOnly4x3) {
        transform.localScale = new Vector3 (m_resolutionScale.x, m_resolutionScale.y, 1);
      }
    }
  }
}
