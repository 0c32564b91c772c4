using UnityEngine;

/// <summary>
/// One recycled row of a ReuseScrollRect; Index is the data index the row shows now.
/// </summary>
public class ReuseScrollRectItem : MonoBehaviour
{
	public int Index { get; set; }

	public GameObject Item { get; set; }
}
