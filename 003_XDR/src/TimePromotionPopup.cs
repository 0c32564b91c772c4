/*
 * Receives a time promotion message and copies its window and product list into TimePromotion. It
 * then shows the best first-item rate as the bonus, along with a countdown banner. bProcessNext
 * stays false from Show until OnClose.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimePromotionPopup : PopupBase
{
    public Text message;
    public Text bonusPercent;
    public TimePromotionBanner timePromotion;

    public override void Init(params object[] args)
    {
        if (args.Length > 0)
        {
            XXP_CASINO_GetTimePromotion_L2C_1 msg = args[0] as XXP_CASINO_GetTimePromotion_L2C_1;
            TimePromotion.BeginTime = msg.beginTime;
            TimePromotion.EndTime = msg.endTime;
            TimePromotion.ProductList = msg.productList;

            double _bonusPercent = 0;
            // Bonus is the largest first-item rate across products: rates 0.1 and 0.25 give 0.25,
            // and an empty list leaves 0.
            foreach (XXP_CASINO_PromotionRate_1 product in msg.productList)
            {
                if (product.itemRates[0] > _bonusPercent)
                {
                    _bonusPercent = product.itemRates[0];
                }
            }
            TimePromotion.BonusPercent = _bonusPercent;

            if (Casino.currentStage == Casino.STAGE.CasinoLobby)
            {
                // The lobby is told to recheck the promotion only when it is the current stage.
                MCasinoLobby.instance.CheckTimePromotion();
            }
        }
    }

    void Start()
    {
        message.text = LanguagePack.GetMultiLingualText("PROMOTION_POP_SUBTITLE");
        // The rate is shown as a whole percent, truncated: 0.255 shows 25.
        bonusPercent.text = string.Format(LanguagePack.GetMultiLingualText("PROMOTION_POP_BONUSCHIP"), (int)(TimePromotion.BonusPercent * 100));

        // The banner gets the time left until EndTime, which is negative once the promotion has
        // ended.
        timePromotion.Set(TimePromotion.IsOn, TimePromotion.EndTime - Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow));
    }

    public override void Show()
    {
        base.Show();

        GlobalData.bProcessNext = false;
    }

    public override void OnClose()
    {
        base.OnClose();

        GlobalData.bProcessNext = true;
    }

    public void OnClickGetChips()
    {
        PopupManager.instance.OpenPopup(PopupType.ShopPopup);
    }
}
