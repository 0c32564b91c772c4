/*
 * Sets the row's left layout padding from the main camera's half-width in world units minus 195;
 * for example, size 320 and aspect 16/9 give (int)(568.9 - 195) = 373.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScratchPayTableItem : MonoBehaviour {

	public Text _txtOrder;
	public Text _txtPrize;

	void OnEnable()
	{
		float height = Camera.main.orthographicSize;
		float currentWidth = height * Camera.main.aspect;

		int startValue = (int)(currentWidth - 195);

		GetComponent<HorizontalLayoutGroup>().padding.left = startValue;
	}

}
