/*
 * Result popup after a carat exchange. SetChangeMoney stores the chip gain and writes it into the
 * message and button texts. OnClickOK closes the popup, then tells the game popup, or the game
 * main view when no popup is set, to refresh its cushion and animate the counters.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CaratCushionPopup : PopupBase {

	private long _changeMoney = 0;
	public CaratGamePopup caratGamePopup;
	public CaratGameMain caratGameMain;
	public Text poupText;
	public Text btnText;

	private void Start()
	{
		// Plays the exchange sound once, when the component starts.
		Speaker.instance.Play(SoundTag.fx_Carat_Exchange_PopUp);
	}

	public void OnClickOK()
    {
		OnClose();
		if (caratGamePopup != null) {
			caratGamePopup.UpdateCushion ();
            // Counters start from the balances before the exchange: chips minus the gain, and
            // carats plus the consumed carats. Chips are shown divided by 100 with integer
            // division, e.g. 150000 chips with a gain of 50000 count from 1000 to 1500.
            caratGamePopup.CountChips((GlobalData.Chips - _changeMoney) / 100L, GlobalData.Chips / 100L, () =>
            {
            });

            caratGamePopup.CountCarats(GlobalData.Carats + GlobalData.CaratExchangeData.consumptionCarat, GlobalData.Carats, () =>
            {
            });
		} else {
			// This branch requires caratGameMain to be assigned whenever caratGamePopup is null.
			caratGameMain.UpdateCushion ();
            caratGameMain.CountChips((GlobalData.Chips - _changeMoney) / 100L, GlobalData.Chips / 100L, () =>
            {
            });

            caratGameMain.CountCarats(GlobalData.Carats + GlobalData.CaratExchangeData.consumptionCarat, GlobalData.Carats, () =>
            {
            });
		}
    }

	public void OnClickClose()
	{
		OnClose();
	}

	public void SetChangeMoney(long changeMoney)
	{
		_changeMoney = changeMoney;
		string change = Utility.MoneyToString(_changeMoney);
		string res = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_SUCCESS");

		poupText.text = string.Format(res, change);
		res = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_SUCCESS_BUTTON");
		btnText.text = string.Format(res, change);
	}
}
