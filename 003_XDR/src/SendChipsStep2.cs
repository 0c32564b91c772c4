/*
 * Confirmation step: it shows the balance now and after the transfer, both in whole chips.
 */
using UnityEngine;
using UnityEngine.UI;

public class SendChipsStep2 : SendChipsStepBase
{
    public Text myChipsTxt_now;
    public Text myChipsTxt_after;

    public void Init()
    {
        SetNickName(string.Empty);
        SetUserNo(0);
        SetSendingAmount(0);
        SetTransferFee(0);
        SetMyChips(0);
    }

    public void SetCalChips()
    {
        myChipsTxt_now.text = string.Format("{0}  <size=26><color=#ffffff>{1:#,0}</color></size>",
                LanguagePack.GetMultiLingualText("POP_SENDCHIP_MYCHIP3"), _myChips / 100);

        // The balance is divided by 100 before subtracting the amount and fee; for example, 100000
        // gives 1000, and 1000 − (500 + 50) = 450.
        long afterChips = (_myChips / 100) - (_sendingAmountChips + (long)_feeChips);
        myChipsTxt_after.text = string.Format("{0}  <size=26><color=#ffffff>{1:#,0}</color></size>",
                LanguagePack.GetMultiLingualText("POP_SENDCHIP_MYCHIP4"), afterChips);
    }
}
