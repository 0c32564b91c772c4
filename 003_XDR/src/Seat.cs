/*
 * Drives one player seat at a poker table's UI: it binds a Person to the seat, then shows that
 * player's photo, nickname, chips, bet, cards, action labels, hand-rank badge, chat bubble, turn
 * timer and win effects. A seat counts as occupied only while its background object is active;
 * Occupy turns it on, Arrange turns it off, and most display methods do nothing on an unoccupied
 * seat. Cards, timers and effects are borrowed from the shared Flyweights pool and handed back by
 * ReleaseCards, ReleaseTimer and OnDisable. Table-level data comes from the PokerTable, reached
 * through the layout or by search. The photo cache is shared through the table, and fold
 * animations are queued as table tasks.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

public abstract partial class Seat : MonoBehaviour
{
    /// <summary>
    /// Current emoticon punch tween, kept so a new emoticon can kill the running one before it
    /// starts its own.
    /// </summary>
    private Tweener _emoticonTweener;
    [SerializeField] protected GameObject _emoticon;
    [SerializeField] protected SpriteSetter _emoticonSetter;
    [SerializeField] protected RawImage _photo;
    [SerializeField] protected SpriteSetter _chipSetter;
    [SerializeField] protected Image _chip;
    [SerializeField] protected Text _bettedMoney;
    [SerializeField] protected Text _poketMoney;
    /// <summary>
    /// Numeric chip count behind the _poketMoney label; the pocketMoney setter keeps the two in
    /// step.
    /// </summary>
    protected long _pocketMoney;
    [SerializeField] protected List<Card> _cards;
    [SerializeField] protected Transform _cardAnchor;
    [SerializeField] protected Image _background;
    [SerializeField] protected Text _action;
    [SerializeField] protected Image _actionBackground;
    [SerializeField] protected SpriteSetter _actionBackgroundSetter;
    [SerializeField] protected Text _nick;
    [SerializeField] protected Text _chatMessage;
    [SerializeField] protected CountryMark _countryMark;
    [SerializeField] protected VIPClassListItem _vipBadge;
    [SerializeField] protected Image _chatBack;
    [SerializeField] protected Text _rank;
    [SerializeField] protected Image _rankBack;
    [SerializeField] protected SpriteSetter _rankBackSetter;
    [SerializeField] protected Image _edgeLight;
    [SerializeField] protected Animator _holdemWin;
    [SerializeField] protected Image _borderResult;
    [SerializeField] protected Image _borderWhile;
    [SerializeField] protected SpriteSetter _curtainSetter;
    [SerializeField] protected Image _curtain;
    [SerializeField] protected SeatLayout _layout;
    [SerializeField] protected Person _person;
    /// <summary>
    /// Subclass hook that plays the effect for a newly reached hand rank; ShowRank(_USERRANK)
    /// passes the rank type as an int along with its cards.
    /// </summary>
    protected abstract void Emphasize(int i, List<_CARD> cards);
    /// <summary>
    /// Highlight overlays, one per card slot. Each is parented onto the matching card while shown
    /// and parked back under the seat, hidden, by ReleaseCards.
    /// </summary>
    [SerializeField] protected List<RectTransform> _rankingCardWhile = new List<RectTransform>();
    [SerializeField] protected List<RectTransform> _rankingCardResult = new List<RectTransform>();
    /// <summary>
    /// Label colours: index 0 is the normal money colour, 1 marks all-in money, and 2 is used for
    /// the win nickname and money.
    /// </summary>
    Color[] _labelColors =
    {
        new Color32(255, 208, 106, 255),
        new Color32(255, 0, 66, 255),
        new Color32(108, 62, 32, 255)
    };
    /// <summary>
    /// Cached position of this seat in table.seats. The value -1 means not yet looked up, and the
    /// index getter fills it on first use.
    /// </summary>
    [SerializeField] int _index = -1;
    [SerializeField] protected RankAlignment _rankAlignment = RankAlignment.Center;
    [SerializeField] protected RankBackAlignment _rankBackAlignment = RankBackAlignment.Top;
    /// <summary>
    /// Offset passed to DOPunchPosition when an emoticon pops up.
    /// </summary>
    public Vector3 _emoticonPunchPos { get; set; }
    /// <summary>
    /// Default turn length in seconds; InstallTimer uses 8 seconds instead at the Speedy table
    /// speed.
    /// </summary>
    public const float USER_INPUT_TIMEOUT = 14f;
    public Texture photoTexture
    {
        get
        {
            return _photo.texture;
        }
        set
        {
            _photo.texture = value;
        }
    }
    public Image chip
    {
        get
        {
            return _chip;
        }
    }
    /// <summary>
    /// Reads the bound person's bet, and 0 when the seat is empty.
    /// </summary>
    public long bettedMoney
    {
        get
        {
            return person != null ? person.bet : 0;
        }
    }
    /// <summary>
    /// True when the card anchor sits left of the seat centre, that is, when its local x is
    /// negative.
    /// </summary>
    public bool leftHanded
    {
        get
        {
            return cardAnchor.localPosition.x < 0;
        }
    }
    public long pocketMoney
    {
        get
        {
            return _pocketMoney;
        }
        // Setting the value also makes sure the money label is visible and shows the formatted
        // amount, so callers never write the label directly.
        protected set
        {
            if (!_poketMoney.gameObject.activeSelf)
            {
                _poketMoney.gameObject.SetActive(true);
            }
            _pocketMoney = value;
            _poketMoney.text = Utility.MoneyToString(value);
        }
    }
    protected void UpdatePoketMoney(long money)
    {
        pocketMoney = money;
    }
    public int sitNo
    {
        get
        {
            // Returns -1 when no person is seated.
            return person ? person.sitNo : -1;
        }
    }
    public List<Card> cards
    {
        get
        {
            return _cards;
        }
    }
    public bool hasCards
    {
        get
        {
            // True when at least one card slot holds a card; empty slots are null.
            return _cards.Any(c => c != null);
        }
    }
    public Transform cardAnchor
    {
        get
        {
            return _cardAnchor;
        }
    }
    public SeatLayout layout
    {
        get
        {
            return _layout;
        }
    }
    public ulong sno
    {
        get
        {
            // Returns GlobalData.INVALID_USER when the seat is empty.
            return person ? person.sno : GlobalData.INVALID_USER;
        }
    }
    protected virtual void Awake()
    {
        // Gives this seat its own copy of the photo material. ConvertGrayscale and
        // RestoreGrayscale swap the material's shader, and on a shared material that swap would
        // grey every seat at once.
        if (_photo)
        {
            var newMat = UnityEngine.Object.Instantiate(_photo.material) as Material;
            _photo.material = newMat;
        }
    }
    public void ShowEmoticon(int spriteIndex)
    {
        // Kills any running punch first, so a quick second emoticon restarts the animation rather
        // than stacking a second tween on the same transform.
        if (_emoticonTweener != null)
            _emoticonTweener.Kill();
        _emoticon.SetActive(true);
        _emoticonSetter.Set(spriteIndex);
        // Punches by _emoticonPunchPos over 2 seconds with vibrato 2 and elasticity 1. On
        // completion the emoticon hides and the tweener reference is cleared.
        _emoticonTweener = _emoticon.transform.DOPunchPosition(_emoticonPunchPos, 2f, 2, 1f);
        _emoticonTweener.SetEase(Ease.OutExpo);
        _emoticonTweener.OnComplete(() =>
        {
            _emoticon.SetActive(false);
            _emoticonTweener = null;
        });
    }
    public static string ALL_IN
    {
        get
        {
            return USER_STATE.ALLIN.ToString();
        }
    }
    public void ShowAction(BET_TYPE type)
    {
        // NONE has no label or sound, so it is dropped before the string comparison chain.
        if (type == BET_TYPE.NONE)
            return;
        ShowAction(type.ToString());
    }
    /// <summary>
    /// Maps an action name to a localized label, a sound and a background sprite index. The label
    /// replaces the nickname for 3 seconds, and any running turn timer stops.
    /// </summary>
    public void ShowAction(string action)
    {
        if (!isOccupied)
            return;

        if (!_action.gameObject.activeSelf)
        {
            _action.gameObject.SetActive(true);
        }

        int type = -1;
        string localized = string.Empty;
        // All-in shows the raise label on the action badge and also rewrites the money label to
        // the all-in text in the all-in colour. Ready or RestoreGrayscale resets that colour
        // later.
        if (action == ALL_IN)
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_RAISE");
            _poketMoney.text = LanguagePack.GetMultiLingualText("POKER_PLAYER_ALLIN");
            _poketMoney.color = _labelColors[1];
            Speaker.instance.Play(SoundTag.fx_Act_6);
            type = (int)ActionType.AllIn;
            DebugLog.Print("Seat[" + name + "], all-in.");
        }
        else if (action == BET_TYPE.FOLD.ToString())
        {
            DebugLog.Print("Seat[" + name + "], fold.");
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_FOLD");
            Speaker.instance.Play(SoundTag.fx_Act_Fold);
            type = (int)ActionType.Fold;
        }
        else if (action == BET_TYPE.CHECK.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_CHECK");
            Speaker.instance.Play(SoundTag.fx_Act_Check);
            type = (int)ActionType.Check;
        }
        else if (action == "BRING_IN")
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_BRINGIN");
            Speaker.instance.Play(SoundTag.fx_Act_Check);
        }
        else if (action == BET_TYPE.CALL.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_CALL");
            Speaker.instance.Play(SoundTag.fx_Act_4);
            type = (int)ActionType.Call;
        }
        else if (action == BET_TYPE.RAISE.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_RAISE");
            Speaker.instance.Play(SoundTag.fx_Act_5);
            type = (int)ActionType.Raise;
        }
        else if (action == BET_TYPE.BIGBLIND.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_BB");
            Speaker.instance.Play(SoundTag.fx_Act_2);
            type = (int)ActionType.BigBlind;
        }
        else if (action == BET_TYPE.SMALLBLIND.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_SB");
            Speaker.instance.Play(SoundTag.fx_Act_2);
            // Small blind, post blind and ante all reuse the BigBlind background sprite index;
            // only the text and sound differ.
            type = (int)ActionType.BigBlind;
        }
        else if (action == BET_TYPE.POSTBLIND.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_PB");
            Speaker.instance.Play(SoundTag.fx_Act_2);
            type = (int)ActionType.BigBlind;
        }
        else if (action == BET_TYPE.BET.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_BET");
            Speaker.instance.Play(SoundTag.fx_Act_1);
            type = (int)ActionType.Raise;
        }
        else if (action == BET_TYPE.ANTE.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_ANTE");
            Speaker.instance.Play(SoundTag.fx_Act_3);
            type = (int)ActionType.BigBlind;
        }
        else if (action == BET_TYPE.DISCARD.ToString())
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_DISCARD");
            Speaker.instance.Play(SoundTag.fx_Draw_Discard);
        }
        else if (action == "STANDPAT")
        {
            localized = LanguagePack.GetMultiLingualText("POKER_PLAYER_PAT");
            Speaker.instance.Play(SoundTag.fx_Draw_Standpat);
        }
        else
        {
            DebugLog.Error("No Action in ShowAction : " + action);
        }

        // Swaps nickname for action badge only when both a sprite index and a text were found.
        // Unknown actions still fall through to the timer and hide steps below.
        if (type >= 0 && localized.Length > 0)
        {
            _actionBackgroundSetter.Set(type);
            _action.text = localized;
            _actionBackground.gameObject.SetActive(true);
            _nick.gameObject.SetActive(false);
        }

        // Cancels a pending HideAction so the 3-second window restarts from this action rather
        // than ending early from an older one.
        if (this.IsInvoking(HideAction))
        {
            this.CancelInvoke(HideAction);
        }

        // Any shown action ends the player's turn, so the turn timer is returned to the pool here.
        StopFoldTimer();
        this.Invoke(HideAction, 3f);
    }
    /// <summary>
    /// Hides the action badge and brings the nickname back; it is used both as the delayed callback
    /// of ShowAction and directly by ShowEdgeLight and Ready.
    /// </summary>
    protected void HideAction()
    {
        _actionBackground.gameObject.SetActive(false);
        if (!_nick.gameObject.activeSelf)
        {
            _nick.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Moves the seat under the layout's Object_Panel at its origin, places chips and bet label at
    /// the layout's anchors, and hides every per-player widget. Hiding _background makes isOccupied
    /// false, so this also works as the reset path for Nullify and Close.
    /// </summary>
    public void Arrange(SeatLayout layout)
    {
        _layout = layout;
        transform.SetParent(layout.transform.Find("Object_Panel"));
        transform.localPosition = Vector3.zero;

        _chip.transform.position = layout.chips.position;
        _bettedMoney.transform.position = layout.bettedMoney.position;

        _chip.gameObject.SetActive(false);
        _background.gameObject.SetActive(false);
        _action.gameObject.SetActive(false);
        _bettedMoney.gameObject.SetActive(false);
        _edgeLight.gameObject.SetActive(false);
        _holdemWin.gameObject.SetActive(false);
        _borderResult.gameObject.SetActive(false);
        _borderWhile.gameObject.SetActive(false);
        _chatBack.gameObject.SetActive(false);
        _rankBack.gameObject.SetActive(false);

        _rankAlignment = layout.rankAlignment;
        _rankBackAlignment = layout.rankBackAlignment;

        // Re-enables the background image component, which ShowEdgeLight disables, while the
        // object itself stays inactive until Occupy.
        _background.enabled = true;

        StopFoldTimer();
        ReleaseCards();
    }
    /// <summary>
    /// Unlinks seat and person in both directions. The person is copied to a local first because
    /// the property is cleared before the back-reference.
    /// </summary>
    protected void ReleasePerson()
    {
        if (person)
        {
            Person p = person;
            person = null;
            p.seat = null;
        }
    }
    /// <summary>
    /// Full reset: drop the person, re-arrange in the current layout to hide everything and stop
    /// timers, then let the layout reset itself. _layout must already be set.
    /// </summary>
    public void Nullify()
    {
        ReleasePerson();
        Arrange(_layout);
        ReleaseCards();
        _layout.Nullify();
    }
    public void Chat(string message)
    {
        // Trims first, so whitespace-only messages show no bubble.
        message = message.Trim();
        if (string.IsNullOrEmpty(message))
            return;

        _chatBack.gameObject.SetActive(true);
        // Messages longer than 20 characters are cut to their first 20.
        if (message.Length > 20)
        {
            message = message.Substring(0, (20));            
        }
        _chatMessage.text = message;
        // Bubble width is the text's preferred width times 1.7, clamped to 70..300. For example, a
        // preferred width of 100 gives 170, so the text box is 140x50 and the bubble 170x70. A
        // preferred width of 200 gives 340, which clamps to 300 and takes the taller 90/110
        // two-line size.
        float preferdWdith = _chatMessage.preferredWidth * 1.7f;
        float preferedXSize = Mathf.Max(preferdWdith, 70.0f);
        preferedXSize = Mathf.Min(300, preferedXSize);
        if (preferdWdith < 300)
        {
            _chatMessage.rectTransform.sizeDelta = new Vector2(preferedXSize - 30, 50);
            _chatBack.rectTransform.sizeDelta = new Vector2(preferedXSize, 70);
        }
        else
        {
            _chatMessage.rectTransform.sizeDelta = new Vector2(preferedXSize - 30, 90);
            _chatBack.rectTransform.sizeDelta = new Vector2(preferedXSize, 110);
        }

        // Stores the target size, collapses the bubble to zero and tweens it back over 0.1 s, so
        // the bubble appears to grow open.
        Vector2 desiredSize = _chatBack.rectTransform.sizeDelta;
        _chatBack.rectTransform.sizeDelta = Vector2.zero;
        _chatBack.rectTransform.DOSizeDelta(desiredSize, 0.1f);

        // Centres the text horizontally on half the bubble's current rect width and pushes it to z
        // -30, in front of the bubble.
        Vector3 textLocalPosition = _chatMessage.transform.localPosition;
        textLocalPosition.x =_chatBack.rectTransform.rect.width * 0.5f;
        _chatMessage.transform.localPosition = new Vector3(textLocalPosition.x, textLocalPosition.y, -30);

        // Restarts the 2-second hide timer, so a newer message gets its own full display time.
        if (this.IsInvoking(HideChat))
        {
            this.CancelInvoke(HideChat);
        }
        this.Invoke(HideChat, 2f);
    }

    void HideChat()
    {
        _chatBack.gameObject.SetActive(false);
    }

    /// <summary>
    /// The edge light object is active only from ShowEdgeLight until the end of its fade-out, so
    /// this doubles as the seat's win state for ShowRank.
    /// </summary>
    public bool isLighting
    {
        get
        {
            return _edgeLight.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// Win highlight: hides the action badge, swaps the background for the edge light, shows the
    /// win animation and writes WIN in the win colour. If a rank badge is showing, it switches to
    /// its winning sprite with the result border. HideEdgeLight undoes this after 2.5 s.
    /// </summary>
    public void ShowEdgeLight()
    {
        if (!isOccupied)
            return;

        HideAction();
        _background.enabled = false;
        _edgeLight.gameObject.SetActive(true);
        _edgeLight.DOFade(1, 0.1f);
        _holdemWin.gameObject.SetActive(true);
        _nick.text = "WIN";
        _nick.color = _labelColors[2];
        _poketMoney.color = _labelColors[2];
        if (_rankBack.gameObject.activeSelf)
        {
            _rankBackSetter.Set(1);
            _borderResult.gameObject.SetActive(true);
        }
        
        if (this.IsInvoking(HideEdgeLight))
        {
            this.CancelInvoke(HideEdgeLight);
        }
        this.Invoke(HideEdgeLight, 2.5f);
    }

    /// <summary>
    /// Restores the nickname through SetNick, so a person must still be seated. The light fades out
    /// over 1 second and is deactivated only when the fade completes, which keeps isLighting true
    /// until then.
    /// </summary>
    void HideEdgeLight()
    {
        SetNick();
        _nick.color = Color.white;
        _poketMoney.color = _labelColors[0];
        _background.enabled = true;
        var d = _edgeLight.DOFade(0, 1);
        d.OnComplete(() =>
        {
            _edgeLight.gameObject.SetActive(false);
        });
        _holdemWin.gameObject.SetActive(false);
        if (_rankBack.gameObject.activeSelf)
        {
            _rankBackSetter.Set(0);
        }
    }
    /// <summary>
    /// Uses the layout's table when both exist; otherwise PokerTable.GetOwnTable searches from this
    /// transform.
    /// </summary>
    public PokerTable table
    {
        get
        {
            if (!_layout || !_layout.table)
                return PokerTable.GetOwnTable(transform);
            return _layout.table;
        }
    }
    /// <summary>
    /// Asks the server to seat the local player at this seat's position in table.seats.
    /// </summary>
    protected void OnOpened()
    {
        Logger.Log("OnOpened");

        int i = table.seats.IndexOf(this);
        Logger.Log("Open, pos : " + i);

        table.SendSitDown(i);
    }
    public Person person
    {
        get
        {
            return _person;
        }
        protected set
        {
            _person = value;
        }
    }
    /// <summary>
    /// In the editor each seat gets a numbered sample photo (sitNo 0 loads photo1); builds always
    /// use the generic profile background.
    /// </summary>
    void SetDefaultPhoto(int sitNo)
    {
        string resourcePath = string.Empty;
        if (Application.isEditor)
        {
            resourcePath = "Images/Photo/photo" + (sitNo + 1);
        }
        else
        {
            resourcePath = "Images/Photo/profile_bg";
        }
        
        Utility.SetTexture(_photo, resourcePath);
    }
    /// <summary>
    /// Loads a player photo through the table's shared cache. A null cache value means another seat
    /// is already downloading that URL, so this coroutine polls each frame for up to 30 seconds. It
    /// stops if the entry disappears and uses the texture once it is filled in. The default photo
    /// stays visible meanwhile.
    /// </summary>
    IEnumerator _DownloadPhoto(ulong sno, string url)
    {
        SetDefaultPhoto(table.GetPerson(sno).sitNo);
        // Only http or https addresses are downloaded; empty strings and one fixed default-photo
        // address keep the default image.
        if ((!url.StartsWith("http://") && !url.StartsWith("https://")) || string.IsNullOrEmpty(url) || url == "http://ds.cardroom.example/common/resources/photo_default.png")
        {
            DebugLog.Warning("_DownloadPhoto url is null in _DownloadPhoto");
            yield break;
        }
        if (table._photoCache.ContainsKey(url))
        {
            if (table._photoCache[url] == null)
            {
                float timeSpan = 0f;
                while (true)
                {
                    timeSpan += Time.deltaTime;
                    if (timeSpan >= 30f)
                    {
                        DebugLog.Warning("Coundn't download photo in 30 second, give up waiting photo");
                        yield break;
                    }
                    if (!table._photoCache.ContainsKey(url))
                    {
                        yield break;
                    }
                    if (table._photoCache[url] == null)
                    {
                        yield return null;
                    }
                    else
                    {
                        DebugLog.Print("Use cached photo 1");
                        _photo.texture = table._photoCache[url];
                        yield break;
                    }
                }
            }
            DebugLog.Print("Use cached photo 2");
            _photo.texture = table._photoCache[url];
            yield break;
        }
        // Adds a null placeholder before downloading, so other seats asking for the same URL wait
        // on it instead of starting a second download.
        table._photoCache.Add(url, null);
        SetDefaultPhoto(table.GetPerson(sno).sitNo);
        var www = new WWW(url);
        yield return www;
        // Removes the placeholder whatever the outcome. Waiting coroutines whose entry vanishes
        // stop and keep the default photo; on success the real texture is added back only below.
        table._photoCache.Remove(url);
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.textureNonReadable;
            // A texture is rejected when either dimension is exactly 8.
            if (texture && texture.width != 8 && texture.height != 8)
            {
                // The person is looked up again by sno because the player may have left or moved
                // while the download ran. The texture goes to whichever seat holds them now, and
                // is cached only if that seat is occupied.
                Person person = table.GetPerson(sno);
                if (person == null)
                    yield break;
                if (person.seat == null || !person.seat.isOccupied)
                {
                    DebugLog.Warning("User Dont have seat or not occupied when download photo complete");
                    yield break;
                }
                person.seat.photoTexture = texture;
                table._photoCache.Add(url, texture);
            }
            else
            {
                DebugLog.Warning("unable load the texture form url : " + url);
            }
        }
        else
        {
            DebugLog.Warning(www.error);
        }
    }
    /// <summary>
    /// Binds a person to this seat and redraws it from the person's data, then applies the person's
    /// state. The background is activated before HoldCard because HoldCard and ShowAction do
    /// nothing on an unoccupied seat.
    /// </summary>
    public virtual void Occupy(Person person_)
    {
        person = person_;
        person.seat = this;
        Bet(person.bet);
        _background.gameObject.SetActive(true);

        // Only the seat whose sno matches PokerSpawner.sno gets its real card values; every other
        // seat is dealt rank 0, which shows a face-down card.
        bool photocall = person.sno == PokerSpawner.sno;

        for (int i = 0; i < person.cards.Count; ++i)
        {
            HoldCard(i, photocall ? person.cards[i] : 0);
        }
        TryAcquirePhoto(person);
        SetCountryMark();
        SetVIPClass();
        SetNick();
        _poketMoney.text = Utility.MoneyToString(person.chip);
        _poketMoney.color = _labelColors[0];
        _action.gameObject.SetActive(false);
        _curtain.gameObject.SetActive(false);

        _layout.Occupy();

        switch (person.state)
        {
            // A folded player's cards are released right away, so a rejoining view shows an empty,
            // greyed seat.
            case USER_STATE.FOLD:
                ShowAction(BET_TYPE.FOLD);
                HideRank();
                ConvertGrayscale();
                StopFoldTimer();
                ReleaseCards();
                break;
            case USER_STATE.SITTINGOUT:
                SitOut();
                break;
            case USER_STATE.PLAY:
                // Chip and bet label follow the bet here too: visible only when the bet is
                // non-zero.
                if (person.bet == 0)
                {
                    _chip.gameObject.SetActive(false);
                    _bettedMoney.gameObject.SetActive(false);
                }
                else
                {
                    _chip.gameObject.SetActive(true);
                    _bettedMoney.gameObject.SetActive(true);
                }
                RestoreGrayscale();
                break;
            case USER_STATE.READY:
                Ready();
                break;
            case USER_STATE.ALLIN:
                AllIn();
                break;
            case USER_STATE.RESERVE:
                Reserve();
                break;
            default:
                DebugLog.Print("unhandled state : " + person.state);
                break;
        }
    }

    /// <summary>
    /// Grows the nickname one character at a time until the label is wider than 90, then backs off
    /// one character and appends "..". A name that fits is shown whole, and an empty nickname
    /// leaves the previous label text unchanged.
    /// </summary>
    void SetNick()
    {
        string nick = person.nick;
        for (var i = 0; i < nick.Length; ++i)
        {
            var name = nick.Substring(0, (i + 1));
            _nick.text = name;
            if (_nick.preferredWidth > 90f)
            {
                _nick.text = nick.Substring(0, (i));
                _nick.text += "..";
                break;
            }
        }
    }
    /// <summary>
    /// Downloads the photo when the table knows a URL for the player; otherwise shows the default
    /// photo for their sit number.
    /// </summary>
    void TryAcquirePhoto(Person person)
    {
        string url = table.GetPhotoUrl(person.sno);
        if (!string.IsNullOrEmpty(url))
        {
            StartCoroutine(_DownloadPhoto(person.sno, url));
        }
        else
        {
            SetDefaultPhoto(person.sitNo);
        }
    }
    void SetCountryMark()
    {
        if (_countryMark != null)
        {
            string countryCode = table.GetCountryCode(person.sno);
            _countryMark.SetCountry(countryCode);
        }
    }

    /// <summary>
    /// The badge is shown only for VIP class 5 and above, but the class is passed to the badge in
    /// every case.
    /// </summary>
    public void SetVIPClass()
    {
        sbyte iVIPClass = table.GetVIPClass(this.sno);
        DebugLog.Print("SetVIPClass : " + sno + ", vipClass : " + iVIPClass);
        this._vipBadge.gameObject.SetActive(iVIPClass >= 5);
        _vipBadge.SetVIPClass(iVIPClass);
    }
    /// <summary>
    /// Looked up lazily from table.seats and cached on first use; a value set in the inspector is
    /// used as is.
    /// </summary>
    public int index
    {
        get
        {
            if (_index == -1)
            {
                _index = table.seats.IndexOf(this);
            }
            return _index;
        }
    }
    /// <summary>
    /// for debug used
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public void Occupy()
    {
        _curtain.gameObject.SetActive(false);
        _background.gameObject.SetActive(true);
    }
    /// <summary>
    /// Greys the seat and covers it with the sitting-out curtain, hides both money labels and
    /// returns the cards to the pool.
    /// </summary>
    public void SitOut()
    {
        if (!isOccupied)
            return;
        ConvertGrayscale();
        _curtain.gameObject.SetActive(true);
        _curtainSetter.Set((int)PlayerState.SittingOut);
        _bettedMoney.gameObject.SetActive(false);
        _poketMoney.gameObject.SetActive(false);
        ReleaseCards();
    }
    /// <summary>
    /// Resets the widgets through Arrange but keeps the bound person; with no layout it does
    /// nothing.
    /// </summary>
    public void Close()
    {
        if (_layout)
        {
            Arrange(_layout);
        }
    }
    /// <summary>
    /// Shows the hand-rank badge sized to the text. With result set, the result border appears only
    /// while the seat is lit as a winner. Otherwise the in-progress border appears only when the
    /// text differs from what was already shown. The badge uses its winning sprite while lit.
    /// </summary>
    public void ShowRank(string rank, bool result = false)
    {
        if(string.IsNullOrEmpty(rank))
            return;

        if (!_rankBack.gameObject.activeSelf)
        {
            _rankBack.gameObject.SetActive(true);
        }

        _borderWhile.gameObject.SetActive(false);
        _borderResult.gameObject.SetActive(false);
        if (result)
        {
            if(isLighting)
                _borderResult.gameObject.SetActive(true);
        }
        else if (!_rank.text.Equals(rank))
        {
            _borderWhile.gameObject.SetActive(true);
        }
        _rankBackSetter.Set(isLighting ? 1 : 0);

        _rank.text = rank;
        // Badge width is the text width plus a padding that grows with the text, and never less
        // than 92. A 30-wide text gives 30+60=90, which is raised to 92; a 50-wide text gives 130.
        // The last else is reached only when the width fails every comparison, as NaN does.
        Rect3D rect = Utility.CalcSize(_rank, rank);

        if (rect.width <= 24f)
        {
            _rankBack.rectTransform.sizeDelta = new Vector2(Mathf.Max(rect.width + 40, 92), _rankBack.rectTransform.rect.height);
        }
        else if (rect.width > 24f && rect.width <= 40f)
        {
            _rankBack.rectTransform.sizeDelta = new Vector2(Mathf.Max(rect.width + 60, 92), _rankBack.rectTransform.rect.height);
        }
        else if (rect.width > 40f && rect.width <= 58f)
        {
            _rankBack.rectTransform.sizeDelta = new Vector2(Mathf.Max(rect.width + 80, 92), _rankBack.rectTransform.rect.height);
        }
        else if (rect.width > 58f)
        {
            _rankBack.rectTransform.sizeDelta = new Vector2(Mathf.Max(rect.width + 100, 92), _rankBack.rectTransform.rect.height);
        }
        else
        {
            _rankBack.rectTransform.sizeDelta = new Vector2(Mathf.Max(rect.width + 35, 92), _rankBack.rectTransform.rect.height);
        }
        // Both borders are kept 34 wider than the badge, so they frame it at any width.
        _borderResult.rectTransform.sizeDelta = new Vector2(_rankBack.rectTransform.sizeDelta.x + 34, _borderResult.rectTransform.sizeDelta.y);
        _borderWhile.rectTransform.sizeDelta = new Vector2(_rankBack.rectTransform.sizeDelta.x + 34, _borderWhile.rectTransform.sizeDelta.y);

        float bgOffX = 0;
        float edgeOffX = 0;

        // Top places the badge 103 above the seat centre and the result border at 107; Bottom
        // mirrors this at -103 and -99.
        switch (_rankBackAlignment)
        {
            case RankBackAlignment.Top:
                bgOffX = 103;
                edgeOffX = 107;
                break;
            case RankBackAlignment.Bottom:
                bgOffX = -103;
                edgeOffX = -99;
                break;
        }

        switch (_rankAlignment)
        {
            case RankAlignment.Center:
                _rankBack.transform.localPosition = new Vector3(0, bgOffX, -1);
                _borderWhile.transform.localPosition = new Vector3(0, bgOffX, -1);
                _borderResult.transform.localPosition = new Vector3(0, edgeOffX, -1);
                break;
            case RankAlignment.Right:
                // Text wider than DefaultWidth (86) shifts the badge to keep it inside the seat. A
                // 100-wide text gives offset 14, so badge and in-progress border move to x -9 and
                // the result border to x 9. Left alignment puts all three at x 9.
                float offsetr = rect.width - DefaultWidth;
                Vector3 _bgOffsetR = new Vector3(offsetr > 0 ? -offsetr + 5 : 0, bgOffX, -1);
                _rankBack.transform.localPosition = _bgOffsetR;
                _borderWhile.transform.localPosition = _bgOffsetR;
                _bgOffsetR = new Vector3(offsetr > 0 ? (offsetr - 5) : 0, edgeOffX, -1);
                _borderResult.transform.localPosition= _bgOffsetR;
                break;
            case RankAlignment.Left:
                float offsetl = rect.width - DefaultWidth;
                Vector3 _bgOffsetL = new Vector3(offsetl > 0 ? (offsetl - 5) : 0, bgOffX, -1);
                _rankBack.transform.localPosition = _bgOffsetL;
                _borderWhile.transform.localPosition = _bgOffsetL;
                _bgOffsetL = new Vector3(offsetl > 0 ? (offsetl - 5) : 0, edgeOffX, -1);
                _borderResult.transform.localPosition = _bgOffsetL;
                break;
        }
    }
    /// <summary>
    /// Reads the old text before updating, so Emphasize runs only when a live rank change produces
    /// new text and never for result display.
    /// </summary>
    public void ShowRank(_USERRANK rank, bool result = false)
    {
        string text = _rank.text;
        string rankText = table.GetRankText(rank);
        ShowRank(rankText, result);
        if (!result && !text.Equals(rankText))
        {
            Emphasize((int)rank.type, rank.ranks);
        }
    }
    public void ShowRank(uint type, List<_CARD> cards)
    {
        string rankText = table.GetRankText(type, cards);
        ShowRank(rankText, false);
    }
    public void HideRank()
    {
        _rankBack.gameObject.SetActive(false);
        _borderResult.gameObject.SetActive(false);
        _borderWhile.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reference rank-text width for the left and right alignment shifts in ShowRank.
    /// </summary>
    protected const float DefaultWidth = 86f;
    public bool isOccupied
    {
        get
        {
            // The background object's active state is the seat's occupancy flag; Occupy and the
            // debug Occupy set it, and Arrange clears it.
            return _background.gameObject.activeInHierarchy;
        }
    }
    [SerializeField] protected TimeBelt _timeBelt;
    [SerializeField] protected Transform _timeBeltAnchor;
    public bool hasTimer
    {
        get
        {
            return _timeBelt != null;
        }
    }
    /// <summary>
    /// Takes ownership of a timer from another seat and parents it under the anchor slightly in
    /// front. No callbacks are registered here.
    /// </summary>
    public void AttachTimer(TimeBelt timer)
    {
        _timeBelt = timer;
        timer.transform.SetParent(_timeBeltAnchor);
        timer.transform.localPosition = new Vector3(0, 0, -1f);
    }
    /// <summary>
    /// Unparents and hands back the timer without stopping or pooling it; the caller then owns it.
    /// Returns null when there is none.
    /// </summary>
    public TimeBelt DetachTimer()
    {
        if (!hasTimer)
        {
            return null;
        }
        TimeBelt timeBelt = _timeBelt;
        timeBelt.transform.SetParent(null);
        _timeBelt = null;
        return timeBelt;
    }

    /// <summary>
    /// Reuses an existing timer or borrows one from the pool. The timeout callback and table tick
    /// handler are registered only when a new timer is borrowed, so a reused timer keeps its
    /// earlier callbacks. The timer then restarts with 14 seconds, or 8 at Speedy speed.
    /// </summary>
    protected void InstallTimer(Action<TimeBelt> callback)
    {
        if (!isOccupied)
            return;
        if (!_timeBelt)
        {
            GameObject _template = flyweights.Acquire(Boxer.TimeBelt);
            _timeBelt = _template.GetComponent<TimeBelt>();
            _timeBelt.AddTimeOutDelegate(callback);
            _timeBelt.AddTickDelegate(table.OnTimerTick);
            _timeBelt.transform.SetParent(_timeBeltAnchor);
            _timeBelt.transform.localPosition = new Vector3(0, 0, -1f);
            _timeBelt.transform.localScale = Vector3.one;
        }
        float duration = USER_INPUT_TIMEOUT;
        if (table)
        {
            PokerConfig.Speed speed = table.speed;
            if (speed == PokerConfig.Speed.Speedy)
            {
                duration = 8f;
            }
        }
        _timeBelt.StartTimer(duration);
    }

    /// <summary>
    /// Starts this seat's turn timer with the table's TimeOutFold as the timeout action.
    /// </summary>
    public void StartFoldTimer()
    {
        InstallTimer(table.TimeOutFold);
    }
    /// <summary>
    /// Scales for the local player's own cards and for other players' small cards.
    /// </summary>
    public readonly Vector3 HAND_CARD_SCALE = new Vector3(0.8f, 0.8f, 1f);
    public readonly Vector3 SMALL_CARD_SCALE = new Vector3(0.415f, 0.415f, 1f);
    /// <summary>
    /// Slides every card to the first card position over dur and calls end once all started tweens
    /// have finished. A counter goes up on each tween start and down on each completion. With no
    /// cards, no tween exists and end is never called.
    /// </summary>
    protected void CollapseCards(float dur, Action end)
    {
        int animCount = 0;
        foreach (Card e in this.cards)
        {
            if (!e)
            {
                continue;
            }
            e.transform.DOLocalMove(this.cardPositions[0], dur, true).OnStart(delegate
            {
                animCount++;
            }).OnComplete(delegate
            {
                animCount--;
                if (animCount == 0)
                {
                    if (end != null)
                    {
                        end();
                    }
                }
            });
        }
    }
    /// <summary>
    /// Horizontal offsets for the first two cards when another player's hand is enlarged at
    /// showdown.
    /// </summary>
    public int[] showCardsOffset =
    {
        -13, 13
    };
    /// <summary>
    /// Throws the card in slot i, if any; an empty slot skips the move and end is not called.
    /// </summary>
    public void ThrowCards(int i, Vector3 dest, Action end)
    {
        Card card = _cards[i];
        if (card != null)
        {
            ThrowCards(card, dest, end);
        }
    }
    /// <summary>
    /// Moves the card to dest in its parent's local space over 0.13 s with pixel snapping, then
    /// calls end if given.
    /// </summary>
    public void ThrowCards(Card card, Vector3 dest, Action end)
    {
        card.transform.DOLocalMove(dest, 0.13f, true).OnComplete(delegate
        {
            if (end != null)
            {
                end();
            }
        });
    }
    /// <summary>
    /// Waits at least one frame, then keeps yielding while less than 5 seconds have passed and
    /// animations is positive. The count is a value parameter the loop never changes, so a positive
    /// start always runs to the 5-second limit before end is called.
    /// </summary>
    IEnumerator _WaitForAnimations(int animations, Action end)
    {
        float started = Time.time;
        yield return null;
        while (Time.time - started < 5.0f && animations > 0)
        {
            yield return null;
        }
        if (end != null)
        {
            end();
        }
    }
    /// <summary>
    /// Queues the fold on the table's task list instead of running it immediately.
    /// </summary>
    public virtual void Fold()
    {
        DebugLog.Print("Fold : " + name);
        table.AddTask(new FoldAction(this));
    }
    class FoldAction : PokerTable.Task
    {
        readonly Seat seat;
        public FoldAction(Seat seat)
        {
            this.seat = seat;
        }
        /// <summary>
        /// Shows the fold label, hides the rank, greys the seat and stops its timer. For seats
        /// other than the table's own player, it gathers the cards, hides all but the first and
        /// throws that one 60% of the way toward the board, then releases all cards. Remove runs
        /// right away without waiting for the animation.
        /// </summary>
        public override void Process()
        {
            seat.ShowAction(BET_TYPE.FOLD);
            seat.HideRank();
            seat.ConvertGrayscale();
            seat.StopFoldTimer();
            if (seat.person != table.self)
            {
                seat.CollapseCards(0.13f, delegate()
                {
                    for (int i = 1; i < seat.cards.Count; i++)
                    {
                        Card card = seat.cards[i];
                        if (!card)
                        {
                            continue;
                        }
                        card.gameObject.SetActive(false);
                    }
                    Transform anchor = table.Board;
                    Vector3 dest = anchor.position;
                    // The board's world position is converted into the card anchor's local space,
                    // because ThrowCards moves in local coordinates.
                    dest = seat.cardAnchor.InverseTransformPoint(dest);
                    dest = Vector3.Lerp(Vector3.zero, dest, 0.6f);
                    seat.ThrowCards(0, dest, seat.ReleaseCards);

                });
            }
            Remove();
        }
    }
    public enum RankBackAlignment
    {
        Top,
        Bottom
    }
    public enum RankAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Greys the seat and shows the disconnected curtain. The disconnect sound plays only if this
    /// seat currently holds a turn timer.
    /// </summary>
    public void OnDisconnected()
    {
        ConvertGrayscale();
        _curtain.gameObject.SetActive(true);
        _curtainSetter.Set((int)PlayerState.Disconnected);
        if (_timeBelt)
        {
            Speaker.instance.Play(SoundTag.fx_Status_Disconnect);
        }
    }
    /// <summary>
    /// Order matters: each value's int is used as the sprite index for the curtain.
    /// </summary>
    protected enum PlayerState
    {
        SittingOut,
        Reserved,
        Disconnected
    }
    public void OnRestored()
    {
        RestoreGrayscale();
        _curtain.gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike SitOut, it has no occupancy guard, and it releases cards before greying.
    /// </summary>
    public void Reserve()
    {
        ReleaseCards();
        ConvertGrayscale();
        _curtain.gameObject.SetActive(true);
        _curtainSetter.Set((int)PlayerState.Reserved);
        _bettedMoney.gameObject.SetActive(false);
        _poketMoney.gameObject.SetActive(false);
    }
    /// <summary>
    /// True when the photo material currently uses the grayscale shader.
    /// </summary>
    public bool IsPhotoGrayScaled()
    {
        if (this._photo.material.shader == this._grayscaleShader)
        {
            return true;
        }
        return false;
    }
    [SerializeField] protected Shader _grayscaleShader;
    /// <summary>
    /// Greys the photo through the shader swap and greys nickname and money. Cards turn grey only
    /// when the seat's person has folded.
    /// </summary>
    public void ConvertGrayscale()
    {
        Material material = this._photo.material;
        material.shader = this._grayscaleShader;
        _nick.color = Color.grey;
        _poketMoney.color = Color.grey;
        _photo.color = Color.white;
        if (hasCards && person.state == USER_STATE.FOLD)
        {
            foreach (Card c in cards)
            {
                if (c != null)
                {
                    c.Color = Color.grey;
                }
            }
        }
    }
    [SerializeField] protected Shader _transparentShader;
    /// <summary>
    /// Undoes ConvertGrayscale by switching the photo to the transparent shader and resetting label
    /// and card colours.
    /// </summary>
    public void RestoreGrayscale()
    {
        Material material = this._photo.material;
        material.shader = this._transparentShader;
        _nick.color = Color.white;
        _poketMoney.color = _labelColors[0];
        _photo.color = Color.white;
        if (hasCards)
        {
            foreach (Card c in cards)
            {
                if (c != null)
                {
                    c.Color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Returns a held timer to the pool when the seat is disabled, as long as the pool still
    /// exists.
    /// </summary>
    protected void OnDisable()
    {
        if (_timeBelt && flyweights)
        {
            flyweights.Release(_timeBelt);
            _timeBelt = null;
        }
    }

    /// <summary>
    /// Own seat uses the full-size layout positions, other seats the small ones; both lists are
    /// indexed by card slot.
    /// </summary>
    public virtual List<Vector3> cardPositions
    {
        get
        {
            if (isMine)
            {
                return _cardPositions;
            }
            return _smallCardPositions;
        }
    }
    public Vector3 GetWorldCardPoint(int i)
    {
        Vector3 point = cardPositions[i];
        return cardAnchor.TransformPoint(point);
    }
    [SerializeField] protected List<Vector3> _cardPositions = new List<Vector3>();
    [SerializeField] protected List<Vector3> _smallCardPositions = new List<Vector3>();
    public Flyweights flyweights
    {
        get
        {
            return PokerSpawner.flyweights;
        }
    }
    /// <summary>
    /// Puts the card into the first empty slot; when every slot is filled, nothing happens.
    /// </summary>
    public virtual void HoldCard(int rank)
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            if (_cards[i])
            {
                continue;
            }
            HoldCard(i, rank);
            break;
        }
    }
    /// <summary>
    /// Deals the card without animation, then adds a pop-in if the slot was filled.
    /// </summary>
    public void HoldCardAnimating(int i, int rank)
    {
        HoldCard(i, rank);
        Card card = _cards[i];
        if (card == null)
            return;
        HoldCardAnimating(card);
    }
    public void HoldCardAnimating(Card card)
    {
        if (!card)
            return;

        // Own cards shrink from full size to hand size over 0.1 s. Other players' cards grow from
        // half size to full, then shrink to small size if the card is still active by then.
        if (isMine)
        {
            card.transform.localScale = Vector3.one;
            card.transform.DOScale(HAND_CARD_SCALE, 0.1f);
        }
        else
        {
            card.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
            card.transform.DOScale(Vector3.one, 0.1f).OnComplete(delegate()
            {
                if (!card.gameObject || !card.gameObject.activeInHierarchy)
                {
                    return;
                }
                card.transform.DOScale(this.SMALL_CARD_SCALE, 0.03f);
            });
        }
    }
    /// <summary>
    /// Fills slot i with the given rank: an empty slot borrows a card from the pool and a filled
    /// slot reuses its card. The card is parented under the anchor at the slot position with the
    /// right scale, and greyed if the person folded. Does nothing on an unoccupied seat, and needs
    /// a seated person.
    /// </summary>
    public virtual void HoldCard(int i, int rank)
    {
        if (!isOccupied)
            return;

        var image = _cards[i] == null ? flyweights.Acquire(0).image : _cards[i].Image;
        var card = image.gameObject.GetComponent<Card>();
        card.Color = Color.white;
        card.Set(rank);
        card.transform.SetParent(cardAnchor);
        card.transform.localPosition = cardPositions[i];
        // Fixes draw order for two-card hands: slot 0 must be the anchor's first child and slot 1
        // the last. If slot 0 is found at child 1 it moves to the front, and if slot 1 is at child
        // 0 of exactly two children it moves to the back.
        for (int j = 0; j < cardAnchor.childCount; j++)
        {
            var child = cardAnchor.GetChild(j);
            if (card.gameObject != child.gameObject)
                continue;

            if (i == 0 && j == 1)
            {
                child.SetAsFirstSibling();
                break;
            }
            else if (i == 1 && j == 0 && cardAnchor.childCount == 2)
            {
                child.SetAsLastSibling();
                break;
            }
        }
        
        if (isMine)
        {
            card.transform.localScale = HAND_CARD_SCALE;
        }
        else
        {
            card.transform.localScale = SMALL_CARD_SCALE;
        }
        _cards[i] = card;
        if (person.state == USER_STATE.FOLD)
        {
            card.Color = Color.gray;
        }
    }

    /// <summary>
    /// Clears the person's card list, parks and hides all ranking overlays under the seat, then
    /// returns every card to the pool. Overlays are unparented first so they are not pooled along
    /// with the cards they sit on.
    /// </summary>
    public virtual void ReleaseCards()
    {
        if (person && person.cards != null)
        {
            person.cards.Clear();
        }
        for (int i = 0; i < _rankingCardResult.Count; i++)
        {
            _rankingCardResult[i].transform.SetParent(transform);
            _rankingCardResult[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < _rankingCardWhile.Count; i++)
        {
            _rankingCardWhile[i].transform.SetParent(transform);
            _rankingCardWhile[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < _cards.Count; i++)
        {
            ReleaseCards(i);
        }
    }
    /// <summary>
    /// Resets colour, scale, rotation and face before pooling, so the next user receives a clean
    /// card. The slot is emptied even when no pool exists.
    /// </summary>
    protected void ReleaseCards(int i)
    {
        Card card = _cards[i];
        if (card)
        {
            card.Color = Color.white;
            card.transform.localScale = Vector3.one;
            card.transform.localRotation = Quaternion.identity;
            card.Set(0);
            if (flyweights)
            {
                flyweights.Release(card);
            }
            _cards[i] = null;
        }
    }
    /// <summary>
    /// Destroys the current photo texture and clears the reference.
    /// </summary>
    protected void ReleasePhoto()
    {
        UnityEngine.Object.Destroy(_photo.texture);
        _photo.texture = null;
    }
    /// <summary>
    /// Runs the action on every non-empty card slot, and only on an occupied seat.
    /// </summary>
    public void ForEachCards(Action<Card> action)
    {
        if (!isOccupied)
            return;

        foreach (Card card in cards)
        {
            if (card)
            {
                action(card);
            }
        }
    }
    public void Darken()
    {
        ForEachCards(c => c.Color = new Color(0.5f, 0.5f, 0.5f, 1f));
    }
    public void Brighten()
    {
        ForEachCards(c => c.Color = Color.white);
    }
    public virtual void ShowCards(List<_CARD> cards)
    {
        ShowCards(cards.ConvertAll(Card.ToFrame));
    }
    /// <summary>
    /// Reveals the given card values at showdown. It needs at least as many values as the seat has
    /// card slots, and empty slots are first filled with face-down cards. Only face-down cards
    /// (number 0) are flipped. Other players' cards are first enlarged to hand size and placed
    /// around the seat centre before flipping.
    /// </summary>
    public virtual void ShowCards(List<int> handCards)
    {
        if (!isOccupied || handCards.Count == 0)
            return;
        Logger.Log("Seat.ShowCards : " + PokerTable.LogCard(handCards));
        Speaker.instance.Play(SoundTag.fx_Showdown_Show);
        if (handCards.Count < cards.Count)
        {
            Logger.LogWarning("[" + _nick.text + ", " + person.sno + "] : too short rank array length.");
            return;
        }
        for (int i = 0; i < cards.Count; ++i)
        {
            if (!cards[i])
            {
                HoldCard(i, 0);
            }
            Card card = cards[i];
            if (card.number == 0)
            {
                if (!isMine)
                {
                    card.transform.localScale = HAND_CARD_SCALE;
                    // The seat's own position is converted into anchor space. Each card then sits
                    // left or right of it by showCardsOffset, and z -i*0.1 puts later cards in
                    // front.
                    var pos = cardAnchor.InverseTransformPoint(transform.position);
                    card.transform.localPosition = new Vector3(pos.x + showCardsOffset[i], pos.y, -i * 0.1f);
                    for (int j = 0; j < card.transform.parent.childCount; j++)
                    {
                        var child = card.transform.parent.GetChild(j);
                        if (card.gameObject != child.gameObject)
                            continue;

                        if (i == 0 && j == 1)
                        {
                            child.SetAsFirstSibling();
                            break;
                        }
                        else if (i == 1 && j == 0 && card.transform.parent.childCount == 2)
                        {
                            child.SetAsLastSibling();
                            break;
                        }
                    }
                }
                // Flips over 0.3 s to the revealed value, keeping the scale just set.
                card.Flip(0.3f, handCards[i], card.transform.localScale);
            }
        }
    }
    /// <summary>
    /// Editor-only debug toggle; with the Conditional attribute, calls to it are removed when
    /// UNITY_EDITOR is not defined.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    void ToggleRank()
    {
        if (_rank.gameObject.activeInHierarchy)
        {
            HideRank();
        }
        else
        {
            ShowRank("Two Pair");
        }
    }

    /// <summary>
    /// Prepares the seat for a new hand: curtain, chip and bet hidden, action badge hidden and
    /// colours restored.
    /// </summary>
    public virtual void Ready()
    {
        _curtain.gameObject.SetActive(false);
        _chip.gameObject.SetActive(false);
        _bettedMoney.gameObject.SetActive(false);
        HideAction();
        RestoreGrayscale();
    }

    /// <summary>
    /// Brightens one card per rank and removes each matched rank from the caller's list. The index
    /// is stepped back after a removal so the next element is not skipped. Ranks with no matching
    /// dim card stay in the list.
    /// </summary>
    public void Brighten(List<int> ranks)
    {
        for (int i = 0; i < ranks.Count; ++i)
        {
            if (Brighten(ranks[i]))
            {
                ranks.RemoveAt(i--);
            }
        }
    }
    /// <summary>
    /// Stops at the first card that matches and is still dimmed, so a rank repeated in a list
    /// lights a different card each time.
    /// </summary>
    public bool Brighten(int rank)
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            if (Brighten(i, rank))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Lights a dimmed matching card and pins its result overlay on top at the card's origin and
    /// scale.
    /// </summary>
    bool Brighten(int i, int rank)
    {
        if (Match(i, rank) && _cards[i].Color != Color.white)
        {
            _cards[i].Color = Color.white;
            _rankingCardResult[i].transform.SetParent(_cards[i].transform);
            _rankingCardResult[i].transform.localPosition = Vector3.zero;
            _rankingCardResult[i].transform.localScale = Vector3.one;
            _rankingCardResult[i].gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides all in-progress overlays, then pins one on each card that matches any of the ranks;
    /// each card takes at most one overlay.
    /// </summary>
    public void BrightenRankCard(List<int> ranks)
    {
        for (int i = 0; i < _rankingCardWhile.Count; i++)
        {
            _rankingCardWhile[i].transform.SetParent(transform);
            _rankingCardWhile[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < _cards.Count; i++)
        {
            for (int j = 0; j < ranks.Count; j++)
            {
                if (BrightenRankCard(i, ranks[j]))
                    break;
            }
        }
    }
    bool BrightenRankCard(int i, int rank)
    {
        if (Match(i, rank))
        {
            _rankingCardWhile[i].transform.SetParent(_cards[i].transform);
            _rankingCardWhile[i].transform.localPosition = Vector3.zero;
            _rankingCardWhile[i].transform.localScale = Vector3.one;
            _rankingCardWhile[i].gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// A face-down card (number 0) is matched against the person's known card value in the same
    /// slot. If that lookup throws, the error is logged and the code falls back to comparing the
    /// card's own rank.
    /// </summary>
    bool Match(int i, int rank)
    {
        Card card = _cards[i];
        if (card == null)
            return false;

        if (card.number == 0)
        {
            try
            {
                if (person.cards[i] == rank)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                DebugLog.Warning(e);
                DebugLog.Warning("Match : " + i + ", rank : " + rank);
            }
        }
        return card.rank == rank;
    }
    /// <summary>
    /// Moves cards back to their slot positions, skipping cards that have been reparented away from
    /// the card anchor.
    /// </summary>
    public virtual void ResetCardPosition()
    {
        List<Vector3> cardPositions = this.cardPositions;
        for (int i = 0; i < _cards.Count; i++)
        {
            Card card = _cards[i];
            if (!card)
            {
                continue;
            }
            if (card.transform.IsChildOf(cardAnchor))
            {
                card.transform.localPosition = cardPositions[i];
            }
        }
    }

    /// <summary>
    /// Sets pocket money through the property, which also shows and formats the label.
    /// </summary>
    public void UpdatePot(long chip)
    {
        if (!_poketMoney.gameObject.activeSelf)
        {
            _poketMoney.gameObject.SetActive(true);
        }
        pocketMoney = chip;
    }
    /// <summary>
    /// A positive bet shows the chip icon and formatted amount and picks the chip sprite; zero or
    /// negative hides both.
    /// </summary>
    void Bet(long chip)
    {
        if (chip > 0)
        {
            _chip.gameObject.SetActive(true);
            _bettedMoney.gameObject.SetActive(true);
            _bettedMoney.text = Utility.MoneyToString(chip);
            UdpateChipColor(chip);
        }
        else
        {
            _chip.gameObject.SetActive(false);
            _bettedMoney.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Chooses the chip sprite from the number of digits in money/100, clamped to 0..11. For
    /// example, 5000 gives 50, two digits, so sprite 1; 99 gives 0, one digit, so sprite 0.
    /// </summary>
    void UdpateChipColor(long money)
    {
        int spriteIndex = (money / 100).ToString().Length - 1;
        if (spriteIndex < 0)
        {
            spriteIndex = 0;
        }
        else if (spriteIndex > 11)
        {
            spriteIndex = 11;
        }
        _chipSetter.Set(spriteIndex);
    }
    /// <summary>
    /// Ignored on an unoccupied seat; otherwise stops and pools the turn timer.
    /// </summary>
    public void StopFoldTimer()
    {
        if (!isOccupied)
            return;
        ReleaseTimer();
    }
    /// <summary>
    /// Stops the table's PlayWarning coroutine by name, then stops the timer, returns it to the
    /// pool and clears the reference.
    /// </summary>
    protected void ReleaseTimer()
    {
        table.StopCoroutine("PlayWarning");
        if (_timeBelt)
        {
            _timeBelt.StopTimer();
            flyweights.Release(_timeBelt);
            _timeBelt = null;
        }
    }
    public void AllIn()
    {
        ShowAction(Seat.ALL_IN);
    }
    /// <summary>
    /// Reveals the seated person's own stored card values; does nothing without a person or card
    /// list.
    /// </summary>
    public void ShowCards()
    {
        if (person && person.cards != null)
        {
            this.ShowCards(person.cards);
        }
    }
    public bool faceDown
    {
        get
        {
            // True only when every slot holds a face-down card; an empty slot makes it false, and
            // an empty card list makes it true.
            return cards.All(c => c != null && c.faceDown);
        }
    }
    /// <summary>
    /// True when the seated person is the table's own player; this selects the full-size card
    /// layout and scales.
    /// </summary>
    public bool isMine
    {
        get
        {
            return person && person == table.self;
        }
    }
    public void AnimateRankText()
    {
        if (!_rankBack.gameObject.activeSelf)
        {
            _rankBack.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Borrows the high-rank effect from the pool, puts it 30 units in front of the rank badge and
    /// plays its animation and sound.
    /// </summary>
    protected void EmphasizeHigh()
    {
        var effect = flyweights.Acquire(Boxer.HandRankHigh, 1);
        Speaker.instance.Play(SoundTag.fx_Status_Made_h);
        effect.transform.position = _rankBack.transform.position + new Vector3(0, 0, -30);
        effect.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// Same as EmphasizeHigh with the mid-rank effect and sound.
    /// </summary>
    protected void EmphasizeMid()
    {
        var effect = flyweights.Acquire(Boxer.HandRankMid, 1);
        Speaker.instance.Play(SoundTag.fx_Status_Made_m);
        effect.transform.position = _rankBack.transform.position + new Vector3(0, 0, -30);
        effect.GetComponent<Animation>().Play();
    }
    public void TransferGift()
    {
        TransferGift(null);
    }
    /// <summary>
    /// Pops the seat to 1.3x over 0.15 s and calls end at the peak. If the object still exists, it
    /// then scales back to normal over 0.15 s.
    /// </summary>
    public void TransferGift(Action end)
    {
        transform.localScale = Vector3.one;
        transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.15f).OnComplete(delegate
        {
            if (end != null)
                end();
            if (gameObject)
            {
                transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                transform.DOScale(Vector3.one, 0.15f);
            }
        });
    }
    /// <summary>
    /// 클릭하여 프로필 정보 보기
    /// </summary>
    public void OnPhotoTapped()
    {
        // Passes the photo button and one second to WaitForResponse when the button is
        // interactable, then opens the profile.
        DebugLog.Print("Seat.OnPhotoTapped");
        var bt = _photo.GetComponent<Button>();
        if (bt && bt.interactable)
        {
            this.WaitForResponse(bt, 1f);
        }
        // The local player's own profile opens as an overlay popup for GlobalData.UserNo; other
        // players' profiles are requested from the table by sno.
        if (person && person.isMine)
        {
            PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, GlobalData.UserNo);
        }
        else if (person)
        {
            table.RequestProfile(person.sno);
        }
    }
    /// <summary>
    /// Unlinks the person and returns cards to the pool when the seat is destroyed.
    /// </summary>
    protected void OnDestroy()
    {
        ReleasePerson();
        ReleaseCards();
    }
}
