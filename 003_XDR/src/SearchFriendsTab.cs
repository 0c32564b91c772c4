/*
 * Searches users by nickname or by numeric user number and shows the results in a reusable scroll
 * list. Typing goes through OnInput, which trims and filters the text, stores it as _query, and
 * enables the search button once the UTF-8 byte length reaches the mode's minimum; that length
 * includes text the IME is still composing. A search clears the list and sends a find request with
 * an offset and a count. OnGetSearchResult advances the offset and either shows the results or
 * marks that no more exist. Switching modes through the nameSearch property resets the query, the
 * input and the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using XDR;

public class SearchFriendsTab : MonoBehaviour
{
    /// <summary>
    /// Longest input kept: 17 digits for a user number, 18 characters for a name.
    /// </summary>
    const int maxUserNO = 17;
    const int maxUserName = 18;

    enum SEARCH_TYPE
    {
        NAME,
        ID_NUMBER
    }

    #region Inspector
    [SerializeField] private Scrollbar _scrollbar;
    [SerializeField] private Button _searchUserBtn;
    [SerializeField] private Button _deleteTextBtn;

    [SerializeField] protected InputField _nameInputField;
    [SerializeField] protected InputField _idInputField;

    [SerializeField] protected Text _noResultLabel;
    #endregion

    string _query = string.Empty;
    bool _isRequesting = false;
    bool _downloading = false;
    private bool nameSearch
    {
        get { return _nameSearch; }
        set
        {
            // Assigning the current mode does nothing, so OnEnable's nameSearch = true keeps an
            // existing list.
            if (_nameSearch == value)
                return;

            _query = string.Empty;
            _nameInputField.text = string.Empty;
            _deleteTextBtn.gameObject.SetActive(false);

            SetRadioBtnState(value);
            // The new mode is stored before OnInput runs, so the empty text is checked against the
            // new mode's rules.
            _nameSearch = value;

            ClearList();

            OnInput(string.Empty);
        }
    }
    [SerializeField] private Button _nameSearchBtn;
    [SerializeField] private Text _nameSearchTxt;
    [SerializeField] private Button _idSearchBtn;
    [SerializeField] private Text _idSearchTxt;

    public Color tabTxtColor = new Color(1f, 1f, 1f);
    public Color tabTxtSelectedColor = new Color(1f, 1f, 1f);

    [SerializeField] private ReuseScrollRect _reuseScroll;

    [SerializeField] protected SearchItem _prefabSearchItem;
    private List<XXP_CASINO_Person_2> _searchUserList = new List<XXP_CASINO_Person_2>();

    bool _nameSearch = false;
    bool _noMoreResult = false;
    /// <summary>
    /// Page size sent with every find request.
    /// </summary>
    int _itemCnt = 10;
    int _offset; // skip offset

    /// <summary>
    /// Matches any non-digit character; ID input strips them.
    /// </summary>
    private string _regex = "[^0-9]";

    void Awake( )
    {
        _nameInputField.onValueChanged.AddListener( OnInput );
        _idInputField.onValueChanged.AddListener( OnInput );

        ShowResultMessage(false);

        // _nameSearch starts false, so this assignment runs the full setter and puts the tab in
        // name mode.
        nameSearch = true;

        _nameSearchTxt.color = tabTxtSelectedColor;
        _idSearchTxt.color = tabTxtColor;
    }

    void OnEnable()
    {
        nameSearch = true;

        _nameSearchTxt.color = tabTxtSelectedColor;
        _idSearchTxt.color = tabTxtColor;
    }

    void OnDestroy( )
    {
        _nameInputField.onValueChanged.RemoveListener( OnInput );
        _idInputField.onValueChanged.RemoveListener( OnInput );
    }

    void SetRadioBtnState( bool name )
    {
        // Only the mode that is not active stays clickable.
        _nameSearchBtn.interactable = !name;
        _idSearchBtn.interactable = name;
    }

    public void OnNameSearchBtn()
    {
        nameSearch = true;
        _nameSearchTxt.color = tabTxtSelectedColor;
        _idSearchTxt.color = tabTxtColor;
        _nameInputField.text = string.Empty;
        _nameInputField.gameObject.SetActive(true);
        _idInputField.gameObject.SetActive(false);

        PlayBtnSound();
    }

    public void OnIdNumberSearchBtn()
    {
        nameSearch = false;
        _nameSearchTxt.color = tabTxtColor;
        _idSearchTxt.color = tabTxtSelectedColor;
        _idInputField.text = string.Empty;
        _nameInputField.gameObject.SetActive(false);
        _idInputField.gameObject.SetActive(true);

        PlayBtnSound();
    }
    
    public void OnSearchBtn()
    {
        OnReturnInput(_query);
    }

    public void OnDeleteBtn()
    {
        PlayBtnSound();
        _nameInputField.text = string.Empty;
        _idInputField.text = string.Empty;
    }

    private void ShowResultMessage( bool show )
    {
        if ( show )
        {
            _noResultLabel.text = nameSearch ? LanguagePack.GetMultiLingualText( "POP_SEARCH_NORESULT_NAME" ) : LanguagePack.GetMultiLingualText( "POP_SEARCH_NORESULT_ID" );
        }

        _noResultLabel.gameObject.SetActive( show );
    }

    /// <summary>
    /// Utf-8 기준의 문자열의 byte 길이를 체크합니다.
    /// Xcode 대응으로 문장 합성 중인 문자열의 byte 길이를 측정 합니다.
    /// </summary>
    /// <param name="str">측정할 문자열</param>
    /// <returns>문자열의 길이, Byte 단위</returns>
    private int GetByteCnt(string str)
    {
        // Adds the UTF-8 bytes of the text to those of the IME composition, so "ab" counts 2 bytes
        // while two Korean syllables count 6 and pass the 4-byte name minimum.
        return System.Text.Encoding.UTF8.GetByteCount(str) + System.Text.Encoding.UTF8.GetByteCount(Input.compositionString);
    }

    void OnReturnInput(string text)
    {
        // Paging state is reset even when a request is pending and the method returns below.
        _offset = 0;
        _noMoreResult = false;

        if ( _isRequesting )
            return;

        if ( nameSearch )
        {
            // Same minimums as OnInput's button rule: 4 bytes for a name and 16 for a user number,
            // which after digit filtering means 16 or 17 digits.
            if ( GetByteCnt( text ) < 4 ) return;
        }
        else
        {
            if ( GetByteCnt(text) < 16) return;
        }

        _query = text;
        ClearList();
        // 게임서버로 유저 리스트를 요청한다.
        RequestSearchResult(_query, nameSearch);
    }

    void OnInput( string text )
    {
        if (nameSearch)
        {
            // Names are cut to 18 characters, not bytes, and written back to the field.
            if (text.Length > maxUserName)
                text = text.Substring(0, maxUserName);

            _nameInputField.text = text;
            
            _searchUserBtn.interactable = GetByteCnt( text ) < 4 ? false : true;
        }
        else
        {
            // Non-digits are removed first, then the text is cut to 17 digits; for example,
            // "12-34" becomes "1234".
            text = Regex.Replace(text, _regex, string.Empty);
            if (text.Length > maxUserNO)
                text = text.Substring(0, maxUserNO);

            _idInputField.text = text;

            _searchUserBtn.interactable = GetByteCnt(text) <= 15 ? false : true;
        }

        // _query holds the filtered text that OnSearchBtn submits.
        _query = text;

        ShowResultMessage( false );
    }

    void SliderValueChanged()
    {
        // Requests the next page while the scrollbar is below 0.25, no page download is pending
        // and the last page was not empty.
        if ((_scrollbar.value < 0.25) && !_downloading && !_noMoreResult)
        {
            RequestSearchResult(_query, nameSearch);
            _downloading = true;
        }
    }

    void RequestSearchResult(string query, bool name)
    {
        XXP_CASINO_FindUser_C2L_2 msg = new XXP_CASINO_FindUser_C2L_2();

        // A user number is parsed from the digit-only query; 17 digits stay within the Int64
        // range.
        if (name)
            msg.nickName = query;
        else
            msg.userNo = System.Convert.ToInt64(query);

        // The offset skips results already received; the first search sends 0.
        msg.offset = _offset;
        msg.count = _itemCnt;

        NetController.Instance.Send(msg);
        _isRequesting = true;
    }

    private void PlayBtnSound()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
    }

    public void OnGetSearchResult(XXP_CASINO_FindUser_L2C_2 msg)
    {
        _isRequesting = false;

        // Advances by the count the server reports, giving offsets 0, 10, 20 for pages of 10.
        _offset += msg.count;

        // 다음 검색 결과가 0일 경우만 있을 경우 다음 검색 결과는 가져오지 않는다.
        if ( msg.users.Count == 0 )
        {
            _noMoreResult = true;

            // An empty first page means no user matched, so the no-result message is shown; an
            // empty later page only stops paging.
            if ( msg.offset == 0 )
            {
                ShowResultMessage( true );
            }
        }
        else
        {
            CreateListItems( msg.users );
        }
    }

    // 검색결과초기화
    void ClearList()
    {
        _reuseScroll.Clear();
        _scrollbar.gameObject.SetActive(false);
    }

    public void SetScrollInit( int count )
    {
        _reuseScroll.Clear();
        // One scroll row per user; the callback binds each row index to the same index in
        // _searchUserList.
        _reuseScroll.Init( count, ( ReuseScrollRectItem item, int index ) =>
        {
            var oneItem = item as SearchItem;
            oneItem.Reset( _searchUserList[index] );
        } );
    }

    void CreateListItems(List<XXP_CASINO_Person_2> users)
    {
        _scrollbar.gameObject.SetActive(users.Count > 0);

        // Each page replaces the stored list instead of being appended to it.
        _searchUserList = users;
        SetScrollInit( users.Count );
        // Clears the flag set in SliderValueChanged, which allows the next page request.
        _downloading = false;
    }

    public void OnClickTestSearch()
    {
        List<XXP_CASINO_Person_2> dataList = new List<XXP_CASINO_Person_2> ();
        // Builds one local entry and shows it without contacting the server.
        for ( int i = 0; i < 1; i++ )
        {
            var user = new XXP_CASINO_Person_2();
            user.nickName = "test nick" + i;
            user.photoURL = "no url";
            dataList.Add( user );
        }
        CreateListItems( dataList );
    }
}
