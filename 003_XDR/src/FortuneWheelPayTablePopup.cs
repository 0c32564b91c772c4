/*
 * Builds the pay table and bonus table lists in the popup from the shared fortune wheel data,
 * once, when the object first starts. Each list fills its inspector-assigned template item with
 * entry 0 and clones that template for every further entry, stacking the clones downward. Enabling
 * the popup hides both probability panels; closing it only deactivates the object.
 */
using UnityEngine;
using FortuneWheel;

public class FortuneWheelPayTablePopup : MonoBehaviour
{
    public Transform payList;
    public PayTableListItem payTableListItem;
    public Transform bonusList;
    public BounsTableListItem bonusTableListItem;
    public GameObject winProb;
    public GameObject bonusProb;

    void Start()
    {
        SetPayTableList(GlobalData.FortuneWheelData.rewardTable);
        SetBonusTableList(GlobalData.FortuneWheelData.bonusTable);
    }

    void OnEnable()
    {
        if(winProb != null)
        {
            winProb.SetActive(false);
        }

        if(bonusProb != null)
        {
            bonusProb.SetActive(false);
        }
    }

    public void SetPayTableList(System.Collections.Generic.List<long> rewardTable)
    {
        // The template shows the first entry, so the table needs at least one element.
        payTableListItem.SetChip(rewardTable[0]);

        Vector3 pos = Vector3.zero;

        for (int i = 1; i < rewardTable.Count; i++)
        {
            GameObject go = Instantiate(payTableListItem.gameObject);
            go.transform.SetParent(payList);

            // Rows are 81 units apart below the parent origin, e.g. i = 2 gives y = -162.
            pos.y = -81 * i;
            go.transform.localPosition = pos;

            PayTableListItem item = go.GetComponent<PayTableListItem>();
            item.SetChip(rewardTable[i]);
        }
    }

    public void SetBonusTableList(System.Collections.Generic.List<XXP_CASINO_GachaBonusInfo_1> bonusTable)
    {
        bonusTableListItem.SetItem(bonusTable[0]);

        Vector3 pos = Vector3.zero;

        for (int i = 1; i < bonusTable.Count; i++)
        {
            // Each clone copies the template's current state, already filled with entry 0, before
            // SetItem overwrites it.
            GameObject go = Instantiate(bonusTableListItem.gameObject);
            go.transform.SetParent(bonusList);

            pos.y = -81 * i;
            go.transform.localPosition = pos;

            BounsTableListItem item = go.GetComponent<BounsTableListItem>();
            item.SetItem(bonusTable[i]);
        }
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
