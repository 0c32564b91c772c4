/*
 * Shared base for the chip transfer steps: each setter stores a value and writes it to its label,
 * and the fee and balance are derived here. Each step wires only the labels it shows, so every
 * setter skips a missing label. SetSendingAmount and SetMyChips store their value first, but
 * SetTransferFee leaves _feeChips unchanged when feeTxt is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SendChipsStepBase : MonoBehaviour
{
    public Text nameTxt;
    public Text userNoTxt;
    public Text sendingAmountTxt;
    public Text feeTxt;
    public Text myChipsTxt;

    protected long _myChips;
    protected long _sendingAmountChips;
    protected float _feeChips;

    public void SetNickName(string nickName)
    {
        if (nameTxt == null) return;

        nameTxt.text = nickName;
    }

    public void SetUserNo(long userNo, string format = null)
    {
        if (userNoTxt == null) return;

        string orgTxt = userNo.ToString();
        string convertTxt = string.Empty;
        // Adds a space after every fourth digit; for example, 123456789 becomes "1234 5678 9" and
        // 12345678 becomes "1234 5678 " with a trailing space.
        for (int i = 0; i < orgTxt.Length; ++i)
        {
            if (i % 4 == 3)
            {
                convertTxt += orgTxt.Substring(i, 1) + " ";
            }
            else
            {
                convertTxt += orgTxt.Substring(i, 1);
            }
        }

        if (format != null)
        {
            userNoTxt.text = string.Format(format, convertTxt);
        }
        else
        {
            userNoTxt.text = convertTxt;
        }
    }

    public void SetSendingAmount(long chip)
    {
        _sendingAmountChips = chip;
        if (sendingAmountTxt == null) return;

        sendingAmountTxt.text = string.Format("{0:#,0}", chip);
    }

    public long GetSendingAmount()
    {
        return _sendingAmountChips;
    }

    public void SetTransferFee(long chip, string prefix = "")
    {
        if (feeTxt == null) return;

        // The fee in whole chips is the brokerage rate times the amount, rounded down, and is kept
        // as a float; a fee of 0 hides the label.
        _feeChips = Mathf.Floor((float)(GlobalData.TRANSFER_CHIP_BROKERAGE * chip));
        feeTxt.text = string.Format("{0}{1:#,0}", prefix, _feeChips);
        if (_feeChips > 0)
        {
            feeTxt.gameObject.SetActive(true);
        }
        else
        {
            feeTxt.gameObject.SetActive(false);
        }
    }

    public float GetTransferFee()
    {
        return _feeChips;
    }

    public void SetMyChips(long chip, string suffix = "")
    {
        _myChips = chip;
        if (myChipsTxt == null) return;

        // The balance is stored scaled by 100 and shown after integer division; for example, 12345
        // shows as 123 followed by the suffix.
        myChipsTxt.text = string.Format("{0:#,0} {1}", chip / 100, suffix);
    }
}
