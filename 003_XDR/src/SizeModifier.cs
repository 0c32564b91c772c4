/*
 * Stretches a UI Image so it keeps its look when the screen aspect differs from a 1136×640
 * reference. At start it records the image's design size and, in play mode only, resizes it once.
 * Height is scaled by reference/actual ratio and width by actual/reference ratio, each only if its
 * flag is set.
 */
using UnityEngine;
using UnityEngine.UI;



[ExecuteInEditMode]
public class SizeModifier : MonoBehaviour
{
    public Camera _camera;
    public Image _image;

    public Vector2 _size;
    public Vector2 _screenSize = new Vector2(1136, 640);

    public bool isVertical = true;
    public bool isHorizontal = true;

    void Start()
    {
        if (!_image)
            _image = GetComponent<Image>();

        if (_image)
        {
            _size.x = _image.rectTransform.sizeDelta.x;
            _size.y = _image.rectTransform.sizeDelta.y;
        }
        else
            return;

        if (!Application.isPlaying)
            return;

        if (!_camera)
        {
            if (Camera.main)
                _camera = Camera.main;
            else
                _camera = (Camera)FindObjectOfType(typeof(Camera));
        }

        Refresh();
    }

    /// <summary>
    /// Static, so the first orthographic camera's size, computed once, is shared by all instances.
    /// </summary>
    static Vector2 _cameraSize = Vector2.zero;
    void CalculateCameraSize()
    {
        if (!_camera.orthographic)
            return;

        if (_cameraSize == Vector2.zero)
        {
            _cameraSize.y = _camera.orthographicSize * 2;
            _cameraSize.x = _cameraSize.y * Screen.width / Screen.height;
        }

        DebugLog.Print("camera size : " + _cameraSize);
    }

    public Vector2 _adjustedSize;
    void Refresh()
    {
        float ratio = (float)Screen.width / (float)Screen.height;
        float originalRatio = _screenSize.x / _screenSize.y;

        // Aspects within 0.0002 of the reference count as equal, and the size is then left
        // unchanged.
        if (Mathf.Abs(ratio - originalRatio) < 0.0002f)
            return;

        // Example: 1024×768 (1.333) against 1.775 turns a 200×100 image into about 150×133.
        _adjustedSize.y = isVertical ? _size.y * (originalRatio / ratio) : _size.y;
        _adjustedSize.x = isHorizontal ? _size.x * (ratio / originalRatio) : _size.x;

        _image.rectTransform.sizeDelta = new Vector2(_adjustedSize.x, _adjustedSize.y);
    }
}
