using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of a ComboBox (also its header): the label, the button and the icon, with the data
/// the entry stands for.
/// </summary>
public class ComboBoxItem : MonoBehaviour
{
	public Text textComponent;
	public Button buttonComponent;
	public Image imageComponent;

	public int intData;
	public object objectData;
}
