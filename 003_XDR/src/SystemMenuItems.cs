using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the baccarat system menu: the button it sits on, its state icon and its label.
/// </summary>
public class SystemMenuItems : MonoBehaviour
{
	public SpriteSetter icon;
	public Text text;
}
