/*
 * On Start, lays out the listed images left to right from the left edge of the screen. Each entry
 * is resized first, then its centre is placed after the previous image's right edge plus its own
 * offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class RePosition : MonoBehaviour
{
    [SerializeField]
    protected List<SpritePosition> _arrangeList = new List<SpritePosition>();

    void Start()
    {
        this.DoArrange();
    }

    private void DoArrange()
    {
        float ScreenWidth = Rearranger.CalculateScreenSizeInWorldCoords().x;

        float x = -ScreenWidth / 2;

        foreach (SpritePosition sp in this._arrangeList)
        {
            sp.DoArrange();

            // Moves x to this image's centre. Example: left edge -5, width 2, offset 0.5 gives
            // -3.5, and the step after placement moves x to the right edge, -2.5.
            x += sp.image.rectTransform.sizeDelta.x / 2 + sp.offset;

            Vector3 current = sp.image.transform.position;

            sp.image.transform.position = new Vector3(x, current.y, current.z);

            x += (sp.image.rectTransform.sizeDelta.x / 2);
        }
    }
}
