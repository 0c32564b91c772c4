/*
 * Fills one row of the friend-request list. Reset binds a request from FriendsListPopup, shows its
 * nickname, VIP class and photo, and clears the sent flag. Accept and reject each send one lobby
 * message and then ask the popup to remove the request, which rebuilds the whole list.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class RequestFriendListItem : ReuseScrollRectItem
{
    public Text nick;

    public PhotoScript _photoScript;
    public VIPClassListItem _vipClassListItem;

    protected bool _photoDownload = false;

    protected FriendsListPopup _listPopup = null;
    private XXP_CASINO_Person_2 _request = null;

    /// <summary>
    /// Blocks a second accept or reject request from the same row; Reset clears it for the request
    /// the reused row shows next.
    /// </summary>
    private bool sent = false;

    public XXP_CASINO_Person_2 request
    {
        get { return _request; }
        set { _request = value; }
    }
    // Use this for initialization
    void Awake()
    {
        _photoScript.SetDefaultPhoto();
    }

    void OnEnable()
    {
        // A row that becomes active again while holding a request restarts the photo download that
        // OnDisable stopped.
        if (!_photoDownload && _request != null)
            SetPhoto();
    }

    void OnDisable()
    {
        this.StopAllCoroutines();
    }

    private void SetPhoto()
    {
        _photoScript.StopAllCoroutines();
        _photoScript.SetDefaultPhoto();
        // Unlike the friends row, this passes any photo URL to the download coroutine without
        // checking it.
        _photoScript.StartCoroutine("_DownloadPhoto", _request.photoURL); // 코루틴 등록
    }

    public void OnClickAccept()
    {
        if (sent == false)
        {
            Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

            XXP_CASINO_AcceptFriend_C2L_1 msg = new XXP_CASINO_AcceptFriend_C2L_1();
            msg.opponentUserNo = _request.userNo;
            LobbyPacketHandler.Send(msg);
        }

        // The flag is set and removal is requested even after an earlier send, so repeated taps
        // only repeat the removal.
        sent = true;
        _listPopup.RemoveRequestListItem(_request);
    }

    public void OnClickReject()
    {
        if (sent == false)
        {
            Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

            XXP_CASINO_DenyFriend_C2L_1 msg = new XXP_CASINO_DenyFriend_C2L_1();
            msg.opponentUserNo = _request.userNo;
            LobbyPacketHandler.Send(msg);
        }

        sent = true;
        // Same order as accept: the message is sent at most once, then the row's request is
        // removed from the popup list.
        _listPopup.RemoveRequestListItem(_request);
    }

    public void OnClickFriend()
    {
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _request.userNo);
    }

    public void Reset(XXP_CASINO_Person_2 data, FriendsListPopup listPopup)
    {
        DebugLog.Print("[RequestFriendListItem] Reset : " + data.nickName);

        this._listPopup = listPopup;
        _request = data;
        sent = false;
        nick.text = _request.nickName;

        _vipClassListItem.SetVIPClass(data.vipClass);

        SetPhoto();
    }
}
