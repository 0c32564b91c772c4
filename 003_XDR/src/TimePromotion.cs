/*
 * Holds the current time promotion in static fields that TimePromotionPopup.Init fills. IsOn is
 * true only while the current UTC Unix time lies strictly between BeginTime and EndTime.
 */
using System;
using System.Collections.Generic;

public static class TimePromotion
{
    public static long BeginTime = 0;
    public static long EndTime = 0;
    public static double BonusPercent = 0;
    public static string Message;
    public static List<XXP_CASINO_PromotionRate_1> ProductList = new List<XXP_CASINO_PromotionRate_1>();
    public static bool IsOn
    {
        get
        {
            long now = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow);
            if (now > BeginTime && now < EndTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
