/*
 * Sets the orthographic size to 360 in Awake and enlarges it on screens narrower than 16:9.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {

  void Awake () {
    float screenWidth = Screen.width;
    float screenHeight = Screen.height;

    var standardAspectRatio = 16f / 9f;
    var currentAspectRatio = screenWidth / screenHeight;

    var cameraSize = 360f;
    if (standardAspectRatio > currentAspectRatio) {
      // E.g. on a 4:3 screen, 360 × (1.778 / 1.333) = 480.
      cameraSize *= standardAspectRatio / currentAspectRatio;
    }

    var camera = GetComponent<Camera>();
    camera.orthographicSize = cameraSize;
  }
}
