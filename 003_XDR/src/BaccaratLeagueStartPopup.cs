/*
 * Popup for the start of a league season. Init takes the start-info packet from args[0] and copies
 * the level, running flag, season title, end time and reward sender into BaccaratLeagueManager's
 * static fields. It then renders the emblem, rewards and guide text, and asks the lobby to
 * register its league timer. IsAvailable gates the popup on the running flag and on a cool time.
 * OnClose registers that cool time from the stored season end time, so both depend on the state
 * Init wrote.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI;

public class BaccaratLeagueStartPopup : PopupBase
{
    [SerializeField] private List<BaccaratLeagueEmblemIcon> _emblemIconList;
    [SerializeField] private Image _emblemBgImg;
    [SerializeField] private List<Color> _emblemBgColor = new List<Color>();
    [SerializeField] private Text _rewardChipTxt;
    [SerializeField] private Text _rewardCaratTxt;
    [SerializeField] private Text _guideContentsTxt;

    //-------------------------------------------------------------------------------------------------------------------------------
    public override void Init(params object[] args)
    {
        // With no arguments nothing is drawn and the manager state is left as it was.
        if (args.Length > 0)
        {
            XXP_BACCARAT_GetLeagueStartInfo_L2C_1 packet = args[0] as XXP_BACCARAT_GetLeagueStartInfo_L2C_1;

            // The packet dump is printed only when the log level is below NONE.
            if (DebugLog.logLevel < DebugLog.LOG_LEVEL.NONE)
            {
                DebugLog.Print("XXP_BACCARAT_GetLeagueStartInfo_L2C_1");
                DebugLog.Print("level:" + packet.level);
                DebugLog.Print("currentLeagueTitle:" + packet.currentLeagueTitle);
                DebugLog.Print("seasonTitle:" + packet.seasonTitle);
                DebugLog.Print("isRunning:" + packet.isRunning);
                DebugLog.Print("endTime:" + packet.endTime);
                DebugLog.Print("rewardChip:" + packet.rewardChip);
                DebugLog.Print("rewardCarat:" + packet.rewardCarat);
                DebugLog.Print("rewardSender:" + packet.rewardSender);
            }

            // These static fields must be written before IsAvailable or OnClose run, because both
            // read _seasonRunning and _currentSeasonEndTime.
            BaccaratLeagueManager._currentMyLeaugeLevel = packet.level;
            BaccaratLeagueManager._seasonRunning = packet.isRunning;
            BaccaratLeagueManager._currentSeasonTitle = packet.seasonTitle;
            BaccaratLeagueManager._currentSeasonEndTime = packet.endTime;
            BaccaratLeagueManager._rewardSenderSNO = packet.rewardSender;

            SetStartInfo(packet.level, packet.seasonTitle, packet.rewardChip, packet.rewardCarat);

            // The lobby may not exist in the current scene, so timer registration is skipped when
            // it is absent.
            if(MCasinoLobby.instance != null)
            {
                MCasinoLobby.instance.RegisterTimerBaccaratLeague();
            }
        }
    }

    //-------------------------------------------------------------------------------------------------------------------------------
    public override bool IsAvailable()
    {
        if(!BaccaratLeagueManager._seasonRunning)
        {
            return false;
        }

        // The cool time is looked up with an empty key, the same key OnClose registers under.
        if(!CheckCoolTime(string.Empty))
        {
            return false;
        }

        return true;
    }

    //-------------------------------------------------------------------------------------------------------------------------------
    public override void OnClose()
    {
        // The season end Unix timestamp is converted to a DateTime and its Ticks are stored as the
        // cool time, before the base close runs.
        RegisterCoolTime(Utility.ConvertFromUnixTimestamp(BaccaratLeagueManager._currentSeasonEndTime).Ticks, string.Empty);
        base.OnClose();
    }

    //-------------------------------------------------------------------------------------------------------------------------------
    public void SetStartInfo(uint leagueLevel, string seasonTitle, long rewardChip, long rewardCarat)
    {
        SetLeagueEmblem(leagueLevel);
        SetRewrd(rewardChip, rewardCarat);
        // The title key is built from the level, e.g. level 3 reads "BACCARAT_LEAGUE_TITLE_3".
        SetGuideContents(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_TITLE_" + leagueLevel.ToString()), seasonTitle);
    }
 
    //-------------------------------------------------------------------------------------------------------------------------------
    private void SetLeagueEmblem(uint league)
    {
        // Every emblem is hidden first, so exactly the one for this level ends up visible.
        _emblemIconList.ForEach( emblem => 
        {
            emblem.Unactive();
            emblem.gameObject.SetActive(false);
        });

        // The league level indexes both lists directly. Each list therefore needs at least level +
        // 1 entries, or the indexer throws ArgumentOutOfRangeException.
        _emblemIconList[(int)league].gameObject.SetActive(true);
        _emblemIconList[(int)league].Active();
        _emblemBgImg.color = _emblemBgColor[(int)league];
    }

    //-------------------------------------------------------------------------------------------------------------------------------
    private void SetRewrd(long chip, long carat)
    {
        // Unlike the league row item, zero amounts are formatted here rather than replaced by "-".
        _rewardChipTxt.text = Utility.MoneyToString(chip);
        _rewardCaratTxt.text = carat.ToString("N0");
    }

    //-------------------------------------------------------------------------------------------------------------------------------
    private void SetGuideContents(string leagueTitle, string seasonTitle)
    {
        // The template receives the league title as {0}, the season title as {1} and an empty
        // string as {2}.
        _guideContentsTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_START_2")
           , leagueTitle
           , seasonTitle
           , string.Empty);
    }
}
