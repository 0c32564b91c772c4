/*
 * Puts this object in world space at an edge or at the centre of the main orthographic camera's
 * view, plus an offset, measured from the world origin and keeping its own z. ExecuteInEditMode
 * makes Start run in the editor too.
 */
using UnityEngine;

// background의 크기가 카메라 절두체 크기보다 같거나 크다는 가정.
/// <summary>
/// 카메라 절두체를 기준으로 배경 컴포넌트를 배치함.
/// 배경의 Size는 카메라의 절두체배치보다 같거나 커야 함.
/// </summary>
[ExecuteInEditMode]
public class Placement : MonoBehaviour {
  public enum HORIZONTAL_ALIGN {
    NONE,
    CAMERA_LEFT,
    CAMERA_RIGHT,
    CAMERA_CENTER,
    OBJECT,
  }
  
  public enum VERTICAL_ALIGN {
    NONE,
    CAMERA_TOP,
    CAMERA_BOTTOM,
    CAMERA_CENTER,
    OBJECT,
  }

  public Vector3 OffsetInWorld;
  public HORIZONTAL_ALIGN hAlign;
  public VERTICAL_ALIGN vAlign;
  
  void Start() {
    Reposition();
  }
  
  float orthoHeight;
  float orthoWidth;
  void Reposition() {
    // Example: size 5 at aspect 16:9 gives a height of 10 and a width of 17.78, so CAMERA_LEFT
    // with no offset puts x at -8.89.
    var orthoHeight = Camera.main.orthographicSize * 2;
    var orthoWidth = Camera.main.orthographicSize * Camera.main.aspect * 2;

    var tr = transform;
    var xpos = 0.0f;
    var ypos = 0.0f;
    
    // 화면의 위치를 로컬 값으로 계산한다.
    switch (hAlign) {
      // OBJECT matches no case, so that axis stays at 0 and the offset is ignored.
      case HORIZONTAL_ALIGN.NONE:
      case HORIZONTAL_ALIGN.CAMERA_CENTER:
        xpos = 0.0f + OffsetInWorld.x;
        break;
      case HORIZONTAL_ALIGN.CAMERA_LEFT:
        xpos = -orthoWidth * 0.5f + OffsetInWorld.x;
        break;
      case HORIZONTAL_ALIGN.CAMERA_RIGHT:
        xpos = orthoWidth * 0.5f + OffsetInWorld.x;
        break;
    }

    switch (vAlign) {
      case VERTICAL_ALIGN.NONE:
      case VERTICAL_ALIGN.CAMERA_CENTER:
        ypos = 0.0f + OffsetInWorld.y;
        break;
      case VERTICAL_ALIGN.CAMERA_TOP:
        ypos = orthoHeight * 0.5f + OffsetInWorld.y;
        break;
      case VERTICAL_ALIGN.CAMERA_BOTTOM:
        ypos = -orthoHeight * 0.5f + OffsetInWorld.y;
        break;
    }

    tr.position = new Vector3(xpos, ypos, tr.position.z);
  }
  
	void OnGUI () {
  }
}
