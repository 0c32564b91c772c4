/*
 * Fills one reused leaderboard row from a RankingListItemData: the name, photo, rank badge, score,
 * country, VIP class and a highlight for the player's own row. Reset clears the row with _Init
 * first and then applies the new data. The data is kept so the photo can be fetched again on
 * re-enable and so the profile popup can be opened.
 */
using CustomSupport;
using UnityEngine;
using UnityEngine.UI;

public class RankingListItem : ReuseScrollRectItem
{
    public Text nameTxt;
    public Text gradeTxt;
    public SpriteSetter gradeSprte;
    public PhotoScript photo;
    public Text scoreTxt;
    public Image bgMe;
    public CountryMark countryMark;
    public VIPClassListItem classItem;

    private RankingListItemData _data;

    void OnEnable()
    {
        // _data is set only by Reset, so a row that was never filled starts no download.
        if (_data != null)
        {
            SetPhoto(_data.user.photoURL);
        }
    }

    void OnDisable()
    {

    }

    private enum _GradeType
    {
        NONE,
        GOLD,
        SILVER,
        BRONZE
    }

    /// <summary>
    /// Rank 1 to 3 selects sprite 0 to 2 and hides the number; for example, rank 2 uses sprite 1.
    /// Rank 4 or more keeps sprite 3 and shows the number. Rank 0 or below shows the not-ranked
    /// text instead, with the sprite left at 3 by _Init.
    /// </summary>
    public void Reset(RankingListItemData data)
    {
        _Init();
        _data = data;
        nameTxt.text = data.user.nickName;
        SetPhoto(data.user.photoURL);

        gradeTxt.text = data.grade.ToString();

        gradeTxt.gameObject.SetActive(true);
        if (data.grade > 0)
        {
            if(data.grade < 4)
            {
                gradeSprte.Set(data.grade - 1);
                gradeTxt.gameObject.SetActive(false);
            }
            else
            {
                gradeSprte.Set(3);
            }
        }
        else
        {
            gradeTxt.text = LanguagePack.GetMultiLingualText("POP_LEADERBOARD_NOTRANKED");
        }
        
        // Chip scores are divided by 100 with integer division and grouped; for example, 123456
        // shows as 1,234. Other scores are shown whole, followed by the localized like unit.
        long defaultValue = (long)data.score;
        scoreTxt.text = data.isChip ? string.Format("{0:#,0}", (defaultValue / 100)) : string.Format("{0} {1}", defaultValue, LanguagePack.GetMultiLingualText("POP_LEADERBOARD_LIKE_UNIT"));
        bgMe.gameObject.SetActive(data.isMe);
        countryMark.SetCountry(data.user.countryCode);
        classItem.SetVIPClass(data.user.vipClass);
    }

    /// <summary>
    /// Resets the row to defaults so a reused row never shows the values of the previous entry.
    /// </summary>
    private void _Init()
    {
        nameTxt.text = string.Empty;
        scoreTxt.text = "0";
        gradeSprte.Set(3);
        photo.SetDefaultPhoto();
    }

    public void SetPhoto(string url)
    {
        // The coroutine is started by name on the photo component, so that component must have a
        // coroutine named _DownloadPhoto that takes a string.
        photo.StartCoroutine("_DownloadPhoto", url);
    }

    public void OnProfile()
    {
        // Relies on _data, which is set only by Reset.
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, new object[] { _data.user.userNo });
    }
}
