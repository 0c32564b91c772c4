/*
 * Keeps the object pinned to the left or right edge of the main camera's view, inset by _offset.
 * It re-checks the position on Start and on every frame. It also provides the screen-size helper
 * that the other layout components use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rearranger : MonoBehaviour
{
    public enum AXIS
    {
        LEFT,
        RIGHT,
    }

    [SerializeField]
    protected AXIS  _axis;

    [SerializeField]
    protected float _offset;

    void Start()
    {
        this.DoArrange();
    }

    void Update()
    {
        this.DoArrange();
    }

    private void DoArrange()
    {
        Vector2 size = CalculateScreenSizeInWorldCoords();
        float width = size.x / 2; 

        // World x of the chosen screen edge, taking the camera as centred at x = 0.
        float x = (AXIS.LEFT == this._axis ? -width : width);

        Vector3 current = this.transform.position;

        float ax = x - current.x;

        if (ax != this._offset)
        {
            // The offset pushes the object inward, to the right for LEFT and to the left for
            // RIGHT. Example: width 10, LEFT, offset 1 gives x = -5 + 1 = -4.
            this.transform.position = new Vector3(x + ((this._axis == AXIS.LEFT) ? this._offset : -this._offset), current.y, current.z);
        }
    }

	/// <summary>
	/// Projects three viewport corners at the near clip plane and measures the distances between
	/// them, giving the view's width and height in world units. Camera.main is null when no camera
	/// is tagged MainCamera, and the call then throws.
	/// </summary>
	public static Vector2 CalculateScreenSizeInWorldCoords() 
	{
		Camera cam = Camera.main;
		Vector3 topLeft      = (cam.ViewportToWorldPoint(new Vector3(0f, 0f, cam.nearClipPlane)));
		Vector3 topRight     = (cam.ViewportToWorldPoint(new Vector3(1f, 0f, cam.nearClipPlane)));
		Vector3 bottomRight  = (cam.ViewportToWorldPoint(new Vector3(1f, 1f, cam.nearClipPlane)));

		float width  = (topRight - topLeft).magnitude;
		float height = (bottomRight - topRight).magnitude;
		
		return new Vector2(width, height);
	}

    /// <summary>
    /// The new value is applied on the next Update.
    /// </summary>
    public void SetOffSet(float offSet)
    {
        this._offset = offSet;
    }
}
