/*
 * Sets this RectTransform's width to the main orthographic camera's visible width in world units
 * (size 5 at aspect 1.5 gives 15) and keeps its height.
 */
using UnityEngine;
using UnityEngine.UI;

public class FitRectToScreenSize : MonoBehaviour
{
    void Start()
    {
       float orthoWidth = Camera.main.orthographicSize * Camera.main.aspect * 2;

       RectTransform rt = GetComponent<RectTransform>();
       rt.sizeDelta = new Vector2(orthoWidth, rt.sizeDelta.y);
    }
}
