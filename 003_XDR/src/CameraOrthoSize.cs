/*
 * Sets this camera's orthographic size to half of CameraSize's height in Awake.
 */
using UnityEngine;

public class CameraOrthoSize : MonoBehaviour {

  void Awake () {
    Camera camera = GetComponent<Camera> ();
    camera.orthographicSize = CameraSize.instance.m_height * 0.5f;
  }
}
