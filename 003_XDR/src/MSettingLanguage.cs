/*
 * Asks the player to confirm a language change in a system confirm popup. Only on confirm does it
 * store the chosen language, clear the loaded language pack, flag the change and reload the intro
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsettingLanguage : MonoBehaviour {

    public MsettingLanguage()
    {
    }

	public void OnClickLanguage(string value)
	{
		string message = LanguagePack.GetMultiLingualText("POP_SETTING_LANGUAGE_SUB");
        string btnOk = LanguagePack.GetMultiLingualText("POP_SETTING_LANGUAGE_APPLY");
        string btnCancel = LanguagePack.GetMultiLingualText("POP_SETTING_LANGUAGE_CANCEL");

		System.Action okAction = () =>
			{
			LanguagePack.PrefLanguage = value;
			LanguagePack.Clear();
			LanguagePack.isChangeLanguage = true;

			SystemScript.LoadLevel(SceneType.Intro);
			};

        // The cancel slot is given no action, so only the apply button changes the language; the 0
        // is passed through to the popup manager unchanged.
        PopupManager.instance.OpenSystemPopup (SystemPopupType.Confirm, string.Empty, message, new string[]{ btnOk, btnCancel }, new System.Action[] { okAction, null }, 0);
    }


}
