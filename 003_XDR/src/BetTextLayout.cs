/*
 * Places a TextMesh label horizontally inside its parent button by the mesh's anchor, each time
 * the object is enabled: left-anchored text sits frontOffset from the origin, centred text at half
 * the button image's width, and right-anchored text backOffset short of the full width.
 */
using UnityEngine;
using UnityEngine.UI;

public class BetTextLayout : MonoBehaviour {
    Button betButton;
    Transform trans;
    public float frontOffset = 60f;
    public float backOffset = 30f;

    void OnEnable() {
        trans = this.transform;
        betButton = trans.parent.GetComponent<Button>();
        OnLayoutChange();
    }
    void OnLayoutChange() {
        TextAnchor anchor = GetComponent<TextMesh>().anchor;
        switch (anchor) {
            case TextAnchor.MiddleLeft:
                trans.localPosition = new Vector3(frontOffset, 0, trans.localPosition.z);
                break;
            case TextAnchor.MiddleCenter:
                trans.localPosition = new Vector3(betButton.image.rectTransform.sizeDelta.x / 2, 0, trans.localPosition.z);
                break;
            case TextAnchor.MiddleRight:
                trans.localPosition = new Vector3(betButton.image.rectTransform.sizeDelta.x - backOffset, 0, trans.localPosition.z);
                break;
        }
    }
}
