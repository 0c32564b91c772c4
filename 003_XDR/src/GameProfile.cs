/*
 * Shows another player's profile as a popup over a hold'em or baccarat table, and lets the local
 * player send carats, send a like, add or remove a friend, block or unblock chat, and switch
 * between a profile tab and a record tab. One of the two Request overloads opens it: it sets the
 * game type and table, clears the labels, starts the photo download, registers the lobby packet
 * callbacks and sends one batch of queries for the user. The On* handlers then fill the labels,
 * record panels and button states as the answers arrive, and most of them ignore answers for a
 * different userNo. The giftLog comes from the current table, so one-carat-per-recipient and
 * one-like-per-recipient limits outlive this popup. OnClose stops the download and either releases
 * the object to PokerSpawner.flyweights or deactivates it; OnDisable unregisters the callbacks.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XDR;

public class GameProfile : MonoBehaviour
{
  [SerializeField]
  protected Text _userName;
  [SerializeField]
  protected Text _bankroll;
  [SerializeField]
  protected Text _caratCount;
  [SerializeField]
  protected Text _niceCount;
  [SerializeField]
  protected Text _friendCount;
  [SerializeField]
  protected Text _idNo;
  [SerializeField]
  protected Text _statusText;
  [SerializeField]
  protected Text _playerSinceText;
  [SerializeField]
  protected CountryMark _countryMark;
  [SerializeField]
  protected Toggle _profileTabButton;
  [SerializeField]
  protected Text _profileTabLabel;
  [SerializeField]
  protected Toggle _recordTabButton;
  [SerializeField]
  protected Text _recordTabLabel;
  [SerializeField]
  protected Button _chipsButton;
  /// <summary>
  /// Profile tab content; the tab handlers make it and _listItem2 (record tab content) mutually
  /// exclusive.
  /// </summary>
  [SerializeField]
  protected GameObject _listItem1;
  [SerializeField]
  protected GameObject _listItem2;
  /// <summary>
  /// Each item's intData selects a record panel: 0 hold'em, 1 baccarat, 2 baccarat league.
  /// </summary>
  public ComboBox gameCombobox;
  /// <summary>
  /// Handlers cast index 0 to RecordHoldem, 1 to RecordBaccarat and 2 to RecordBaccaratLeague, so
  /// the inspector order must match.
  /// </summary>
  public RecordBase[] recordPanels;
  [SerializeField]
  public List<CardSetter> _cardList = new List<CardSetter>();
  [SerializeField]
  protected Button _channelPrivateButton;
  [SerializeField]
  protected Button _sendButton;
  [SerializeField]
  protected Button _sendToAllButton;
  [SerializeField]
  protected Button _niceButton;
  [SerializeField]
  protected Button _addFriendButton;
  [SerializeField]
  protected Text _addFriendLabel;
  /// <summary>
  /// Exactly one of _chatOn and _chatOff is visible: _chatOn while the user is blocked, _chatOff
  /// otherwise.
  /// </summary>
  [SerializeField]
  protected Button _chatOn;
  [SerializeField]
  protected Button _chatOff;
  [SerializeField]
  private PhotoScript _photoScript;
  [SerializeField]
  private VIPClassListItem _vipClassItem;
  /// <summary>
  /// The coroutine runs on _photoScript, not on this component, so it must also be stopped through
  /// _photoScript.
  /// </summary>
  private Coroutine _downloadCoroutine;
  /// <summary>
  /// Set by each Request overload; it decides which table supplies giftLog, opponents and chat
  /// blocking, and how OnClose hides the popup.
  /// </summary>
  private GAME_TYPE _gameType = GAME_TYPE.HOLDEM;
  protected long _userNo;
  public Color tabTxtColor = new Color(1f, 1f, 1f);
  public Color tabTxtSelectedColor = new Color(1f, 1f, 1f);
  /// <summary>
  /// Cached lazily through the pokerTable property; OnDisable clears it.
  /// </summary>
  private PokerTable _pokerTable;
  private BaccaratTable _baccaratTable;
  private UnityEngine.Color _comboboxDefaultColor = new UnityEngine.Color(0.73f, 0.73f, 0.73f, 1f);

  /// <summary>
  /// Baccarat reads the table given to Request; hold'em goes through the pokerTable property, which
  /// may look the table up from the transform hierarchy.
  /// </summary>
  public GiftLog giftLog
  {
    get
    {
      if (_gameType == GAME_TYPE.BACCARAT)
        return _baccaratTable.giftLog;
      else
        return pokerTable.giftLog;
    }
  }

  /// <summary>
  /// Resets to the profile tab and fills the game combobox once.
  /// </summary>
  protected void Start()
  {
    _downloadCoroutine = null;
    _chipsButton.interactable = false;
    _profileTabButton.interactable = false;
    _recordTabButton.interactable = true;
    _profileTabLabel.color = tabTxtSelectedColor;
    _recordTabLabel.color = tabTxtColor;
    _listItem1.SetActive(true);
    _listItem2.SetActive(false);
    // On iPhone the chips button is always hidden, and the send buttons are hidden too when
    // GlobalData.HideVersion is set.
    if (Application.platform == RuntimePlatform.IPhonePlayer)
    {
      _chipsButton.gameObject.SetActive(false);
      if (GlobalData.HideVersion)
      {
        _sendButton.gameObject.SetActive(false);
        _sendToAllButton.gameObject.SetActive(false);
      }
    }
    // Items may already be present, and this return keeps them from being added twice.
    if (gameCombobox.items.Count > 0)
      return;
    // The league item comes first and only while a season runs; its intData of 2 still maps to
    // recordPanels[2] regardless of its list position.
    if (BaccaratLeagueManager._seasonRunning)
      gameCombobox.AddItem(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_RECORD_12"), 2, (object) null);
    gameCombobox.AddItem(LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_GAMETITLE"), 1, (object) null);
    gameCombobox.AddItem(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYINGTH"), 0, (object) null);
  }

  /// <summary>
  /// Blanks the previous user's values so they do not show while the new answers are still on their
  /// way; the friend count label is not touched here.
  /// </summary>
  private void _InitVars()
  {
    _userName.text = string.Empty;
    _niceCount.text = "0";
    _idNo.text = string.Empty;
    _caratCount.text = "0";
    _bankroll.text = "0";
    _statusText.text = string.Empty;
    _playerSinceText.text = string.Empty;
    _channelPrivateButton.gameObject.SetActive(!GlobalData.HideChannelChat);
  }

  /// <summary>
  /// The loop deactivates panels by list position, 0 to items.Count-1, while the panel shown
  /// afterwards is picked by the selected item's intData. The two numbering schemes can differ,
  /// because the league item's intData is 2 even when it sits first in the list.
  /// </summary>
  public void OnSelectionChanged()
  {
    for (int index = 0; index < this.gameCombobox.items.Count; ++index)
    {
      this.gameCombobox.items[index].textComponent.color = this._comboboxDefaultColor;
      this.recordPanels[index].gameObject.SetActive(false);
    }
    this.gameCombobox.state = ComboBox.PanelState.Closing;
    this.gameCombobox.selected.textComponent.color = UnityEngine.Color.white;
    this.recordPanels[this.gameCombobox.selected.intData].gameObject.SetActive(true);
  }

  /// <summary>
  /// Sends one carat to the viewed user. The guard disables the button without sending only when
  /// the local player has zero carats and the user is already in the gift log. Otherwise it sends,
  /// disables the button, records the gift, plays the table animation, reports analytics and
  /// closes.
  /// </summary>
  public void OnSend()
  {
    if (this.ownCarats == 0L && this.giftLog.IsCaratRecipient((ulong) this.userNo))
    {
      this._sendButton.interactable = false;
    }
    else
    {
      XXP_CASINO_SendMail_C2L_1 xxpCasinoSendMailC2L1 = new XXP_CASINO_SendMail_C2L_1();
      xxpCasinoSendMailC2L1.carat = 1L;
      xxpCasinoSendMailC2L1.recipientUserNo = this.userNo;
      NetController.Instance.Send((IMessage) xxpCasinoSendMailC2L1);
      this._sendButton.interactable = false;
      // SendCaratAnimation also calls AddCaratRecipient with the same number.
      this.giftLog.AddCaratRecipient((ulong) this.userNo);
      this.SendCaratAnimation((ulong) this.userNo);
      if (Casino.currentStage == Casino.STAGE.BaccaratGame)
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CARAT", "INGAME_BACCARAT_PROFILE", string.Empty, 0.0);
      else
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CARAT", "INGAME_PROFILE", string.Empty, 0.0);
      ToastAnalyticsController.TraceMoneyConsumption("CARATUSE_TRANSFER_SENDCARAT_TABLE", ToastAnalyticsController.MoneyType.CARAT, xxpCasinoSendMailC2L1.carat);
      this.OnClose();
    }
  }

  /// <summary>
  /// Does nothing while disconnected. It needs at least one carat per opponent, so 5 seated players
  /// give 4 opponents and need 4 carats. It then sends one carat to every other player not yet in
  /// the gift log.
  /// </summary>
  public void OnSendToAll()
  {
    if (!NetController.IsConnected)
      return;
    if (this.ownCarats < (long) this.opponents)
    {
      this._sendToAllButton.interactable = false;
    }
    else
    {
      // Counts the carats actually sent. This can be fewer than opponents when some players were
      // gifted earlier, and the analytics consumption reports this count.
      int num = 0;
      if (this._gameType == GAME_TYPE.HOLDEM)
      {
        foreach (Person person in this.pokerTable.persons.Values)
        {
          if (!person.isMine && !this.giftLog.IsCaratRecipient(person.sno))
          {
            XXP_CASINO_SendMail_C2L_1 xxpCasinoSendMailC2L1 = new XXP_CASINO_SendMail_C2L_1();
            xxpCasinoSendMailC2L1.carat = 1L;
            xxpCasinoSendMailC2L1.recipientUserNo = (long) person.sno;
            NetController.Instance.Send((IMessage) xxpCasinoSendMailC2L1);
            this.giftLog.AddCaratRecipient(person.sno);
            this.SendCaratAnimation(person.sno);
            ++num;
          }
        }
      }
      else if (this._gameType == GAME_TYPE.BACCARAT)
      {
        foreach (_BACCARAT_PLAYERINFO player in this._baccaratTable.roomInfo.players)
        {
          // The local player is recognised by comparing against the baccarat table's own _sno.
          if ((long) player.info.sno != (long) this._baccaratTable._sno && !this.giftLog.IsCaratRecipient(player.info.sno))
          {
            XXP_CASINO_SendMail_C2L_1 xxpCasinoSendMailC2L1 = new XXP_CASINO_SendMail_C2L_1();
            xxpCasinoSendMailC2L1.carat = 1L;
            xxpCasinoSendMailC2L1.recipientUserNo = (long) player.info.sno;
            NetController.Instance.Send((IMessage) xxpCasinoSendMailC2L1);
            this.giftLog.AddCaratRecipient(player.info.sno);
            this.SendCaratAnimation(player.info.sno);
            ++num;
          }
        }
      }
      this._sendToAllButton.interactable = false;
      if (Casino.currentStage == Casino.STAGE.BaccaratGame)
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CARAT", "INGAME_BACCARAT_PROFILE", string.Empty, 0.0);
      else
        ToastAnalyticsController.TraceEvent("SEND", "SEND_CARAT", "INGAME_PROFILE", string.Empty, 0.0);
      ToastAnalyticsController.TraceMoneyConsumption("CARATUSE_TRANSFER_SENDCARAT_TABLE", ToastAnalyticsController.MoneyType.CARAT, (long) num);
      this.OnClose();
    }
  }

  /// <summary>
  /// Sends a like unless the user is already a like recipient in the gift log. It then queues a
  /// chat message of type 3 and index 0, with the target number as text, on the table's
  /// niceChatList. The carat animation message uses type 3 and index 1. This method adds nothing to
  /// the gift log's like recipients.
  /// </summary>
  public void OnNice()
  {
    if (this.giftLog.IsNiceRecipient((ulong) this.userNo))
    {
      this._niceButton.interactable = false;
    }
    else
    {
      XXP_CASINO_Like_C2L_1 xxpCasinoLikeC2L1 = new XXP_CASINO_Like_C2L_1();
      xxpCasinoLikeC2L1.opponentUserNo = this.userNo;
      NetController.Instance.Send((IMessage) xxpCasinoLikeC2L1);
      this._niceButton.interactable = false;
      if (this._gameType == GAME_TYPE.HOLDEM)
      {
        XXP_POKER_ChatMessage_C2R_1 chatMessage = new XXP_POKER_ChatMessage_C2R_1();
        chatMessage.sender = PokerSpawner.sno;
        chatMessage.receiver = 0UL;
        chatMessage.type = (byte) 3;
        chatMessage.index = (byte) 0;
        chatMessage.text = ((ulong) this.userNo).ToString();
        this.pokerTable.niceChatList.Add(chatMessage);
      }
      else if (this._gameType == GAME_TYPE.BACCARAT)
      {
        XXP_BACCARAT_ChatMessage_C2R_1 chatMessage = new XXP_BACCARAT_ChatMessage_C2R_1();
        chatMessage.sender = this._baccaratTable._sno;
        chatMessage.receiver = 0UL;
        chatMessage.type = (byte) 3;
        chatMessage.index = (byte) 0;
        chatMessage.text = ((ulong) this.userNo).ToString();
        this._baccaratTable.niceChatList.Add(chatMessage);
      }
      if (Casino.currentStage == Casino.STAGE.BaccaratGame)
        ToastAnalyticsController.TraceEvent("SEND", "SEND_LIKE", "INGAME_BACCARAT_PROFILE", string.Empty, 0.0);
      else
        ToastAnalyticsController.TraceEvent("SEND", "SEND_LIKE", "INGAME_PROFILE", string.Empty, 0.0);
      this.OnClose();
    }
  }

  /// <summary>
  /// Sends the friend proposal and shows the "request sent" label on the now disabled button,
  /// matching the state OnGetRelation shows when hasProposedTo is true.
  /// </summary>
  public void OnAddFriend()
  {
    DebugLog.Print("OnAddFriend");
    XXP_CASINO_ProposeFriend_C2L_1 xxpCasinoProposeFriendC2L1 = new XXP_CASINO_ProposeFriend_C2L_1();
    xxpCasinoProposeFriendC2L1.opponentUserNo = this.userNo;
    NetController.Instance.Send((IMessage) xxpCasinoProposeFriendC2L1);
    this._addFriendButton.interactable = false;
    this._addFriendLabel.text = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_REQUESTSENT");

    if (Casino.currentStage == Casino.STAGE.BaccaratGame)
      ToastAnalyticsController.TraceEvent("SEND", "SEND_ADDFRIEND", "INGAME_BACCARAT_PROFILE", string.Empty, 0.0);
    else
      ToastAnalyticsController.TraceEvent("SEND", "SEND_ADDFRIEND", "INGAME_PROFILE", string.Empty, 0.0);
    this.OnClose();
  }

  /// <summary>
  /// Opens a confirmation popup; the unfriend request is sent only through OnConfirmUnfriend when
  /// the player confirms.
  /// </summary>
  public void OnUnfriend()
  {
    PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty, LanguagePack.GetMultiLingualText("POP_PROFILE_UNFRIEND_AREYOU"),
        LanguagePack.GetMultiLingualText("POP_PROFILE_UNFRIEND_UNFRIEND"), new Action(OnConfirmUnfriend), 0);
  }

  /// <summary>
  /// After sending the dismissal, the button is rewired back to OnAddFriend and relabelled before
  /// the popup closes.
  /// </summary>
  public void OnConfirmUnfriend()
  {
    XXP_CASINO_DismissFriend_C2L_1 xxpCasinoDismissFriendC2L1 = new XXP_CASINO_DismissFriend_C2L_1();
    xxpCasinoDismissFriendC2L1.opponentUserNo = this.userNo;
    NetController.Instance.Send((IMessage) xxpCasinoDismissFriendC2L1);
    this._addFriendButton.onClick.RemoveAllListeners();
    this._addFriendButton.onClick.AddListener(new UnityAction(this.OnAddFriend));
    this._addFriendLabel.text = LanguagePack.GetMultiLingualText("POKER_GPROFILE_ADDFRIEND");
    this.OnClose();
  }

  /// <summary>
  /// The popup closes first. The chat uses whatever name is shown at that moment, which is empty if
  /// the profile answer has not arrived yet.
  /// </summary>
  public void OnClickPrivateChat()
  {
    this.OnClose();
    PopupManager.instance.OpenPopup(PopupType.ChannelChatPopup);
    PopupManager.instance.SetChannelPrivateChat(this.userNo, this._userName.text);
  }

  /// <summary>
  /// Unblocks the user on the current table and swaps to the _chatOff button.
  /// </summary>
  public void OnClickChatOn()
  {
    if (this._gameType == GAME_TYPE.HOLDEM)
      this.pokerTable.RemoveBlockedUser(this.userNo);
    else if (this._gameType == GAME_TYPE.BACCARAT)
      this._baccaratTable.RemoveBlockedUser(this.userNo);

    this._chatOn.gameObject.SetActive(false);
    this._chatOff.gameObject.SetActive(true);
  }

  /// <summary>
  /// Blocks the user on the current table and swaps to the _chatOn button.
  /// </summary>
  public void OnClickChatOff()
  {
    if (this._gameType == GAME_TYPE.HOLDEM)
      this.pokerTable.AddBlockedUser(this.userNo);
    else if (this._gameType == GAME_TYPE.BACCARAT)
      this._baccaratTable.AddBlockedUser(this.userNo);

    this._chatOn.gameObject.SetActive(true);
    this._chatOff.gameObject.SetActive(false);
  }

  public void OnBlockToggle()
  {
  }

  /// <summary>
  /// Stops any running download so that only one photo request is active. The coroutine is started
  /// by name on _photoScript, so that component must have a coroutine method called _DownloadPhoto
  /// that takes the URL.
  /// </summary>
  private void DownLoadPhoto(string url)
  {
    if (this._downloadCoroutine != null)
    {
      this._photoScript.StopCoroutine(this._downloadCoroutine);
      this._downloadCoroutine = (Coroutine) null;
    }
    this._downloadCoroutine = this._photoScript.StartCoroutine("_DownloadPhoto", (object) url);
  }

  /// <summary>
  /// The active tab's toggle is made non-interactable and its label gets the selected colour.
  /// </summary>
  public void OnClickProfileTabClick()
  {
    this._profileTabButton.interactable = false;
    this._recordTabButton.interactable = true;
    this._profileTabLabel.color = tabTxtSelectedColor;
    this._recordTabLabel.color = tabTxtColor;
    this._listItem1.SetActive(true);
    this._listItem2.SetActive(false);
  }

  /// <summary>
  /// Picks the default record panel from the current stage: PokerGame selects data 0, otherwise 2
  /// while a league season runs, else 1.
  /// </summary>
  public void OnClickRecordTabClick()
  {
    this._profileTabButton.interactable = true;
    this._recordTabButton.interactable = false;
    this._profileTabLabel.color = tabTxtColor;
    this._recordTabLabel.color = tabTxtSelectedColor;
    this._listItem1.SetActive(false);
    this._listItem2.SetActive(true);
    if (Casino.currentStage == Casino.STAGE.PokerGame)
      this.gameCombobox.SetSelectedWhereData(0);
    else if (BaccaratLeagueManager._seasonRunning)
      this.gameCombobox.SetSelectedWhereData(2);
    else
      this.gameCombobox.SetSelectedWhereData(1);
  }

  /// <summary>
  /// Shared exit for every action. It hides the loading indicator, stops the photo download, then
  /// returns a hold'em popup to the PokerSpawner.flyweights pool and simply deactivates it for any
  /// other game type.
  /// </summary>
  public void OnClose()
  {
    PopupManager.instance.ShowLoading(false);

    if (this._downloadCoroutine != null)
    {
      this._photoScript.StopCoroutine(this._downloadCoroutine);
      this._downloadCoroutine = (Coroutine) null;
    }
    if (this._gameType == GAME_TYPE.HOLDEM)
      PokerSpawner.flyweights.Release((Component) this);
    else
      this.gameObject.SetActive(false);
  }

  /// <summary>
  /// Registers handlers for seven lobby packet ids. Each id and handler pair is removed again in
  /// OnDisable, so a new handler must be added in both places.
  /// </summary>
  protected void AddCallback()
  {
    LobbyPacketHandler.AddCallback(264811018, new System.Action<IMessage>(this.OnGetProfile));
    LobbyPacketHandler.AddCallback(46417578, new System.Action<IMessage>(this.OnGetGameStat));
    LobbyPacketHandler.AddCallback(162962538, new System.Action<IMessage>(this.OnGetFriendCount));
    LobbyPacketHandler.AddCallback(177492826, new System.Action<IMessage>(this.OnSendMail));
    LobbyPacketHandler.AddCallback(156909194, new System.Action<IMessage>(this.OnAccount));
    LobbyPacketHandler.AddCallback(110355258, new System.Action<IMessage>(this.OnGetRelation));
    LobbyPacketHandler.AddCallback(35181770, new System.Action<IMessage>(this.OnGetRecordOnLeague));
  }

  /// <summary>
  /// Unregisters the same seven packet handlers. It then tells the poker table, via Unity
  /// SendMessage, to run a method named ReleaseProfile with this popup. The null test reads through
  /// the pokerTable property, which may first try to find the table from the transform.
  /// </summary>
  protected void OnDisable()
  {
    LobbyPacketHandler.RemoveCallback(264811018, new System.Action<IMessage>(this.OnGetProfile));
    LobbyPacketHandler.RemoveCallback(46417578, new System.Action<IMessage>(this.OnGetGameStat));
    LobbyPacketHandler.RemoveCallback(162962538, new System.Action<IMessage>(this.OnGetFriendCount));
    LobbyPacketHandler.RemoveCallback(177492826, new System.Action<IMessage>(this.OnSendMail));
    LobbyPacketHandler.RemoveCallback(156909194, new System.Action<IMessage>(this.OnAccount));
    LobbyPacketHandler.RemoveCallback(110355258, new System.Action<IMessage>(this.OnGetRelation));
    LobbyPacketHandler.RemoveCallback(35181770, new System.Action<IMessage>(this.OnGetRecordOnLeague));
    if (!((UnityEngine.Object) this.pokerTable != (UnityEngine.Object) null))
      return;
    this.pokerTable.SendMessage("ReleaseProfile", (object) this);
    this.pokerTable = (PokerTable) null;
  }

  /// <summary>
  /// The setter also refreshes the ID label, inserting a space after every fourth digit. For
  /// example, 123456789 becomes "1234 5678 9", and 12345678 becomes "1234 5678 " with a trailing
  /// space, which is then placed into the POP_PROFILE_ID format.
  /// </summary>
  public long userNo
  {
    get
    {
      return this._userNo;
    }
    protected set
    {
      this._userNo = value;
      string multiLingualText = LanguagePack.GetMultiLingualText("POP_PROFILE_ID");
      StringBuilder stringBuilder = new StringBuilder();
      string str = value.ToString();
      for (int index = 0; index < str.Length; ++index)
      {
        stringBuilder.Append(str[index]);
        if ((index + 1) % 4 == 0)
          stringBuilder.Append(' ');
      }
      this._idNo.text = string.Format(multiLingualText, (object) stringBuilder.ToString());
    }
  }

  public long ownCarats
  {
    get
    {
      return GlobalData.Carats;
    }
  }

  /// <summary>
  /// Holds the like count from the last profile answer for this user.
  /// </summary>
  public long nice { get; protected set; }

  /// <summary>
  /// The getter finds the owning table from this transform when none is cached, so it can return
  /// null outside a table hierarchy.
  /// </summary>
  public PokerTable pokerTable
  {
    get
    {
      if ((UnityEngine.Object) this._pokerTable == (UnityEngine.Object) null)
        this._pokerTable = PokerTable.GetOwnTable(this.transform);
      return this._pokerTable;
    }
    protected set
    {
      this._pokerTable = value;
    }
  }

  /// <summary>
  /// Opens the popup for a baccarat player. The photo URL comes from BaccaratTable.Instance, not
  /// from the baccaratTable argument. Callbacks are registered and the download started before
  /// _gameType and userNo are set.
  /// </summary>
  public void Request(ulong userNo, BaccaratTable baccaratTable)
  {
    PopupManager.instance.ShowLoading(true);
    this._InitVars();
    this.OnClickProfileTabClick();
    string photoUrl = BaccaratTable.Instance.GetPhotoUrl(userNo);
    this.DownLoadPhoto(photoUrl);
    this.AddCallback();
    this._gameType = GAME_TYPE.BACCARAT;
    this._baccaratTable = baccaratTable;
    this.userNo = (long) userNo;
    XXP_CASINO_GetProfile_C2L_2 xxpCasinoGetProfileC2L2 = new XXP_CASINO_GetProfile_C2L_2();
    xxpCasinoGetProfileC2L2.userNo = (long) userNo;
    XXP_CASINO_GetGameStat_C2L_1 xxpCasinoGetGameStatC2L1_1 = new XXP_CASINO_GetGameStat_C2L_1();
    xxpCasinoGetGameStatC2L1_1.userNo = (long) userNo;
    // A stat query of type 1 is answered into the hold'em record panel; the type 5 query below
    // goes to the baccarat panel (see OnGetGameStat).
    xxpCasinoGetGameStatC2L1_1.type = (byte) 1;
    xxpCasinoGetGameStatC2L1_1.subType = (byte) 1;
    XXP_CASINO_GetGameStat_C2L_1 xxpCasinoGetGameStatC2L1_2 = new XXP_CASINO_GetGameStat_C2L_1();
    xxpCasinoGetGameStatC2L1_2.userNo = (long) userNo;
    xxpCasinoGetGameStatC2L1_2.type = (byte) 5;
    xxpCasinoGetGameStatC2L1_2.subType = (byte) 1;
    XXP_CASINO_GetRelation_C2L_1 xxpCasinoGetRelationC2L1 = new XXP_CASINO_GetRelation_C2L_1();
    xxpCasinoGetRelationC2L1.opponentUserNo = (long) userNo;
    XXP_CASINO_GetFriendCount_C2L_1 xxpCasinoGetFriendCountC2L1 = new XXP_CASINO_GetFriendCount_C2L_1();
    xxpCasinoGetFriendCountC2L1.userNo = (long) userNo;
    xxpCasinoGetFriendCountC2L1.excludeInGameFriends = false;
    xxpCasinoGetFriendCountC2L1.excludeLostFriends = false;
    XXP_CASINO_GetLocation_C2L_1 xxpCasinoGetLocationC2L1 = new XXP_CASINO_GetLocation_C2L_1();
    xxpCasinoGetLocationC2L1.userNo = (long) userNo;
    // All seven queries go out in one Send call: two game stats, relation, friend count, profile,
    // location and league record.
    NetController.Instance.Send((IMessage) xxpCasinoGetGameStatC2L1_1, (IMessage) xxpCasinoGetGameStatC2L1_2, (IMessage) xxpCasinoGetRelationC2L1, (IMessage) xxpCasinoGetFriendCountC2L1, (IMessage) xxpCasinoGetProfileC2L2, (IMessage) xxpCasinoGetLocationC2L1, LobbyPacket.MakeMessage_RecordOnLeague((long) userNo));
    if (this._baccaratTable.IsBlockedUser(userNo))
    {
      this._chatOn.gameObject.SetActive(true);
      this._chatOff.gameObject.SetActive(false);
    }
    else
    {
      this._chatOn.gameObject.SetActive(false);
      this._chatOff.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Opens the popup for a hold'em player. Here the queries are sent before AddCallback runs. The
  /// photo is downloaded early only when the user is in table.persons and has a seat; OnGetProfile
  /// downloads it again for hold'em in any case.
  /// </summary>
  public void Request(ulong userNo, PokerTable table)
  {
    PopupManager.instance.ShowLoading(true);
    this._InitVars();
    this.OnClickProfileTabClick();
    this._gameType = GAME_TYPE.HOLDEM;
    this.pokerTable = table;
    this.userNo = (long) userNo;
    XXP_CASINO_GetProfile_C2L_2 xxpCasinoGetProfileC2L2 = new XXP_CASINO_GetProfile_C2L_2();
    xxpCasinoGetProfileC2L2.userNo = (long) userNo;
    XXP_CASINO_GetGameStat_C2L_1 xxpCasinoGetGameStatC2L1_1 = new XXP_CASINO_GetGameStat_C2L_1();
    xxpCasinoGetGameStatC2L1_1.userNo = (long) userNo;
    xxpCasinoGetGameStatC2L1_1.type = (byte) 1;
    xxpCasinoGetGameStatC2L1_1.subType = (byte) 1;
    XXP_CASINO_GetGameStat_C2L_1 xxpCasinoGetGameStatC2L1_2 = new XXP_CASINO_GetGameStat_C2L_1();
    xxpCasinoGetGameStatC2L1_2.userNo = (long) userNo;
    xxpCasinoGetGameStatC2L1_2.type = (byte) 5;
    xxpCasinoGetGameStatC2L1_2.subType = (byte) 1;
    XXP_CASINO_GetRelation_C2L_1 xxpCasinoGetRelationC2L1 = new XXP_CASINO_GetRelation_C2L_1();
    xxpCasinoGetRelationC2L1.opponentUserNo = (long) userNo;
    XXP_CASINO_GetFriendCount_C2L_1 xxpCasinoGetFriendCountC2L1 = new XXP_CASINO_GetFriendCount_C2L_1();
    xxpCasinoGetFriendCountC2L1.userNo = (long) userNo;
    xxpCasinoGetFriendCountC2L1.excludeInGameFriends = false;
    xxpCasinoGetFriendCountC2L1.excludeLostFriends = false;
    XXP_CASINO_GetLocation_C2L_1 xxpCasinoGetLocationC2L1 = new XXP_CASINO_GetLocation_C2L_1();
    xxpCasinoGetLocationC2L1.userNo = (long) userNo;
    NetController.Instance.Send((IMessage) xxpCasinoGetGameStatC2L1_1, (IMessage) xxpCasinoGetGameStatC2L1_2, (IMessage) xxpCasinoGetRelationC2L1, (IMessage) xxpCasinoGetFriendCountC2L1, (IMessage) xxpCasinoGetProfileC2L2, (IMessage) xxpCasinoGetLocationC2L1, LobbyPacket.MakeMessage_RecordOnLeague((long) userNo));
    this.AddCallback();
    if (table.IsBlockedUser(userNo))
    {
      this._chatOn.gameObject.SetActive(true);
      this._chatOff.gameObject.SetActive(false);
    }
    else
    {
      this._chatOn.gameObject.SetActive(false);
      this._chatOff.gameObject.SetActive(true);
    }
    Person person;
    if (!table.persons.TryGetValue(userNo, out person))
      return;
    Seat seat = person.seat;
    if (!(bool) (UnityEngine.Object) seat)
      return;
    this.DownLoadPhoto(table.GetPhotoUrl(userNo));
  }

  /// <summary>
  /// Maps the relation answer to one of three button states: friend shows an unfriend button; not a
  /// friend but already proposed shows a disabled "request sent"; otherwise it shows an enabled
  /// add-friend button. Answers about another user are ignored.
  /// </summary>
  public void OnGetRelation(IMessage message)
  {
    XXP_CASINO_GetRelation_L2C_1 casinoGetRelationL2C1 = message as XXP_CASINO_GetRelation_L2C_1;
    if (casinoGetRelationL2C1 == null || casinoGetRelationL2C1.opponentUserNo != this.userNo)
      return;
    if (!casinoGetRelationL2C1.isFriend)
    {
      if (casinoGetRelationL2C1.hasProposedTo)
      {
        this._addFriendButton.interactable = false;
        this._addFriendLabel.text = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_REQUESTSENT");
      }
      else
      {
        // Listeners are cleared before adding, so a button rewired several times still runs only
        // one handler.
        this._addFriendButton.onClick.RemoveAllListeners();
        this._addFriendButton.onClick.AddListener(new UnityAction(this.OnAddFriend));
        this._addFriendButton.interactable = true;
        this._addFriendLabel.text = LanguagePack.GetMultiLingualText("POKER_GPROFILE_ADDFRIEND");
      }
    }
    else
    {
      this._addFriendButton.onClick.RemoveAllListeners();
      this._addFriendButton.onClick.AddListener(new UnityAction(this.OnUnfriend));
      this._addFriendLabel.text = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_UNFRIEND");
      this._addFriendButton.interactable = true;
    }
  }

  /// <summary>
  /// Unlike the other handlers, this one does not compare the packet's user with userNo. It logs
  /// every field when the log level is below 2, then fills the league panel (recordPanels[2]) and
  /// hides the loading indicator.
  /// </summary>
  private void OnGetRecordOnLeague(IMessage message)
  {
    XXP_BACCARAT_GetRecordOnLeague_L2C_1 dataPacket = (XXP_BACCARAT_GetRecordOnLeague_L2C_1) message;
    if ((int) DebugLog.logLevel < 2)
    {
      DebugLog.Print("XXP_BACCARAT_GetRecordOnLeague_L2C_1");
      DebugLog.Print("level:" + dataPacket.level.ToString());
      DebugLog.Print("leagueTitle:" + dataPacket.leagueTitle);
      DebugLog.Print("ranking:" + dataPacket.ranking.ToString());
      DebugLog.Print("rankingPoint:" + dataPacket.rankingPoint.ToString());
      DebugLog.Print("winRate:" + dataPacket.winRate.ToString());
      DebugLog.Print("hands:" + dataPacket.hands.ToString());
      DebugLog.Print("maxStraightWins:" + dataPacket.maxStraightWins.ToString());
      DebugLog.Print("biggestWinChip:" + dataPacket.biggestWinChip.ToString());
      DebugLog.Print("playerWinRate:" + dataPacket.playerWinRate.ToString());
      DebugLog.Print("bankerWinRate:" + dataPacket.bankerWinRate.ToString());
      DebugLog.Print("tieWinRate:" + dataPacket.tieWinRate.ToString());
      DebugLog.Print("playerPairWinRate:" + dataPacket.playerPairWinRate.ToString());
      DebugLog.Print("bankerPairWinRate:" + dataPacket.bankerPairWinRate.ToString());
    }
    ((RecordBaccaratLeague) this.recordPanels[2]).Set(dataPacket);
    PopupManager.instance.ShowLoading(false);
  }

  /// <summary>
  /// Player count minus one, on the assumption that the local player is among them: 6 players give
  /// 5, and an empty list gives -1.
  /// </summary>
  protected int opponents
  {
    get
    {
      if (this._gameType == GAME_TYPE.HOLDEM)
        return this.pokerTable.persons.Count - 1;
      if (this._gameType == GAME_TYPE.BACCARAT)
        return this._baccaratTable.roomInfo.players.Count - 1;
      return 0;
    }
  }

  /// <summary>
  /// Scans objects tagged SceneRoot for one named "BaccaratTable" and returns the given player's
  /// money there. It returns 0 when there is no such object or that player is not at the table.
  /// </summary>
  private long GetBaccaratTableMoney(ulong sno)
  {
    foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("SceneRoot"))
    {
      if (gameObject.name == "BaccaratTable")
      {
        _BACCARAT_PLAYERINFO player = gameObject.GetComponent<BaccaratTable>().GetPlayerInfo(sno);
        if (player == null)
          return 0;
        return player.info.money;
      }
    }
    return 0;
  }

  /// <summary>
  /// Fills the profile labels for the current user. When the profile is the local player's own, the
  /// chip total is adjusted: in hold'em, the chips at every table where the local player sits are
  /// added; in baccarat, the total is replaced by the money at the baccarat table. It then sets the
  /// gift buttons, downloads the photo and, for hold'em, places the popup on the table.
  /// </summary>
  public void OnGetProfile(IMessage message)
  {
    PopupManager.instance.ShowLoading(false);
    XXP_CASINO_GetProfile_L2C_2 casinoGetProfileL2C2 = message as XXP_CASINO_GetProfile_L2C_2;
    if (casinoGetProfileL2C2.userNo != this.userNo)
      return;
    this._userName.text = casinoGetProfileL2C2.nickName;
    this._niceCount.text = casinoGetProfileL2C2.liked.ToString();
    this._caratCount.text = casinoGetProfileL2C2.carat.ToString("N0");
    this._statusText.text = casinoGetProfileL2C2.statusMessage;
    this._countryMark.SetCountry(casinoGetProfileL2C2.countryCode);
    this._vipClassItem.SetVIPClass((int) casinoGetProfileL2C2.vipClass);
    long num = casinoGetProfileL2C2.chip;
    if (casinoGetProfileL2C2.userNo == GlobalData.UserNo)
    {
      if (this._gameType == GAME_TYPE.HOLDEM && (UnityEngine.Object) PokerSpawner.instance != (UnityEngine.Object) null)
      {
        foreach (PokerTable table in PokerSpawner.instance.tables)
        {
          if ((bool) (UnityEngine.Object) table && (bool) table.self)
            num += table.self.chip;
        }
      }
      else if (this._gameType == GAME_TYPE.BACCARAT)
        num = this.GetBaccaratTableMoney((ulong) casinoGetProfileL2C2.userNo);
    }
    DebugLog.Print("OnGetProfile, msg.chip : " + (object) casinoGetProfileL2C2.chip + ", chip : " + (object) num + ", country : " + casinoGetProfileL2C2.countryCode);
    // The stored chip value is divided by 100 with integer division before formatting, so 1234567
    // becomes 12345, shown with group separators such as "12,345".
    this._bankroll.text = (num / 100L).ToString("N0");
    string multiLingualText = LanguagePack.GetMultiLingualText("POP_PROFILE_RECORD_REGISTERED");
    // firstLoginDate is a Unix timestamp, converted to a DateTime and inserted into the localized
    // "registered" text.
    this._playerSinceText.text = string.Format(multiLingualText, (object) ((DateTime) Utility.ConvertFromUnixTimestamp(casinoGetProfileL2C2.firstLoginDate)));
    this.nice = casinoGetProfileL2C2.liked;
    string photoUrl = string.Empty;
    switch (this._gameType)
    {
      case GAME_TYPE.HOLDEM:
        // Without an owned seat at this table, the local player cannot gift, so all three gift
        // buttons are disabled.
        if (!(bool) (UnityEngine.Object) this.pokerTable.ownedSeat)
        {
          this._sendButton.interactable = false;
          this._sendToAllButton.interactable = false;
          this._niceButton.interactable = false;
        }
        else
        {
          this._sendButton.interactable = GlobalData.Carats > 0L && !this.giftLog.IsCaratRecipient((ulong) this.userNo);
          // Send-to-all needs one carat per opponent and at least one opponent not yet gifted.
          // With 3 opponents and 2 already gifted, it is enabled when the local player has 3 or
          // more carats.
          this._sendToAllButton.interactable = GlobalData.Carats >= (long) this.opponents && (long) this.giftLog.caratRecipients < (long) this.opponents;
          this._niceButton.interactable = !this.giftLog.IsNiceRecipient((ulong) this.userNo);
        }
        photoUrl = this.pokerTable.GetPhotoUrl((ulong) casinoGetProfileL2C2.userNo);
        this.DownLoadPhoto(photoUrl);
        this.Show(this.pokerTable);
        break;
      case GAME_TYPE.BACCARAT:
        // Viewing one's own baccarat profile disables all gift buttons.
        if (this.userNo == (long) this._baccaratTable._sno)
        {
          this._sendButton.interactable = false;
          this._sendToAllButton.interactable = false;
          this._niceButton.interactable = false;
        }
        else
        {
          this._sendButton.interactable = GlobalData.Carats > 0L && !this.giftLog.IsCaratRecipient((ulong) this.userNo);
          this._sendToAllButton.interactable = GlobalData.Carats >= (long) this.opponents && (long) this.giftLog.caratRecipients < (long) this.opponents;
          this._niceButton.interactable = !this.giftLog.IsNiceRecipient((ulong) this.userNo);
        }
        photoUrl = BaccaratTable.Instance.GetPhotoUrl((ulong) casinoGetProfileL2C2.userNo);
        this.DownLoadPhoto(photoUrl);
        break;
    }
  }

  /// <summary>
  /// Shows the friend count only when the answer is for the current user.
  /// </summary>
  public void OnGetFriendCount(IMessage message)
  {
    XXP_CASINO_GetFriendCount_L2C_1 casinoGetFriendCountL2C1 = message as XXP_CASINO_GetFriendCount_L2C_1;
    if (casinoGetFriendCountL2C1 == null || casinoGetFriendCountL2C1.userNo != this.userNo)
      return;
    this._friendCount.text = casinoGetFriendCountL2C1.count.ToString();
  }

  /// <summary>
  /// Records the confirmed recipient in the gift log, but only while this popup is active.
  /// </summary>
  public void OnSendMail(IMessage message)
  {
    XXP_CASINO_SendMail_L2C_1 casinoSendMailL2C1 = message as XXP_CASINO_SendMail_L2C_1;
    if (casinoSendMailL2C1 == null || !this.gameObject.activeSelf)
      return;
    this.giftLog.AddCaratRecipient((ulong) casinoSendMailL2C1.recipientUserNo);
  }

  /// <summary>
  /// Tells the table about a carat gift with a chat message of type 3 and index 1, addressed to
  /// receiver 0, whose text is the recipient number. In hold'em, the flying icon plays only when
  /// both the local player and the recipient have seats. Any exception there is caught and logged,
  /// so it does not reach OnSend or the OnSendToAll loop. In baccarat, the table's OnGift is called
  /// directly with count 1.
  /// </summary>
  public void SendCaratAnimation(ulong recipientNo)
  {
    if (this._gameType == GAME_TYPE.HOLDEM)
    {
      XXP_POKER_ChatMessage_C2R_1 chatMessage = new XXP_POKER_ChatMessage_C2R_1();

      chatMessage.sender = PokerSpawner.sno;
      chatMessage.receiver = 0UL;
      chatMessage.type = (byte) 3;
      chatMessage.index = (byte) 1;
      chatMessage.text = recipientNo.ToString();
      try
      {
        this.pokerTable.Send(chatMessage);
        this.giftLog.AddCaratRecipient(recipientNo);
        Person self = this.pokerTable.self;
        Person person = this.pokerTable.GetPerson(recipientNo);
        if ((bool) self && (bool) (UnityEngine.Object) self.seat && ((bool) person && (bool) (UnityEngine.Object) person.seat))
          this.pokerTable.TranslateIcon(IconFrame.Carat, (Seat) self, (Seat) person);
      }
      catch (Exception ex)
      {
        DebugLog.Warning((object) ex);
      }
    }
    else
    {
      if (this._gameType != GAME_TYPE.BACCARAT)
        return;
      XXP_BACCARAT_ChatMessage_C2R_1 chatMessage = new XXP_BACCARAT_ChatMessage_C2R_1();

      chatMessage.sender = this._baccaratTable._sno;
      chatMessage.receiver = 0UL;
      chatMessage.type = (byte) 3;
      chatMessage.index = (byte) 1;
      chatMessage.text = recipientNo.ToString();
      this._baccaratTable.SendXRO((IMessage) chatMessage);
      this.giftLog.AddCaratRecipient(recipientNo);
      this._baccaratTable.OnGift(1, (long) this._baccaratTable._sno, (long) recipientNo);
    }
  }

  /// <summary>
  /// Re-evaluates the gift buttons from the server's carat balance. Send-to-all can only be turned
  /// off here, never back on: if it is already disabled, the method returns early.
  /// </summary>
  public void OnAccount(IMessage message)
  {
    XXP_CASINO_GetAccount_L2C_1 casinoGetAccountL2C1 = message as XXP_CASINO_GetAccount_L2C_1;
    if (casinoGetAccountL2C1 == null)
      return;
    this._sendButton.interactable = casinoGetAccountL2C1.carat > 0L && !this.giftLog.IsCaratRecipient((ulong) this.userNo);
    if (!this._sendToAllButton.interactable)
      return;
    this._sendToAllButton.interactable = casinoGetAccountL2C1.carat >= (long) this.opponents;
  }

  /// <summary>
  /// Recomputes the three gift buttons from GlobalData.Carats. Unlike OnGetProfile, it checks
  /// neither seat ownership nor how many opponents were already gifted.
  /// </summary>
  public void RefreshButtons()
  {
    this._sendButton.interactable = GlobalData.Carats > 0L && !this.giftLog.IsCaratRecipient((ulong) this.userNo);
    this._sendToAllButton.interactable = GlobalData.Carats >= (long) this.opponents;
    this._niceButton.interactable = !this.giftLog.IsNiceRecipient((ulong) this.userNo);
  }

  /// <summary>
  /// Routes the stat answer by type: 5 goes to the baccarat panel, and every other type to the
  /// hold'em panel. Answers for other users are dropped.
  /// </summary>
  public void OnGetGameStat(IMessage message)
  {
    Debug.Log("OnGetGameStat");
    PopupManager.instance.ShowLoading(false);
    XXP_CASINO_GetGameStat_L2C_1 gameStatL2C1 = message as XXP_CASINO_GetGameStat_L2C_1;
    if (gameStatL2C1.userNo != this.userNo)
      return;
    if ((int) gameStatL2C1.type == 5)
      ((RecordBaccarat) this.recordPanels[1]).Set(gameStatL2C1);
    else
      ((RecordHoldem) this.recordPanels[0]).Set(gameStatL2C1);
  }

  /// <summary>
  /// Parents the popup under the table, moves it to z = -50, and tweens it with DOTween from 90% to
  /// full scale over 0.2 seconds.
  /// </summary>
  public void Show(PokerTable table)
  {
    this.transform.SetParent(table.transform);
    this.transform.localPosition = new Vector3(0.0f, 0.0f, -50f);
    this.transform.localScale = Vector3.one * 0.9f;
    this.transform.DOScale(Vector3.one, 0.2f);
  }

  /// <summary>
  /// Private alias of OnClose.
  /// </summary>
  private void OnBack()
  {
    this.OnClose();
  }

  /// <summary>
  /// The values 0, 1 and 2 are the same numbers the combobox items carry as intData and that index
  /// recordPanels.
  /// </summary>
  public enum GameFilterType
  {
    HOLDEM,
    BACCARAT,
    BACCARATLEAGUE,
  }
}
