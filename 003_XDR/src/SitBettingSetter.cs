/*
 * Shows a seat's bet marker: sides 0, 1 and 2 pick a sprite and the tie, player or banker text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SitBettingSetter : MonoBehaviour
{
	#region SERIALIZED_VARIABLES

	[SerializeField]
	private Sprite[] _bettingSprites;

	[SerializeField]
	private Image _bettingImage;

	[SerializeField]
	private Text _bettingText;

	#endregion // SERVALIZED_VARIABLES



	public void Set(int side)
	{
		// Any other side hides the whole object; a later valid Set does not show it again.
		if (side < 0 || side > 2)
		{
			this.gameObject.SetActive(false);
			return;
		}

		_bettingImage.sprite = _bettingSprites[side];

		string txtKeysTringValue = null;
		if (side == 0)
		{
			txtKeysTringValue = LanguagePack.GetMultiLingualText("BACCARAT_BET_MARK_TIE");
		}
		else if (side == 1)
		{
			txtKeysTringValue = LanguagePack.GetMultiLingualText("BACCARAT_BET_MARK_PLAYER");
		}
		else
		{
			txtKeysTringValue = LanguagePack.GetMultiLingualText("BACCARAT_BET_MARK_BANKER");
		}
		_bettingText.text = txtKeysTringValue;
	}
}
