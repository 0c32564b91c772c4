/*
 * Shows where another player currently is, or when they last played, and lets the viewer join that
 * table. Profile's location handler calls SetGamePlaying with the list of tables,
 * SetGameNotPlaying, or SetGameLastPlayed. With several tables the previous and next buttons page
 * through them one at a time. Each page decodes the table's parameter dictionary into title, rule
 * and seat text and into the _cur fields. OnJoin uses those fields: baccarat tables are joined
 * directly with a room request, while poker tables are handed to the lobby through
 * GlobalData.JoinRoomData, whose plain record is ProfileJoinRoomData.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using XDR;

/// <summary>
/// 퀵 조인 방 정보.
/// </summary>
public class ProfileJoinRoomData
{
    /// <summary>
    /// 유저 번호.
    /// </summary>
    public long userNo;

    /// <summary>
    /// 룸 타입.
    /// </summary>
    public long type;

    /// <summary>
    /// 룸 서브타입.
    /// </summary>
    public ushort subtype;

    /// <summary>
    /// 스테이크.
    /// </summary>
    public long stakeSmall;

    /// <summary>
    /// 최대 인원 수.
    /// </summary>
    public int maxSize;

    /// <summary>
    /// 딜러 스피드 정보.
    /// </summary>
    public int speed;

    /// <summary>
    /// 룸 번호.
    /// </summary>
    public long roomNo;
}

/// <summary>
/// 프로필에 위치 정보...
/// </summary>
public class ProfileLocation : MonoBehaviour
{
    /// [ 이전 ] 페이지.
    public Button prevBtn;

    /// [ 다음 ] 페이지.
    public Button nextBtn;

    /// [ 조인 ] 버튼.
    public Button joinBtn;
    public Text joinTxt;

    /// [ 룰 ] 텍스트
    public Text ruleTxt;

    /// [ 게임 정보 ]
    public Text gameTxt;

    long _userNo;
    /// <summary>
    /// Table locations from the last SetGamePlaying call, in reversed order; page n shows element n
    /// - 1.
    /// </summary>
    List<XXP_CASINO_Location_1> _list;
    int _pageNo;                   ///< 현재 페이지
    int _totalPages;               ///< 전체 페이지.
    const string PARAM_POKER_TYPE = "POKER_TYPE";
    const string PARAM_RULE = "RULE";
    const string PARAM_STAKES_SMALL = "STAKES_SMALL";
    const string PARAM_STAKES_BIG = "STAKES_BIG";
    const string PARAM_MAX_SIZE = "MAX_SIZE";
    const string PARAM_CURRENT_SIZE = "CURRENT_SIZE";
    const string PARAM_SPEED = "SPEED";
    const string PARAM_TABLE_TYPE = "TABLE_TYPE";
    /// <summary>
    /// Values of the location on the current page, kept for OnJoin. Each is overwritten only when
    /// its parameter key is present, so a missing key keeps the previous page's value.
    /// </summary>
    ushort _curPokerType;
    long _curStakeSmall;
    int _curMaxSize;
    int _curSpeed;
    long _curRoomNo;
    long _tableType;
    /// <summary>
    /// True when the current page is a baccarat table, which switches OnJoin to the baccarat join
    /// path.
    /// </summary>
    bool _isBaccarat;

    /// <summary>
    /// Init
    /// </summary>
    public void Init(bool _isMe, long userNo)
    {
        // The panel is shown only for other users while in the casino lobby.
        gameObject.SetActive(_isMe == false && Casino._currentStage == Casino.STAGE.CasinoLobby);

        gameTxt.text = string.Empty;
        ruleTxt.text = string.Empty;

        _pageNo = 0;
        _totalPages = 0;

        prevBtn.gameObject.SetActive(false);
        nextBtn.gameObject.SetActive(false);
        // Starting on page 1 means previous is disabled and next is enabled; SetGamePlaying does
        // not recheck these.
        nextBtn.interactable = true;
        prevBtn.interactable = false;

        // Join stays disabled until a table location is shown.
        _SetJoinBtnStatus(false);

        _userNo = userNo;
    }

    /// <summary>
    /// 플레이 중인 게임 설정.
    /// </summary>
    public void SetGamePlaying(List<XXP_CASINO_Location_1> list)
    {
        _SetJoinBtnStatus(true);

        // The list is kept by reference, and Reverse reorders it in place, so the message's own
        // list changes too.
        _list = list;
        _list.Reverse();    //최고 레벨을 먼저 보여준다.

        // Paging buttons appear only with two or more locations; with one they stay hidden as Init
        // left them.
        if (_list.Count > 1)
        {
            prevBtn.gameObject.SetActive(true);
            nextBtn.gameObject.SetActive(true);
        }

        // Pages are 1-based: _pageNo runs from 1 to _totalPages, with one page per location.
        _pageNo = 1;
        _totalPages = _list.Count;

        _UpdatePage();
    }

    void _SetGamePlaying(XXP_CASINO_Location_1 location)
    {
        _isBaccarat = false;
        // Baccarat locations are read only for table type and room number; every other type is
        // decoded as a poker table.
        if (location.type == PokerLobbyType.BACCARAT)
        {
            _isBaccarat = true;
            _SetGamePlayingBaccarat(location);
        }
        else
            _SetGamePlayingPoker(location);
    }

    void _SetGamePlayingBaccarat(XXP_CASINO_Location_1 location)
    {
        DebugLog.Print("location.roomNo " + location.roomNo);
        // TABLE_TYPE is read straight into _tableType, and OnJoin treats the value 2 as a VIP
        // table.
        if(location.param.TryGetValue(PARAM_TABLE_TYPE, out _tableType))
        {
            DebugLog.Print("_tableType " + _tableType);
        }
        _curRoomNo = location.roomNo;

        _SetGameStatus(LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_GAMETITLE"));
        _SetJoinBtnStatus(true);
    }

    void _SetGamePlayingPoker(XXP_CASINO_Location_1 location)
    {
        _curRoomNo = location.roomNo;

        //이벤트도 지원하면 에러 발생하므로, 지원하지 않아 보임. 
        //location.param.TryGetValue()을 대신한다.
        string gameStr = string.Empty;
        string rule = string.Empty;
        long stakesSmall = 0;
        long stakesBig = 0;
        string sheet = string.Empty;
        long maxSize = 0;
        long currentSize = 0;
        // Each key is optional. A missing key leaves its local at 0 or empty, so the text shows,
        // for example, 0 seats rather than failing.
        if (location.param.ContainsKey(PARAM_POKER_TYPE))
        {
            long type = location.param[PARAM_POKER_TYPE];
            // POKER_TYPE 1 to 5 picks the title through type - 1, so 2 selects the PLAYING7S text.
            // Other values leave the title empty but are still stored in _curPokerType.
            if (type >= 1 && type <= 5) 
            {
                switch ((int)(type - 1))
                {
                    case 0:
                        gameStr = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYINGTH");
                        break;
                    case 1:
                        gameStr = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYING7S");
                        break;
                    case 2:
                        gameStr = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYING7SHL");
                        break;
                    case 3:
                        gameStr = LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_PLAYINGBD");
                        break;
                    case 4:
                        gameStr = LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_GAMETITLE");
                        break;
                }
            } 
            _curPokerType = (ushort)location.param[PARAM_POKER_TYPE];
        }
        if (location.param.ContainsKey(PARAM_RULE))
        {
            // RULE 0 picks the fixed-limit text and any other value the no-limit text. The chosen
            // text is a format string that is filled with the two stakes further down.
            rule = location.param[PARAM_RULE] == 0 ? LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_FIXEDLIMIT") : LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_NOLIMIT");
        }
        if (location.param.ContainsKey(PARAM_STAKES_SMALL))
        {
            stakesSmall = location.param[PARAM_STAKES_SMALL];
            _curStakeSmall = stakesSmall;
        }
        if (location.param.ContainsKey(PARAM_STAKES_BIG))
        {
            stakesBig = location.param[PARAM_STAKES_BIG];
        }
        if (location.param.ContainsKey(PARAM_MAX_SIZE))
        {
            maxSize = location.param[PARAM_MAX_SIZE];
            _curMaxSize = (int)maxSize;
        }
        if (location.param.ContainsKey(PARAM_CURRENT_SIZE))
        {
            currentSize = location.param[PARAM_CURRENT_SIZE];
        }
        if (location.param.ContainsKey(PARAM_SPEED))
        {
            _curSpeed = (int)location.param[PARAM_SPEED];
            DebugLog.Print("_curSpeed" + _curSpeed);
        }

        _SetGameStatus(gameStr);
        // Fills the rule text with the formatted small and big stakes, then appends the seat text
        // after a space.
        rule = string.Format(rule, _GetStakeString(stakesSmall), _GetStakeString(stakesBig));
        sheet = string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_SEAT"), currentSize, maxSize);
        _SetGameRule(rule + " " + sheet);

        // A BADUGI table is shown but cannot be joined from here.
        if (_curPokerType == PokerLobbyType.BADUGI)
        {
            _SetJoinBtnStatus(false);
        }
        else
        {
            _SetJoinBtnStatus(true);    
        }
    }

    string _GetStakeString(long stake)
    {
        // The unit is chosen from each amount itself, so the small and big stakes can use
        // different units.
        MONEY_UNIT unit = Utility.GetMoneyUnit(stake);
        return Utility.MoneyToString(stake, unit,
                            M2S_OPT.SHOW_TENTH_PLACE);  
    }

    /// <summary>
    /// 현재 게임 중이 아님으로 값 설정.
    /// </summary>
    public void SetGameNotPlaying()
    {
        ruleTxt.text = string.Empty;
        _SetJoinBtnStatus(false);

        _SetGameStatus(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_NOTPLAYING"));
    }

    /// <summary>
    /// 게임 마지막 플레이 설정.
    /// </summary>
    public void SetGameLastPlayed(DateTime lastLoginDate)
    {
        ruleTxt.text = string.Empty;
        _SetJoinBtnStatus(false);

        // Measures the time since the last login against the current UTC time, then buckets it
        // into minutes, hours, days, weeks or inactive, with whole units truncated.
        TimeSpan lastConnectTime = DateTime.UtcNow - lastLoginDate;
        double day = lastConnectTime.TotalDays;
        double hour = lastConnectTime.TotalHours;
        double minute = lastConnectTime.TotalMinutes;

        string lastPlayedStr = string.Empty;
        // Examples: under a minute gives MIN with 1, 30 minutes MINS with 30, 90 minutes HOUR with
        // 1, 5 hours HOURS with 5, 36 hours DAY with 1, 10 days WEEK with 1, 20 days WEEKS with 2,
        // and 28 days or more INACTIVE.
        if (hour < 1)
        {
            lastPlayedStr = (minute < 1) ? _GetGameLastPlayedString("MIN", 1) : _GetGameLastPlayedString("MINS", (uint)minute);
        }
        else if (day < 1)
        {
            lastPlayedStr = (hour < 2) ? _GetGameLastPlayedString("HOUR", 1) : _GetGameLastPlayedString("HOURS", (uint)hour);
        }
        else if (day < 7)
        {
            lastPlayedStr = (day < 2) ? _GetGameLastPlayedString("DAY", 1) : _GetGameLastPlayedString("DAYS", (uint)day);
        }
        else if (day < 28)
        {
            uint week = (uint)(day / 7);
            lastPlayedStr = week < 2 ? _GetGameLastPlayedString("WEEK", 1) : _GetGameLastPlayedString("WEEKS", week);
        }
        else
        {
            lastPlayedStr = _GetGameLastPlayedString("INACTIVE");
        }

        _SetGameStatus(lastPlayedStr);
    }

    /// <summary>
    /// Builds the key from a fixed prefix plus the bucket name. A time of 0 returns the text
    /// without formatting, which is how INACTIVE is read.
    /// </summary>
    string _GetGameLastPlayedString(string key, uint time = 0)
    {
        if (time != 0)
        {
            return string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_LASTVISIT_" + key), time);
        }
        return LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_LASTVISIT_" + key);
    }



    void _SetGameStatus(string status)
    {

        gameTxt.text = status;
    }

    void _SetGameRule(string rule)
    {
        ruleTxt.text = rule;
    }

    /// [ 이전 페이지 ] 버튼.
    public void OnPrev()
    {
        // _pageNo stays in range because _CheckPageBtnStatus disables previous on page 1 and next
        // on the last page.
        _pageNo--;
        _CheckPageBtnStatus();
        _UpdatePage();
    }

    /// [ 다음 페이지 ] 버튼.
    public void OnNext()
    {
        _pageNo++;
        _CheckPageBtnStatus();
        _UpdatePage();
    }

    /// <summary>
    /// 페이지 내용 갱신.
    /// </summary>
    void _UpdatePage()
    {
        // Re-decodes the location for the current page, overwriting the _cur fields that OnJoin
        // uses.
        _SetGamePlaying(_list[_pageNo - 1]);
    }

    /// <summary>
    /// 페이지 버튼 제어 처리.
    /// </summary>
    void _CheckPageBtnStatus()
    {
        // With three locations, page 1 disables previous, page 2 enables both, and page 3 disables
        // next.
        prevBtn.interactable = true;
        nextBtn.interactable = true;
        if (_pageNo == 1)
        {
            prevBtn.interactable = false;
        }

        if (_pageNo == _totalPages)
        {
            nextBtn.interactable = false;
        }
    }

    /// <summary>
    /// [ JOIN ] 버튼 상태 설정.
    /// </summary>
    void _SetJoinBtnStatus(bool isEnable)
    {
        // 색 지정
        string colorType = isEnable ? "#ffffff" : "#bbbbbb";

        if (isEnable)
        {
            joinBtn.interactable = true;
        }
        else
        {
            joinBtn.interactable = false;
        }

        // The disabled state greys the label with a rich-text colour tag, the same way
        // ProfileListItem does for its buttons.
        joinTxt.text = string.Format("<color={0}>{1}</color>", colorType, LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_JOIN"));
    }

    /// <summary>
    /// [ Join ] 버튼 클릭.
    /// </summary>
    public void OnJoin()
    {
        if (_isBaccarat)
        {
            // Every table needs at least the normal minimum chips. Table type 2 is treated as VIP
            // and also needs the VIP minimum.
            bool type = (int)_tableType == 2;
            if (GlobalData.Chips < GlobalData.BaccaratNormalStakeInfo.minChip || (type == true && GlobalData.Chips < GlobalData.BaccaratVIPStakeInfo.minChip))
            {
                DebugLog.Print("Not enough money : " + GlobalData.Chips);
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_TEXT"), 0);
            }
            else
            {
                // The loading indicator is shown and the join globals are set before the request
                // is sent.
                PopupManager.instance.ShowLoading(true);
                GlobalData.IsBaccaratOnVIPRoom = type;
                GlobalData.IsPlayedBaccarat = true;
                GlobalData.JoinRoomData = new ProfileJoinRoomData();
                GlobalData.JoinRoomData.userNo = _userNo;
                GlobalData.JoinRoomData.type = PokerLobbyType.BACCARAT;
                GlobalData.JoinRoomData.subtype = 1;
                GlobalData.JoinRoomData.roomNo = _curRoomNo;
                // A room-join request for an existing room (create is false) is sent together with
                // the baccarat join message in one Send.
                XR_Req_JoinRoom_C2R_1 xr_join = new XR_Req_JoinRoom_C2R_1();
                xr_join.roomID.type = PokerLobbyType.BACCARAT;
                xr_join.roomID.subType = 1;
                xr_join.roomID.roomNo = _curRoomNo;
                xr_join.create = false;

                XXP_BACCARAT_JoinRoom_C2R_1 xxp_join = new XXP_BACCARAT_JoinRoom_C2R_1();
                xxp_join.type = (int)_tableType;
                xxp_join.joinType = 0; //일반 입장

                NetController.Instance.Send(xr_join, xxp_join);
            }
            // Baccarat never reaches the poker path or its analytics event.
            return;
        }

        // 게임 진입 데이터 설정.
        GlobalData.JoinRoomData = new ProfileJoinRoomData();
        GlobalData.JoinRoomData.userNo = _userNo;
        GlobalData.JoinRoomData.subtype = _curPokerType;
        GlobalData.JoinRoomData.stakeSmall = _curStakeSmall;
        GlobalData.JoinRoomData.maxSize = _curMaxSize;
        GlobalData.JoinRoomData.speed = _curSpeed;
        GlobalData.JoinRoomData.roomNo = _curRoomNo;

        // Only HOLDEM and BADUGI start an entry; other types leave JoinRoomData set and only trace
        // the event.
        switch (_curPokerType)
        {
            case PokerLobbyType.HOLDEM:
                MCasinoLobby.instance.SendMessage("OnClickHoldemTableOption");
                break;
            case PokerLobbyType.BADUGI:
                MCasinoLobby.instance.SendMessage("OnClickBadugi");
                break;
        }

        // Traced for every poker join press, whatever the type.
        ToastAnalyticsController.TraceEvent("ENTER_TABLE_HOLDEM", "PROFILE_JOIN", string.Empty, string.Empty, 0.0);
    }
}
