/*
 * One reusable row in a winners ranking that shows the player's photo, nickname, chip win and win
 * date, and opens that player's profile when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneSlotWinnerListItem : ReuseScrollRectItem
{
    public PhotoScript photo;
    public Text nameText;
    public Text chipText;
    public Text date;
    private long _sno;

    public void Reset(XXP_CASINO_GachaRankInfo_1 listData, int index)
    {
        // Kept for the click handler; a value of 0 makes the click do nothing.
        _sno = listData.sno;
        SetPhoto(listData.photoUrl);
        nameText.text = listData.nickName;
        chipText.text = Utility.MoneyToString(listData.chip_win);
        // logYmdt is a Unix timestamp, displayed as day.month.year.
        var dt = Utility.ConvertFromUnixTimestamp(listData.logYmdt);
        date.text = dt.ToString("dd.MM.yyyy");
    }

    private void SetPhoto(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // The download runs as a coroutine on the photo component; an empty url leaves
            // whatever photo was shown before.
            photo.StartCoroutine("_DownloadPhoto", url);
        }
    }

    public void OnDisable()
    {
        StopAllCoroutines();
    }

    public void OnClickItem()
    {
        if (_sno != 0)
        {
            PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _sno);
        }
    }
}
