/*
 * Each time the object is enabled, fills a text with the minimum-to-maximum bet range of either
 * the VIP or the normal stake, chosen by a GlobalData flag. Each bound is formatted in the unit
 * that Utility.GetMoneyUnit returns for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratBettingLimit : MonoBehaviour 
{
    [SerializeField] Text _BetLimit;

    void OnEnable()
    {
        long minBet = 0L;
        long maxBet = 0L;

        if (GlobalData.IsBaccaratOnVIPRoom)
        {
            minBet = GlobalData.BaccaratVIPStakeInfo.minBet;
            maxBet = GlobalData.BaccaratVIPStakeInfo.maxBet;
        }
        else
        {
            minBet = GlobalData.BaccaratNormalStakeInfo.minBet;
            maxBet = GlobalData.BaccaratNormalStakeInfo.maxBet;
        }

        // The result has a leading space, in the form " min ~ max".
        _BetLimit.text = string.Format(" " + moneyString(minBet) + " ~ " + moneyString(maxBet));
    }

    string moneyString(long money)
    {
        string str = null;
        MONEY_UNIT unit = Utility.GetMoneyUnit(money, 100000L, 100000000L);
        if (unit == MONEY_UNIT.ONE)
        {
            str = Utility.MoneyToString(money);
        }
        else if (unit == MONEY_UNIT.KILO)
        {
            str = Utility.MoneyToString(money, MONEY_UNIT.KILO);
        }
        else
        {
            str = Utility.MoneyToString(money, MONEY_UNIT.MEGA);
        }

        return str;
    }
}
