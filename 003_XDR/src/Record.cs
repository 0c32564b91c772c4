/*
 * Hosts a profile's record panels and a game combobox that switches between them. Init stores the
 * viewed user and rebuilds the combobox. The next OnEnable sends one batched request for poker
 * stats, baccarat stats and the league record, then preselects a panel from the current stage and
 * the league season. Stat replies for other users are dropped; matching ones fill the panel chosen
 * by game category, and the league reply fills the league panel. Combobox item data doubles as the
 * recordPanels index, so panels must be ordered as GameFilterType.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Record : MonoBehaviour
{
    /// <summary>Enum of Game Filter types</summary>
    public enum GameFilterType
    {
        /// <summary>
        /// Values index recordPanels: 0 Hold'em, 1 Baccarat, 2 league.
        /// </summary>
        HOLDEM = 0,
        BACCARAT,
        BACCARATLEAGUE
    }

    public ComboBox gameCombobox;
    public RecordBase[] recordPanels;
    public GameObject fbShareButton;

    long _userNo;
    bool _isRequest = false;  // 이미 기록을 요청했는지 여부.

    Color _comboboxDefaultColor = new Color(0.73f, 0.73f, 0.73f, 1f);

    public void Init(long userNo, bool isMe)
    {
        _userNo = userNo;
        // Clearing the flag makes the next OnEnable fetch fresh records for this user.
        _isRequest = false;

        _SetFilter();

        for (int i = 0; i < recordPanels.Length; i++)
        {
            recordPanels[i].Init();
        }
    }

    void _SetFilter()
    {
        gameCombobox.ClearItemList();

        // The league entry is added only while a season runs, and first, so it heads the list.
        if(BaccaratLeagueManager._seasonRunning)
            gameCombobox.AddItem(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_RECORD_12"), (int)GameFilterType.BACCARATLEAGUE, null);

        gameCombobox.AddItem(LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_GAMETITLE"), (int)GameFilterType.BACCARAT, null);
        gameCombobox.AddItem(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYINGTH"), (int)GameFilterType.HOLDEM, null);
    }

    public void OnSelectionChanged()
    {
        // The loop index is also used as a panel index, so recordPanels needs at least as many
        // entries as the combobox has items.
        for (int i = 0; i < gameCombobox.items.Count; i++)
        {
            gameCombobox.items[i].textComponent.color = _comboboxDefaultColor;
            recordPanels[i].gameObject.SetActive(false);
        }

        gameCombobox.state = ComboBox.PanelState.Closing;
        gameCombobox.selected.textComponent.color = Color.white;
        // Shows the panel whose index equals the selected GameFilterType value.
        recordPanels[gameCombobox.selected.intData].gameObject.SetActive(true);
    }

    void OnEnable()
    {
        // Sends at most once per Init, however often the object is re-enabled.
        if (_isRequest == false)
        {
            _Request();
            _isRequest = true;
        }

        // 접속시 처음에 보여질 Hand Record 종류 기준
        // 1순위는 홀덤테이블에서 보여주기, 2순위는 리그게임을 보여주되 리그가 아니면 바카라로 보여주기
        if(Casino.currentStage == Casino.STAGE.PokerGame)
            gameCombobox.SetSelectedWhereData((int)GameFilterType.HOLDEM);
        else if(BaccaratLeagueManager._seasonRunning)
            gameCombobox.SetSelectedWhereData((int)GameFilterType.BACCARATLEAGUE);
        else
            gameCombobox.SetSelectedWhereData((int)GameFilterType.BACCARAT);
    }

    void _Request()
    {
        // Without a connection, the profile popup is closed instead of sending.
        if (NetController.IsConnected == false)
        {
            PopupBase profilePopup = PopupManager.instance.GetPopup(PopupType.ProfilePopup);
            if (profilePopup != null)
                profilePopup.OnClose();
            return;
        }

        // Loading is shown once for three requests, and each reply handler hides it.
        PopupManager.instance.ShowLoading(true);

        List<XDR.IMessage> packets = new List<XDR.IMessage>();
        // The two stat replies are routed to a panel by their type field in
        // XXP_CASINO_GetGameStat_L2C_1.
        packets.Add(LobbyPacket.MakeMessage_GameStat(_userNo, (int)GameCategory.CC_POKER, (ushort)GameStatsType.G001));
        packets.Add(LobbyPacket.MakeMessage_GameStat(_userNo, (int)GameCategory.CC_BACCARAT, (ushort)GameStatsType.G001));
        packets.Add(LobbyPacket.MakeMessage_RecordOnLeague(_userNo));

        LobbyPacketHandler.Send(packets.ToArray());
    }

    void XXP_CASINO_GetGameStat_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetGameStat_L2C_1 msg = message as XXP_CASINO_GetGameStat_L2C_1;

        // userNo가 다르면 PASSED
        if (msg.userNo != _userNo)
            return;

        // Poker stats go to panel 0 and baccarat stats to panel 1 via _GetGameIndex.
        recordPanels[_GetGameIndex(msg.type)].Set(msg);
		
        // The share button shows only in the casino lobby and only for the user's own record, and
        // never when CountryIndex is 1 on Android.
        if (fbShareButton)
        {
			// Galaxy 일본 버전에서만 Facebook 버튼을 증발시킴. 데이터 원천 차단.
            if (Casino._currentStage != Casino.STAGE.CasinoLobby || ((GlobalData.CountryIndex == 1) && (Application.platform == RuntimePlatform.Android)))
                fbShareButton.SetActive(false);
            else
                fbShareButton.SetActive(GlobalData.UserNo == msg.userNo);
        }

        // Returns without touching the overlay when no PopupManager instance exists.
        if (!PopupManager.instance)
            return;

        PopupManager.instance.ShowLoading(false);
    }

    // 바카라 리티그테이블 정보
    void XXP_BACCARAT_GetRecordOnLeague_L2C_1(XDR.IMessage message)
    {
        XXP_BACCARAT_GetRecordOnLeague_L2C_1 msg = message as XXP_BACCARAT_GetRecordOnLeague_L2C_1;

        // The field dump is printed only when the log level is below WARNING.
        if (DebugLog.logLevel < DebugLog.LOG_LEVEL.WARNING)
        {
            DebugLog.Print("XXP_BACCARAT_GetRecordOnLeague_L2C_1");

            DebugLog.Print("level:" + msg.level);
            DebugLog.Print("leagueTitle:" + msg.leagueTitle);
            DebugLog.Print("ranking:" + msg.ranking);
            DebugLog.Print("rankingPoint:" + msg.rankingPoint); 
            DebugLog.Print("winRate:" + msg.winRate);
            DebugLog.Print("hands:" + msg.hands);
            DebugLog.Print("maxStraightWins:" + msg.maxStraightWins);
            DebugLog.Print("biggestWinChip:" + msg.biggestWinChip);
            DebugLog.Print("playerWinRate:" + msg.playerWinRate);
            DebugLog.Print("bankerWinRate:" + msg.bankerWinRate);
            DebugLog.Print("tieWinRate:" + msg.tieWinRate);
            DebugLog.Print("playerPairWinRate:" + msg.playerPairWinRate);
            DebugLog.Print("bankerPairWinRate:" + msg.bankerPairWinRate);
        }

        (recordPanels[(int)GameFilterType.BACCARATLEAGUE] as RecordBaccaratLeague).Set(msg);

        PopupManager.instance.ShowLoading(false);
    }

    /// <summary>
    /// Maps a game category to its panel index; any other category returns -1.
    /// </summary>
    int _GetGameIndex(ushort type)
    {
        switch (type)
        {
            case (ushort)GameCategory.CC_POKER:
                return 0;

            case (ushort)GameCategory.CC_BACCARAT:
                return 1;

            default:
                return -1;
        }
    }
}
