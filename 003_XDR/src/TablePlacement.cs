/*
 * Places this object relative to tableTransform's world position, shifted by half the main
 * orthographic camera's view width or height toward the chosen side, plus an offset, keeping its
 * own z. Reposition runs in Start unless bRepositionInStart is off, and it is public so it can run
 * again later.
 */
using UnityEngine;

// background의 크기가 카메라 절두체 크기보다 같거나 크다는 가정.
/// <summary>
/// 카메라 절두체를 기준으로 배경 컴포넌트를 배치함.
/// 배경의 Size는 카메라의 절두체배치보다 같거나 커야 함.
/// </summary>
[ExecuteInEditMode]
public class TablePlacement : MonoBehaviour {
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
  public Transform tableTransform;
  public HORIZONTAL_ALIGN hAlign;
  public VERTICAL_ALIGN vAlign;
  public bool bRepositionInStart = true;

  void Start() {
    if (bRepositionInStart)
      Reposition();
  }
  
  float orthoHeight;
  float orthoWidth;
  public void Reposition() {
    // Without a table there is no reference point, so the object is not moved.
    if (tableTransform == null)
    {
      DebugLog.Print("tableTransform not set, cannot Reposition");
      return;
    }

    var orthoHeight = Camera.main.orthographicSize * 2;
    var orthoWidth = Camera.main.orthographicSize * Camera.main.aspect * 2;

    var tr = transform;
    // Example: table x 2, view width 17.78, CAMERA_RIGHT with offset 0.5 gives 2 + 8.89 + 0.5 =
    // 11.39.
    var xpos = tableTransform.position.x;
    var ypos = tableTransform.position.y;
    
    // 화면의 위치를 로컬 값으로 계산한다.
    switch (hAlign) {
      // OBJECT matches no case, so that axis keeps the table's coordinate with no offset.
      case HORIZONTAL_ALIGN.NONE:
      case HORIZONTAL_ALIGN.CAMERA_CENTER:
        xpos += OffsetInWorld.x;
        break;
      case HORIZONTAL_ALIGN.CAMERA_LEFT:
        xpos += (-orthoWidth * 0.5f) + OffsetInWorld.x;
        break;
      case HORIZONTAL_ALIGN.CAMERA_RIGHT:
        xpos += (orthoWidth * 0.5f) + OffsetInWorld.x;
        break;
    }

    switch (vAlign) {
      case VERTICAL_ALIGN.NONE:
      case VERTICAL_ALIGN.CAMERA_CENTER:
        ypos += OffsetInWorld.y;
        break;
      case VERTICAL_ALIGN.CAMERA_TOP:
        ypos += (orthoHeight * 0.5f) + OffsetInWorld.y;
        break;
      case VERTICAL_ALIGN.CAMERA_BOTTOM:
        ypos += (-orthoHeight * 0.5f) + OffsetInWorld.y;
        break;
    }

    tr.position = new Vector3(xpos, ypos, tr.position.z);
  }
  
	void OnGUI () {
  }
}
