/*
 * Fills one row of the slot result list with the spin number and a localized label, the chip win,
 * an optional carat bonus, and one symbol image per reel loaded from Resources by the ids in
 * result.images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneSlotResultListItem : MonoBehaviour
{
	public Text spinCountText;
	public Text chipText;
	public Text bonusText;
	public Image bonusSymbol;
	public List<Image> symbols = new List<Image>();

    public void SetResultListItem(XXP_CASINO_RunSlotMachine_L2C_1 result, int spinCount)
    {
        spinCountText.text = spinCount.ToString() + " " + LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON1");
        chipText.text = Utility.MoneyToString(result.chip);

        // A zero carat hides both the bonus icon and its text; otherwise the carat is shown
        // multiplied by 100, the same scaling the popup applies to its total.
        if (result.carat != 0)
        {
            bonusText.text = Utility.MoneyToString(result.carat * 100);
            bonusSymbol.gameObject.SetActive(true);
            bonusText.gameObject.SetActive(true);
        }
        else
        {
            bonusSymbol.gameObject.SetActive(false);
            bonusText.gameObject.SetActive(false);
        }

        for (int i = 0; i < symbols.Count; i++)
        {
            // result.images needs at least symbols.Count entries; when a sprite is not found, the
            // image keeps its previous sprite.
            Sprite sprite = Resources.Load<Sprite>("Images/FortuneSlot/Symbols/" + result.images[i]);

            if (sprite != null)
                symbols[i].sprite = sprite;

            symbols[3].gameObject.SetActive(result.winImage != 6);
        }
    }
}
