/*
 * Resizes the Text's RectTransform once at Start to the text's preferred width and height, so
 * later text changes do not resize it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextAutoSize : MonoBehaviour
{
  // Use this for initialization
  void Start ()
  {
    Text textComponent = GetComponent< Text > ();
    float width = textComponent.preferredWidth;
    float height = textComponent.preferredHeight;

    textComponent.rectTransform.sizeDelta = new Vector2 (width, height);
  }
}
