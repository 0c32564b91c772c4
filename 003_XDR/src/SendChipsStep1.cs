/*
 * Step 1 of the chip transfer: it keeps the amount input to digits only, capped at the number of
 * digits in the maximum, and updates the fee shown as the user types. It also checks the amount
 * against emptiness, zero, the balance plus fee, and the transfer minimum and maximum. The check
 * stores the parsed amount, which the popup then reads with GetSendingAmount.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class SendChipsStep1 : SendChipsStepBase
{
    public InputField sendingAmountInputTxt;
    public Text sendingAmountGuideTxt;

    private string _feePrefix;
    /// <summary>
    /// Matches any character that is not a digit.
    /// </summary>
    private string _regex = "[^0-9]";
    private int _maxChars;

    void Awake()
    {
        sendingAmountInputTxt.onValueChanged.AddListener(_OnChangeSendingAmount);
        _feePrefix = string.Format("<color=#ffffff>{0}  </color>", LanguagePack.GetMultiLingualText("POP_SENDCHIP_FEE"));
    }

    void OnDestroy()
    {
        sendingAmountInputTxt.onValueChanged.RemoveListener(_OnChangeSendingAmount);
    }

    public void Init()
    {
        sendingAmountGuideTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_SENDCHIP_MINMAX"),
            GlobalData.TRANSFER_CHIP_MIN / 100, (GlobalData.TRANSFER_CHIP_MAX / 100));
        // Number of digits in the maximum in whole chips; for example, a maximum of 1000000000
        // gives 10000000, which is 8 characters.
        _maxChars = (GlobalData.TRANSFER_CHIP_MAX / 100).ToString().Length;

        sendingAmountInputTxt.text = string.Empty;

        SetNickName(string.Empty);
        SetUserNo(0);

        SetMyChips(0);
        SetTransferFee(0, _feePrefix);
    }

    public string CheckResult()
    {
        return _CheckResult(sendingAmountInputTxt.text);
    }

    /// <summary>
    /// Checks run in order: empty text or text equal to the guide gives FAIL3, zero gives FAIL3,
    /// amount plus fee over the balance gives FAIL1, then the maximum gives FAIL2 and the minimum
    /// gives FAIL4. The fee used is the one last set by SetTransferFee. For example, with a balance
    /// of 100000, an amount of 900 and a fee of 180, 1080 × 100 = 108000 is over the balance, so
    /// FAIL1 is returned.
    /// </summary>
    private string _CheckResult(string txt)
    {
        if (txt == string.Empty || txt == sendingAmountGuideTxt.text || sendingAmountInputTxt.text == string.Empty)
        {
            return LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL3");
        }
        
        // The input handler has already reduced the text to at most _maxChars digits before this
        // parse.
        _sendingAmountChips = long.Parse(txt);
        if (_sendingAmountChips == 0)
        {
            return LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL3");
        }

        if ((_sendingAmountChips + _feeChips) * 100 > _myChips)
        {
            return LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL1");
        }
        if (_sendingAmountChips * 100 > GlobalData.TRANSFER_CHIP_MAX)
        {
            return string.Format(LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL2"), (GlobalData.TRANSFER_CHIP_MAX / 100));
        }
        if (_sendingAmountChips * 100 < GlobalData.TRANSFER_CHIP_MIN)
        {
            return string.Format(LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL4"), GlobalData.TRANSFER_CHIP_MIN / 100);
        }

        return "ok";
    }

    /// <summary>
    /// Strips non-digits and truncates to _maxChars before writing the text back.
    /// </summary>
    private void _OnChangeSendingAmount(string txt)
    {
        string inputTxt = sendingAmountInputTxt.text;
        inputTxt = Regex.Replace(inputTxt, _regex, "");
        if (inputTxt.Length > _maxChars)
        {
            inputTxt = inputTxt.Substring(0, _maxChars);
        }
        sendingAmountInputTxt.text = inputTxt;

        // Detects the empty or zero case by comparing against the localized FAIL3 text and shows a
        // zero fee; any other result, even another failure, shows the fee for the parsed amount.
        if (_CheckResult(inputTxt) == LanguagePack.GetMultiLingualText("POP_SENDCHIP_FAIL3"))
        {
            SetTransferFee(0, _feePrefix);
        }
        else
        {
            SetTransferFee(_sendingAmountChips, _feePrefix);
        }
    }
}
