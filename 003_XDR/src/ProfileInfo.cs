/*
 * Fills the identity part of a profile panel: photo, VIP class, nickname, spaced user number,
 * status message, registration date and country mark. It also controls which edit and chat buttons
 * appear. Init shows or hides buttons by own-or-other and by stage, then blanks every text. A
 * reused panel therefore shows nothing from the previous user until Profile's reply handler calls
 * the setters.
 */
using UnityEngine;

using System;
using UnityEngine.UI;

/// <summary>
/// 프로필 정보.
/// </summary>
public class ProfileInfo : MonoBehaviour
{
    /// 포토.
    public PhotoScript photo;

    /// [ VIP Class ]
    public VIPClassListItem vipClassItem;

    /// [ 닉네임 ].
    public Text nameTxt;

    /// [ 유저 번호 ].
    public Text userNoTxt;

    /// [ 상태 메시지 ].
    public Text statusTxt;

    /// [ 편집 버튼 ].
    public Button editBtn;

    /// [ 포토 편집 버튼 ].
    public Button photoEditBtn;

    /// [ 1:1 대화 둉록 버튼 ].
    public Button privateChatBtn;

    /// [ Player Since ].
    public Text playerSinceTxt;

    /// [ Country Mark ].
    public CountryMark countryMark;

    /// <summary>
    /// Last URL passed to SetPhoto; OnEnable uses it to start the download again when the panel is
    /// shown anew.
    /// </summary>
    string _photoURL;

    void OnEnable()
    {
        if (_photoURL != null)
            SetPhoto(_photoURL);
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Init.
    /// </summary>
    public void Init(bool isMe)
    {
        privateChatBtn.gameObject.SetActive(isMe == false && GlobalData.HideChannelChat == false);

        editBtn.gameObject.SetActive(false);

        // Editing is offered only for the viewer's own profile while in the casino lobby.
        if (Casino._currentStage == Casino.STAGE.CasinoLobby)
        {
            editBtn.gameObject.SetActive(isMe);
        }

        // Photo editing follows the edit button, so this line must come after the edit button's
        // state is set.
        photoEditBtn.gameObject.SetActive(editBtn.gameObject.activeSelf);

        SetUserNo(0);
        SetNickName(string.Empty);
        SetStatusMessage(string.Empty);
        SetVIPClass(0);
        playerSinceTxt.text = string.Empty;
    }

    /// <summary>
    /// 유저 번호 설정.
    /// </summary>
    public void SetUserNo(long userNo)
    {
        string tmp = userNo.ToString();
        string userNoID = string.Empty;
        // Adds a space after every fourth digit: 123456789 becomes "1234 5678 9", and an
        // eight-digit number ends with a trailing space.
        for (int i = 0; i < tmp.Length; i++)
        {
            if (i % 4 == 3)
            {
                userNoID += tmp.Substring(i, 1) + " ";
            }
            else
            {
                userNoID += tmp.Substring(i, 1);
            }
        }

        userNoTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_ID"), userNoID);
    }


    /// <summary>
    /// 닉네임 설정.
    /// </summary>
    public void SetNickName(string name)
    {
        // Null leaves the previous text in place, while an empty string clears it.
        if (name == null) return;
        nameTxt.text = name;
    }

    /// <summary>
    /// 상태 메시지 설정.
    /// </summary>
    public void SetStatusMessage(string status)
    {
        if (status == null) return;
        statusTxt.text = status;
    }

    /// <summary>
    /// VIP Class 설정.
    /// </summary>
    public void SetVIPClass(int vipClass)
    {
        vipClassItem.SetVIPClass(vipClass);
    }

    /// <summary>
    /// 포토 설정.
    /// </summary>
    public void SetPhoto(string url)
    {
        _photoURL = url;
        // The default picture shows until the coroutine, started by name on photo, finishes its
        // download.
        photo.SetDefaultPhoto();
        photo.StartCoroutine("_DownloadPhoto", url);

    }

    /// <summary>
    /// Player Since 설정.
    /// </summary>
    public void SetPlayerSince(DateTime firstLoginDate)
    {
        string format = LanguagePack.GetMultiLingualText("POP_PROFILE_RECORD_REGISTERED");
        playerSinceTxt.text = string.Format(format, firstLoginDate);
    }

    public void SetCountryInfo(string code)
    {
        countryMark.SetCountry(code);
    }
}
