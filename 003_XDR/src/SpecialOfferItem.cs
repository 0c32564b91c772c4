/*
 * Turns server special-offer records into client-side timing state and picks the one offer the
 * lobby should show. Set copies a record, converts its Unix timestamps and works out a display
 * window (startOfferedTime to endOfferedTime) followed by a cooldown (to endCoolTime).
 * CalcStartOfferedTime shifts that window so the current time falls inside it. The Is* checks then
 * read those fields against DateTime.UtcNow; IsAfterPurchaseWaitTime can also move the window or
 * set expired. SpecialOfferProc holds the shared static list, selects an offer from it and reports
 * a purchase for offeredID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecialOfferItem
{
    public DateTime startDate;
    public DateTime endDate;
    public DateTime startOfferedTime;
    public DateTime endOfferedTime;
    public DateTime endCoolTime;
    public DateTime lastPurchaseTime;

    public int miniteOfDisplay;
    public int hourOfCoolTime;
    public int id;
    public int order;
    public int additionalBonusPercent;

    public string imageUrl;
    public string productCode;

    public XXP_CASINO_Product_1 productData = null;

    public bool isPurchase;
    public bool expired;
    public bool openedPopup;

    public SpecialOfferItem()
    {
    }

    public void Set(XXP_CASINO_SpecialOffer_1 specialOffer)
    {
        miniteOfDisplay = specialOffer.miniteOfDisplay;
        hourOfCoolTime = specialOffer.hourOfCoolTime;
        id = specialOffer.id;
        order = specialOffer.order;
        additionalBonusPercent = specialOffer.additionalBonusPercent;

        imageUrl = specialOffer.imageUrl;
        productCode = specialOffer.productCode;

        startDate = Utility.ConvertFromUnixTimestamp(specialOffer.startDate);
        endDate = Utility.ConvertFromUnixTimestamp(specialOffer.endDate);
        lastPurchaseTime = Utility.ConvertFromUnixTimestamp(specialOffer.lastPurchaseTime);
        // A positive server timestamp is the only purchase marker; zero means never bought.
        isPurchase = specialOffer.lastPurchaseTime > 0;
        productData = GlobalData.GetProduct(productCode);
        openedPopup = false;

        // 이전 display 시간에 구매 했는지 여부를 체크 해서 display time을 new 하게 계산 하느냐 마느냐.
        if (specialOffer.lastOfferedTime > 0) {
            // The offer was bought after it was last shown, so the window ends at the purchase and
            // the cooldown runs from that moment.
            if (specialOffer.lastOfferedTime < specialOffer.lastPurchaseTime) {
                // 구매한 이력이 있을 경우 구매 시간에 cool time을 더한 시간이 현재 시간 보다 작을 경우에 새로 시간을 계산.
                DateTime last_purchase_time_plus_cooltime = lastPurchaseTime.AddHours(hourOfCoolTime);
                // Cooldown already over: a fresh window is built from now instead of keeping the
                // old one.
                if (DateTime.UtcNow.CompareTo(last_purchase_time_plus_cooltime) > 0) {
                    CalcStartOfferedTime(DateTime.UtcNow);
                }
                else{
                    startOfferedTime = Utility.ConvertFromUnixTimestamp(specialOffer.lastOfferedTime);
                    endOfferedTime = lastPurchaseTime;
                    endCoolTime = last_purchase_time_plus_cooltime;
                }
            }
            else {
                // 마지막 노출 이후 구매하지 않았을 경우. 가장 마지막에 보여준 시간을 계산해서 보여준다.
                CalcStartOfferedTime(Utility.ConvertFromUnixTimestamp(specialOffer.lastOfferedTime));
            }
        }
        else {
            // 서버에 저장 된 display 시간이 없을 경우.
            startOfferedTime = DateTime.UtcNow;
            // Example: display 30 minutes and cooldown 2 hours starting at 09:00 give a window to
            // 09:30 and a cooldown to 11:30.
            endOfferedTime = startOfferedTime.AddMinutes(miniteOfDisplay);
            endCoolTime = endOfferedTime.AddHours(hourOfCoolTime);
        }

        expired = false;
        if (isPurchase == true) {
            // A purchase made at or before the start of the chosen window counts as used up. If
            // CalcStartOfferedTime returned early, startOfferedTime keeps its earlier value for
            // this comparison.
            if (startOfferedTime.CompareTo (lastPurchaseTime) >= 0) {
                expired = true;
            }
        }

        if ((int)DebugLog.logLevel < 2) {
            DebugLog.Print("SpecialOffer id = " + id + ", order = " + order + ", additionalBonusPercent = " + additionalBonusPercent + ", code = " + specialOffer.productCode);
            DebugLog.Print("SpecialOffer purchase = " + isPurchase);
            DebugLog.Print("SpecialOffer startDate = " + startDate.ToLocalTime());
            DebugLog.Print("SpecialOffer endDate = " + endDate.ToLocalTime());
            DebugLog.Print("SpecialOffer beginOfferedTime = " + Utility.ConvertFromUnixTimestamp(specialOffer.lastOfferedTime).ToLocalTime());
            DebugLog.Print("SpecialOffer startOfferedTime = " + startOfferedTime.ToLocalTime());
            DebugLog.Print("SpecialOffer endOfferedTime = " + endOfferedTime.ToLocalTime());
            DebugLog.Print("SpecialOffer endCoolTime = " + endCoolTime.ToLocalTime());
            DebugLog.Print("SpecialOffer lastPurchaseTime = " + lastPurchaseTime.ToLocalTime());
            DebugLog.Print("SpecialOffer DateTime.UtcNow = " + DateTime.Now);
        }
    }

    public void TimeOver()
    {
    }

    public long LeftTime()
    {
        // Signed whole seconds until the window closes, truncated toward zero; negative once it
        // has passed.
        return (long)(endOfferedTime - DateTime.UtcNow).TotalSeconds;
    }

    public bool IsOpenPopup()
    {
        return false;
    }
    
    /// <summary>
    /// Builds a candidate window starting at lastOfferedTime and adopts it only if now lies in its
    /// display part or its cooldown, with both ends inclusive. Otherwise it retries once from now
    /// with first = false, which does not set openedPopup. Example: 30 minutes and 2 hours, last
    /// offered 09:00. At 10:00 the offer is in cooldown, so 09:00 is kept and openedPopup is set.
    /// At 12:00 the window becomes 12:00 to 12:30.
    /// </summary>
    public void CalcStartOfferedTime(DateTime lastOfferedTime, bool first = true)
    {
        DateTime beginOfferedTime = lastOfferedTime;
        DateTime endOfferedTime   = beginOfferedTime.AddMinutes(miniteOfDisplay);
        DateTime endCoolTime      = endOfferedTime.AddHours(hourOfCoolTime);
        
        // Outside the sales period, or when the candidate starts after endDate, the fields stay
        // unchanged.
        if (IsSalesPeriod() == false) {
            return;
        }
        
        if (beginOfferedTime.CompareTo(endDate) == 1) {
            return;
        }
        
        if (DateTime.UtcNow.CompareTo(beginOfferedTime) >= 0 && DateTime.UtcNow.CompareTo(endOfferedTime) < 1 ||
            DateTime.UtcNow.CompareTo(endOfferedTime) >= 0 && DateTime.UtcNow.CompareTo(endCoolTime) < 1) {
            // The locals shadow the fields of the same name, so this. is required here.
            this.startOfferedTime = beginOfferedTime;
            this.endOfferedTime = endOfferedTime;
            this.endCoolTime = endCoolTime;
            if (first == true) {
                openedPopup = true;
            }
        }
        else {
            CalcStartOfferedTime(DateTime.UtcNow, false);
        }
    }

    public void SetPurchase(bool purchase)
    {
        // Passing false only clears the flag and leaves the times as they are.
        isPurchase = purchase;
        if (purchase == true) {
            lastPurchaseTime = DateTime.UtcNow;
            endOfferedTime = lastPurchaseTime;
            // The display window closes at the purchase, and the cooldown counts from it.
            endCoolTime       = endOfferedTime.AddHours(hourOfCoolTime);
        }
    }

    public bool IsSalesPeriod()
    {
        // Both startDate and endDate are inclusive.
        if (DateTime.UtcNow.CompareTo(startDate) >= 0) {
            if (DateTime.UtcNow.CompareTo(endDate) < 1) {
                return true;
            }
        }
        return false;
    }

    public bool IsCoolTime()
    {
        // At exactly endOfferedTime this returns true, so IsVisibleTime hides the offer at that
        // instant.
        if (DateTime.UtcNow.CompareTo(endOfferedTime) >= 0) {
            if (DateTime.UtcNow.CompareTo(endCoolTime) < 1) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Not only a query. An unpurchased offer whose cooldown has passed is moved to its next
    /// window, and a purchased one whose cooldown has ended is marked expired for good. The method
    /// returns true only while a purchase's cooldown is still running.
    /// </summary>
    public bool IsAfterPurchaseWaitTime()
    {
        if (expired) {
            return false;
        }
        if (isPurchase == false) {
            // 아직 구매 하지 않았는데 구매 할 수 있는 시간을 넘길경우 다음 시간을 계산하고 뿌려준다.
            if (DateTime.UtcNow.CompareTo(endCoolTime) > 0) {
                CalcStartOfferedTime(endCoolTime);
            }
            return false;
        }
        if (DateTime.UtcNow.CompareTo(endCoolTime) < 1) {
            return true;
        }

        expired = true;
        return false;
    }

    public bool IsVisibleTime()
    {
        if (expired) {
            return false;
        }
        if (IsSalesPeriod() == false) {
            return false;
        }
        if (IsCoolTime() == true) {
            return false;
        }
        if (DateTime.UtcNow.CompareTo(startOfferedTime) >= 0) {
            if (DateTime.UtcNow.CompareTo(endOfferedTime) < 1) {
                return true;
            }
        }
        return false;
    }
};

public class SpecialOfferProc
{
    /// <summary>
    /// A value of -1 means no offer is selected, and SuccessPurchase then does nothing.
    /// </summary>
    public static int offeredID = -1;
    public static bool requestInfo = false;
    public static List<SpecialOfferItem> specialOfferItemList = new List<SpecialOfferItem>();
    public static Dictionary<string, UnityEngine.Sprite> specialOfferTitleList = new Dictionary<string, UnityEngine.Sprite>();

    public SpecialOfferProc()
    {
    }

    public static SpecialOfferItem GetPrioritySpecialOffer()
    {
        if (specialOfferItemList.Count == 0) {
            return null;
        }

        SpecialOfferItem returnItem = null;
        // While any purchased offer is in its cooldown, no offer is shown. The loop stops at the
        // first such item, so items after it do not get the side effects of
        // IsAfterPurchaseWaitTime on this call.
        for (int i = 0; i < specialOfferItemList.Count; i++)
        {
            if (specialOfferItemList[i].IsAfterPurchaseWaitTime())
                return null;
        }
        // The first visible item in list order wins; the order field is not consulted here.
        for (int i = 0; i < specialOfferItemList.Count; i++)
        {
            if (specialOfferItemList[i].IsVisibleTime())
            {
                returnItem = specialOfferItemList[i];
                break;
            }
        }
        return returnItem;
    }

    public static void SuccessPurchase()
    {
        if (offeredID == -1) {
            return;
        }
        
        XXP_CASINO_SpecialOfferPurchase_C2L_1 req = new XXP_CASINO_SpecialOfferPurchase_C2L_1();
        req.specialOfferID = offeredID;
        // The purchase request is sent before the lobby refreshes its offer display.
        NetController.Instance.Send(req);
        
        MCasinoLobby.instance.SetSpecialOfferInfo();
    }
}
