/*
 * Shows a player's photo on a dealing card, or the dealer photo for sno 0 or an unknown player.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealingCard : MonoBehaviour {
	public RawImage photo;
	public Texture dealerPhoto;

	public void SetPhoto(ulong sno)
	{
		// Only copies made here are destroyed; the shared dealer texture is kept.
		if (photo.texture != null && photo.texture != dealerPhoto) {
			GameObject.Destroy (photo.texture);
			photo.texture = null;
		}

		if (sno == 0  || BaccaratTable.Instance.GetBaccaratPlayer (sno) == null) {
			photo.texture = dealerPhoto; 
		} else { 
			photo.texture = (Texture)Instantiate (BaccaratTable.Instance.GetBaccaratPlayer (sno).playerUI.GetRawImagePhoto ().texture);
		}
	}
}
