/*
 * On Awake, moves the object horizontally to a fraction of the main camera's world-space width,
 * where 0 is the left edge and 1 is the right edge; y and z are kept.
 */
using UnityEngine;

public class PositionByRatio : MonoBehaviour
{
    [SerializeField]
    protected float _ratioPosition;

    [SerializeField]
    protected float _ratioSize;

    void Awake()
    {
        this.DoArrange();
        this.FitSize();
    }

    private void DoArrange()
    {
        float ScreenWidth = Rearranger.CalculateScreenSizeInWorldCoords().x;

        Vector3 current = this.transform.position;

        // Example: width 10 and ratio 0.25 give 2.5 - 5 = -2.5.
        this.transform.position = new Vector3(ScreenWidth * this._ratioPosition - ScreenWidth/2, current.y, current.z); 
    }

    private void FitSize()
    {
        if (0 == this._ratioSize)
        {
            return;
        }
    }
}
