/*
 * Fills the VIP status tab: current class, its monthly bonus, current points and expiry. It also
 * draws a two-part progress bar toward the next class. The bar starts at 30 px and spans 700 px
 * for the point gap between the current and next class thresholds, capped at 730 px. The first
 * segment is the points held, and the expiring points are stacked after it. Labels sit inside a
 * segment when they fit and move above it or beside it when they do not.
 */
using UnityEngine;
using DATA;
using UnityEngine.UI;

public class VIPStatus : MonoBehaviour 
{
    private float _startGuageW = 30f;
    private float _guageW = 700;
    private float _endGuageW = 730f;

    public VIPClassListItem classItem;
    public Text chipTxt;
    public Text caratTxt;
    public Text currentVIPPointTxt;
    public Text expireTxt;

    public VIPClassListItem nowClassItem;
    public VIPClassListItem nextClassItem;
    public Text nowPointTxt;
    public Text nextPointTxt;

    public RectTransform expireGuage;
    public RectTransform remainGuage;

    public Text expirePointTxt;
    public Text remainPointTxt;

    /// <summary>
    /// status.vipClass indexes classList, and so does vipClass + 1 unless the class is above 7, so
    /// the table must hold every class up to the one after the player's.
    /// </summary>
    public void SetData(XXP_CASINO_VIPStatus_2 status)
    {
        classItem.SetVIPClass(status.vipClass);
        chipTxt.text = string.Format("{0:#,0}", GlobalData.VIPRewardTableData.classList[status.vipClass].monthlyBonusChip / 100);
        caratTxt.text = string.Format("{0:#,0}", GlobalData.VIPRewardTableData.classList[status.vipClass].monthlyBonusCarat);

        currentVIPPointTxt.text = string.Format("{0:#,0}", status.currentVIPPoint);
        expireTxt.text = Utility.ConvertFromUnixTimestamp(status.expireDate).ToLocalTime().ToString("yyyy.MM.dd HH:mm");

        long nowPoint = GlobalData.VIPRewardTableData.classList[status.vipClass].point;
        nowClassItem.SetVIPClass(status.vipClass);
        nowPointTxt.text = string.Format("{0:#,0}", nowPoint);

        // Points held toward the next class exclude those about to expire. With 1800 current, 200
        // expiring and a 1000 threshold, remainPoint is 600. It goes negative when the player has
        // fallen below the current class threshold.
        long remainPoint = status.currentVIPPoint - status.expirePoint - nowPoint;
        remainPointTxt.text = string.Format("{0:#,0}", remainPoint);
        expirePointTxt.text = string.Format("{0:#,0}", status.expirePoint);

        int next = status.vipClass + 1;
        nextClassItem.gameObject.SetActive(true);
        nextPointTxt.gameObject.SetActive(true);
        // Class 7 has no next class, so the next-class labels are hidden and the bars take a fixed
        // minimal layout.
        if (next > 7)
        {
            nextClassItem.gameObject.SetActive(false);
            nextPointTxt.gameObject.SetActive(false);
            // 보유포인트
            remainPointTxt.rectTransform.localPosition = new Vector2(0f, 55f);
            remainGuage.sizeDelta = new Vector2(_startGuageW, remainGuage.sizeDelta.y);
            expireGuage.sizeDelta = new Vector2(_startGuageW + 50f, expireGuage.sizeDelta.y);
            expirePointTxt.rectTransform.localPosition = new Vector2(_startGuageW + 10f, 0f);
            return;
        }
        long nextPoint = GlobalData.VIPRewardTableData.classList[next].point;
        nextClassItem.SetVIPClass(next);
        nextPointTxt.text = string.Format("{0:#,0}", nextPoint);

        // 보유포인트
        float guage = _startGuageW;
        if (remainPoint > 0)
        {
            // With nowPoint 1000, nextPoint 3000 and remainPoint 500: 30 + 700 * 500 / 2000 = 205
            // px. A negative or zero remainPoint leaves the bar at its 30 px start.
            guage = guage + _guageW * remainPoint / (nextPoint - nowPoint);
        }
        if (guage > _endGuageW)
        {
            guage = _endGuageW;
        }
        remainGuage.sizeDelta = new Vector2(guage, remainGuage.sizeDelta.y);
        // The label goes inside the bar (y 0) only when it is narrower than the filled part past
        // the start. Otherwise it is raised 55 units above.
        if (remainPointTxt.preferredWidth + _startGuageW < guage)
        {
            remainPointTxt.rectTransform.localPosition = new Vector2(guage * 0.5f - remainPointTxt.preferredWidth * 0.5f, 0f);
        }
        else
        {
            remainPointTxt.rectTransform.localPosition = new Vector2(guage * 0.5f - remainPointTxt.preferredWidth * 0.5f, 55f);
        }

        if (remainPoint < 0)
        {
            // The localized template receives the shortfall as a positive number, so -300 is shown
            // as "300".
            remainPointTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_VIP_NEEDPOINT_DES"), Mathf.Abs((float)remainPoint).ToString("N0"));
        }

        // 소멸예정
        float guageExpire = guage;
        if (status.expirePoint > 0)
        {
            // Continuing the example, 200 expiring points add 700 * 200 / 2000 = 70 px, so the
            // expiry bar ends at 275 px, behind and past the 205 px bar.
            guageExpire = guageExpire + _guageW * status.expirePoint / (nextPoint - nowPoint);
        }
        if (guageExpire > _endGuageW)
        {
            guageExpire = _endGuageW;
        }
        expireGuage.sizeDelta = new Vector2(guageExpire, remainGuage.sizeDelta.y);
        // The expiry label is centered inside the expiring segment when it fits, and placed just
        // right of the held-points bar when it does not.
        if (expirePointTxt.preferredWidth < guageExpire - guage)
        {
            expirePointTxt.rectTransform.localPosition = new Vector2(guageExpire - (guageExpire - guage) * 0.5f - expirePointTxt.preferredWidth * 0.5f, 0f);
        }
        else
        {
            expirePointTxt.rectTransform.localPosition = new Vector2(guage + 10f, 0f);
        }

        // With nothing held, the labels are moved above the bar's left edge, after the positions
        // set earlier in this method.
        if (remainPoint == 0)
        {
            remainPointTxt.rectTransform.localPosition = new Vector2(0f, 55f);
            if (status.expirePoint == 0)
            {
                expirePointTxt.rectTransform.localPosition = new Vector2(0f, 55f);
            }
        }
    }

    private void _SetInfinity()
    {
    }
}
