using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chip amount written on one segment of the carat wheel, in whole chips; segments take their
/// text colour in turn from the colour list.
/// </summary>
public class WheelAmount : MonoBehaviour
{
	[SerializeField] protected Text _amountText;
	[SerializeField] protected List<Color> _colors = new List<Color>();

	long _amount;

	public void SetColor(int index)
	{
		if (_amountText != null && _colors.Count > 0)
			_amountText.color = _colors[index % _colors.Count];
	}

	public void SetAmount(long amount)
	{
		_amount = amount;
		if (_amountText != null)
			_amountText.text = string.Format("{0:#,0}", amount);
	}

	public long GetAmount()
	{
		return _amount;
	}
}
