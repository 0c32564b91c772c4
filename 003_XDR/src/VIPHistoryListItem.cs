/*
 * Fills one VIP history row with the date applied, the class name, and the points that class
 * requires from GlobalData.VIPRewardTableData. It also shows the start-to-expiry period in local
 * time and the kind of change.
 */
using UnityEngine;
using UnityEngine.UI;

public class VIPHistoryListItem : MonoBehaviour
{
    /// <summary>
    /// Values match the message's change-type byte, and SetChange turns the member names into
    /// language keys.
    /// </summary>
    public enum ChangeType
    {
        NONE = 0,
        UPGRADE1ST = 1,
        UPGRADE = 2,
        DEGRADE = 3,
    }

    public Image Bg;

    public Text dateTxt;
    public Text classTxt;
    public Text pointTxt;
    public Text durationTxt;
    public Text changeTxt;

    public Color bgColor = new Color(1f, 1f, 1f);
    public Color bgSelectedColor = new Color(1f, 1f, 1f);

    public void SetItem(XXP_CASINO_VIPHist_2 msg)
    {
        SetDateApplied(msg.log_ymdt);
        SetVIPClass(msg.vipClass);

        // The class byte indexes classList directly, so it must lie within the table.
        long point = GlobalData.VIPRewardTableData.classList[msg.vipClass].point;
        SetPoint(point);

        SetDuration(msg.log_ymdt, msg.expire_ymdt);
        
        SetChange(msg.changeType);
    }

    public void SetDateApplied(long startDate)
    {
        // Converts the Unix time to local time and formats it as year.month.day hour:minute.
        dateTxt.text = Utility.ConvertFromUnixTimestamp(startDate).ToLocalTime().ToString("yyyy.MM.dd HH:mm");
    }

    public void SetVIPClass(byte vipClass)
    {
        classTxt.text = VIPPopup.GetVIPClassName(vipClass);
    }

    public void SetPoint(long point)
    {
        pointTxt.text = point.ToString("N0");
    }

    public void SetDuration(long startDate, long endDate)
    {
        durationTxt.text = string.Format("{0} ~ {1}",
            Utility.ConvertFromUnixTimestamp(startDate).ToLocalTime().ToString("yyyy.MM.dd HH:mm"),
            Utility.ConvertFromUnixTimestamp(endDate).ToLocalTime().ToString("yyyy.MM.dd HH:mm"));
    }

    public void SetChange(byte changeType)
    {
        DebugLog.Warning("changeType changeType " + changeType);
        
        if (changeType == (byte)ChangeType.NONE)
        {
            changeTxt.text = "-----------";
        }
        else
        {
            // The key is the prefix plus the enum name, so change type 2 gives
            // POP_VIP_HISTORY_UPGRADE. A byte with no member gives a null name, which leaves only
            // the prefix.
            changeTxt.text = LanguagePack.GetMultiLingualText("POP_VIP_HISTORY_" + System.Enum.GetName(typeof(ChangeType), (int)changeType));
        }
    }
}
