/*
 * A reusable scroll-list row that shows one person's nickname, VIP class and photo, and opens that
 * person's profile popup when tapped. SetUser, also reached through Reset, fills the row and
 * starts the photo download. It keeps the URL so OnEnable can restart the download when the row is
 * shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SearchItem : ReuseScrollRectItem
{
    [SerializeField] protected Text _name;
    [SerializeField] private PhotoScript _photoScript;
    [SerializeField] private VIPClassListItem _vipClassListItem;

    private long _userNo = 0;
    private string _reservedURL = string.Empty;

    public void SetUser(XXP_CASINO_Person_2 person)
    {
        _name.text = person.nickName;
        _userNo = person.userNo;
        _reservedURL = person.photoURL;

        _vipClassListItem.SetVIPClass(person.vipClass);

        // Stopping earlier downloads before resetting the photo keeps a slower one for a
        // previously shown person from replacing this photo.
        _photoScript.StopAllCoroutines();
        _photoScript.SetDefaultPhoto();
        _photoScript.StartCoroutine("_DownloadPhoto", _reservedURL);
    }

    public void OnClickItem()
    {
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _userNo);
    }

    private void Awake()
    {
        _photoScript.SetDefaultPhoto();
    }

    public void Reset(XXP_CASINO_Person_2 data)
    {
        SetUser(data);
    }

    public void OnEnable()
    {
        // The URL stays empty until SetUser runs, so a row enabled before it has data starts no
        // download.
        if (_reservedURL == string.Empty)
            return;

        _photoScript.StopAllCoroutines();
        _photoScript.SetDefaultPhoto();

        _photoScript.StartCoroutine("_DownloadPhoto", _reservedURL);
    }

    public void OnDisable()
    {
        StopAllCoroutines();
    }
}
