/*
 * Drives a player panel showing name, pocket money, bet amount and side, photo and win effect. The
 * current display mode decides which of the bet-action sprite, the pocket money and the bet money
 * are visible. DisplayPlayerBetInfo reapplies that choice from a BaccaratPlayer's stored winning
 * bet. Photo work is handed to a PhotoScript on the photo image.
 */
using System;
using UnityEngine;



using UnityEngine.UI;

public class MyStandingPlayerUI : MonoBehaviour, IPlayerUI
{
    /// <summary>
    /// Starts as BACKGROUND, which SetDisplayMode has no branch for. Visibility therefore keeps its
    /// scene state until another mode is set, while DisplayPlayerBetInfo still shows the bet action
    /// in this mode.
    /// </summary>
    DISPLAYMODE _displayMode = DISPLAYMODE.BACKGROUND;

    static Color TIE_COLOR = new Color(0.09803922f, 0.654902f, 0.043137256f);
    static Color PLAYER_COLOR = new Color(0f, 0.3529412f, 0.7019608f);
    static Color BANKER_COLOR = new Color(0.64705884f, 0.023529412f, 0.06666667f);
    /// <summary>
    /// Indexed by bet side: 0 is tie, 1 is player and 2 is banker.
    /// </summary>
    static Color[] BetTextColor = new Color[]{ TIE_COLOR, PLAYER_COLOR, BANKER_COLOR };
    
    public Text _playerName = null;
    public Text _pocketMoney = null;
    public MyMoneySign _myMoneySign = null;
    public Text _bettingMoney = null;
    public CountryMark _countryMark = null;
    public RawImage _photo = null;

    public SpriteSetter _bettingAction = null;

    public GameObject _winEffect = null;

    /// <summary>
    /// Has no effect for this panel, and the same holds for DisplayPortrait, DisplaySitDownButton,
    /// DisplayDisconnect, SetVIPClass, SetLeagueEmblem and ShowCrown.
    /// </summary>
    public void DisplayBackground() 
    {
    }

    public void DisplayPortrait() 
    {
    }

    public void DisplaySitDownButton() 
    {
    }
    
    
    public void SetDisplayMode(DISPLAYMODE mode) {
        _displayMode = mode;

        // NORMAL shows pocket money only. BETTING shows the bet action and bet money. RESULT shows
        // the bet action and pocket money. Any other mode leaves visibility unchanged.
        if (mode == DISPLAYMODE.NORMAL) {
            _bettingAction.gameObject.SetActive(false);
            _pocketMoney.gameObject.SetActive(true);
            _bettingMoney.gameObject.SetActive(false);
        } else if (mode == DISPLAYMODE.BETTING) {
            _bettingAction.gameObject.SetActive(true);
            _pocketMoney.gameObject.SetActive(false);
            _bettingMoney.gameObject.SetActive(true);
        } else if (mode == DISPLAYMODE.RESULT) {
            _bettingAction.gameObject.SetActive(true);
            _pocketMoney.gameObject.SetActive(true);
            _bettingMoney.gameObject.SetActive(false);
        }
    }

    public void SetNick(string nick) {
        // Grows the text one character at a time and measures it. On the first prefix wider than
        // 100, it keeps the prefix without that character and appends "..". Example: if "Alexand"
        // is too wide, the result is "Alexan..". An empty nick leaves the previous text in place.
        for (var i = 0; i < nick.Length; i++) {
            var newValue = nick.Substring(0, i + 1);
            _playerName.text = newValue;
            if (_playerName.preferredWidth > 100) {
                _playerName.text = nick.Substring(0, i);
                _playerName.text += "..";
                break;
            }
        }
    }
    
    public void SetPocketMoney(long money)
    {
        long tbetMoney = (long)money;
        _pocketMoney.text = Utility.BaccaratMoneyToString(tbetMoney);
        _myMoneySign.SetMoney(tbetMoney);
    }

    
    public void SetBettingMoney(long money, int side) 
    {
        long tbetMoney = (long)money;

        // side must be 0–2, or the colour lookup throws. DisplayPlayerBetInfo checks this before
        // calling.
        _bettingMoney.color = BetTextColor[side];


        _bettingMoney.text = Utility.BaccaratMoneyToString(tbetMoney);
    }

    public void DisplayDisconnect(bool bOn) 
    {
    }
    
    public void SetCountry(string countryCode)
    {
        _countryMark.SetCountry(countryCode);
    }

    public void SetVIPClass(sbyte vipClass) {
    }
    public void SetLeagueEmblem(sbyte leagueLevel)
    {
    }
    
    public void SetBetAction(int side) 
    {
        this._bettingAction.Set(side);
    }
    
    public void ShowCrown(bool bShow, int iSide) 
    {
    }

    public void ConvertGrayscale() {
        this._photo.GetComponent<PhotoScript>().ConvertGrayscale();
    }
    public void RestoreGrayscale() {
        this._photo.GetComponent<PhotoScript>().RestoreGrayscale();
    }

    public bool IsWinnerEffectActive()
    {
        return this._winEffect.activeSelf;
    }

    public void ShowWinnerEffect(bool bWinnerEffect)
    {
        this._winEffect.SetActive(bWinnerEffect);
    }

    public RawImage GetRawImagePhoto()
    {
        return this._photo;
    }

    public void StartDownloadPhoto(string photoUrl)
    {
        var photoScript = _photo.GetComponent<PhotoScript>();
        // Skips when a download is already running or there is no URL, so repeated calls don't
        // start overlapping downloads.
        if (photoScript.isDownloading)
            return;

        if (String.IsNullOrEmpty(photoUrl))
            return;

        // Started on the PhotoScript by method name, so the coroutine belongs to that component
        // and stops if its object is deactivated.
        photoScript.StartCoroutine("_DownloadPhoto", photoUrl);
    }

    public void SetDefaultPhoto()
    {
        var photoScript = this._photo.GetComponent<PhotoScript>();
        photoScript.SetDefaultPhoto();
    }

    public void DisplayPlayerBetInfo(BaccaratPlayer player) {
        // With no player data, the bet display is hidden, but the pocket money text is left as it
        // was.
        if (player == null || player._myPlayerInfo == null) {
            _bettingAction.gameObject.SetActive(false);
            _bettingMoney.gameObject.SetActive(false);
            return;
        }

        _BACCARAT_WIN_BET bet = player._myPlayerInfo.winBet;
        // Pocket money is refreshed whenever a player is given, whatever the bet.
        this.SetPocketMoney(player._myPlayerInfo.info.money);

        // A side outside 0–2 means no bet, so the panel falls back to showing pocket money only.
        if (bet.side < 0 || bet.side > 2) {
            _bettingAction.gameObject.SetActive(false);
            _pocketMoney.gameObject.SetActive(true);
            _bettingMoney.gameObject.SetActive(false);
            return;
        } 
        if (_displayMode != DISPLAYMODE.NORMAL)
            _bettingAction.gameObject.SetActive(true);   // 첫 배팅하는 경우 _bettingAction(타이/플레이어/뱅커 오브젝트), Sprite 세팅 안되어 있으므로 여기서 표시

        if (_displayMode == DISPLAYMODE.BETTING) {
            _pocketMoney.gameObject.SetActive(false);
            _bettingMoney.gameObject.SetActive(true);
        }
        
        this.SetBetAction(bet.side);
        this.SetBettingMoney(bet.money, bet.side);
    }
}
