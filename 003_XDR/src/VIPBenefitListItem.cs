/*
 * Fills one row of the VIP benefit table from a VIP class message. SetItem colours the row and
 * hands each field to a setter that formats it into its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class VIPBenefitListItem : MonoBehaviour
{
    public Image bg;
    public Text classTxt;
    public Text pointsRequiredTxt;
    public Text purchaseRewardTxt;
    public Text timeBonusTxt;
    public Text updrageRewardTxt;
    public Text limitedVIPTxt;
    public Text monthlyBonusTxt;

    public Color bgColor = new Color(1f,1f,1f);
    public Color bgSelectedColor = new Color(1f, 1f, 1f);

    public void SetItem(XXP_CASINO_VIPClass_2 msg)
    {
        // Only the row whose class equals the player's GlobalData.VipClass gets the selected
        // colour.
        if (msg.vipClass == GlobalData.VipClass)
            bg.color = bgSelectedColor;
        else
            bg.color = bgColor;

        SetVIPClass(msg.vipClass);
        SetPointRequired(msg.point);
        SetPurchaseReward(msg.purchaseReward);
        SetTiimeBonus(msg.timeBonus);
        SetUpdrageReward(msg.upgradeReward);
        SetLimitedVIP(msg.limitVIPOffer);
        SetMonthlyBonus(msg.monthlyBonusChip, msg.monthlyBonusCarat);
    }

    public void SetVIPClass(byte vipClass)
    {
        classTxt.text = VIPPopup.GetVIPClassName(vipClass);
    }

    public void SetPointRequired(long point)
    {
        // Thousands separators with no decimals: 1234567 shows 1,234,567, using the current
        // culture's separator.
        pointsRequiredTxt.text = string.Format("{0:#,0}", point);
    }

    public void SetPurchaseReward(double purchaseReward)
    {
        // A fraction shown as a whole percent, truncated: 0.15 shows +15%.
        purchaseRewardTxt.text = string.Format("+{0}%", (long)(purchaseReward * 100));
    }

    public void SetTiimeBonus(double timeBonus)
    {
        timeBonusTxt.text = string.Format("+{0}%", (long)(timeBonus * 100));
    }

    public void SetUpdrageReward(long upgradeReward)
    {
        // Integer division by 100 runs before formatting, so 250000 shows 2,500 and any remainder
        // is dropped.
        updrageRewardTxt.text = string.Format("{0:#,0} {1}", upgradeReward / 100, LanguagePack.GetMultiLingualText("POP_PROFILE_ME_CHIP"));
    }

    public void SetLimitedVIP(bool limitVIPOffer)
    {
        limitedVIPTxt.text = limitVIPOffer ? LanguagePack.GetMultiLingualText("POP_VIP_BENEFIT_AVAILABLE") : "-";
    }

    public void SetMonthlyBonus(long monthlyBonusChip, long monthlyBonusCarat)
    {
        string chip = monthlyBonusChip > 0 ? string.Format("{0} {1}", Utility.MoneyToString(monthlyBonusChip, true, M2S_OPT.SHOW_TENTH_PLACE), LanguagePack.GetMultiLingualText("POP_PROFILE_ME_CHIP")) : string.Empty;
        // The carat amount is multiplied by 100 before MoneyToString, as in the lobby carat label.
        string carat = monthlyBonusCarat > 0 ? string.Format("{0} {1}", Utility.MoneyToString(monthlyBonusCarat * 100, true, M2S_OPT.SHOW_TENTH_PLACE), LanguagePack.GetMultiLingualText("POP_PROFILE_ME_CARAT")) : string.Empty;
        string monthlyBonus = string.Empty;

        // Both amounts go on two lines and a single positive amount shows alone; if neither is
        // positive, the text is empty.
        if (monthlyBonusChip > 0 && monthlyBonusCarat > 0)
        {
            monthlyBonus = chip + "\n" + carat;
        }
        else
        {
            if (monthlyBonusChip > 0)
                monthlyBonus = chip;

            if (monthlyBonusCarat > 0)
                monthlyBonus = carat;
        }

        monthlyBonusTxt.text = monthlyBonus;
    }
}
