/*
 * Keeps a remaining and a total card count and shows them as "remaining/total" in a Text; for
 * example, Set(52, 52) and then DrawCard(4) shows 48/52.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardCounter : MonoBehaviour {
	int _remainCard;
	int _totalCard;
	[SerializeField]
	Text _cardText;

	public void Set(int remainCard, int totalCard) {
		_remainCard = remainCard;
		_totalCard = totalCard;
		_cardText.text = _remainCard + "/" + _totalCard;
	}

	public void DrawCard(int cardCount) {
		_remainCard -= cardCount;
		_cardText.text = _remainCard + "/" + _totalCard;
	}

	public int GetRemainCard() {
		return _remainCard;
	}

	public int GetTotalCard() {
		return _totalCard;
	}
}
