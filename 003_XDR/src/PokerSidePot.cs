/*
 * Displays one pot amount with a chip icon and a background, and lays itself out beside a pivot
 * pot. Setting money formats the label in either the main-pot or the side-pot format.
 * RefreshImages then resizes the background to fit the text and repositions the pot relative to
 * _pivot. It also restores full opacity with a fade-in if needed and picks a chip sprite from the
 * size of the amount. Hide and FadeIn tween the alpha of all three graphics.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Flush.Components;
using Flush.Components.UGUI;

public class PokerSidePot : MonoBehaviour {
	public bool _isMainPot;
	public Image		_background;
	[SerializeField]protected SpriteSetter		_chipSetter;
	[SerializeField]protected Image		_chip;

	[SerializeField]TextCounter _moneyLabel;
	public Image background	{ get { return _background; } }
	public Image chip						{ get { return _chip; } }
	public TextCounter moneyLabel			{ get { return _moneyLabel; } }

	long _money;
	public long money {
		get { return _money; }
		set {
			_money = value;
			if(_isMainPot)
				_moneyLabel.text = _money.MoneyToString();
			else
				_moneyLabel.text = _money.HoldemSidePotMoneyToString();
			RefreshImages();
		}
	}

	public POT_POSITION _pos;

	public enum POT_POSITION {
		FIXED,
		RIGHT_FROM,
		LEFT_FROM,
	}

	public PokerSidePot		_pivot = null;
	[SerializeField]protected bool _resize;
	protected void RefreshImages () {
		if(_resize)
		{
			Rect3D size = _moneyLabel.CalcSize(_moneyLabel.text);
			_background.rectTransform.sizeDelta = new Vector2(size.width + 40, _background.rectTransform.sizeDelta.y);
		}

		if(_pos == POT_POSITION.LEFT_FROM) //moneyLabel이 앞에 나타난다. 즉 왼쪽게 붙는다.
		{
			// The gap is half the pivot's width, plus 5 units, plus half this pot's width, applied
			// in the pivot's local space; with widths 100 and 60 the pot ends up 85 units left of
			// the pivot, or right for RIGHT_FROM.
			transform.localPosition = _pivot.transform.localPosition;
			gameObject.transform.Translate(
				new UnityEngine.Vector3(
					-(_pivot.background.rectTransform.sizeDelta.x / 2 + 5 + background.rectTransform.sizeDelta.x / 2),
					0,
					0
				),
				_pivot.transform
			);
		}else if(_pos == POT_POSITION.RIGHT_FROM){
			transform.localPosition = _pivot.transform.localPosition;
			gameObject.transform.Translate(
				new UnityEngine.Vector3(
					_pivot.background.rectTransform.sizeDelta.x / 2 + 5 + background.rectTransform.sizeDelta.x / 2,
					0,
					0
				),
				_pivot.transform
			);
		}

		if(!_chip.gameObject.activeSelf)
			_chip.gameObject.SetActive(true);

		// Any graphic that is not fully white, such as one left transparent by Hide, triggers a
		// fresh fade-in from transparent.
		if(_chip.color != Color.white ||
			_moneyLabel.color != Color.white ||
			_background.color != Color.white)
			FadeIn();

		UpdateChipColor();
	}

	void UpdateChipColor()
	{
		// The sprite index is the digit count of money/100 minus one, clamped to 0..11; 25,000
		// gives 250, three digits, so index 2, and any amount under 1,000 gives 0.
		int chip = ((money / 100).ToString().Length - 1);

		if(chip < 0) chip = 0;
		else if(chip > 11) chip = 11;

		_chipSetter.Set(chip);
	}

	internal void Hide()
	{
		_moneyLabel.color = Color.white;
		_moneyLabel.DOColor(new Color(1f, 1f, 1f, 0f), 0.39f);
		_chip.color = Color.white;
		_chip.DOColor(new Color(1f, 1f, 1f, 0f), 0.39f);

		_background.color = Color.white;
		_background.DOColor(new Color(1f, 1f, 1f, 0f), 0.4f).OnComplete(()=> {
			// The check skips deactivation if the object was destroyed before the fade ended.
			if(this) gameObject.SetActive(false);
		});
	}

	internal void FadeIn()
	{
		_chip.color = new Color(1f, 1f, 1f, 0f);
		_chip.DOColor(Color.white, 0.3f);

		_background.color = new Color(1f, 1f, 1f, 0f);
		_background.DOColor(Color.white, 0.3f);

		_moneyLabel.color = new Color(1f, 1f, 1f, 0f);
		_moneyLabel.DOColor(Color.white, 0.3f);
	}
}
