/*
 * Shows the end-of-season result popup for the baccarat league. Init stores the server's
 * league-end message, and it also copies the season title, scheduling flag and running flag into
 * static BaccaratLeagueManager fields. Show then calls Active, which maps the message to a
 * ResultType and fills in the emblem, rewards, winner panel and guide text. Active then starts the
 * ShowEffect coroutine, which plays the timed result animation. IsAvailable and OnClose share a
 * PlayerPrefs key, so the popup opens only once for each ended season title.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BaccaratLeagueEndPopup : PopupBase
{
	/// <summary>
	/// Active fills this from the server's result plus one, so results 0, 1 and 2 become Promotion,
	/// Remain and Relegation. Winner is set only from a ranking of 1, and None marks the state
	/// after Reset.
	/// </summary>
	public enum ResultType
	{
		Winner = 0,
		Promotion = 1,
		Remain = 2,
		Relegation = 3,
		None = 4
	}

	/// <summary>
	/// Both lists are indexed by the league level in SetLeagueEmblem, so each one needs an entry
	/// for every level the server can send.
	/// </summary>
	[SerializeField]
	private List<BaccaratLeagueEmblemIcon> _emblemIconList;

	[SerializeField]
	private List<Color> _emblemBgColor = new List<Color>();

	[SerializeField]
	private Image _emblemBgImg;

	[SerializeField]
	private SpriteSetter _noticeTitle;

	[SerializeField]
	private GameObject _rewardInfo;

	[SerializeField]
	private GameObject _congratulationTxt01;

	[SerializeField]
	private GameObject _congratulationEffect;

	[SerializeField]
	private Animator _textEffectAnimator;

	[SerializeField]
	private string _winnerTxtEffectParam = string.Empty;

	[SerializeField]
	private string _promotionTxtEffectParam = string.Empty;

	[SerializeField]
	private string _remainTxtEffectParam = string.Empty;

	[SerializeField]
	private string _relegationTxtEffectParam = string.Empty;

	[SerializeField]
	private Image _arrowImg;

	[SerializeField]
	private Color _promotionArrowColor = Color.blue;

	[SerializeField]
	private Color _relegationArrowColor = Color.red;

	[SerializeField]
	private Text _nextSeasonTxt;

	[SerializeField]
	private Color _nextSeasonTxtColor = Color.yellow;

	[SerializeField]
	private Text _guideContentsTxt;

	[SerializeField]
	private Text _rewardChipTxt;

	[SerializeField]
	private Text _rewardCaratTxt;

	[SerializeField]
	private List<ParticleSystem> _congratulationParticle = new List<ParticleSystem>();

	[SerializeField]
	private Text _winnerNickNameTxt;

	[SerializeField]
	private GameObject _winner;

	[SerializeField]
	private PhotoScript _winnerPhotoScript;

	/// <summary>
	/// This value is read by ShowEffect and PlaySoundEffect after Active sets it, so those calls
	/// depend on Active having run first.
	/// </summary>
	private ResultType _resultType = ResultType.None;

	private long _winnerNo;

	private string _winnerPhotoUrl = string.Empty;

	/// <summary>
	/// This flag is true while ShowEffect runs, so Active returns early instead of restarting the
	/// animation partway through.
	/// </summary>
	private bool _showEffect;

	private XXP_BACCARAT_GetLeagueEndInfo_L2C_1 _endInfo;

	/// <summary>
	/// Only args[0] is read. The shared league state is updated before the message is stored, so
	/// IsAvailable sees the new season title even if the popup is never shown.
	/// </summary>
	public override void Init(params object[] args)
	{
		if (0 < args.Length)
		{
			XXP_BACCARAT_GetLeagueEndInfo_L2C_1 xXP_BACCARAT_GetLeagueEndInfo_L2C_ = args[0] as XXP_BACCARAT_GetLeagueEndInfo_L2C_1;
			if ((int)DebugLog.logLevel < 2)
			{
				DebugLog.Print("XXP_BACCARAT_GetLeagueEndInfo_L2C_1");
				DebugLog.Print("level:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.level);
				DebugLog.Print("currentLeagueTitle:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.currentLeagueTitle);
				DebugLog.Print("seasonTitle:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.seasonTitle);
				DebugLog.Print("isRunning:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.isRunning);
				DebugLog.Print("isScheduling:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.isScheduling);
				DebugLog.Print("ranking:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.ranking);
				DebugLog.Print("rewardChip:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.rewardChip);
				DebugLog.Print("rewardCarat:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.rewardCarat);
				DebugLog.Print("result:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.result);
				DebugLog.Print("nextLeagueTitle:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.nextLeagueTitle);
				DebugLog.Print("topPlayerUserNo:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.topPlayerUserNo);
				DebugLog.Print("topPlayerNickName:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.topPlayerNickName);
				DebugLog.Print("topPlayerPhotoURL:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.topPlayerPhotoURL);
				DebugLog.Print("topPlayerRewardChip:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.topPlayerRewardChip);
				DebugLog.Print("topPlayerRewardCarat:" + xXP_BACCARAT_GetLeagueEndInfo_L2C_.topPlayerRewardCarat);
			}
			BaccaratLeagueManager._prevSeasonTitle = xXP_BACCARAT_GetLeagueEndInfo_L2C_.seasonTitle;
			BaccaratLeagueManager._leagueScheduling = xXP_BACCARAT_GetLeagueEndInfo_L2C_.isScheduling;
			BaccaratLeagueManager._seasonRunning = xXP_BACCARAT_GetLeagueEndInfo_L2C_.isRunning;
			SetResult(xXP_BACCARAT_GetLeagueEndInfo_L2C_);
		}
	}

	/// <summary>
	/// The popup is offered only when a previous season title exists and differs from the title
	/// saved by OnClose.
	/// </summary>
	public override bool IsAvailable()
	{
		if (BaccaratLeagueManager._prevSeasonTitle.Equals(string.Empty))
		{
			return false;
		}
		string @string = PlayerPrefs.GetString("BaccaratLeagueLastEnded", string.Empty);
		if (@string.CompareTo(BaccaratLeagueManager._prevSeasonTitle) == 0)
		{
			return false;
		}
		return true;
	}

	public override void Show()
	{
		base.Show();
		Active();
	}

	/// <summary>
	/// The title is saved before the base close, which marks this season's result as seen across
	/// sessions.
	/// </summary>
	public override void OnClose()
	{
		PlayerPrefs.SetString("BaccaratLeagueLastEnded", BaccaratLeagueManager._prevSeasonTitle);
		PlayerPrefs.Save();
		base.OnClose();
	}

	public void SetResult(XXP_BACCARAT_GetLeagueEndInfo_L2C_1 msg)
	{
		_endInfo = msg;
	}

	/// <summary>
	/// Nothing happens without an end message. Reset must run first, because later steps only
	/// switch on the parts each result needs.
	/// </summary>
	private void Active()
	{
		if (_endInfo == null)
		{
			return;
		}
		if (_showEffect)
		{
			return;
		}
		Reset();
		// For example, a server result of 2 becomes 3, which is Relegation.
		_resultType = (ResultType)(_endInfo.result + 1);
		// A ranking of 1 becomes Winner whatever the server result was.
		if (_endInfo.ranking != 0 && _endInfo.ranking == 1)
		{
			_resultType = ResultType.Winner;
		}
		_rewardChipTxt.text = Utility.MoneyToString(_endInfo.rewardChip);
		_rewardCaratTxt.text = _endInfo.rewardCarat.ToString("N0");
		if (_resultType != ResultType.Winner)
		{
			// A top player number of 0 hides the winner panel that Reset had switched on.
			if (_endInfo.topPlayerUserNo == 0L)
			{
				_winner.SetActive(false);
			}
			else
			{
				_winnerNickNameTxt.text = _endInfo.topPlayerNickName;
				_winnerNo = _endInfo.topPlayerUserNo;
				_winnerPhotoUrl = _endInfo.topPlayerPhotoURL;
				_winnerPhotoScript.StartCoroutine("_DownloadPhoto", _winnerPhotoUrl);
			}
		}
		else
		{
			// When the player won, the winner panel shows the player's own nickname, user number
			// and photo.
			_winnerNickNameTxt.text = GlobalData.Nick;
			_winnerNo = GlobalData.UserNo;
			_winnerPhotoUrl = GlobalData.PhotoURL;
			_winnerPhotoScript.StartCoroutine("_DownloadPhoto", _winnerPhotoUrl);
		}
		SetLeagueEmblem(_endInfo.level);
		string multiLingualText = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_TITLE_" + _endInfo.level);
		switch (_resultType)
		{
		case ResultType.Winner:
			SetResultTopRanker(multiLingualText, _endInfo.seasonTitle);
			break;
		case ResultType.Promotion:
		case ResultType.Remain:
		case ResultType.Relegation:
			// A ranking of 0 means no rank this season. In that case the reward block is hidden
			// and a different guide text is used.
			if (_endInfo.ranking != 0)
			{
				string text = string.Empty;
				// Ranks below 4 choose the key by adding one to the rank: rank 2 gives
				// "BACCARAT_LEAGUE_HISTORY_13" and rank 3 gives "_14". Rank 4 and above all share
				// "_15".
				text = ((_endInfo.ranking >= 4) ? string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_15"), _endInfo.ranking.ToString()) : string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_1" + (_endInfo.ranking + 1)), _endInfo.ranking.ToString()));
				_guideContentsTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_FINISH_4"), text, multiLingualText, _endInfo.seasonTitle);
			}
			else
			{
				_rewardInfo.SetActive(false);
				_guideContentsTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_FINISH_5"));
			}
			break;
		}
		// This line shows the current league first, and ShowEffect later replaces it with the next
		// league title.
		_nextSeasonTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_FINISH_1"), _endInfo.currentLeagueTitle);
		StartCoroutine(ShowEffect(_endInfo.nextLeagueTitle));
	}

	/// <summary>
	/// This puts every result-specific element back to its hidden or default state and clears all
	/// four animator flags, so that the popup can be reused.
	/// </summary>
	private void Reset()
	{
		_congratulationTxt01.SetActive(false);
		_congratulationEffect.SetActive(false);
		_congratulationParticle.ForEach(delegate(ParticleSystem item)
		{
			item.gameObject.SetActive(false);
		});
		_noticeTitle.gameObject.SetActive(false);
		_arrowImg.gameObject.SetActive(false);
		_rewardInfo.SetActive(true);
		_rewardChipTxt.gameObject.SetActive(true);
		_rewardCaratTxt.gameObject.SetActive(true);
		_textEffectAnimator.SetBool(_winnerTxtEffectParam, false);
		_textEffectAnimator.SetBool(_promotionTxtEffectParam, false);
		_textEffectAnimator.SetBool(_remainTxtEffectParam, false);
		_textEffectAnimator.SetBool(_relegationTxtEffectParam, false);
		_resultType = ResultType.None;
		// This clears the sound the base popup plays when it opens.
		_openSound = SoundTag.None;
		_winner.SetActive(true);
		_winnerPhotoScript.SetDefaultPhoto();
	}

	/// <summary>
	/// Every emblem is switched off first, so that only the emblem for the given level stays
	/// active. The level also picks the background colour.
	/// </summary>
	private void SetLeagueEmblem(uint league)
	{
		_emblemIconList.ForEach(delegate(BaccaratLeagueEmblemIcon emblem)
		{
			emblem.Unactive();
			emblem.gameObject.SetActive(false);
		});
		_emblemIconList[(int)league].gameObject.SetActive(true);
		_emblemIconList[(int)league].Active();
		_emblemBgImg.color = _emblemBgColor[(int)league];
	}

	/// <summary>
	/// The particles are switched on only for a winner. The third format argument is an empty
	/// string.
	/// </summary>
	private void SetResultTopRanker(string leagueTitle, string seasonTitle)
	{
		_congratulationParticle.ForEach(delegate(ParticleSystem item)
		{
			item.gameObject.SetActive(true);
			item.playOnAwake = true;
		});
		_guideContentsTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_FINISH_2"), leagueTitle, seasonTitle, string.Empty);
	}

	/// <summary>
	/// The sequence is a 0.5 s wait, then the result animation starts while the current-league text
	/// fades out over 1 s. After another 1 s wait, the result badge or congratulation effect
	/// appears and the next-league text fades in over 0.5 s.
	/// </summary>
	private IEnumerator ShowEffect(string leagueTitle)
	{
		_showEffect = true;
		yield return new WaitForSeconds(0.5f);
		_nextSeasonTxt.color = _nextSeasonTxtColor;
		_nextSeasonTxt.DOFade(0f, 1f);
		switch (_resultType)
		{
		case ResultType.Winner:
			_textEffectAnimator.SetBool(_winnerTxtEffectParam, true);
			break;
		case ResultType.Promotion:
			// Promotion and relegation set different rotations and colours on the same arrow
			// image. The arrow stays hidden until the second step.
			_arrowImg.GetComponent<RectTransform>().localRotation = new Quaternion(180f, 0f, 0f, 0f);
			_arrowImg.color = _promotionArrowColor;
			_textEffectAnimator.SetBool(_promotionTxtEffectParam, true);
			break;
		case ResultType.Remain:
			_textEffectAnimator.SetBool(_remainTxtEffectParam, true);
			break;
		case ResultType.Relegation:
			_arrowImg.GetComponent<RectTransform>().localRotation = Quaternion.identity;
			_arrowImg.color = _relegationArrowColor;
			_textEffectAnimator.SetBool(_relegationTxtEffectParam, true);
			break;
		}
		// Each animator flag is cleared after this wait, so the text effect is triggered once
		// rather than left on.
		yield return new WaitForSeconds(1f);
		switch (_resultType)
		{
		case ResultType.Winner:
			_congratulationTxt01.SetActive(true);
			_congratulationEffect.SetActive(true);
			_textEffectAnimator.SetBool(_winnerTxtEffectParam, false);
			break;
		case ResultType.Promotion:
			_noticeTitle.gameObject.SetActive(true);
			_noticeTitle.Set("imgtext05");
			_noticeTitle.GetComponent<Image>().SetNativeSize();
			_arrowImg.gameObject.SetActive(true);
			_textEffectAnimator.SetBool(_promotionTxtEffectParam, false);
			break;
		case ResultType.Remain:
			_noticeTitle.gameObject.SetActive(true);
			_noticeTitle.Set("imgtext08");
			_noticeTitle.GetComponent<Image>().SetNativeSize();
			_textEffectAnimator.SetBool(_remainTxtEffectParam, false);
			break;
		case ResultType.Relegation:
			_noticeTitle.gameObject.SetActive(true);
			_noticeTitle.Set("imgtext02");
			_noticeTitle.GetComponent<Image>().SetNativeSize();
			_arrowImg.gameObject.SetActive(true);
			_textEffectAnimator.SetBool(_relegationTxtEffectParam, false);
			break;
		}
		_nextSeasonTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_FINISH_1"), leagueTitle);
		// The alpha is set to zero before DOFade so that the new text fades in from invisible.
		_nextSeasonTxt.color = new Color(_nextSeasonTxtColor.r, _nextSeasonTxtColor.g, _nextSeasonTxtColor.b, 0f);
		_nextSeasonTxt.DOFade(1f, 0.5f);
		_showEffect = false;
	}

	/// <summary>
	/// This opens the profile of whichever user number Active stored: the top player, or the player
	/// when they won.
	/// </summary>
	public void OnClickWinner()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, _winnerNo);
	}

	/// <summary>
	/// The clip is chosen from _resultType as set by Active. None plays no sound.
	/// </summary>
	public void PlaySoundEffect(ResultType type)
	{
		if (_resultType == ResultType.Winner)
		{
			Speaker.instance.Play(SoundTag.Drametor_Baccarat_League_Congratulation);
		}
		else if (_resultType == ResultType.Promotion)
		{
			Speaker.instance.Play(SoundTag.Drametor_Baccarat_League_Promotion);
		}
		else if (_resultType == ResultType.Remain)
		{
			Speaker.instance.Play(SoundTag.Drametor_Baccarat_League_Remain);
		}
		else if (_resultType == ResultType.Relegation)
		{
			Speaker.instance.Play(SoundTag.Drametor_Baccarat_League_Relegation);
		}
	}
}
