/*
 * Sets a UI text to one of two localized baccarat messages, picked by the flag passed to SetText.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratAddionalCard : MonoBehaviour {

	/// <summary>
	/// Must be assigned before SetText runs, since both branches write to it without a null check.
	/// </summary>
	public Text guideText;

	public void SetText( bool additionalCard )
	{
		if (additionalCard) 
		{	
			// GSC-3108 : Change to multilingual
			guideText.text = LanguagePack.GetMultiLingualText ("BACCARAT_ADDCARD");
		}
		else
		{
			guideText.text = LanguagePack.GetMultiLingualText ("BACCARAT_NOADDCARD");					
		}
	}
}
