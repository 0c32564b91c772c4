/*
 * Base for record panels. Each RecordData entry names a stat key, a display type and a Text. The
 * two Set overloads look each key up in a string or a long dictionary and write formatted text.
 * Set(message) feeds both dictionaries from a stats reply and keeps the reply in msg for
 * subclasses. Card-type strings are split into tokens and shown on cardList slots through the suit
 * and rank maps.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecordBase : MonoBehaviour
{
    /// <summary>
    /// Read from string stats, where only CARD and TEXT types are handled; intDataList handles
    /// NUMBER, CHIP and RATE, and any other type leaves the entry blank.
    /// </summary>
    public RecordData[] strDataList;
    public RecordData[] intDataList;

	public CardSetter[] cardList;

    protected XXP_CASINO_GetGameStat_L2C_1 msg;

    public virtual void Init()
    {
    }

    public virtual void Set(Dictionary<string, string> strStats)
    {
        for (int i = 0; i < strDataList.Length; i++)
		{
            RecordData dataDefine = strDataList[i];

            // Each entry is blanked first, so keys missing from this reply show nothing.
            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = string.Empty;
            }

            string get_value;
            if (strStats.TryGetValue(dataDefine.keyType.ToString(), out get_value) == false)
            {
                continue;
            }

            string valueText = string.Empty;

            DebugLog.Print("key : " + dataDefine.keyType.ToString());
            DebugLog.Print("value : " + get_value);

            switch (dataDefine.type)
            {
                case RecordData.Type.CARD:
	                // A CARD value sets the card slots and leaves this entry's text empty.
	                SetCards(get_value.Split(' '));
                    break;

                case RecordData.Type.TEXT:
	                valueText = string.Format("{0:#,0}", get_value);
                    break;
            }

            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = valueText;
            }
	    }
    }

    public virtual void Set(Dictionary<string, long> intStats)
    {
        for (int i = 0; i < intDataList.Length; i++)
        {
            RecordData dataDefine = intDataList[i];

            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = string.Empty;
            }

            long get_value;
            if (intStats.TryGetValue(dataDefine.keyType.ToString(), out get_value) == false)
            {
                continue;
            }

            string valueText = string.Empty;

            DebugLog.Print("key : " + dataDefine.keyType.ToString());
            DebugLog.Print("value : " + get_value);

            switch (dataDefine.type)
            {
                case RecordData.Type.NUMBER:
                    valueText = string.Format("{0:#,0}", get_value);
                    break;

                case RecordData.Type.CHIP:
                    // Integer division by 100 happens before grouping, e.g. 123456 shows as 1,234.
                    valueText = string.Format("{0:#,0}", get_value / 100);
                    break;

                case RecordData.Type.RATE:
                    // No separator or scaling is applied; 57 becomes 57%.
                    valueText = get_value.ToString() + "%";
                    break;
            }

            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = valueText;
            }
        }
    }

    public virtual void Set(XXP_CASINO_GetGameStat_L2C_1 message)
    {
        msg = message;

        // An absent or empty dictionary skips its pass entirely, so those fields keep whatever
        // they showed before.
        if (msg.strStats != null && msg.strStats.Count > 0)
        {
            Set(msg.strStats);
        }

        if (msg.intStats != null && msg.intStats.Count > 0)
        {
            Set(msg.intStats);
        }
    }

    public void ResetCards()
    {
        if (cardList == null)
        {
            return;
        }

        for (int i = 0; i < cardList.Length; i++)
        {
            // (0, 0) is the value used for an empty slot, here and for blank tokens in SetCards.
            cardList[i].Set(0, 0);
        }
    }
    
    public void SetCards(params string[] cards)
    {
        if (cardList == null)
        {
            return;
        }

        ResetCards();

        // Tokens look like A(S) or 7(H); the loop stops before the last token, so n tokens fill
        // slots 0 to n-2, and cardList must have at least that many slots.
        for (int i = 0; i < cards.Length - 1; i++)
        {
            if (cards[i].Trim() == string.Empty)
            {
                cardList[i].Set(0, 0);
            }
            else
            {
                // For example, Q(D) splits into Q and D), giving suit 2 and rank 10.
                string[] card = cards[i].Split('(');

                string numStr = card[0];
                string suitStr = card[1].Replace(")", string.Empty);

                cardList[i].Set(_GetSuitNumber(suitStr), _GetRankNumber(numStr));
            }
        }
    }
    
    int _GetSuitNumber(string suitStr)
    {
        int num = 0;

        // Unknown suit letters fall through and return 0.
        switch (suitStr)
        {
            case "S":
                num = 8;
                break;

            case "C":
                num = 1;
                break;

            case "H":
                num = 4;
                break;

            case "D":
                num = 2;
                break;
        }

        return num;
    }

    int _GetRankNumber(string numStr)
    {
        int num = 0;

        switch (numStr)
        {
            case "J":       num = 9; break;
            case "Q":       num = 10; break;
            case "K":       num = 11; break;
            case "A":       num = 12; break;
            case "T":       num = 8; break;
            // Digits 2 to 9 map to 0 to 7, so ranks 2 through A run 0 through 12; a non-numeric
            // unknown symbol makes int.Parse throw.
            default:        num = int.Parse(numStr) - 2; break;
        }

        return num;
    }

}
