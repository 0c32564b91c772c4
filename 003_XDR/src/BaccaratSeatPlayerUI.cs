/*
 * Drives one seat's display: an empty seat, a portrait or a sit-down button, plus money texts,
 * badges and win effects. SetDisplayMode chooses which of the bet marker, pocket money and betting
 * money are shown. DisplayPlayerBetInfo reads the player's winBet and reapplies that visibility
 * for the current mode. ShowWinnerEffect first resets the mode to NORMAL, then swaps the name and
 * pocket money for the win texts. Players who squeeze get big-win flares instead of the normal
 * effect. The component expects a BaccaratPlayer on the same object and a PhotoScript on the
 * photo.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratSeatPlayerUI : MonoBehaviour, IPlayerUI
{
	/// <summary>
	/// Set only by SetDisplayMode; DisplayPlayerBetInfo reads it.
	/// </summary>
	DISPLAYMODE _displayMode;
	public GameObject _emptySeatRoot;
	public GameObject _potraitRoot;
	public GameObject _sitDownButtonRoot;
	public GameObject _disconnectRoot;
	public CountryMark _countryMark;
	public VIPClassListItem	_vipBadge;
	public SpriteSetter _leagueEmblem;
	[SerializeField]
	private SitBettingSetter _sitBettingSetter;
	public RawImage _photo;
	public SpriteSetter _crown;

	public Text _playerName;
	public Text _pocketMoney;
	public Text _bettingMoney;

	public GameObject _userWinEffect;
	public GameObject _winBackground;
	public Text _winText;
	public Text _winMoneyText;
	
	public GameObject _bigWinFlare01;
	public GameObject _bigWinFlare02;
	public GameObject _bigWinBorder;
	/// <summary>
	/// Static, so every seat shares it; this class never assigns it.
	/// </summary>
	public static GameObject _bigWinCoinParticle;
	
	
	Color pocketMoneyColor = new Color(255.0f/255.0f, 208.0f/255.0f, 106/255.0f);


	static Color TIE_COLOR = new Color(25.0f/255.0f, 167.0f/255.0f, 11.0f/255.0f);
	static Color PLAYER_COLOR = new Color(0.0f/255.0f, 90.0f/255.0f, 179.0f/255.0f);
	static Color BANKER_COLOR = new Color(165.0f/255.0f, 6.0f/255.0f, 17.0f/255.0f);
	/// <summary>
	/// Indexed by side, where SIDE_TIE is 0, SIDE_PLAYER is 1 and SIDE_BANKER is 2; any other side
	/// is outside this array.
	/// </summary>
	static Color[] BetTextColor = 
	{
		TIE_COLOR,PLAYER_COLOR,BANKER_COLOR
	};

	public void DisplayBackground()
	{
		_emptySeatRoot.SetActive(true);
		_potraitRoot.SetActive(false);
		_sitDownButtonRoot.SetActive(false);

		// Hiding the win effect also resets the display mode to NORMAL.
		ShowWinnerEffect( false );
	}

	public void DisplayPortrait (  )
	{
		_emptySeatRoot.SetActive(false);
		_potraitRoot.SetActive(true);
		_sitDownButtonRoot.SetActive(false);
	}

	public void DisplaySitDownButton (  )
	{
		_emptySeatRoot.SetActive(false);
		_potraitRoot.SetActive(false);
		_sitDownButtonRoot.SetActive(true);
		
		// -1 hides the league emblem.
		SetLeagueEmblem(-1);
		ShowWinnerEffect( false );
	}

	public void SetDisplayMode(DISPLAYMODE mode)
	{
		_displayMode = mode;
		if( mode == DISPLAYMODE.NORMAL )
		{
			_sitBettingSetter.gameObject.SetActive(false);
			_pocketMoney.gameObject.SetActive(true);
			_bettingMoney.gameObject.SetActive(false);
		}
		else if( mode == DISPLAYMODE.BETTING )
		{
			_sitBettingSetter.gameObject.SetActive(true);
			_pocketMoney.gameObject.SetActive(false);
			_bettingMoney.gameObject.SetActive(true);
		}
		else if( mode == DISPLAYMODE.RESULT )
		{
			_sitBettingSetter.gameObject.SetActive(true);
			_pocketMoney.gameObject.SetActive(true);
			// Any mode other than these three leaves visibility unchanged.
			_bettingMoney.gameObject.SetActive(false);
		}
	}

	public void DisplayDisconnect( bool bOn )
	{
		_disconnectRoot.SetActive( bOn );
	}


	public void SetCountry( string countryCode )
	{
		_countryMark.SetCountry( countryCode );
	}

	public void SetVIPClass( sbyte vipClass )
	{
		// vipClass is ignored, and the badge is always hidden.
		_vipBadge.gameObject.SetActive(false);
	}
	
	public void SetLeagueEmblem( sbyte leagueLevel )
	{
		if (_leagueEmblem == null)
		{
			return;
		}
		_leagueEmblem.gameObject.SetActive(leagueLevel != -1);
		// Set still receives -1 when the emblem is hidden.
		_leagueEmblem.Set(leagueLevel);
	}

	public void SetBetAction( int side)
	{
		_sitBettingSetter.Set(side);
	}

	public void SetNick( string nick)
	{
		// Grows the shown prefix until its preferredWidth passes 90, then shows one character
		// fewer plus "..". If the 8th character overflows, 7 characters and ".." are shown. An
		// empty nick leaves the old text in place.
		for (int i = 0; i < nick.Length; i++)
		{
			string nickSnip = nick.Substring(0, i + 1);
			_playerName.text = nickSnip;
			if (_playerName.preferredWidth > 90.0f)
			{
				_playerName.text = nick.Substring(0, i);
				_playerName.text += "..";
				break;
			}
		}
	}

	public void SetPocketMoney( long money )
	{
		_pocketMoney.text = Utility.BaccaratMoneyToString(money);
	}


	public void SetBettingMoney( long money, int side )
	{
		_bettingMoney.color = BetTextColor[side];
		_bettingMoney.text = Utility.BaccaratMoneyToString(money);
		// The win text shows the last betting amount that was set.
		_winMoneyText.text = _bettingMoney.text;
	}

	public void ShowCrown( bool bShow, int iSide)
	{
		if( bShow )
		{
			_crown.gameObject.SetActive(true);
			// Side 1 maps to crown sprite 0.
			_crown.Set(iSide-1);
		}
		else
		{
			_crown.gameObject.SetActive(false);
		}
	}

	public void ConvertGrayscale()
	{
		_photo.GetComponent<PhotoScript>().ConvertGrayscale();
		_playerName.color = Color.grey;
		_pocketMoney.color = Color.grey;
		// The grayscale itself is done by PhotoScript, so the tint stays white in both methods.
		_photo.color = Color.white;
	}

	public void RestoreGrayscale()
	{
		_photo.GetComponent<PhotoScript>().RestoreGrayscale();
		_playerName.color = Color.white;
		_pocketMoney.color = pocketMoneyColor;
		_photo.color = Color.white;
	}

	public bool IsWinnerEffectActive()
	{
		// Only the normal effect and the first flare are checked.
		if( _userWinEffect.activeSelf == true ||
			_bigWinFlare01.activeSelf == true )
		{
			return true;
		}

		return false;
	}

	public void ShowWinnerEffect( bool bWinnerEffect )
	{
		SetDisplayMode(DISPLAYMODE.NORMAL);
		BaccaratTable baccarat = BaccaratTable.Instance;
		BaccaratPlayer myPlayer = GetComponent<BaccaratPlayer>();
		
		_BACCARAT_PLAYERINFO info = myPlayer._myPlayerInfo;

		if( bWinnerEffect )
		{
			// Without player info or room info, neither effect nor background appears, but the
			// texts are still swapped.
			if (info != null && baccarat != null && baccarat.roomInfo != null)
			{
				if (baccarat.roomInfo.playerSqueezeSNO == info.info.sno ||
					baccarat.roomInfo.bankerSqueezeSNO == info.info.sno)
				{
					_bigWinFlare01.SetActive( true );
					_bigWinFlare02.SetActive( true );
					_bigWinBorder.SetActive( true );
					baccarat.ShowBigWinCoin( info.info.sitNo, true );
				}
				else
				{
					_userWinEffect.SetActive( true );
				}
				_winBackground.SetActive( true );
			}
			_winText.gameObject.SetActive( true );
			_winMoneyText.gameObject.SetActive( true );
			_playerName.gameObject.SetActive( false );
			_pocketMoney.gameObject.SetActive( false );
		}
		else
		{	
			_bigWinFlare01.SetActive( false );
			_bigWinFlare02.SetActive( false );
			_bigWinBorder.SetActive( false );
			if( baccarat!=null )
			{
				// The seat number is parsed from the object name, so "BaccaratSeat3" gives 3; any
				// other suffix makes int.Parse throw.
				int iSitNo = int.Parse(gameObject.name.Replace("BaccaratSeat", string.Empty));
				baccarat.ShowBigWinCoin( iSitNo, false );
			}
			_userWinEffect.SetActive( false );
			_winBackground.SetActive( false );
			_winText.gameObject.SetActive( false );
			_winMoneyText.gameObject.SetActive( false );
			_playerName.gameObject.SetActive( true );
			_pocketMoney.gameObject.SetActive( true );
		}
	}


	public RawImage GetRawImagePhoto()
	{
		return _photo;
	}

	public void StartDownloadPhoto(string photoUrl)
	{
		PhotoScript _objPhotoScript = _photo.GetComponent<PhotoScript>();
		// A download already in progress is left alone, and an empty URL is ignored.
		if(_objPhotoScript.isDownloading)
		{
			DebugLog.Print("already downloading");
			return;
		}
		if (string.IsNullOrEmpty(photoUrl))
		{
			return;
		}
		// The coroutine is started by name on the PhotoScript, so it runs on that component.
		_objPhotoScript.StartCoroutine("_DownloadPhoto", photoUrl);
	}

	public void SetDefaultPhoto()
	{
		PhotoScript _objPhotoScript = _photo.GetComponent<PhotoScript>();
		_objPhotoScript.SetDefaultPhoto();
	}

	void DisplayMyStandingPlayerBetInfo()
	{
		BaccaratTable baccarat = BaccaratTable.Instance;
		BaccaratPlayer myStandingPlayer = baccarat.GetMyStandingPlayer();
		// This forwards to the standing player's UI, not to this seat.
		myStandingPlayer.playerUI.DisplayPlayerBetInfo( myStandingPlayer );
	}


	
	public void DisplayPlayerBetInfo(BaccaratPlayer player)
	{
		// With no player, the bet marker and betting money are hidden.
		if ( player == null || player._myPlayerInfo == null)
		{
			DebugLog.Error("player is null in DisplayPlayerBetInfo");
			_sitBettingSetter.gameObject.SetActive(false);
			_bettingMoney.gameObject.SetActive(false);
			return;
		}
		

		_BACCARAT_WIN_BET winBet = (player._myPlayerInfo.winBet);
		SetPocketMoney(player._myPlayerInfo.info.money);
		// Sides outside tie to banker, such as pairs and rebets, show only the pocket money.
		if( winBet.side < SERVER.SIDE_TIE || winBet.side > SERVER.SIDE_BANKER)
		{
			_sitBettingSetter.gameObject.SetActive(false);
			_pocketMoney.gameObject.SetActive(true);
			_bettingMoney.gameObject.SetActive(false);
			return;
		}

		// In NORMAL mode the marker is left as it is; in RESULT mode the marker is shown and the
		// money texts are left unchanged.
		if (_displayMode != DISPLAYMODE.NORMAL) 
		{
			_sitBettingSetter.gameObject.SetActive(true);
		} 

		if( _displayMode == DISPLAYMODE.BETTING )
		{
			_pocketMoney.gameObject.SetActive(false);
			_bettingMoney.gameObject.SetActive(true);
		}

		SetBetAction(winBet.side);
		SetBettingMoney(winBet.money, winBet.side);
	}
}
