/*
 * Sizes this object's RectTransform at start to the main orthographic camera's full visible width
 * and height.
 */
using UnityEngine;

public class FitRectToScreenSizeEx : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float sizeByX = Camera.main.orthographicSize * Camera.main.aspect * 2f;
		float sizeByY = Camera.main.orthographicSize * 2f;

		RectTransform rt = GetComponent<RectTransform>();

		rt.sizeDelta = new Vector2 (sizeByX, sizeByY);
	}
}
