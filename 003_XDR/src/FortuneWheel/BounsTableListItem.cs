/*
 * Sets up one row of the bonus table from server data: it hides every type panel, then shows the
 * panel for data.type and fills in its value and description.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FortuneWheel
{
    public class BounsTableListItem : MonoBehaviour
    {
        public GameObject[] typePanels;
        public SpriteSetter bonus;
        public Text bonusTxt;
        public Text defTxt;
    
        public void SetItem(XXP_CASINO_GachaBonusInfo_1 data)
        {
            for (var i = 0; i < typePanels.Length; i++)
            {
                typePanels[i].SetActive(false);
            }
        
            string defStr;
            // Type 1 shows the value through the sprite setter; any other type is treated as
            // carat, and its text shows the value times 100.
            if (data.type == 1) // chip
            {
                bonus.Set((int)data.value);
                defStr = "Win Chips x {0}";
            }
            else // Carat
            {
                bonusTxt.text = Utility.BaccaratMoneyToString(data.value * 100);
                defStr = "Carat x {0:#,0}";
            }
            // Panels are indexed from 1, so typePanels[0] belongs to type 1, and a type outside
            // 1..typePanels.Length throws.
            typePanels[data.type - 1].SetActive(true);
            // The chip format prints the raw value; the carat format groups thousands, so 1500
            // becomes "Carat x 1,500".
            defTxt.text = string.Format(defStr, data.value);
        }
    }
}
