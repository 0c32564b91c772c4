using UnityEngine;

/// <summary>
/// A flat rectangle placed in 3D, given by three corners: top-left, top-right and bottom-left.
/// </summary>
public struct Rect3D
{
	public Vector3 topLeft;
	public Vector3 topRight;
	public Vector3 bottomLeft;

	public Rect3D(Vector3 topLeft, Vector3 topRight, Vector3 bottomLeft)
	{
		this.topLeft = topLeft;
		this.topRight = topRight;
		this.bottomLeft = bottomLeft;
	}

	public Vector3 bottomRight { get { return topRight + bottomLeft - topLeft; } }

	public float width { get { return Vector3.Distance(topLeft, topRight); } }

	public float height { get { return Vector3.Distance(topLeft, bottomLeft); } }
}
