/*
 * A serializable layout entry that holds an image, a horizontal gap and two target widths, one for
 * 3:2 screens and one for 16:9 screens. DoArrange sets the image width by linear interpolation on
 * the current aspect ratio between those two widths. When _moveChild is set, it then shifts the
 * image's children to make up for the change in width.
 */
using UnityEngine;

[System.Serializable]
public class SpritePosition
{
    public UnityEngine.UI.Image image;
    public float offset;
    public float size3_2;
    public float size16_9;
    private const float ratio3_2 = 1.5f;
    private const float ratio16_9 = 16.0f / 9.0f;

    [SerializeField]
    protected bool _moveChild;
    
    public void DoArrange()
    {
        this.DoSizing();

        //숫자 따라서 다른차일드 있는 경우 따로 배치 해줌
        if (this._moveChild)
        {
            this.ArrangeChild();
        }
    }
    
    public void DoSizing()
    {
        this.CarcSize(this.GetWidth());
    }

    private void CarcSize(float width)
    {
        this.image.rectTransform.sizeDelta = new Vector2(width, this.image.rectTransform.sizeDelta.y);
    }
    
    private float GetWidth()
    {
        Vector2 size = Rearranger.CalculateScreenSizeInWorldCoords();
        float screenRatio = size.x / size.y;
        // Equal targets mean the current width is kept as it is.
        if (this.size16_9 == this.size3_2)
        {
            return this.image.rectTransform.sizeDelta.x;
        }
        else if (screenRatio == ratio3_2)
        {
            return this.size3_2;
        }

        float diff = this.size16_9 - this.size3_2;
        float diff_ratio = ratio16_9 - ratio3_2;

        float bunza = diff / diff_ratio;

        // Example: size3_2 300 and size16_9 400 give 100 / 0.2778 = 360 per unit of ratio, so a
        // 1.6 screen gets 300 + 0.1 * 360 = 336. Ratios outside the 1.5 to 1.78 range extrapolate.
        return this.size3_2 + (screenRatio - ratio3_2) * bunza;
    }

    private void ArrangeChild()
    {
        foreach(Transform child in this.image.transform)
        {
            Vector3 pos = child.localPosition;

            // Shifts each child left by half the growth over the 3:2 width. Example: width 336
            // against 300 moves each child 18 units left.
            child.localPosition = new Vector3(pos.x - ((this.image.rectTransform.sizeDelta.x - this.size3_2) / 2.0f), pos.y, pos.z);
        }
    }
}
