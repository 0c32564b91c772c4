/*
 * Drives one profile panel for a given user number, either the viewer's own profile or another
 * player's. Init passes the own-or-other flag to the four child components, and the first OnEnable
 * after Init sends one batched request. Each reply handler is named after its message type, drops
 * replies for other user numbers, and pushes the data into ProfileInfo, ProfileAccount,
 * ProfileLocation and ProfileChangeAccount. The profile reply is cached in _profileData and its
 * lastLoginDate in _lastLoginDate, which the like button and the location handler read later. The
 * friend button's behaviour is swapped at run time through callBackFriend as relation replies
 * arrive.
 */
using System.Collections.Generic;
using System;
using XDR;
using EXT;
using UnityEngine;

///
/// 프로필 정보를 관리
///
public class Profile : MonoBehaviour
{
    /// 프로필 정보
    public ProfileInfo info;

    /// 프로필 계좌
    public ProfileAccount account;

    /// 프로필 위치
    public ProfileLocation location;

    /// 어카운트 변경
    public ProfileChangeAccount changeAccount;
    
    /// <summary>
    /// Action run by OnFriend. The relation, dismiss and propose handlers set it to the
    /// confirm-unfriend popup, to the propose request, or to null while a proposal is pending.
    /// </summary>
    public Action callBackFriend;   

    long _userNo;
    bool _isMe;
    /// <summary>
    /// Set once the profile request has gone out. Init clears it, so the next enable of a
    /// re-initialised panel requests again.
    /// </summary>
    bool _isRequest;
    /// <summary>
    /// Last profile reply. It stays null until one arrives, and OnNice, OnClickPrivateChat and
    /// UpdateProfile depend on it.
    /// </summary>
    XXP_CASINO_GetProfile_L2C_2 _profileData;
    /// <summary>
    /// Unix timestamp from the profile reply. The location handler converts it only when the user
    /// is offline.
    /// </summary>
    long _lastLoginDate;

    /// <summary>
    /// Resetting _isRequest lets the next OnEnable send a fresh request for this user, and the
    /// child Init calls clear the values shown for any previous user.
    /// </summary>
    public void Init(long userNo, bool isMe)
    {    
        _userNo = userNo;
        _isMe = isMe;
        _isRequest = false;
        
        info.Init(_isMe);
        account.Init(_isMe, _userNo);    
        location.Init(_isMe, _userNo);

        changeAccount.Init(_isMe);
    }

    void OnEnable()
    {
        // Only the first enable after Init sends a request; re-enabling the same panel keeps the
        // data already shown.
        if (_isRequest == false)
        {
            _Request_Profile();
            _isRequest = true;
        }
    }

    /// 프로필 요청.
    void _Request_Profile()
    {
        // When offline, nothing is sent and no loading indicator appears. OnEnable still marks the
        // request as made, so no retry happens until Init runs again.
        if (NetController.IsConnected == false) return;
        // The loading indicator is hidden again in the profile reply handler.
        PopupManager.instance.ShowLoading(true);
        List<IMessage> msgList = new List<IMessage>();
        msgList.Add(LobbyPacket.MakeMessage_FriendCount(_userNo, false, false));
        msgList.Add(LobbyPacket.MakeMessage_Profile(_userNo));
        // Other users also need the friendship state and their current table locations; the own
        // profile asks for change-account info instead.
        if (_isMe == false)
        {
            msgList.Add(LobbyPacket.MakeMessage_FriendRelation(_userNo));
            msgList.Add(LobbyPacket.MakeMessage_Location(_userNo));
        }
        else
            msgList.Add(LobbyPacket.MakeMessage_ChangeAccountInfo());
        // All queued messages go out together in a single Send call.
        LobbyPacketHandler.Send(msgList.ToArray());
    }

    /// 친구 신청 요청.
    void _Request_ProposeFriend()
    {
        // An empty label keeps the current button text, because ProfileListItem only rewrites
        // non-empty names. The call just makes the button non-interactable until the reply handler
        // sets the next state.
        account.SetBtnStatus(ProfileAccount.Type.FRIENDS, string.Empty, false);

        // 상대의 호출 결과를 받기 전에 빨리 누른 사람들이 핵을 시도할 수도 있으므로 OnResponse 를 기다림.
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_ProposedFriend(_userNo));
    }

    /// 친구 해제 요청.
    void _Request_DismissFriend()
    {
        // Same lock as in the propose request; XXP_CASINO_DismissFriend_L2C_1 later re-enables the
        // button as an add-friend button.
        account.SetBtnStatus(ProfileAccount.Type.FRIENDS, string.Empty, false);

        //  상대의 호출 결과를 받기 전에 핵을 시도할 수도 있으므로 OnResponse 를 기다림.
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_DismissFriend(_userNo));
    }

    void _ShowConfirmPopup()
    {
        // Confirm popup whose confirm action is _Request_DismissFriend, so unfriending takes a
        // second tap.
        PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty, LanguagePack.GetMultiLingualText("POP_PROFILE_UNFRIEND_AREYOU"), LanguagePack.GetMultiLingualText("POP_PROFILE_UNFRIEND_UNFRIEND"), _Request_DismissFriend, 0);
    }
    #region  Like

    void _Request_like()
    {
        LobbyPacketHandler.Send(LobbyPacket.MakeMessage_Like(_userNo));
    }

    #endregion

    #region private Packet handler

    /// <summary>
    /// Looks for a SceneRoot-tagged object named BaccaratTable and returns the money of the seated
    /// player with this number. It returns 0 when there is no such table or the player has no seat,
    /// and the first matching table decides.
    /// </summary>
    long GetBaccaratTableMoney(ulong sno)
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("SceneRoot");
        for (int i = 0; i < gos.Length; i++)
        {
            if (gos[i].name != "BaccaratTable")
                continue;

            BaccaratTable baccaratTable = gos[i].GetComponent<BaccaratTable>();
            _BACCARAT_PLAYERINFO playerinfo = baccaratTable.GetPlayerInfo(sno);
            if (playerinfo == null) return 0;

            return playerinfo.info.money;
        }

        return 0;
    }

    void XXP_CASINO_GetProfile_L2C_2(IMessage message)
    {
        XXP_CASINO_GetProfile_L2C_2 xxp = (XXP_CASINO_GetProfile_L2C_2)message;
        // Replies for another user number are ignored, so they never overwrite this panel.
        if (xxp.userNo != _userNo)
            return;

        info.SetUserNo(xxp.userNo);
        info.SetNickName(xxp.nickName);
        info.SetStatusMessage(xxp.statusMessage);
        info.SetPhoto(xxp.photoURL);
        info.SetPlayerSince(Utility.ConvertFromUnixTimestamp(xxp.firstLoginDate));
        info.SetCountryInfo(xxp.countryCode);
        info.SetVIPClass(xxp.vipClass);

        // For the viewer's own profile, a non-zero amount from an open baccarat table replaces the
        // server chip value. For example, a reply of 500000 with a table showing 320000 displays
        // 320000, shown as 3,200 after ProfileAccount divides chips by 100.
        long currentChip = xxp.chip;
        if (xxp.userNo == GlobalData.UserNo && GetBaccaratTableMoney((ulong)xxp.userNo) != 0)
        {
            currentChip = GetBaccaratTableMoney((ulong)xxp.userNo);
        }

        account.SetAmount(ProfileAccount.Type.CHIPS, currentChip);
        account.SetAmount(ProfileAccount.Type.CARATS, xxp.carat);
        account.SetAmount(ProfileAccount.Type.NICE, xxp.liked);

        // Stored for the location handler, which builds the last-played text from it.
        _lastLoginDate = xxp.lastLoginDate;

        changeAccount.SetGuset(xxp.isGuest);

        // Cached for GetData, UpdateProfile, OnNice and OnClickPrivateChat.
        _profileData = xxp;

        if(PopupManager.instance != null)
            PopupManager.instance.ShowLoading(false);
    }

    void XXP_CASINO_GetFriendCount_L2C_1(IMessage message)
    {
        XXP_CASINO_GetFriendCount_L2C_1 xxp = (XXP_CASINO_GetFriendCount_L2C_1)message;
        if (xxp.userNo != _userNo)
            return;

        account.SetFriendCount(xxp.count);

        // Only the viewer's own friend count is reported to analytics.
        if (_isMe)
            ToastAnalyticsController.TraceFriendCount((int)xxp.count);
    }

    void XXP_CASINO_GetLocation_L2C_1(IMessage message)
    {
        XXP_CASINO_GetLocation_L2C_1 xxp = (XXP_CASINO_GetLocation_L2C_1)message;
        if (xxp.userNo != _userNo)
            return;

        // Three cases: online at one or more tables, online but not at a table, or offline. The
        // offline case uses _lastLoginDate from the profile reply, and the request queues the
        // profile message ahead of the location message.
        if (xxp.isOnLine)
        {
            if (xxp.locations.Count > 0)
                location.SetGamePlaying(xxp.locations);
            else
                location.SetGameNotPlaying();
        }
        else
            location.SetGameLastPlayed(Utility.ConvertFromUnixTimestamp(_lastLoginDate));

        // 채팅 버튼 설정
        info.privateChatBtn.gameObject.SetActive(!_isMe && GlobalData.HideChannelChat == false);
        // For an offline user the chat button stays visible but cannot be pressed.
        info.privateChatBtn.interactable = xxp.isOnLine;
    }

    void XXP_CASINO_GetRelation_L2C_1(IMessage message)
    {
        XXP_CASINO_GetRelation_L2C_1 xxp = (XXP_CASINO_GetRelation_L2C_1)message;
        if (xxp.opponentUserNo != _userNo)
            return;

        string btnStr = string.Empty;
        bool isEnable;
        // Friend gives the unfriend label and the confirm popup. Not a friend gives the add-friend
        // label and the propose request. Not a friend with a pending proposal gives a disabled
        // request-sent label and no action.
        if (xxp.isFriend)
        {
            btnStr = "POP_PROFILE_OTHER_UNFRIEND";
            isEnable = true;
            callBackFriend = _ShowConfirmPopup;
            DebugLog.Print("POP_PROFILE_OTHER_UNFRIEND");
        }
        else
        {
            btnStr = "POP_PROFILE_OTHER_ADDFRIEND";
            isEnable = true;
            callBackFriend = _Request_ProposeFriend;
            if (xxp.hasProposedTo)
            {
                btnStr = "POP_PROFILE_OTHER_REQUESTSENT";
                isEnable = false;
                callBackFriend = null;
            }
        }
        account.SetBtnStatus(ProfileAccount.Type.FRIENDS, LanguagePack.GetMultiLingualText(btnStr), isEnable);
    }

    void XXP_CASINO_DismissFriend_L2C_1(IMessage message)
    {
        XXP_CASINO_DismissFriend_L2C_1 xxp = (XXP_CASINO_DismissFriend_L2C_1)message;
        if (xxp.opponentUserNo != _userNo)
            return;

        // After unfriending, the button returns to the add-friend state so the user can propose
        // again.
        account.SetBtnStatus(ProfileAccount.Type.FRIENDS, LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_ADDFRIEND"), true);
        callBackFriend = _Request_ProposeFriend;
    }

    void XXP_CASINO_ProposeFriend_L2C_1(IMessage message)
    {
        XXP_CASINO_ProposeFriend_L2C_1 xxp = (XXP_CASINO_ProposeFriend_L2C_1)message;

        if (xxp.opponentUserNo != _userNo)
            return;


        DebugLog.Print("_OnResponseProposeFriend");
        // Locks the button as request sent with no callback, matching the hasProposedTo case of
        // the relation handler.
        account.SetBtnStatus(ProfileAccount.Type.FRIENDS, LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_REQUESTSENT"), false);
        callBackFriend = null;
        ToastAnalyticsController.TraceEvent("SEND", "SEND_ADDFRIEND", "LOBBY_PROFILE", string.Empty, 0.0);
    }

    void XXP_CASINO_SendMail_L2C_1(IMessage message)
    {
        XXP_CASINO_SendMail_L2C_1 xxp = (XXP_CASINO_SendMail_L2C_1)message;
        if (xxp.recipientUserNo != _userNo)
            return;

        // Only a send that actually cost carats locks the carat button, labelled with the
        // 60-minute text.
        if (xxp.caratDeducted > 0)
        {
            account.SetBtnStatus(ProfileAccount.Type.CARATS, string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_MINUTESLEFT"), 60), false);
        }
    }

    void XXP_CASINO_ChangeAccountInfo_L2C_1(IMessage message)
    {
        XXP_CASINO_ChangeAccountInfo_L2C_1 xxp = (XXP_CASINO_ChangeAccountInfo_L2C_1)message;
        changeAccount.SetChip(xxp.chip);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns null until the first profile reply has been handled.
    /// </summary>
    public XXP_CASINO_GetProfile_L2C_2 GetData()
    {
        return _profileData;
    }

    /// <summary>
    /// Re-applies the cached reply to the child components. It needs _profileData to be set, since
    /// the handler reads its userNo.
    /// </summary>
    public void UpdateProfile()
    {
        XXP_CASINO_GetProfile_L2C_2(_profileData);
    }

    /// 좋아요 버튼.
    public void OnNice()
    {
        // Before the profile reply arrives there is no like count to raise, so the press does
        // nothing.
        if (_profileData == null) return;
        // The count is raised locally before the server answers. The request time stored under
        // RequestNice is what ProfileAccount.Init reads to keep the button locked the next time
        // the panel opens.
        account.SetBtnStatus(ProfileAccount.Type.NICE, string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_MINUTESLEFT"), 60), false);
        _profileData.liked = _profileData.liked + 1;
        account.SetAmount(ProfileAccount.Type.NICE, _profileData.liked);
        GlobalData.SetRequestTime("RequestNice", _userNo);
        _Request_like();
        ToastAnalyticsController.TraceEvent("SEND", "SEND_LIKE", "LOBBY_PROFILE", string.Empty, 0.0);
    }

    /// 친구 신청 버튼.
    public void OnFriend()
    {
        // The callback is null while a proposal is pending, so the press does nothing then.
        if (callBackFriend != null)
            callBackFriend();
    }
    
    /// 1대1 대화신청 버튼.
    public void OnClickPrivateChat()
    {
        DebugLog.Print("OnClickPrivateChat - 1:1");
        if (_profileData == null) return;
        DebugLog.Print("userNo" + _profileData.userNo);
        DebugLog.Print("nickName " + _profileData.nickName);
        // The profile popup is closed first; the chat popup then opens and receives the user
        // number and nickname from the cached reply.
        FindObjectOfType<ProfilePopup>().OnClose();
        PopupManager.instance.OpenPopup(PopupType.ChannelChatPopup);
        PopupManager.instance.SetChannelPrivateChat(_profileData.userNo, _profileData.nickName);
    }
    #endregion
}
