/*
 * Result step: Init zeroes the sent amount, fee and balance until the reply fills them in.
 */
using UnityEngine;

public class SendChipsStep3 : SendChipsStepBase
{
    public void Init()
    {
        SetSendingAmount(0);
        SetTransferFee(0);
        SetMyChips(0);
    }
}
