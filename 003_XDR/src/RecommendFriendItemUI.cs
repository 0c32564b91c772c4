/*
 * Shows one recommended friend and sends a friend proposal for it. The entry's selected flag
 * records that a proposal was sent, so rebinding shows the done mark instead of the add button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecommendFriendItemUI : MonoBehaviour
{
    public PhotoScript photo;

    public Text _name;
    public GameObject addButton;
    public GameObject doneMark;
    public string id;

    FriendItemData _data;

    public void Set(FriendItemData data)
    {
        _data = data;

        photo.StartCoroutine("_DownloadPhoto", _data.photoURL);
        _name.text = _data.name;
        addButton.SetActive(!_data.selected);
        doneMark.SetActive(_data.selected);
    }

    public void OnClickAdd()
    {
        // The entry is marked at once, without waiting for the server's reply.
        _data.selected = true;
        addButton.SetActive(false);
        doneMark.SetActive(true);

        // 추천 친구 추가 요청
        var msg = new XXP_CASINO_ProposeFriend_C2L_1();
        msg.opponentUserNo = _data.sno;
        NetController.Instance.Send(msg);
    }

    public void OnClickPhoto()
    {
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _data.sno);
    }
}
