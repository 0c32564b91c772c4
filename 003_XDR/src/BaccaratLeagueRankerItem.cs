/*
 * One reusable row in the league ranking list, showing rank, nickname, points and profile photo.
 * SetRanker fills the row, highlights it when it belongs to the current user, and starts a photo
 * download. OnClickPlayer opens that ranker's profile.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class BaccaratLeagueRankerItem : ReuseScrollRectItem
{
    [SerializeField]
    private Text _rankingTxt;
    [SerializeField]
    private Text _nickNameTxt;
    [SerializeField]
    private Text _rankingPointTxt;
    [SerializeField]
    private GameObject _myRankLine;
    [SerializeField]
    private PhotoScript _profilePhoto;
    [SerializeField]
    private Image _rankBG1;
    [SerializeField]
    private Image _rankBG2;

    private _BACCARAT_LEAGUE_RANKING_INFO _rankerInfo;

    /// <summary>
    /// Re-enabling the row restarts the photo download for the stored ranker. Before the first
    /// SetRanker, _rankerInfo is null and nothing happens.
    /// </summary>
    void OnEnable()
    {
        if (_rankerInfo == null)
            return;

        SetProfilePhoto(_rankerInfo.photoUrl);
    }
    public void SetRanker(_BACCARAT_LEAGUE_RANKING_INFO info)
    {
        // The photo is reset to the default first, so a reused row does not show the previous
        // ranker's image while the new one downloads.
        _profilePhoto.SetDefaultPhoto();
        _rankerInfo = info;
        _myRankLine.SetActive(_rankerInfo.userNo.Equals(GlobalData.UserNo));
        SetRanking(info.ranking);
        SetNickName(info.nickName);
        SetRankingPoint(info.rankingPoint);
        SetProfilePhoto(info.photoUrl);
    }

    private void SetRanking(uint ranking)
    {
        _rankingTxt.text = ranking.ToString();

        // Ranks 1, 2 and 3 each get their own background tint, and ranks 4 to 100 share one tint.
        // Above 100 the backgrounds are hidden.
        if (ranking == 1)
        {
            _rankBG1.color = new Color(229.0f/255.0f, 175.0f/ 255.0f, 0.0f/255.0f);
            _rankBG2.color = new Color(229.0f/ 255.0f, 175.0f/ 255.0f, 0.0f/ 255.0f);
            _rankBG1.gameObject.SetActive(true);
            _rankBG2.gameObject.SetActive(true);
        }
        else if(ranking == 2)
        {
            _rankBG1.color = new Color(152.0f/255.0f, 152.0f/255.0f, 152.0f/255.0f);
            _rankBG2.color = new Color(152.0f/255.0f, 152.0f/255.0f, 152.0f/255.0f);
            _rankBG1.gameObject.SetActive(true);
            _rankBG2.gameObject.SetActive(true);
        }
        else if(ranking == 3)
        {
            _rankBG1.color = new Color(156.0f / 255.0f, 102.0f / 255.0f, 74.0f / 255.0f);
            _rankBG2.color = new Color(156.0f / 255.0f, 102.0f / 255.0f, 74.0f / 255.0f);
            _rankBG1.gameObject.SetActive(true);
            _rankBG2.gameObject.SetActive(true);
        }
        else if(ranking > 100)
        {
            _rankBG1.gameObject.SetActive(false);
            _rankBG2.gameObject.SetActive(false);
        }
        else
        {
            _rankBG1.color = new Color(41.0f/255.0f, 87.0f/255.0f, 148.0f/255.0f); 
            _rankBG2.color = new Color(41.0f/255.0f, 87.0f/255.0f, 148.0f/255.0f); 
            _rankBG1.gameObject.SetActive(true);
            _rankBG2.gameObject.SetActive(true);
        }
    }
    private void SetNickName(string nickName)
    {
        _nickNameTxt.text = nickName;
    }
    private void SetRankingPoint(long point)
    {
        _rankingPointTxt.text = point.ToString("N0");
    }
    private void SetProfilePhoto(string url)
    {
        // The coroutine is started by its string name, so the PhotoScript must have a method
        // called "_DownloadPhoto" that takes the URL.
        _profilePhoto.StartCoroutine("_DownloadPhoto", url);
    }

    public void OnClickPlayer()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // Opens the profile as an overlay, passing the ranker's user number.
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _rankerInfo.userNo);
    }
}
