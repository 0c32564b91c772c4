using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 개별 플레이어의 정보를 표시하는 UI
/// </summary>
public class StandingPlayerUI : MonoBehaviour, IPlayerUI
{
	#region PRIVATE

	/// <summary>
	/// Kept so that DisplayPlayerBetInfo does not re-show the bet marker while in NORMAL.
	/// </summary>
	private DISPLAYMODE _displayMode;
	#endregion // PRIVATE

	#region PUBLIC
	
	public SpriteSetter _bettingActionSprite;

	public Image _disconnectState;

	public CountryMark _countryMark;

	public RawImage _photo;

	public GameObject _winEffect;
	#endregion // PUBLIC


	#region METHOD

	public void DisplayBackground()
	{

	}

	public void DisplayPortrait()
	{

	}

	public void DisplaySitDownButton()
	{

	}

	/// <summary>
	/// Modes other than NORMAL, BETTING and RESULT leave the marker's visibility unchanged.
	/// </summary>
	public void SetDisplayMode(DISPLAYMODE mode)
	{
		_displayMode = mode;

		if (mode == DISPLAYMODE.NORMAL)
		{
			_bettingActionSprite.gameObject.SetActive(false);
		}
		else if (mode == DISPLAYMODE.BETTING)
		{
			_bettingActionSprite.gameObject.SetActive(true);
		}
		else if (mode == DISPLAYMODE.RESULT)
		{
			_bettingActionSprite.gameObject.SetActive(true);
		}
		
	}

	public void SetNick(string nick)
	{

	}

	public void SetPocketMoney(long money)
	{

	}

	public void SetBettingMoney(long money, int side)
	{

	}

	public void ConvertGrayscale()
	{
		_photo.GetComponent<PhotoScript>().ConvertGrayscale();
	}

	public void RestoreGrayscale()
	{
		_photo.GetComponent<PhotoScript>().RestoreGrayscale();
	}

	public void ShowCrown(bool bShow, int iSide)
	{

	}

	public void SetCountry(string countryCode)
	{
		_countryMark.SetCountry(countryCode);
	}

	public void SetVIPClass(sbyte vipClass)
	{

	}

	public void SetLeagueEmblem(sbyte leagueLevel)
	{

		
	}

	/// <summary>
	/// 입력된 베팅 타입을 선별해서 이미치를 출력합니다.
	///                 - 0 : Player
	///                 - 1 : Tie
	///                 - 2 : Banker
	/// </summary>
	public void SetBetAction(int side)
	{
		// The side indexes the SpriteSetter's sprites directly. Out-of-range values fall back to
		// sprite 0.
		_bettingActionSprite.Set(side);
	}

	/// <summary>
	/// 게임이 진행되는 동안에 플레이어가 접속을 끊겼을 때 이미지 처리를 합니다.
	/// </summary>
	public void DisplayDisconnect(bool bOn)
	{
		if (bOn == true)
		{
			_disconnectState.gameObject.SetActive(true);
		}
		else
		{
			_disconnectState.gameObject.SetActive(false);
		}
	}

	public bool IsWinnerEffectActive()
	{
		return _winEffect.activeSelf;
	}

	//승자의 효과를 설정합니다.
	public void ShowWinnerEffect(bool bWinnerEffect)
	{
		_winEffect.SetActive(bWinnerEffect);
	}

	public RawImage GetRawImagePhoto()
	{
		return _photo;
	}

	//프로필 이미지를 다운로드합니다.
	public void StartDownloadPhoto(string photoUrl)
	{
		PhotoScript PS = _photo.GetComponent<PhotoScript>();
		// While a download is running, new requests are ignored. An empty URL leaves the current
		// photo in place.
		if (PS.isDownloading == true)
		{
			return;
		}

		if (string.IsNullOrEmpty(photoUrl))
		{
			return;
		}

		// The coroutine is started by name, so a StopCoroutine call with the same name can end it.
		PS.StartCoroutine("_DownloadPhoto", photoUrl);
		
	}

	/// <summary>
	/// 기본 이미지 설정
	/// </summary>
	public void SetDefaultPhoto()
	{
		PhotoScript PS = _photo.GetComponent<PhotoScript>();
		PS.SetDefaultPhoto();
	}

	/// <summary>
	/// 플레이어의 베팅 액션을 화면에 출력합니다.
	/// </summary>
	public void DisplayPlayerBetInfo(BaccaratPlayer player)
	{
		// A missing player or missing player info hides the marker.
		if( player == null || player._myPlayerInfo == null )
		{
			_bettingActionSprite.gameObject.SetActive(false);
			return;
		}

		_BACCARAT_WIN_BET winbet = player._myPlayerInfo.winBet;

		if (winbet.side < 0 || winbet.side > 2)
		{
			_bettingActionSprite.gameObject.SetActive(false);
			return;
		}

		// In NORMAL the marker stays hidden, but its sprite is still updated for later.
		if (_displayMode != DISPLAYMODE.NORMAL)
		{
			_bettingActionSprite.gameObject.SetActive(true);
		}

		SetBetAction(winbet.side);
	}

	#endregion // METHOD
}
