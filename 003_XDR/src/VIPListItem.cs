/*
 * Fills one row of VIP history text fields with a date, class name, points, chips and carats.
 */
using UnityEngine;
using UnityEngine.UI;

public class VIPListItem : MonoBehaviour
{
    public Text dateTxt;
    public Text classTxt;
    public Text pointTxt;
    public Text chipTxt;
    public Text caratTxt;

    public void Init()
    {
    }

    public void SetDate(long rewardedDate)
    {
        // The timestamp is in Unix form and is converted to local time before it is formatted.
        System.DateTime time = Utility.ConvertFromUnixTimestamp(rewardedDate).ToLocalTime();
        dateTxt.text = time.ToString("yyyy.MM.dd HH:mm");
    }

    public void SetClass(string vipClassName)
    {
        classTxt.text = vipClassName;
    }

    public void SetPoint(long vipPoint)
    {
        pointTxt.text = string.Format("{0:#,0}", vipPoint);
    }

    public void SetChip(long chip)
    {
        // Chips are held in hundredths, and integer division drops the remainder, so 12345 shows
        // as "123". The empty first argument leaves a leading space before the number.
        chipTxt.text = string.Format("{0} {1:#,0}", string.Empty, chip / 100);
    }

    public void SetCarat(long carat)
    {
        caratTxt.text = string.Format("{0:#,0}", carat);
    }
}
