/*
 * Drives a user's profile popup with profile and record tabs, edit/send sub-popups and photo
 * upload. Show works out whether the viewed user number is the local player, initialises both tabs
 * with it, selects the profile tab and closes every sub-popup. Dispatch forwards each network
 * message to all sub-popups. The photo path runs from OnPhotoEdit through the Android picker
 * callbacks and OnChooseImage into the UploadPhoto coroutine. That coroutine posts a PNG, stores
 * the returned URL, informs the server and refreshes cached textures. GlobalData flags and the
 * loading indicator are shared across these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using XDR;

/// <summary>
/// Popup 상속받지 않고 Base만 상속받아서 사용
/// </summary>
public class ProfilePopup : PopupBase
{
    public Profile profile;
    public Record record;
    /// <summary>
    /// Indexed by SubPopupType, so the inspector order of this array must match that enum.
    /// </summary>
    public PopupBase[] subpops;

    /// <summary>
    /// True when the shown profile belongs to the local player; set in Show and used to gate the
    /// VIP popup.
    /// </summary>
    bool _isMe;

    /// <summary>서브팝업 Enum</summary>
    public enum SubPopupType
    {
        /// <summary>
        /// Values are array indices into subpops, e.g. SendCaratsPopup is 2 and reads subpops[2].
        /// </summary>
        EditPopup = 0,
        SendChipsPopup,
        SendCaratsPopup,
    }

    /// <summary>탭 Enum</summary>
    public enum TabType
    {
        /// <summary>
        /// Cast to int and passed to SelectToggle, so PROFILE selects toggle 0.
        /// </summary>
        PROFILE = 0,
        RECORD,
    }

    void OnDisable()
    {
        // Stops any running UploadPhoto coroutine and clears its in-progress flag, so a hidden
        // popup leaves no upload marked as running.
        GlobalData.UploadingPhoto = false;
        StopAllCoroutines();
    }

    void Awake()
    {
        // These are static events, so OnDestroy removes the same handlers to keep the picker from
        // calling a destroyed popup.
        PickerEventListener.onImageLoad += OnImagePicked;
        PickerEventListener.onCancel += OnImageCancel;
    }

    void OnDestroy()
    {
        PickerEventListener.onImageLoad -= OnImagePicked;
        PickerEventListener.onCancel -= OnImageCancel;
    }

    #region 팝업의 공통 로직
    /// <summary>팝업에 초기 데이터가 있는 경우 초기화하나 갱신할 데이터가 있는 경우 갱신</summary>
    public override void Show()
    {
        base.Show();

        // _userNo comes from the base class and must be set before Show, since both tabs are
        // initialised with it.
        _isMe = GlobalData.UserNo == _userNo ? true : false;

        profile.Init(_userNo, _isMe);
        record.Init(_userNo, _isMe);

        SelectToggle((int)TabType.PROFILE);
        // Passing false closes leftover sub-popups from an earlier showing without playing their
        // close sound.
        _HideAllSubPopups(false);
    }
    
    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>영역별(로긴/프리파브/로비/게임) 패킷 핸들러 '보낸 패킷 : 받은 패킷' 형태로 호출</summary>
    public override void Dispatch(XDR.IMessage message)
    {
        base.Dispatch(message);

        for (int i = 0; i < subpops.Length; i++)
        {
            // The message name is used as the method name, so a sub-popup handles it only if it
            // has a method with that exact name; DontRequireReceiver lets the others ignore it.
            subpops[i].SendMessage(message.GetName(), message, SendMessageOptions.DontRequireReceiver);
        }
    }
    #endregion


    void XXP_CASINO_SetNickName_L2C_1(XDR.IMessage message)
    {
        // The new nickname is read back from the edit popup's input rather than from the message,
        // so the edit popup must still hold the submitted text.
        EditPopup editPop = subpops[(int)SubPopupType.EditPopup] as EditPopup;
        GlobalData.Nick = editPop.GetNickName();

        // Profile data may not be loaded yet; the global value is still updated in that case.
        if (profile.GetData() != null)
        {
            profile.GetData().nickName = GlobalData.Nick;
            profile.UpdateProfile();
        }

        _HideAllSubPopups(true);
        Casino.UpdateName();
    }

    void XXP_CASINO_SetStatusMessage_L2C_1(XDR.IMessage message)
    {
        EditPopup editPop = subpops[(int)SubPopupType.EditPopup] as EditPopup;
        GlobalData.Status = editPop.GetStatusMessage();

        if (profile.GetData() != null)
        {
            profile.GetData().statusMessage = GlobalData.Status;
            profile.UpdateProfile();
        }

        _HideAllSubPopups(true);
    }

    /// <summary>VIP 클릭</summary>
    public void OnVIP()
    {
        if (_isMe == true)
            PopupManager.instance.OpenPopup(PopupType.VIPPopup);
    }

    /// <summary>수정 클릭</summary>
    public void OnEdit()
    {
        EditPopup pop = subpops[(int)SubPopupType.EditPopup] as EditPopup;
        pop.Init(_userNo);
        pop.Show();
        pop.SetInfo(GlobalData.Nick, GlobalData.Status);
    }

    /// <summary>사진 수정 클릭(자신) - 갤러리 이미지 선택</summary>
    public void OnPhotoEdit()
    {
        // The loading overlay stays up until OnImageCancel, an error path or the upload finishes.
        PopupManager.instance.ShowLoading(true);
        GlobalData.EdittingPhoto = true;
        bool cropMode = true;
        int cropWidth = 158;
        int cropHeight = 158;
        // Asks the Android picker for a cropped 158x158 image; the result arrives through
        // OnImagePicked or OnImageCancel.
        ImageAndVideoPicker.AndroidPicker.BrowseImage(cropMode, cropWidth, cropHeight);
    }

    void OnImageCancel()
    {
        GlobalData.EdittingPhoto = false;
        PopupManager.instance.ShowLoading(false);
    }

    void OnImagePicked(string imgPath, Texture2D tex, ImageAndVideoPicker.ImageOrientation imgOrientation)
    {
        // Re-encodes the picked texture to PNG bytes, matching the image/png type used by the
        // upload form.
        OnChooseImage(tex.EncodeToPNG());
    }

    /// <summary>이미지를 선택한 경우 호출(Android 갤러리 사진 선택/업로드): SendMessage("OnChooseImage", bytes)</summary>
    public void OnChooseImage(byte[] bytes)
    {
        // A null byte array shows photo error code 1 and skips the upload.
        if (bytes == null)
        {
            GlobalData.UploadingPhoto = false;
            PopupManager.instance.ShowLoading(false);
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("PHOTOEDIT_ERROR"), 1, null);
            return;
        }
        GlobalData.UploadingPhoto = true;
        PopupManager.instance.ShowLoading(true);
        // Started by string name, which is how a coroutine can be stopped by name;
        // StopAllCoroutines in OnDisable also stops it.
        StartCoroutine("UploadPhoto", bytes);
    }

    IEnumerator UploadPhoto(byte[] bytes)
    {
        // Without a server address the upload cannot be sent, so error code 3 is shown and the
        // coroutine ends.
        if(string.IsNullOrEmpty(Configuration.ServerAddress))
        {
            GlobalData.UploadingPhoto = false;
            PopupManager.instance.ShowLoading(false);
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("PHOTOEDIT_ERROR"), 3, null);
            yield break;
        }

        WWWForm form = new WWWForm();

        string sno = HSPCore.GetInstance().GetMemberNo().ToString();
        string ticket = HSPCore.GetInstance().GetTicket();

        form.AddField("sno", sno);
        form.AddField("ticket", ticket);
        form.AddBinaryData("file", bytes, "photo", "image/png");

        DebugLog.Print("[UploadPhoto] - sno : " + sno + ", server : " + Configuration.ServerAddress);

        using (WWW www = new WWW("https://" + Configuration.ServerAddress, form))
        {
            yield return www;
            DebugLog.Print("Completed upload photo");
            GlobalData.UploadingPhoto = false;
            PopupManager.instance.ShowLoading(false);
            if (string.IsNullOrEmpty(www.error))
            {
                DebugLog.Print("End Upload Photo : " + www.text);

                // MiniJSON returns integers as long, which is why resultCode is cast to long; only
                // 0 counts as success.
                Dictionary<string, object> jsonDic = (Dictionary<string, object>)Json.Deserialize(www.text);
                if (jsonDic != null && jsonDic.ContainsKey("resultCode") && (long)jsonDic["resultCode"] == 0)
                {
                    string url = (string)jsonDic["url"];
                    GlobalData.PhotoURL = url;
                    
                    // save photoURL
                    XXP_CASINO_SetPhotoURL_C2L_1 msg = new XXP_CASINO_SetPhotoURL_C2L_1();
                    msg.photoURL = url;

                    if (NetController.IsConnected)
                    {
                        NetController.Instance.Send(msg);
                    }
                    else
                    {
                        // When offline the packet is queued in ReservePackets instead of being
                        // sent.
                        GlobalData.ReservePackets.Add(msg);
                    }

                    // LoadImage resizes the texture to the PNG's own size, so 158x158 is only a
                    // starting size.
                    Texture2D tex = new Texture2D(158, 158);
                    tex.LoadImage(bytes);
                    profile.info.photo.SetPhotoTexture(tex);
                    // Only a URL already in the photo cache gets its texture replaced; no new
                    // cache entry is added here.
                    if (PhotoScript._photoCache.ContainsKey(url))
                    {
                        PhotoScript.ReplacePhotoCacheTexture(url, tex);
                    }

                    if (MCasinoLobby.instance != null)
                    {
                        MCasinoLobby.instance.UpdatePhoto();
                    }

                    DebugLog.Print("Succeed to upload photo. URL : " + url);
                }
                else
                {
                    DebugLog.Error("Failed to upload photo. resultCode is invalid");
                    // 하드코딩 - 포토 에러
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("PHOTOEDIT_ERROR"), 2, null);
                }
            }
            else
            {
                DebugLog.Error("Failed to upload photo. url : " + Configuration.ServerAddress + ", www.error : " + www.error);
                // 하드코딩 - 포토 에러
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("PHOTOEDIT_ERROR"), 3, null);
            }
            yield return null;
        }
        // Runs after every path that reaches the end of the using block and hides the loading
        // overlay again.
        PopupManager.instance.ShowLoading(false);
    }

    /// <summary>칩 보내기 클릭</summary>
    public void OnSendChips()
    {
        SendChipsPopup pop = subpops[(int)SubPopupType.SendChipsPopup] as SendChipsPopup;

        // Nothing opens if the sub-popup is missing or the profile data has not loaded, because
        // the nickname comes from that data.
        if (pop == null)
            return;

        if (profile.GetData() == null)
            return;

        pop.Init(_userNo);
        pop.Show();
        pop.SetInfo(profile.GetData().nickName, GlobalData.Chips);
    }

    /// <summary>캐럿 보내기 클릭</summary>
    public void OnSendCarats()
    {
        SendCaratsPopup pop = subpops[(int)SubPopupType.SendCaratsPopup] as SendCaratsPopup;
        pop.Init(_userNo);
        pop.Show();
        // Unlike OnSendChips, this has no null checks and passes only the player's own carat
        // balance.
        pop.SetInfo(GlobalData.Carats);
    }

    void _HideAllSubPopups(bool isCloseSound)
    {
        for (int i = 0; i < subpops.Length; i++)
        {
            // The flag is set before OnClose so each sub-popup decides whether to play its close
            // sound during this close.
            subpops[i].IsPlayCloseSound = isCloseSound;
            subpops[i].OnClose();
        }
    }

}
