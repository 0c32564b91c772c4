using UnityEngine;
using UnityEngine.UI;

public class InviteFriendItem : ReuseScrollRectItem
{
    public InviteFriendItemUI upper;
    public InviteFriendItemUI lower;

    int _index;
    public int index
    {
        get { return _index; }
        private set { _index = value; }
    }

    /// <summary>
    /// One row holds two friends. lowerData is null on the last row of an odd-length list, and the
    /// lower cell is then hidden.
    /// </summary>
    public void Reset( int index, FriendItemData upperData, FriendItemData lowerData )
    {
        this.index = index;

        upper.Set( upperData );
        if ( lowerData != null )
        {
            lower.gameObject.SetActive( true );
            lower.Set( lowerData );
        }
        else
        {
            lower.gameObject.SetActive( false );
        }
    }
}

public class InviteFriendItemUI : MonoBehaviour
{
    public Toggle toggle;
    public PhotoScript photo;

    public Text _name;
    public Image checkBox;
    public string id;

    FriendItemData _data;
    
	void Start ()
    {
        toggle.onValueChanged.AddListener(OnToggle);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
    
    public void Set(FriendItemData data)
    {
        _data = data;

        _name.text = _data.name;
        this.id = _data.id;
        // Setting isOn fires OnToggle when the value changes, which adjusts selectedCount. This
        // happens when recycled cells are rebound, not only on user clicks.
        toggle.isOn = _data.selected;
        checkBox.gameObject.SetActive(_data.selected);
        
        // StartCoroutine fails on an inactive object, so the photo download starts only when this
        // cell is active.
        if(this.gameObject.activeSelf)
            photo.StartCoroutine("_DownloadPhoto", _data.photoURL);
    }

    public void OnToggle(bool tf)
    {
        checkBox.gameObject.SetActive(tf);
        _data.selected = tf;

        // A shared counter through the InviteFriendsTab singleton. It drives whether the invite
        // button is enabled.
        if(tf)
            InviteFriendsTab.instance.selectedCount++;
        else
            InviteFriendsTab.instance.selectedCount--;
    }
}
