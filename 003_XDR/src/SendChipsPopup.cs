/*
 * Runs a three-step chip transfer to the user in _userNo: step 1 takes and checks the amount, step
 * 2 confirms it with the fee and the resulting balance, and step 3 shows the server's result.
 * Amounts in the steps are whole chips, while balances and packet values are scaled by 100. Show
 * resets all steps and SetInfo fills in the name and balance. A _isRequest flag with a 3-second
 * Invoke blocks repeated sends.
 */
using UnityEngine;

public class SendChipsPopup : PopupBase
{
    public SendChipsStep1 step1;
    public SendChipsStep2 step2;
    public SendChipsStep3 step3;

    private long _myChips;

    private bool _isRequest;

    void OnDisable()
    {
        CancelInvoke();
    }

    public override void Show()
    {
        base.Show();
        // The Init calls clear the nickname and balance in the steps, so SetInfo must be called
        // after Show or its values are wiped.
        step1.Init();
        step2.Init();
        step3.Init();

        // Init zeroes the user number, so it is set again here; step 3 gets none.
        step1.SetUserNo(_userNo, LanguagePack.GetMultiLingualText("POP_PROFILE_ID"));
        step2.SetUserNo(_userNo);

        step1.gameObject.SetActive(true);
        step2.gameObject.SetActive(false);
        step3.gameObject.SetActive(false);

        _isRequest = false;

        IsPlayCloseSound = true;
    }
    
    public override void OnClose()
    {
        if (IsPlayCloseSound)
        {
            Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        }
        PopupBlocker.Hide(this);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// chip is the balance scaled by 100; the steps divide it by 100 for display.
    /// </summary>
    public void SetInfo(string nickName, long chip)
    {
        step1.SetNickName(nickName);
        step1.SetMyChips(chip, LanguagePack.GetMultiLingualText("POP_SENDCHIP_AMOUNT3"));

        step2.SetNickName(nickName);
        step2.SetMyChips(chip, string.Empty);

        _myChips = chip;
    }

    private void _Request_SendMail()
    {
        if (_isRequest) return;
        _isRequest = true;
        Invoke("_UnlockRequest", 3.0f);
        // The whole-chip amount from step 1 is multiplied by 100 for the packet, so 250 is sent as
        // 25000, while analytics gets the unscaled 250.
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_SendMail(_userNo, step1.GetSendingAmount() * 100, 0, string.Empty));
        ToastAnalyticsController.TraceMoneyConsumption("CHIPUSE_TRANSFER_SENDCHIP_PROFILE", ToastAnalyticsController.MoneyType.CHIP, step1.GetSendingAmount());
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CHIP", "LOBBY_PROFILE", string.Empty, 0);
    }

    void _UnlockRequest()
    {
        _isRequest = false;
        CancelInvoke("_UnlockRequest");
    }

    /// <summary>
    /// Replies for other recipients are ignored. chipSent / 100 feeds both the amount and the fee,
    /// and the fee is then derived from it with the brokerage rate. The new balance is _myChips
    /// minus chipDeducted; for example, 100000 − 26000 = 74000, which shows as 740.
    /// </summary>
    private void XXP_CASINO_SendMail_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_SendMail_L2C_1 recvMessage = (XXP_CASINO_SendMail_L2C_1)message;
        if (recvMessage.recipientUserNo != _userNo)
        {
            return;
        }
        
        step3.SetSendingAmount(recvMessage.chipSent / 100);
        step3.SetTransferFee(recvMessage.chipSent / 100);
        step3.SetMyChips(_myChips - recvMessage.chipDeducted);
        
        step1.gameObject.SetActive(false);
        step2.gameObject.SetActive(false);
        step3.gameObject.SetActive(true);

        // Unlike the carat popup, this popup stays open on step 3.
        GlobalData.SetRequestTime("RequestChip", _userNo);
    }

    public void OnClickCancel()
    {
        OnClose();
    }

    public void OnClickNext()
    {
        // CheckResult also stores the parsed amount in step 1, so it must run before
        // GetSendingAmount. The string ok signals success; anything else is the error text to
        // show.
        string checkResult = step1.CheckResult();
        if (checkResult == "ok")
        {
            step1.gameObject.SetActive(false);

            long sendingAmount = step1.GetSendingAmount();
            step2.SetSendingAmount(sendingAmount);
            step2.SetTransferFee(sendingAmount);
            // SetCalChips uses the balance given to step 2 by SetInfo.
            step2.SetCalChips();
            step2.gameObject.SetActive(true);
        }
        else
        {
            // The input field is hidden while the error popup is open, and _OnCloseErrorPopup
            // shows it again.
            step1.sendingAmountInputTxt.gameObject.SetActive(false);
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Error, string.Empty,
                checkResult, LanguagePack.GetMultiLingualText("POP_SENDCHIP_OK"), _OnCloseErrorPopup);
        }
    }

    private void _OnCloseErrorPopup()
    {
        step1.sendingAmountInputTxt.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns to step 1 without clearing the entered amount.
    /// </summary>
    public void OnClickBack()
    {
        step1.gameObject.SetActive(true);
        step2.gameObject.SetActive(false);
        step3.gameObject.SetActive(false);
    }

    public void OnClickSend()
    {
        _Request_SendMail();
    }
}
