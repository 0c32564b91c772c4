/*
 * Fills a slot pay table panel: pay amounts go into text fields one-to-one, bonus entries go into
 * two index ranges by type, and each time the panel is enabled two optional sub-panels are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneSlotPayTable : MonoBehaviour
{
    public List<Text> payTextList;
    public List<Text> bonusTextList;

    public GameObject winPayProb;
    public GameObject bonusPayProb;

    public void OnEnable()
    {
        if (winPayProb != null)
        {
            winPayProb.SetActive(false);
        }
        if (bonusPayProb != null)
        {
            bonusPayProb.SetActive(false);
        }
    }

    public void SetPayTable(List<long> pays)
    {
        // The counts must match exactly; otherwise an error is logged and no text is changed.
        if (payTextList.Count != pays.Count)
        {
            DebugLog.Error("PayTable List Error : " + pays.Count);
            return;
        }

        for (int i = 0; i < payTextList.Count; ++i)
        {
            payTextList[i].text = Utility.MoneyToString(pays[i]);
        }
    } // SetPayTable

    public void SetBonusTable(List<XXP_CASINO_GachaBonusInfo_1> bonuses)
    {
        // Type 1 fills slots upward from 0 and type 2 from 3, and other types are skipped. For
        // types [1,2,1], slots 0, 3 and 1 are filled.
        int nrid = 0;
        int crid = 3;

        for (int i=0; i < bonuses.Count; ++i)
        {
            if (bonuses[i].type == 1) bonusTextList[nrid++].text = "Win Chips x " + bonuses[i].value;
            else if (bonuses[i].type == 2) bonusTextList[crid++].text = "Carat x " + bonuses[i].value;
        }
    } // SetBonusTable

    public void OnClickClose()
    {
        // Closing only deactivates the panel, so OnEnable hides the sub-panels again when it
        // reopens.
        this.gameObject.SetActive(false);
    } // OnClickClose
} // class FortuneSlotPayTable
