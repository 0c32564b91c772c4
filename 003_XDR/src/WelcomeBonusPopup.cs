/*
 * Shows the welcome or welcome-back bonus, depending on which greeting message arrives. Init picks
 * the bonus type from the message name. SetInfo sets the matching title and hands the message to
 * the handler for that type, which shows chips and carats and records analytics as soon as the
 * data is set. Show blocks the next step of the queued flow, and OnClose releases it after tracing
 * the collect event for the bonus type.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeBonusPopup : BonusPopupBase
{
    public Text titleTxt;
    public Text chipTxt;
    public Text caratTxt;

    public override void Init(params object[] args)
    {
        if (args.Length > 0)
        {
            XDR.IMessage message = args[0] as XDR.IMessage;
            // Only the exact name "XXP_CASINO_GreetingNewUser_L2C_1" gives WELCOME. Any other
            // message is treated as a welcome-back greeting and cast to that type.
            if (message.GetName() == "XXP_CASINO_GreetingNewUser_L2C_1")
            {
                message = args[0] as XXP_CASINO_GreetingNewUser_L2C_1;
                bonusType = BonusType.WELCOME;
            }
            else
            {
                message = args[0] as XXP_CASINO_GreetingComeBack_L2C_1;
                bonusType = BonusType.WELCOME_BACK;
            }

            SetInfo(message);
        }
    }

    public override void Show()
    {
        base.Show();
        GlobalData.bProcessNext = false;
    }

    public override void OnClose()
    {
        base.OnClose();

        if( bonusType == BonusType.WELCOME )
        {
            ToastAnalyticsController.TraceEvent("COLLECT", "WELCOME", string.Empty, string.Empty, 0);
        }
        else
        {
            ToastAnalyticsController.TraceEvent("COLLECT", "WELCOMEBACK", string.Empty, string.Empty, 0);
        }
        
        GlobalData.bProcessNext = true;
    }

    public override void SetInfo(XDR.IMessage message)
    {
        // The base call runs first, and bonusType must already be set by Init, because the branch
        // below depends on it.
        base.SetInfo(message);

        if (bonusType == BonusType.WELCOME)
        {
            titleTxt.text = LanguagePack.GetMultiLingualText("POP_WELCOME_TITLE");
            _OnResponseNewUser(message);
        }
        else
        {
            titleTxt.text = LanguagePack.GetMultiLingualText("POP_WELCOMEBACK_TITLE");
            _OnResponseComeBack(message);
        }
    }

    private void _OnResponseNewUser(XDR.IMessage message)
    {
        XXP_CASINO_GreetingNewUser_L2C_1 cCasinoGreetingNewUser = (XXP_CASINO_GreetingNewUser_L2C_1)message;
        _SetChip(cCasinoGreetingNewUser.chip);
        _SetCarat(cCasinoGreetingNewUser.carat);
        // These repeat the assignments made inside _SetChip and _SetCarat. Both keep chips in
        // hundredths, while analytics receives chip / 100.
        totalChip = cCasinoGreetingNewUser.chip;
        totalCarat = cCasinoGreetingNewUser.carat;

        {//analytics
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_COLLECT_WELCOME_WHEEL", ToastAnalyticsController.MoneyType.CHIP, cCasinoGreetingNewUser.chip / 100L);
            ToastAnalyticsController.TraceMoneyAcquisition("CARATGET_COLLECT_WELCOME_WHEEL", ToastAnalyticsController.MoneyType.CARAT, cCasinoGreetingNewUser.carat);
        }
    }

    private void _OnResponseComeBack(XDR.IMessage message)
    {
        XXP_CASINO_GreetingComeBack_L2C_1 cCasinoGreetingComeBack = (XXP_CASINO_GreetingComeBack_L2C_1)message;
        _SetChip(cCasinoGreetingComeBack.chip);
        _SetCarat(cCasinoGreetingComeBack.carat);
        totalChip = cCasinoGreetingComeBack.chip;
        totalCarat = cCasinoGreetingComeBack.carat;

        {//analytics
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_COLLECT_COMEBACK_WHEEL", ToastAnalyticsController.MoneyType.CHIP, cCasinoGreetingComeBack.chip / 100L);
            ToastAnalyticsController.TraceMoneyAcquisition("CARATGET_COLLECT_COMEBACK_WHEEL", ToastAnalyticsController.MoneyType.CARAT, cCasinoGreetingComeBack.carat);
        }
    }

    /// <summary>
    /// Shows whole chips, so 250000 appears as "2,500", and stores the undivided amount.
    /// </summary>
    private void _SetChip(long chip)
    {
        chipTxt.text = string.Format("{0:#,0}", chip / 100L);
        totalChip = chip;
    }

    private void _SetCarat(long carat)
    {
        caratTxt.text = string.Format("{0:#,0}", carat);
        totalCarat = carat;
    }
}
