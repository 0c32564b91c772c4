/*
 * Binds friend entries to reusable scroll rows that show two friends each, and lets the user tick
 * friends to invite. Reset fills the upper cell and shows the lower cell only when a second entry
 * exists. Each cell writes its toggle state back into its FriendItemData and reports each user
 * click to InviteFriendsTab.instance.selectedCount.
 */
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

    public void Reset( int index, FriendItemData upperData, FriendItemData lowerData )
    {
        this.index = index;

        upper.Set( upperData );
        // A null lower entry means the list has an odd count and this is its last row, so the
        // lower cell is hidden.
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
    bool _binding;
    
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
        // Setting isOn fires OnToggle when the value changes. While rebinding, OnToggle leaves
        // selectedCount alone so only user clicks adjust it.
        _binding = true;
        toggle.isOn = _data.selected;
        _binding = false;
        checkBox.gameObject.SetActive(_data.selected);
        
        // The photo download starts only while this cell is active; Reset activates the lower cell
        // before calling Set, so its photo still loads.
        if(this.gameObject.activeSelf)
            photo.StartCoroutine("_DownloadPhoto", _data.photoURL);
    }

    public void OnToggle(bool tf)
    {
        if (_binding)
            return;
        checkBox.gameObject.SetActive(tf);
        _data.selected = tf;

        if(tf)
            InviteFriendsTab.instance.selectedCount++;
        else
            InviteFriendsTab.instance.selectedCount--;
    }
}
