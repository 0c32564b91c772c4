/*
 * One reusable row of the mail list. Reset binds it to a MessageBoxListItemData and stores itself
 * as that entry's itemObject, so reply handlers can update the visible row. Reset clears the row,
 * checks whether the sender is an administrator (the admin user number or the league reward
 * sender), and picks text, icon and amount from chip or carat. It then fills name, date, deadline,
 * acquired state, VIP class and photo. Claiming goes through the entry's callBackGet.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxListItem : ReuseScrollRectItem
{
    #region UI Component
    public Button profileBtn;

    public PhotoScript photo;
    public Text nameTxt;
    public Text dueDateTxt;
    public Image checkImg;
    public Button getBtn;
    public SpriteSetter icon;
    public Text amountTxt;
    public Image getBtnImg;
    public VIPClassListItem classItem;
    #endregion

    private MessageBoxListItemData _data;

    private const long TIME_MAIL_EXPIRED = 77760000000000L;

    private bool _isAdmin;
    private bool _isBaccaratLeagueAdmin;

    #region monobehaviour
    /// <summary>
    /// Requests the photo again each time a bound row is re-enabled.
    /// </summary>
    void OnEnable()
    {
        if (_data != null)
        {
            SetPhoto(_data.mail.opponent.photoURL);
        }
    }

    void OnDisable()
    {

    }
    #endregion

    #region private methods
    /// <summary>
    /// Rows are reused for different mails, so leftover state is cleared first.
    /// </summary>
    private void _Init()
    {
        nameTxt.text = string.Empty;
        SetAquired(false);
        SetDueDate(0);
        SetAmount(0, string.Empty);        
        getBtn.interactable = true;
        _isAdmin = false;
    }

    public void Reset(MessageBoxListItemData data)
    {
        _Init();

        _data = data;
        _data.itemObject = this;
        profileBtn.enabled = true;

        // Admin rows disable the profile button, hide the VIP class, and keep the server's message
        // text.
        if(_IsAdministrator(data.mail.opponent.userNo)) //밑에보면 userno가 admin userno거나 system userno면 관리자임...
        {
            _isAdmin = true;
            _isBaccaratLeagueAdmin = _IsBaccaratLeagueAdmin(data.mail.opponent.userNo);
            profileBtn.enabled = false;
        }

        string messageStr = data.mail.message;
        // Carat is checked after chip, so if both are positive the carat icon, amount and text
        // win.
        if (data.mail.chip > 0) //ongooing messagebox //칩
        {
            messageStr = _isAdmin ? messageStr : LanguagePack.GetMultiLingualText("POP_MESSAGE_INBOX_SENDCHIP");
            icon.Set((int)SpriteSetter.IdxChip.normal);
            icon.gameObject.transform.localPosition = new Vector3(-91f, -1f, 0f);
            // Chips are divided by 100 for display; for example, 12345 shows as 123.
            SetAmount((data.mail.chip / 100));
        }
        if (data.mail.carat > 0) //다이아
        {
            messageStr = _isAdmin ? messageStr : LanguagePack.GetMultiLingualText("POP_MESSAGE_INBOX_SENDCARAT");
            icon.Set((int)SpriteSetter.IdxChip.carat);
            icon.gameObject.transform.localPosition = new Vector3(-91f, 1f, -1f);
            SetAmount(data.mail.carat);
        }

        // With no attachment, the claim button is not interactable.
        if (data.mail.chip <= 0 && data.mail.carat <= 0)
        {
            this.getBtn.interactable = false;
        }
        else //Chip이나 Dia가 0 이상일 때
        {
            this.getBtn.interactable = true;
            if (data.mail.type == 1) //whenever message sendchip or send carat
            {
                messageStr = _isAdmin ? messageStr : LanguagePack.GetMultiLingualText("MESSAGE_INBOX_GIFT");
            }
        }
                  
        // Inbox rows show the message, the deadline and the claim state. Sent rows always show as
        // acquired, which hides the claim button, and the check mark is hidden.
        if (data.isInbox) //indox = user
        {
            SetNickName(data.mail.opponent.nickName, data.mail.receivedDate, messageStr);
            bool timeOver = SetDueDate(data.mail.endDate); //마감시간 넘었는지 그래서 true false 보내는거
            // An endDate of 0 means the mail has no deadline.
            SetAquired(data.mail.aquired, data.mail.endDate == 0 ? false : true, timeOver);
        }
        else
        {
            SetNickName(data.mail.opponent.nickName, data.mail.receivedDate);
            SetAquired(true);
            checkImg.gameObject.SetActive(false);
        }

        classItem.SetVIPClass(data.mail.opponent.vipClass);
        SetPhoto(data.mail.opponent.photoURL);
        classItem.gameObject.SetActive(!_isAdmin);
    }

    private bool _IsAdministrator(long userNo)
    {
        if (userNo == GlobalData.ADMIN_USER_NO || userNo == BaccaratLeagueManager._rewardSenderSNO)
        {
            return true;
        }

        return false;
    }

    private bool _IsBaccaratLeagueAdmin(long userNo)
    {
        if (userNo == BaccaratLeagueManager._rewardSenderSNO)
            return true;
        else
            return false;
    }

    public void SetNickName(string name, long receivedDate, string message)
    {
        if (_isAdmin)
        {
            if (GlobalData.CountryIndex == (int)SettingsScript.Country.THAI)
                name = LanguagePack.GetMultiLingualText("POP_MESSAGE_INBOX_ADMINNAME_CN");
            else
                name = LanguagePack.GetMultiLingualText("POP_MESSAGE_INBOX_ADMINNAME");
        }

        // receivedDate is a Unix timestamp shown in local time. The size and color tags are UI
        // rich text.
        nameTxt.text = string.Format("<color=#ffffff><size=22>{0}</size></color> <size=16>({1})</size>\n<color=#ffffff><size=22>{2}</size></color>",
                    name, Utility.ConvertFromUnixTimestamp(receivedDate).ToLocalTime().ToString("yyyy.M.d / HH:mm"), message);
    }

    public void SetNickName(string name, long receivedDate)
    {
        nameTxt.text = string.Format("<color=#ffffff>{0}</color> <size=18>({1})</size>",
                    name, Utility.ConvertFromUnixTimestamp(receivedDate).ToLocalTime().ToString("yyyy.M.d / HH:mm"));
    }

    /// <summary>
    /// Admin photos load from bundled Resources. Other photos download through a coroutine on the
    /// photo component.
    /// </summary>
    public void SetPhoto(string url)
    {
        if (_isAdmin)
        {
            if (_isBaccaratLeagueAdmin)
                photo.SetPhotoTexture(Resources.Load("Images/Photo/leagueicon") as Texture);
            else
            {
                if (GlobalData.CountryIndex == (int)SettingsScript.Country.THAI)
                    photo.SetPhotoTexture(Resources.Load("Images/Photo/dealer") as Texture);
                else
                    photo.SetPhotoTexture(Resources.Load("Images/Photo/dm_photo") as Texture);
            }
                
        }
        else
        {
            photo.StartCoroutine("_DownloadPhoto", url);
        }
    }

    /// <summary>
    /// Returns true only when the deadline is nonzero and already past local time. A value of 0
    /// blanks the text and returns false.
    /// </summary>
    public bool SetDueDate(long dueDate)
    {
        dueDateTxt.text = string.Empty;
        if (dueDate == 0) return false;

        System.DateTime convTime = Utility.ConvertFromUnixTimestamp(dueDate).ToLocalTime();

        if (System.DateTime.Now.CompareTo(convTime) > 0)
        {
            dueDateTxt.text = LanguagePack.GetMultiLingualText("MESSAGE_INBOX_EXPIRED");
            return true;
        }
        dueDateTxt.text = string.Format(LanguagePack.GetMultiLingualText("MESSAGE_INBOX_EXPDATE"), convTime);
        return false;
    }

    /// <summary>
    /// Acquired shows the check mark and hides the deadline and the claim button. Not acquired does
    /// the reverse.
    /// </summary>
    public void SetAquired(bool aquired)
    {         
        getBtn.enabled = true;
        getBtn.gameObject.GetComponent<Image>().enabled = true;
        
        checkImg.gameObject.SetActive(aquired);
        dueDateTxt.gameObject.SetActive(!aquired);
        if (aquired)
        {
            getBtn.gameObject.GetComponent<Image>().enabled = false;
            getBtn.enabled = false;
        }
    }

    public void SetAquired(bool aquired, bool endDate, bool expired)
    {
        getBtn.enabled = true;
        getBtn.gameObject.GetComponent<Image>().enabled = true;

        // Only unclaimed mail with a deadline can be expired. Expired mail hides both the check
        // mark and the claim button but keeps the deadline text, which then reads as expired.
        if (!aquired && endDate) //메일에서 칩 어셋 가져오기까지 시간이 주어지면 현재 여기로
        {
            if (expired)
            {
                checkImg.gameObject.SetActive(!expired);
                dueDateTxt.gameObject.SetActive(expired);

                getBtn.gameObject.GetComponent<Image>().enabled = false;
                getBtn.enabled = false;
            }
            else
            {
                checkImg.gameObject.SetActive(aquired);
                dueDateTxt.gameObject.SetActive(!aquired);
            }
        }
        else
        {
            checkImg.gameObject.SetActive(aquired);
            dueDateTxt.gameObject.SetActive(!aquired);
            if (aquired)
            {
                getBtn.gameObject.GetComponent<Image>().enabled = false;
                getBtn.enabled = false;
            }
        }
    }

    public void SetAmount(long amount, string prefix = "")
    {
        // Adds group separators; for example, 1234567 shows as 1,234,567 where the culture uses
        // commas.
        amountTxt.text = string.Format("{0}{1:#,0}", prefix, amount);
    }
    #endregion

    #region buttons
    public void OnClickProfile()
    {
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup,
            PopupManager.OpenMode.Overlay, new object[] { _data.mail.opponent.userNo });
    }

    public void OnClickGet()
    {
        if (_data.callBackGet == null)
            return;

        // Disabled to prevent double claims. The claim reply handler enables it again.
        getBtn.enabled = false;
        _data.callBackGet(_data.index, _data.mail.mailNo, _data.mail.opponent.userNo);
    }
    #endregion
}
