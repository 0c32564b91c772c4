using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One betting chip of the baccarat table: its value, label and button; a tap picks it as the
/// amount of the next bet.
/// </summary>
public class BetCoinSetter : MonoBehaviour
{
	public Button button;
	public Text valueText;

	private long _value;

	public long value { get { return _value; } }

	private Color _disableTextColor = new Color(0x3B / 255f, 0x3B / 255f, 0x3B / 255f);

	void Awake()
	{
		if (button == null)
			button = GetComponent<Button>();
		if (button != null)
			button.onClick.AddListener(OnClick);
	}

	public void Set(long money)
	{
		_value = money;
		if (valueText != null)
			valueText.text = Utility.BaccaratMoneyToString(money);
	}

	public void SetInteractable(bool interactable)
	{
		if (button != null)
			button.interactable = interactable;
		if (valueText != null)
			valueText.color = interactable ? Color.white : _disableTextColor;
	}

	void OnClick()
	{
		BaccaratBetting betting = GetComponentInParent<BaccaratBetting>();
		if (betting == null)
			betting = FindObjectOfType<BaccaratBetting>();
		if (betting != null)
			betting.OnClickBetCoin(this);
	}
}
