/*
 * Sends 1, 3 or 5 carats by mail to the user in _userNo, which is inherited from PopupBase. Step 1
 * holds the choice buttons, and step 2 shows the chosen icon once the server reply for that
 * recipient arrives, after which the popup closes in 5 seconds. SetInfo supplies the limit checked
 * before sending. A _request flag with a 3-second Invoke blocks repeated sends, and Show clears
 * it.
 */
using UnityEngine;

public class SendCaratsPopup : PopupBase
{
    public SendCaratsStep1 step1;
    public SendCaratsStep2 step2;

    private long _carat;
    private bool _request;

    /// <summary>
    /// Cancels both the pending _UnlockRequest and the delayed OnClose.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Closes without calling base.OnClose: it plays the button sound if IsPlayCloseSound is set,
    /// hides the PopupBlocker for this popup and deactivates the object.
    /// </summary>
    public override void OnClose()
    {
        if (IsPlayCloseSound)
        {
            Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        }
        PopupBlocker.Hide(this);
        gameObject.SetActive(false);
    }

    public override void Show()
    {
        base.Show();
        step1.gameObject.SetActive(true);
        step2.gameObject.SetActive(false);
        _request = false;

        IsPlayCloseSound = true;
    }

    /// <summary>
    /// Stores the upper bound that _CheckCarat compares each send amount against.
    /// </summary>
    public void SetInfo(long carat)
    {
        _carat = carat;
    }

    private void _Request_SendMail(long carat)
    {
        // A second send within 3 seconds of the first is ignored unless _UnlockRequest has already
        // run or Show has reset the flag.
        if (_request) return;
        _request = true;
        Invoke("_UnlockRequest", 3.0f);
        // The mail carries zero chips and the chosen carat amount.
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_SendMail(_userNo, 0, carat, string.Empty));
        ToastAnalyticsController.TraceMoneyConsumption("CARATUSE_TRANSFER_SENDCARAT_PROFILE", ToastAnalyticsController.MoneyType.CARAT, carat);
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CARAT", "LOBBY_PROFILE", string.Empty, 0);
    }

    void _UnlockRequest()
    {
        _request = false;
        CancelInvoke("_UnlockRequest");
    }

    private void XXP_CASINO_SendMail_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_SendMail_L2C_1 recvMessage = (XXP_CASINO_SendMail_L2C_1)message;
        // Replies for any other recipient are ignored.
        if (recvMessage.recipientUserNo != _userNo)
        {
            return;
        }

        DebugLog.Print("caratSent " + recvMessage.caratSent);

        step1.gameObject.SetActive(false);
        step2.gameObject.SetActive(true);
        // Records the request time under the key RequestCarat for this recipient, and closes the
        // popup automatically after 5 seconds.
        Invoke("OnClose", 5.0f);

        GlobalData.SetRequestTime("RequestCarat", _userNo);
    }

    bool _CheckCarat(long carat)
    {
        // Sending more than the stored limit opens an error popup; an amount equal to the limit is
        // allowed.
        if (carat > _carat)
        {
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Error, string.Empty,
                LanguagePack.GetMultiLingualText("POP_SENDCARAT_FAIL"), LanguagePack.GetMultiLingualText("POP_SENDCHIP_OK"), null);
            return false;
        }
        return true;
    }

    public void OnClickSend1()
    {
        if (_CheckCarat(1))
        {
            _Request_SendMail(1);
            // The icon is chosen right after the send call, before any reply arrives; buttons 1, 2
            // and 3 map to icons 0, 1 and 2.
            step2.SetIcon(0);
        }
    }

    public void OnClickSend2()
    {
        if (_CheckCarat(3))
        {
            _Request_SendMail(3);
            step2.SetIcon(1);
        }
    }

    public void OnClickSend3()
    {
        if (_CheckCarat(5))
        {
            _Request_SendMail(5);
            step2.SetIcon(2);
        }
    }
}
