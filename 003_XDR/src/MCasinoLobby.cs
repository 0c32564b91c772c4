/*
 * Drives the casino lobby scene: it shows the player's chips, carats, photo, badges, promotion
 * banners and league state, and routes server messages to handlers named after each message.
 * Messages received while joining the lobby are queued in GlobalData.JoinLobbyInfo, reordered by
 * SortConnectPayload and drained by ProcessJoinLobbyInfo on a fast InvokeRepeating timer, with
 * account redraws held until the queue empties. If the queue holds a room session with rooms,
 * InitLobbyInfo instead sends restore-join requests, and the join answer loads the matching game
 * scene. Login, logout and account switching run through OnLogin, OnLogout and Ans_LeaveLobby,
 * with GlobalData.PrevSNO choosing the mode. Share buttons post best-hand or carat-game results
 * and report successful best-hand posts to the server.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using XDR;
using System.Collections.Generic;

public class MCasinoLobby : SceneRootBase
{
    public PhotoScript myPhoto;
    public Text chips;
    public Text carats;
    public GameObject promotionBannerBG;
    public Transform promotionBannerParent;
    /// <summary>
    /// Children of promotionBannerParent, captured in Awake in sibling order. Index 0 is used as
    /// the SpecialOffer banner and index 1 as the AllIn banner, so the parent needs at least two
    /// children before SetCoinShopBtn is first called.
    /// </summary>
    List<Transform> _promotionBannerList;
    public GameObject btnBuyChipHalf;
    public GameObject btnBuyChipFull;
    /// <summary>
    /// Per-banner active flags indexed by PromotionBannerType; None has no slot. SetCoinShopBtn
    /// reads them to choose which banner to show, and either promotion handler may turn the buy
    /// button back off only when the other flag is false.
    /// </summary>
    bool[] _promotionBanner = new bool[2];
    public GameObject coinBankButton;

    public GameObject newMessagesBG;
    public Text newMessages;
    public GameObject newFriendRequestsBG;
    public Text newFriendRequests;
    public BonusBtnGroup bonusBtns;
    public LobbyGameList gameList;
    public GameObject topUI, bottomUI;
    public GameObject freeChipsBtn;
    public BroadCastingBar mainBroadCasting;

    public TimePromotionBanner timePromotion;
    public Text timePromotionRate;
    public Text baccaratVipChip;

    public LobbyBanner lobbyBanner;

    /// <summary>
    /// Empty message instances kept only for their GetID values, which are compared against queued
    /// messages to find account and room-session entries.
    /// </summary>
    XXP_CASINO_GetAccount_L2C_1 getAccountMsg = new XXP_CASINO_GetAccount_L2C_1();
    XXP_CASINO_RoomSession_L2C_1 roomSessionMsg = new XXP_CASINO_RoomSession_L2C_1();

    /// <summary>
    /// The enum values double as indices into _promotionBanner and _promotionBannerList, so their
    /// order must match the banner children.
    /// </summary>
    public enum PromotionBannerType
    {
        SpecialOffer,
        AllIn,
        None
    }

    public GameObject fbcanvasScrollBtnLeft, fbcanvasScrollBtnRight;
    /// <summary>
    /// Target x positions used by the game-content scroll tweens at the end of the class.
    /// </summary>
    float fbcanvasScrollBegin, fbcanvasScrollEnd;
    [SerializeField]
    GameObject slotBtn, GameContents;


    [SerializeField]
    TimeManager _baccaratLeagueTimer;
    [SerializeField]
    GameObject _baccaratLeagueEmblem, _notBaccaratLeague, _baccaratLeague;
    [SerializeField]
    SpriteSetter _baccaratLeagueLevel;
    [SerializeField]
    GameObject _baccaratLeagueDeactivateObj;

    /// <summary>
    /// Set by OnLogin in this scene; from then on ProcessJoinLobbyInfo hands queued messages to
    /// NetController.Dispatch instead of calling SendMessage and PopupManager directly.
    /// </summary>
    bool _bLoginInThisScene;

    /// <summary>
    /// Called by the league timer at season end: it marks the season as over and redraws the panel,
    /// which then shows the deactivated state with the timer hidden.
    /// </summary>
    void OnTimerCompleteBaccaratLeague()
    {
        BaccaratLeagueManager._seasonRunning = false;
        RegisterTimerBaccaratLeague();
    }

    /// <summary>
    /// Chooses one of three league panel states from BaccaratLeagueManager. With no scheduling and
    /// no running season, the not-in-league object shows and the parent layout gets 30-pixel side
    /// padding. Otherwise the league panel and emblem show with no padding; the countdown is
    /// visible only while the season runs, and the deactivate overlay takes its place when it
    /// doesn't.
    /// </summary>
    public void RegisterTimerBaccaratLeague()
    {
        // The level sprite is set in every state, cast from the manager's current level.
        _baccaratLeagueLevel.Set((int)BaccaratLeagueManager._currentMyLeaugeLevel);

        HorizontalLayoutGroup horLayout = _baccaratLeagueEmblem.transform.GetComponentInParent<HorizontalLayoutGroup>();
        if (!BaccaratLeagueManager._leagueScheduling && !BaccaratLeagueManager._seasonRunning)
        {
            if(horLayout != null)
            {
                horLayout.padding.left = 30;
                horLayout.padding.right = 30;
            }

            _notBaccaratLeague.SetActive(true);
            _baccaratLeague.SetActive(false);
            _baccaratLeagueEmblem.SetActive(false);
        }
        else
        {
            if (BaccaratLeagueManager._seasonRunning)
            {
                // Counts down to the season end; completion calls OnTimerCompleteBaccaratLeague,
                // which re-enters this method with _seasonRunning false.
                _baccaratLeagueTimer.StartTimer(BaccaratLeagueManager._currentSeasonEndTime, null, OnTimerCompleteBaccaratLeague);
            }

            if(horLayout != null)
            {
                horLayout.padding.left = 0;
                horLayout.padding.right = 0;
            }

            _notBaccaratLeague.SetActive(false);
            _baccaratLeague.SetActive(true);
            _baccaratLeagueEmblem.SetActive(true);
            _baccaratLeagueTimer.gameObject.SetActive(BaccaratLeagueManager._seasonRunning);
            _baccaratLeagueDeactivateObj.SetActive(!BaccaratLeagueManager._seasonRunning);
        }
    }

    /// <summary>
    /// Assigned in Awake, so it is null until a lobby has awoken and then refers to the most recent
    /// one.
    /// </summary>
    static MCasinoLobby _instance = null;
    public static MCasinoLobby instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Resets restore-join state and hides every promotion banner before Start runs, so banners
    /// appear only when a promotion handler turns them on.
    /// </summary>
    public void Awake()
    {
        _instance = this;     
        // Set true so the drain loop in ProcessJoinLobbyInfo is allowed to run.
        GlobalData.bProcessNext = true;
        GlobalData.QuickStartRestoreJoinRoom = false;

        _promotionBannerList = new List<Transform>();
        // Each child is captured in sibling order and hidden; SetCoinShopBtn later shows at most
        // one of the first two.
        for (int i = 0; i < promotionBannerParent.childCount; ++i)
        {
            _promotionBannerList.Add(promotionBannerParent.GetChild(i));
            _promotionBannerList[i].gameObject.SetActive(false);
        }

        _promotionBanner[(int)PromotionBannerType.SpecialOffer] = false;
        _promotionBanner[(int)PromotionBannerType.AllIn] = false;

        // Must come after the list is filled, since SetCoinShopBtn indexes entries 0 and 1 even
        // when hiding them.
        SetCoinShopBtn(false);

        fbcanvasScrollBtnLeft.gameObject.SetActive(false);
        fbcanvasScrollBtnRight.gameObject.SetActive(false);

        // With HideVersion set, no free-video info request is sent.
        if (!GlobalData.HideVersion)
            FreeVideoProc.instance.Send_XXP_CASINO_GetFreeVideoInfomation_C2L_1(false);

        Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);
    }

    /// <summary>
    /// Order matters here: profile, bonus and league UI are drawn from cached GlobalData first,
    /// queued join payload is reordered before InitLobbyInfo consumes it, and NetController's
    /// pending messages are flushed only after queue processing has started.
    /// </summary>
    public void Start()
    {
        PopupManager.instance.ShowLoading(false);

        slotBtn.GetComponent<Button>().onClick.AddListener(delegate
        {
            OnClickHangameSlots();
        });

        UpdateProfile();
        UpdateTimeBonus();
        RegisterTimerBaccaratLeague();

        Casino.OnChangeStage(Casino.STAGE.CasinoLobby);

        // When join payload is already queued it is reordered in place before InitLobbyInfo reads
        // it; when the queue is empty, the BACK_TO_LOBBY popup list is requested instead.
        if (GlobalData.JoinLobbyInfo.Count > 0)
            SortConnectPayload(ref GlobalData.JoinLobbyInfo);
        else
            PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.BACK_TO_LOBBY);

        InitLobbyInfo();
        SetBaccaratVipChip();

        NetController.Instance.FlushPendingMessage();

        CheckTimePromotion();

        coinBankButton.SetActive(true);


        EnableFreeChipBtn(FreeVideoProc.IsEnableFreeVideo);

        // With HideVersion set and no product list yet, the loading overlay is turned back on
        // after Start hid it at the top.
        if(GlobalData.HideVersion && GlobalData.googleProductInfoList == null)
        {
            PopupManager.instance.ShowLoading(true);
        }
        SetIOSReviewUI();

        if(!VideoAdManager.IsAvailable())
        {
            VideoAdManager.Init(LobbyNetworkController.GetMemberNo());
        }

        // For Facebook logins the numeric id is sent once per id: the PlayerPrefs key named by the
        // id is written only when XXP_CASINO_SetFBNumericID_L2C_1 returns result 1, so a failed
        // send is retried on the next Start. long.Parse needs the id to be all digits.
        if(HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.FACEBOOK)
        {
            bool result = PlayerPrefs.HasKey(FBUser._id);
            if (!result && !FBUser._id.Equals(string.Empty))
            {
                NetController.Instance.Send(LobbyPacket.MakeMessage_SetFBNumericID(long.Parse(FBUser._id)));
            }
        }
    }

    /// <summary>
    /// Saves the current member number and ticket into PrevSNO and PrevTicket so the next
    /// successful OnLogin can send them in a SwitchAuthentication request, then leaves the lobby;
    /// Ans_LeaveLobby continues the flow.
    /// </summary>
    void LogoutForFirstConnectCanvas()
    {
        DebugLog.Print("[MCasinoLobby] LogoutForFirstConnectCanvas");
        GlobalData.PrevSNO = LobbyNetworkController.GetMemberNo();
        GlobalData.PrevTicket = HSPCore.GetInstance().GetTicket();
        NetController.Instance.LeaveLobby();
    }

    /// <summary>
    /// Restarts queue processing when messages are waiting and the drain timer isn't running, for
    /// example after OnApplicationPause cancelled it.
    /// </summary>
    void Update()
    {
        if (GlobalData.JoinLobbyInfo.Count > 0 && !IsInvoking("ProcessJoinLobbyInfo"))
            InitLobbyInfo();
    }

    /// <summary>
    /// Stops queue draining, any pending CheckTimePromotion retry and the league countdown so none
    /// of them fire against a disabled lobby.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        CancelInvoke();

        _baccaratLeagueTimer.StopTimer();
    }

    public void OnDestroy()
    {
        StopAllCoroutines();
        CancelInvoke();
    }

    /// <summary>
    /// On pause, unless a photo is being edited, the drain timer is cancelled and the photo-upload
    /// flag cleared; Update restarts draining later if the queue still holds messages.
    /// </summary>
    public override void OnApplicationPause(bool isPaused)
    {
        base.OnApplicationPause(isPaused);

        if (isPaused && !GlobalData.EdittingPhoto)
        {
            CancelInvoke("ProcessJoinLobbyInfo");
            GlobalData.UploadingPhoto = false;
        }
    }

    /// <summary>
    /// Result of a platform login started from this scene. Success connects to the lobby with a
    /// profile request, adding a SwitchAuthentication request with the previous member number and
    /// ticket when PrevSNO is non-zero. Failure falls back to a guest login with the saved
    /// credentials cleared.
    /// </summary>
    void OnLogin(HSPResult result)
    {
        PopupManager.instance.ShowLoading(false);
        _bLoginInThisScene = true;

        if (result.IsSuccess())
        {
            if (GlobalData.PrevSNO == 0)
            {
                DebugLog.Print("[MCasinoLobby] OnLogin - just login ");

                XXP_CASINO_GetProfile_C2L_2 getProfile = new XXP_CASINO_GetProfile_C2L_2();
                getProfile.userNo = LobbyNetworkController.GetMemberNo();

                NetController.Instance.ConnectLobby
                (
                    LobbyNetworkController.GetMemberNo(),
                    HSPCore.GetInstance().GetTicket(),
                    getProfile
                );
            }
            else
            {
                DebugLog.Print("[MCasinoLobby] OnLogin : Change Account!!!");
                XXP_CASINO_GetProfile_C2L_2 getProfile = new XXP_CASINO_GetProfile_C2L_2();
                getProfile.userNo = LobbyNetworkController.GetMemberNo();

                XXP_CASINO_SwitchAuthentication_C2L_1 switchAuth = new XXP_CASINO_SwitchAuthentication_C2L_1();
                switchAuth.userNo = GlobalData.PrevSNO;
                switchAuth.ticket = GlobalData.PrevTicket;

                NetController.Instance.ConnectLobby
                (
                    LobbyNetworkController.GetMemberNo(),
                    HSPCore.GetInstance().GetTicket(),
                    getProfile, switchAuth
                );
            }
            // The loading overlay covers the connect that was just started.
            PopupManager.instance.ShowLoading(true);
        }
        else
        {
            DebugLog.Error("[MCasinoLobby] OnLogin Failed : " + result.GetCode() + ", Domain : " + result.GetDomain() +
                ", Msg : " + result.GetMessage());

            // This failure code ends the handler with no popup and no guest fallback.
            if(result.GetCode() == 12289)
            {
                return;
            }

            // Only this code from a domain containing SNS gets the popup linking to
            // URL_ERROR_FBLOGIN_BTN_GO; the guest fallback below still runs afterwards.
            if (result.GetCode() == 61440 &&
                result.GetDomain().Contains("SNS"))
            {
                PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty,
                    LanguagePack.GetMultiLingualText("ERROR_FBLOGIN_TEXT"), LanguagePack.GetMultiLingualText("ERROR_FBLOGIN_BTN_GO"), delegate
                    {
                        Application.OpenURL(GlobalData.URL_ERROR_FBLOGIN_BTN_GO);
                    }, result.GetCode());
            }
                       
            // Clearing PrevSNO and PrevTicket makes the next OnLogin take the plain-connect
            // branch.
            GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
            GlobalData.PrevSNO = 0;
            GlobalData.PrevTicket = string.Empty;
            NetController.Instance.Login(GlobalData.LoginType);
        }
    }

    /// <summary>
    /// Branches on PrevSNO: 0 is a plain logout that resets the login type to HANGAME and returns
    /// to the intro, -1 marks a cancelled account change and logs back in as guest, and any other
    /// value means an account switch in progress, continued by a Facebook login whose OnLogin sends
    /// SwitchAuthentication.
    /// </summary>
    void OnLogout(HSPResult result)
    {
        if (GlobalData.PrevSNO == 0)
        {
            DebugLog.Print("[MCasinoLobby] OnLogout : Just Logout");
            GlobalData.LoginType = HSPCore.HSPOAuthProviderType.HANGAME;

            // The lobby connection is expected to be closed by now; it is left explicitly before
            // going back to the intro.
            if (NetController.IsConnected)
            {
                DebugLog.Warning("Lobby connection still alive on OnLogout!");
                NetController.Instance.LeaveLobby(null);
            }
            
            PopupManager.instance.ShowLoading(true);
            BackToIntro();
        }
        else if (GlobalData.PrevSNO == -1)
        {
            DebugLog.Print("[MCasinoLobby] OnLogout : ChangeAccount Canceled. Back to guest");
            GlobalData.PrevSNO = 0;
            GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
            NetController.Instance.Login(GlobalData.LoginType);
        }
        else
        {
            DebugLog.Print("[MCasinoLobby] OnLogout : Change Account!!!");
            NetController.Instance.Login(HSPCore.HSPOAuthProviderType.FACEBOOK);
            PopupManager.instance.ShowLoading(true);
        }
    }

    /// <summary>
    /// On a successful join, messages from joinLobbyPayload are sorted, appended to the queue in
    /// place of any queued account message and processed by InitLobbyInfo, and dontDispatchPayload
    /// is set so the payload is handled through this queue. Packets reserved while disconnected,
    /// such as the FBPost from a share callback, are sent afterwards.
    /// </summary>
    public override void Ans_JoinLobby(int errorCode)
    {
        base.Ans_JoinLobby(errorCode);

        if (errorCode == 0)
        {
            RegisterTimerBaccaratLeague();

            FreeVideoProc.instance.RequestReward();

            // A null result, or AddToLobbyInfoList being false, skips queueing entirely.
            IMessage[] messages = XLOController.LoadMessages(NetController.joinLobbyPayload);
            if (messages != null && GlobalData.AddToLobbyInfoList)
            {
                List<IMessage> messageListToSort = new List<IMessage>(messages);
                SortConnectPayload(ref messageListToSort);
                // Removing older account entries leaves only the new payload's account message,
                // which SortConnectPayload placed last.
                GlobalData.JoinLobbyInfo.RemoveAll(o => o.GetID() == getAccountMsg.GetID());
                GlobalData.JoinLobbyInfo.AddRange(messageListToSort);
                InitLobbyInfo();
                NetController.dontDispatchPayload = true;
            }

            if(GlobalData.ReservePackets.Count > 0)
            {
                NetController.Instance.Send(GlobalData.ReservePackets.ToArray());
                GlobalData.ReservePackets.Clear();
            }
        }
    }
    
    /// <summary>
    /// Success clears the queued join payload so it isn't replayed, then logs out of the platform
    /// session; failure only logs the error code.
    /// </summary>
    public void Ans_LeaveLobby(int errorCode)
    {
        PopupManager.instance.ShowLoading(false);
        DebugLog.Print("[MCasinoLobby] Ans_LeaveLobby : " + errorCode);

        if (errorCode == 0)
        {
            GlobalData.JoinLobbyInfo.Clear();
            NetController.Instance.Logout();
            
        }
        else
        {
            DebugLog.Error("[MCasinoLobby]Failed LeaveLobby : " + errorCode);
        }
    }

    /// <summary>
    /// Runs on the timer started by InitLobbyInfo and once directly. It pops messages from the
    /// front of the queue while bProcessNext is true, so a false bProcessNext pauses draining until
    /// a later tick. Once the queue is empty with bProcessNext true, the timer stops,
    /// HoldUpdatingAccount is released and the balance is redrawn from GlobalData.
    /// </summary>
    void ProcessJoinLobbyInfo()
    {
        if (GlobalData.JoinLobbyInfo.Count == 0 && GlobalData.bProcessNext)
        {
            DebugLog.Print("[MCasinoLobby] ProcessJoinLobbyInfo Count 0");
            CancelInvoke("ProcessJoinLobbyInfo");
            GlobalData.HoldUpdatingAccount = false;
            UpdateAccount();
            return;
        }

        while (GlobalData.bProcessNext && GlobalData.JoinLobbyInfo.Count > 0)
        {
            IMessage message = GlobalData.JoinLobbyInfo[0];
            GlobalData.JoinLobbyInfo.RemoveAt(0);

            DebugLog.Print("[MCasinoLobby] ProcessJoinLobbyInfo : " + message.GetName() + ", remain packet : " + GlobalData.JoinLobbyInfo.Count);
            // After a login in this scene NetController dispatches by name; otherwise the message
            // goes to this object's handler of the same name, if there is one, and to
            // PopupManager.
            if (_bLoginInThisScene)
            {
                NetController.Instance.Dispatch(message.GetName(), message);
            }
            else
            {
                this.gameObject.SendMessage(message.GetName(), message, SendMessageOptions.DontRequireReceiver);
                PopupManager.instance.Dispatch(message);
            }
        }
    }

    /// <summary>
    /// Chooses between restoring a game and setting up the lobby. A room session with at least one
    /// room replays the newest queued account message and the room session to their handlers, then
    /// empties the queue, so nothing else queued is processed. Otherwise lobby data requests are
    /// sent, account redraws are held unless HideVersion is set, and draining starts at 120 ticks
    /// per second plus one immediate pass.
    /// </summary>
    void InitLobbyInfo()
    {
        XXP_CASINO_RoomSession_L2C_1 roomSession = (XXP_CASINO_RoomSession_L2C_1)
            GlobalData.JoinLobbyInfo.Find(o => o.GetID() == roomSessionMsg.GetID());

        if (roomSession != null && roomSession.rooms.Count > 0)
        {
            PopupManager.instance.ShowLoading(true);

            // FindLast picks the most recently queued account message when there are several.
            XXP_CASINO_GetAccount_L2C_1 account = (XXP_CASINO_GetAccount_L2C_1)
                GlobalData.JoinLobbyInfo.FindLast(o => o.GetID() == getAccountMsg.GetID());

            if (account != null)
                SendMessage(account.GetName(), account);

            SendMessage(roomSession.GetName(), roomSession);
            // Emptying the queue stops Update from calling InitLobbyInfo again, so the drain never
            // starts for this payload.
            GlobalData.JoinLobbyInfo.Clear();
        }
        else
        {
            XXP_CASINO_GetNewMailCount_C2L_1 newMailMsg = new XXP_CASINO_GetNewMailCount_C2L_1();
            XXP_CASINO_GetFriendProposedFromCount_C2L_1 getRequestCntMsg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
            XXP_CASINO_GetFBPost_C2L_1 getFBPost = new XXP_CASINO_GetFBPost_C2L_1();
            XXP_CASINO_GetPromotion_C2L_2 gePromotion = new XXP_CASINO_GetPromotion_C2L_2();

            NetController.Instance.Send(newMailMsg, getRequestCntMsg, getFBPost, gePromotion);
            Send_XXP_CASINO_GetBanners_Infomation_C2L_1();
            Send_XXP_CASINO_GetSpecialOffer_Infomation_C2L_1();

            DebugLog.Print("[MCasino] InitLobbyInfo. GlobalData.JoinLobbyInfo.Count = " + GlobalData.JoinLobbyInfo.Count);

            // Held so queued GetAccount messages don't redraw the balance mid-drain;
            // ProcessJoinLobbyInfo releases it when the queue empties.
            if (!GlobalData.HideVersion)
                GlobalData.HoldUpdatingAccount = true;

            InvokeRepeating("ProcessJoinLobbyInfo", 0.0f, 1.0f / 120.0f);
            ProcessJoinLobbyInfo();
        }
    }

    /// <summary>
    /// Prompts guests outside CountryIndex 1 to change account at most once per day: the popup
    /// opens only when the stored tick time is more than a day old, for example stored at 10:00
    /// yesterday and now 10:01 today, and then the current time is stored.
    /// </summary>
    public void OpenFacebookConnectPopup()
    {
        if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST && GlobalData.CountryIndex != 1)
        {//GUEST
            if (DateTime.Now.AddDays(-1).Ticks > GlobalData.FacebookPopupTicks)
            {
                DebugLog.Print("[OpenChangeAccountPopup] Now : " + DateTime.Now.Ticks + ", Prev : " + GlobalData.FacebookPopupTicks);
                GlobalData.FacebookPopupTicks = DateTime.Now.Ticks;
                PopupManager.instance.OpenPopup(PopupType.ChangeAccountPopup);
            }
        }
    }

    /// <summary>
    /// Draws the cached UI values rather than GlobalData.Chips, so the shown balance stays at
    /// whatever was last displayed until UpdateAccount() runs.
    /// </summary>
    void UpdateProfile()
    {
        UpdatePhoto();
        UpdateVIPClass();
        UpdateAccount(GlobalData.UIChips, GlobalData.UICarats);
    }

    /// <summary>
    /// Copies the server balance into the UI values before drawing, unlike UpdateAccount(long,
    /// long), which draws given values. Both still update the UI values when the chips label is
    /// missing and return before drawing. Carats are multiplied by 100 before going through the
    /// same MoneyToString formatter as chips.
    /// </summary>
    public void UpdateAccount()
    {
        GlobalData.UIChips = GlobalData.Chips;
        GlobalData.UICarats = GlobalData.Carats;

        if (chips == null)
            return;
        
        chips.text = GlobalData.UIChips.MoneyToString();
        carats.text = (GlobalData.UICarats * 100L).MoneyToString();
        bonusBtns.SetBetBonus(GlobalData.BetPoint);

        DebugLog.Print("[MCasinoLobby] Update Account : " + GlobalData.Chips / 100 + ", " + GlobalData.Carats);
    }

    /// <summary>
    /// Leaves GlobalData.Chips and Carats untouched; item delivery uses it to add to the current UI
    /// values.
    /// </summary>
    public void UpdateAccount(long chip, long carat)
    {
        GlobalData.UIChips = chip;
        GlobalData.UICarats= carat;

        if (chips == null)
            return;

        chips.text = GlobalData.UIChips.MoneyToString();
        carats.text = (GlobalData.UICarats * 100L).MoneyToString();
        bonusBtns.SetBetBonus(GlobalData.BetPoint);
    }

    public void UpdateVIPClass()
    {
    }

    /// <summary>
    /// Starts the PhotoScript's download coroutine by its string name, passing PhotoURL as the
    /// argument.
    /// </summary>
    public void UpdatePhoto()
    {
        myPhoto.StartCoroutine("_DownloadPhoto", GlobalData.PhotoURL);
    }

    public void UpdateTimeBonus()
    {
        if (GlobalData.TimeBonusState != null)
            bonusBtns.SetTimeBonus(GlobalData.TimeBonusState);
    }

    /// <summary>
    /// Shows the time-promotion banner with the time left and the bonus as a whole percent, e.g.
    /// BonusPercent 0.25 shows 25. When off but scheduled for later, it calls itself again one
    /// second past the begin time: a begin 30 seconds ahead schedules the next check in 31 seconds.
    /// </summary>
    public void CheckTimePromotion()
    {
        if (TimePromotion.IsOn)
        {
            timePromotion.gameObject.SetActive(true);
            timePromotion.Set(TimePromotion.IsOn, TimePromotion.EndTime - DateTime.UtcNow.ConvertToUnixTimestamp());
            timePromotionRate.text = string.Format(LanguagePack.GetMultiLingualText("PROMOTION_SHOP_TITLE2"), (int)(TimePromotion.BonusPercent * 100));
        }
        else
        {
            timePromotion.gameObject.SetActive(false);

            if (TimePromotion.BeginTime > DateTime.UtcNow.ConvertToUnixTimestamp())
                Invoke("CheckTimePromotion", (TimePromotion.BeginTime - DateTime.UtcNow.ConvertToUnixTimestamp()) + 1);
        }
    }

    void OnBack()
    {
        PopupManager.instance.OpenQuitPopup();
    }

    /// <summary>
    /// Returns false and offers the shop when chips are below the normal minimum, or below the VIP
    /// minimum for a VIP room; e.g. with minimums of 1,000 and 50,000 and 20,000 chips, a normal
    /// room passes and a VIP room fails.
    /// </summary>
    bool CheckBaccaratMinChip(bool bVIPRoom)
    {
        if (GlobalData.Chips < GlobalData.BaccaratNormalStakeInfo.minChip || 
            (bVIPRoom && GlobalData.Chips < GlobalData.BaccaratVIPStakeInfo.minChip))
        {
            DebugLog.Print("Not enough chip : " + GlobalData.Chips);
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty,
                LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_TEXT"), new string[] { LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_BUYCHIP"),
                LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_OK")}, new System.Action[]{
                delegate {PopupManager.instance.OpenPopup(PopupType.ShopPopup); },
                null});
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows the half-size buy button with the banner background while a promotion is active, else
    /// the full-size one. With a promotion, the special offer banner wins whenever its flag is set
    /// and the all-in banner shows otherwise; without one both are hidden. The half button is moved
    /// last among its siblings so it sits at the end of its layout.
    /// </summary>
    public void SetCoinShopBtn(bool promotion)
    {
        promotionBannerBG.SetActive(promotion);
        btnBuyChipHalf.SetActive(promotion);
        btnBuyChipFull.SetActive(!promotion);
        if(promotion)
        {
            _promotionBannerList[(int)PromotionBannerType.SpecialOffer].gameObject.SetActive(_promotionBanner[(int)PromotionBannerType.SpecialOffer]);
            _promotionBannerList[(int)PromotionBannerType.AllIn].gameObject.SetActive(!_promotionBanner[(int)PromotionBannerType.SpecialOffer]);
        }
        else
        {
            _promotionBannerList[(int)PromotionBannerType.SpecialOffer].gameObject.SetActive(promotion);
            _promotionBannerList[(int)PromotionBannerType.AllIn].gameObject.SetActive(promotion);
        }

        btnBuyChipHalf.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Prepends the VIP minimum to the label's current text, so each call adds another prefix;
    /// Start calls it once.
    /// </summary>
    public void SetBaccaratVipChip()
    {
        baccaratVipChip.text = GlobalData.BaccaratVIPStakeInfo.minChip.MoneyToString(true) + "+ " + baccaratVipChip.text;
    }

    /// <summary>
    /// Shows the highest-priority special offer from SpecialOfferProc, or clears its flag and
    /// leaves the buy button to the all-in state when there is none. When an offer's timer runs out
    /// it is marked timed out and this method runs again to show the next offer.
    /// </summary>
    public void SetSpecialOfferInfo()
    {
        PromotionBannerType bannerType = PromotionBannerType.SpecialOffer;

        SpecialOfferItem specialOffer = SpecialOfferProc.GetPrioritySpecialOffer();

        if (specialOffer == null)
        {
            _promotionBanner[(int)bannerType] = false;
            SetCoinShopBtn(_promotionBanner[(int)PromotionBannerType.AllIn]);
            return;
        }

        var bannerObj = _promotionBannerList[(int)bannerType].GetComponent<TimePromotionBanner>();
        bannerObj.notStopTimerOnDisable = true;
        bannerObj.Set(true, specialOffer.LeftTime());
        // Clicking the banner opens the special offer popup through SendMessage to
        // OnClickSpecialOffer.
        bannerObj.callbackClickBanner = delegate (long leftSeconds) {
            SendMessage("OnClickSpecialOffer", specialOffer);
        };
        bannerObj.callbackTimeOver = delegate () {
            specialOffer.TimeOver();
            SetSpecialOfferInfo();
        };

        _promotionBanner[(int)bannerType] = true;
        SetCoinShopBtn(_promotionBanner[(int)bannerType]);
    }

    /// <summary>
    /// Writes the flag to FreeVideoProc as well as to the button, so IsEnableFreeChipBtn and
    /// FreeVideoProc.IsEnableFreeVideo agree after this call.
    /// </summary>
    public void EnableFreeChipBtn(bool _enable)
    {
        FreeVideoProc.IsEnableFreeVideo = _enable;
        freeChipsBtn.GetComponent<Button>().interactable = _enable;
    }

    public bool IsEnableFreeChipBtn()
    {
        return freeChipsBtn.GetComponent<Button>().interactable;
    }

    /// <summary>
    /// Acts only when HideVersion is set: hides free chips and the lobby banner, shows the fortune
    /// game button and fills the alternate VIP label with the same minimum-chip prefix.
    /// </summary>
    void SetIOSReviewUI()
    {
        if (!GlobalData.HideVersion)
            return;

        freeChipsBtn.SetActive(false);
        lobbyBanner.gameObject.SetActive(false);
        btnGameOfFortune.gameObject.SetActive(true);
        iOSBaccaratVipChip.text = GlobalData.BaccaratVIPStakeInfo.minChip.MoneyToString(true) + "+ " + baccaratVipChip.text;
    }

    /// <summary>
    /// The banner list is not requested while HideVersion is set; its reply goes to
    /// XXP_CASINO_GetBanners_Infomation_L2C_1.
    /// </summary>
    public void Send_XXP_CASINO_GetBanners_Infomation_C2L_1()
    {
        if (GlobalData.HideVersion)
            return;

        DebugLog.Print("Send_XXP_CASINO_GetBanners_Infomation_C2L_1");

        XXP_CASINO_GetBanners_Infomation_C2L_1 msg = new XXP_CASINO_GetBanners_Infomation_C2L_1();
        NetController.Instance.Send(msg);
    }

    /// <summary>
    /// Special offers are fetched once: after the first reply sets requestInfo, later calls only
    /// redraw from the cached list. The loading overlay shown here is hidden by the reply handler.
    /// </summary>
    public void Send_XXP_CASINO_GetSpecialOffer_Infomation_C2L_1()
    {
        if (SpecialOfferProc.requestInfo)
        {
            SetSpecialOfferInfo();
            return;
        }

        PopupManager.instance.ShowLoading(true);
        XXP_CASINO_GetSpecialOffer_Infomation_C2L_1 msg = new XXP_CASINO_GetSpecialOffer_Infomation_C2L_1();
        NetController.Instance.Send(msg);
    }

    /// <summary>
    /// Reorders a connect payload so some messages are handled first, in this order: the four
    /// matched by ID, then profile, then time bonus; the rest follow in reversed arrival order and
    /// the account message goes last. The list is reversed first, so each Find returns the latest
    /// arrival of its ID. Example: arrivals [account, profile, X, Y] reverse to [Y, X, profile,
    /// account] and end as [profile, Y, X, account]. Only one message per ID is moved; duplicates
    /// stay among the rest.
    /// </summary>
    void SortConnectPayload(ref List<IMessage> connectPayload)
    {
        DebugLog.Print("[MCasinoLobby] SortConnectPayload, count : " + connectPayload.Count);
        connectPayload.Reverse();

        IMessage msgSingleMessageOptions = connectPayload.Find(o => o.GetID() == 145412522);
        IMessage msgLobbyIPInfo = connectPayload.Find(o => o.GetID() == 88108282);
        IMessage msgSocialNetworkList = connectPayload.Find(o => o.GetID() == 188556858);
        IMessage msgGetGoogleProduct = connectPayload.Find(o => o.GetID() == 234260330);
        IMessage msgGetProfile = connectPayload.Find(o => o.GetID() == (new XXP_CASINO_GetProfile_L2C_2()).GetID());
        IMessage msgGetAccount = connectPayload.Find(o => o.GetID() == (new XXP_CASINO_GetAccount_L2C_1()).GetID());
        IMessage msgTimeBonus = connectPayload.Find(o => o.GetID() == (new XXP_CASINO_TimeBonusState_L2C_3()).GetID());
        List<IMessage> sortList = new List<IMessage>();

        if (msgSingleMessageOptions != null)
        {
            connectPayload.Remove(msgSingleMessageOptions);
            sortList.Add(msgSingleMessageOptions);
        }
        if (msgLobbyIPInfo != null)
        {
            connectPayload.Remove(msgLobbyIPInfo);
            sortList.Add(msgLobbyIPInfo);
        }
        if (msgSocialNetworkList != null)
        {
            connectPayload.Remove(msgSocialNetworkList);
            sortList.Add(msgSocialNetworkList);
        }
        if (msgGetGoogleProduct != null)
        {
            connectPayload.Remove(msgGetGoogleProduct);
            sortList.Add(msgGetGoogleProduct);
        }
        if (msgGetProfile != null)
        {
            connectPayload.Remove(msgGetProfile);
            sortList.Add(msgGetProfile);
        }
        if (msgTimeBonus != null)
        {
            connectPayload.Remove(msgTimeBonus);
            sortList.Add(msgTimeBonus);
        }

        sortList.AddRange(connectPayload);
        // Through ref, the caller's variable, GlobalData.JoinLobbyInfo when called from Start, is
        // replaced by the new list.
        connectPayload = sortList;
        // Moving the account message last makes this payload's balance apply after every other
        // message.
        if (msgGetAccount != null)
        {
            connectPayload.Remove(msgGetAccount);
            connectPayload.Add(msgGetAccount);
        }
    }
    #region Lobby_Message_Pocessor

    /// <summary>
    /// Handlers in this region are reached by message name through SendMessage or
    /// NetController.Dispatch, so each method name must stay equal to its message's name.
    /// </summary>
    void XXP_CASINO_GetFreeVideoInfomation_L2C_1(IMessage message)
    {
        FreeVideoProc.instance.XXP_CASINO_GetFreeVideoInfomation_L2C_1(message);
    }

    /// <summary>
    /// After the reward is applied the balance display is redrawn from GlobalData.
    /// </summary>
    void XXP_CASINO_GetFreeVideoReward_L2C_1(IMessage message)
    {
        FreeVideoProc.instance.XXP_CASINO_GetFreeVideoReward_L2C_1(message);
        UpdateAccount();
    }

    void XXP_CASINO_GetBanners_Infomation_L2C_1(IMessage message)
    {
        XXP_CASINO_GetBanners_Infomation_L2C_1 msg = (XXP_CASINO_GetBanners_Infomation_L2C_1)message;

        DebugLog.Print("Receive XXP_CASINO_GetBanners_Infomation_L2C_1, Banner Count = " + msg.banners.Count);

        // Per-banner details are logged only at log levels below 2.
        if ((int)DebugLog.logLevel < 2)
        {
            for (int i=0; i<msg.banners.Count; ++i )
            {
                DebugLog.Print("Banner Index = " + i);
                DebugLog.Print("Banner title = " + msg.banners[i].title);
                DebugLog.Print("Banner imageUrl = " + msg.banners[i].imageUrl);
                DebugLog.Print("Banner order = " + msg.banners[i].order);
                DebugLog.Print("Banner actionType = " + msg.banners[i].actionType);
                DebugLog.Print("Banner action = " + msg.banners[i].action);
                DebugLog.Print("Banner startDate = " + msg.banners[i].startDate);
                DebugLog.Print("Banner endDate = " + msg.banners[i].endDate);
            }
        }

        lobbyBanner.InitBanner(msg.banners);        
    }

    /// <summary>
    /// Appends the received offers to whatever SpecialOfferProc's list already holds, sorts by
    /// ascending order, marks the info as fetched, hides the loading overlay and redraws the
    /// banner.
    /// </summary>
    void XXP_CASINO_GetSpecialOffer_Infomation_L2C_1(IMessage message)
    {
        XXP_CASINO_GetSpecialOffer_Infomation_L2C_1 msg = (XXP_CASINO_GetSpecialOffer_Infomation_L2C_1)message;

        DebugLog.Print("XXP_CASINO_GetSpecialOffer_Infomation_L2C_1 count = " + msg.specialOffers.Count);

        for (int i = 0; i < msg.specialOffers.Count; i++)
        {
            SpecialOfferItem item = new SpecialOfferItem();
            item.Set(msg.specialOffers[i]);
            SpecialOfferProc.specialOfferItemList.Add(item);
        }

        SpecialOfferProc.specialOfferItemList.Sort((d1 , d2) => d1.order.CompareTo(d2.order));

        SpecialOfferProc.requestInfo = true;
        PopupManager.instance.ShowLoading(false);
        SetSpecialOfferInfo();
    }

    /// <summary>
    /// Result 1 stores the id as a PlayerPrefs key so Start stops resending it.
    /// </summary>
    void XXP_CASINO_SetFBNumericID_L2C_1(IMessage message)
    {
        var msg = (XXP_CASINO_SetFBNumericID_L2C_1)message;
        DebugLog.Print("MCasinoLobbyNetworks.XXP_CASINO_SetFBNumericID_L2C_1, result : " + msg.result.ToString());

        if(msg.result == 1)
        {
            PlayerPrefs.SetString(FBUser._id, FBUser._id);
            PlayerPrefs.Save();
        }
    }

    void XXP_CASINO_GetProfile_L2C_2(IMessage message)
    {
        XXP_CASINO_GetProfile_L2C_2 msg = (XXP_CASINO_GetProfile_L2C_2)message;

        DebugLog.Print("[MCasino] XXP_CASINO_GetProfile_L2C_2 : " + msg.userNo + ", GlobalData.UserNo : " + GlobalData.UserNo);

        // Redraws the profile only for the player's own user number, or while UserNo is still 0.
        if (GlobalData.UserNo == 0 || GlobalData.UserNo == msg.userNo)
            UpdateProfile();
    }

    /// <summary>
    /// Stores the state together with the UTC time it arrived before redrawing the time bonus
    /// buttons.
    /// </summary>
    void XXP_CASINO_TimeBonusState_L2C_3(IMessage message)
    {
        GlobalData.TimeBonusState = message;
        GlobalData.TimeBonusStateCurrentTimestamp = DateTime.UtcNow.ConvertToUnixTimestamp();

        UpdateTimeBonus();
    }

    /// <summary>
    /// While the join queue holds messages, this one replaces any queued account messages and goes
    /// to the end, so the newest balance is applied after the rest; otherwise it redraws the
    /// balance unless HoldUpdatingAccount is set.
    /// </summary>
    void XXP_CASINO_GetAccount_L2C_1(IMessage message)
    {
        DebugLog.Print("[MCasino] XXP_CASINO_GetAccount_L2C_1");
        if (GlobalData.JoinLobbyInfo.Count > 0)
        {
            GlobalData.JoinLobbyInfo.RemoveAll(o => o.GetID() == getAccountMsg.GetID());
            GlobalData.JoinLobbyInfo.Add(message);
        }
        else
        {
            DebugLog.Print("[MCasino] GetAccount chip : " + ((XXP_CASINO_GetAccount_L2C_1)message).chip / 100 +
                ", carat : " + ((XXP_CASINO_GetAccount_L2C_1)message).carat +
                ", Hold updating : " + GlobalData.HoldUpdatingAccount);
            if (GlobalData.HoldUpdatingAccount)
                return;

            UpdateAccount();
        }
    }

    /// <summary>
    /// Restores games the player was in: for each room it sends a join request with create false
    /// plus a restore packet chosen by room.type, 1 giving the poker packet and 5 the baccarat one.
    /// An unknown type logs an error and returns, so later rooms are skipped and the loading
    /// overlay isn't shown, while requests for earlier rooms are already sent.
    /// </summary>
    void XXP_CASINO_RoomSession_L2C_1(IMessage message)
    {
        DebugLog.Print("Restore RoomSessions, XXP_CASINO_RoomSession_L2C_1");

        XROHandler.MakeLog(message);

        XXP_CASINO_RoomSession_L2C_1 roomSessionPacket = message as XXP_CASINO_RoomSession_L2C_1;
        if (roomSessionPacket.rooms.Count == 0)
        {
            DebugLog.Warning("room session is empty.");
            return;
        }

        // Marks the quick-start state as restoring before any request goes out; Awake resets it
        // for the next lobby.
        GlobalData.QuickStartRestoreJoinRoom = true;

        foreach(var room in roomSessionPacket.rooms)
        {
            XR_Req_JoinRoom_C2R_1 req = new XR_Req_JoinRoom_C2R_1();

            req.roomID.type = room.type;
            req.roomID.subType = room.subType;
            req.roomID.roomNo = room.roomNo;
            req.create = false;

            IMessage packet;
            if(room.type == 1)
            {
                packet = new XXP_POKER_RestoreJoinRoom_C2R_2();
            }
            else if (room.type == 5)
            {
                packet = new XXP_BACCARAT_RestoreJoinRoom_C2R_1();
            }
            else
            {
                DebugLog.Error("Unknown room.type in XXP_CASINO_RoomSession_L2C_1 in MCasinoLobby");
                return;
            }

            NetController.Instance.Send(req, packet);
        }

        PopupManager.instance.ShowLoading(true);
    }

    /// <summary>
    /// Handles join answers: messages[0] is the base answer, and a non-zero errorCode shows an
    /// error popup. Otherwise the first match wins in this order: baccarat join (acted on only with
    /// result 0), baccarat restore, then poker join or restore; each keeps the messages in
    /// RestoreJoinRoomList and loads the matching scene.
    /// </summary>
    void exe_XR_Ans_JoinRoom_R2C_1(IMessage[] messages)
    {
        XXP_BACCARAT_JoinRoom_R2C_1         res_JoinRoom = (XXP_BACCARAT_JoinRoom_R2C_1)System.Array.Find(messages, x => x.GetID() == 246052762);
        XXP_BACCARAT_RestoreJoinRoom_R2C_1  res_RestoreJoinRoom = (XXP_BACCARAT_RestoreJoinRoom_R2C_1)System.Array.Find(messages, x => x.GetID() == 84835914);
        XXP_POKER_JoinRoom_R2C_1            res_PokerJoinRoom = (XXP_POKER_JoinRoom_R2C_1)System.Array.Find(messages, x => x.GetID() == 219748042);
        XXP_POKER_RestoreJoinRoom_R2C_2     res_PokerRestoreJoinRoom = (XXP_POKER_RestoreJoinRoom_R2C_2)System.Array.Find(messages, x => x.GetID() == 202910362);

        XR_Ans_JoinRoom_R2C_1               res_Base = (XR_Ans_JoinRoom_R2C_1)messages[0];

        if(res_Base.errorCode != 0)
        {
            PopupManager.instance.ShowLoading(false);
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_JOINROOMFAILED"), res_Base.errorCode, null);
            return;
        }

        if (res_JoinRoom != null)
        {
            if (res_JoinRoom.result == 0)
            {
                GlobalData.IsBaccaratFromTableList = false;
                GlobalData.IsPlayedBaccarat = true;

                GlobalData.RestoreJoinRoomList.Add(messages);

                // The VIP flag set earlier by the table-list click decides which baccarat scene to
                // load.
                if (GlobalData.IsBaccaratOnVIPRoom)
                    SystemScript.LoadLevel(SceneType.BaccaratVIP, string.Empty, true);
                else
                    SystemScript.LoadLevel(SceneType.Baccarat, string.Empty, true);
            }
            else
            {
                DebugLog.Warning("XXP_BACCARAT_JoinRoom_R2C_1 failed. result : " + res_JoinRoom.result);
            }
        }
        else if(res_RestoreJoinRoom != null)
        {
            GlobalData.IsBaccaratFromTableList = false;
            GlobalData.IsPlayedBaccarat = true;

            GlobalData.RestoreJoinRoomList.Add(messages);

            // A restore type of 1 goes to the normal table and any other type to VIP.
            if (res_RestoreJoinRoom.type == 1)
                GlobalData.IsBaccaratOnVIPRoom = false;
            else
                GlobalData.IsBaccaratOnVIPRoom = true;

            if (GlobalData.IsBaccaratOnVIPRoom)
                SystemScript.LoadLevel(SceneType.BaccaratVIP, string.Empty, true);
            else
                SystemScript.LoadLevel(SceneType.Baccarat, string.Empty, true);
        }
        else if(res_PokerJoinRoom != null || res_PokerRestoreJoinRoom != null)
        {
            GlobalData.RestoreJoinRoomList.Add(messages);
            SystemScript.LoadLevel(SceneType.PokerLobby, string.Empty, false);
        }
    }

    /// <summary>
    /// Looks for the promotion of type 2. Without one, the buy button reflects only the special
    /// offer. With one that has time left, the all-in banner is set up and moved last among the
    /// banners, and a promotion flagged isNew opens the all-in purchase flow at once. A leftSeconds
    /// of 0 or less changes nothing.
    /// </summary>
    void XXP_CASINO_GetPromotion_L2C_2(IMessage message)
    {
        if (GlobalData.HideVersion)
            return;

        DebugLog.Print("XXP_CASINO_GetPromotion_L2C_2");

        XXP_CASINO_GetPromotion_L2C_2 msg = (XXP_CASINO_GetPromotion_L2C_2)message;
        XXP_CASINO_Promotion_Info_1 info = msg.promotionList.Find(p => p.type.Equals(2));

        if (info == null)
        {
            SetCoinShopBtn(_promotionBanner[(int)PromotionBannerType.SpecialOffer]);
            return;
        }

        PromotionBannerType bannerType = PromotionBannerType.AllIn;
        _promotionBannerList[(int)bannerType].SetAsLastSibling();

        if (info.leftSeconds > 0)
        {
            var bannerObj = _promotionBannerList[(int)bannerType].GetComponent<TimePromotionBanner>();
            bannerObj.notStopTimerOnDisable = true;
            bannerObj.Set(true, info.leftSeconds);
            bannerObj.callbackClickBanner = delegate (long leftSeconds) {
                SendMessage("OnClickAllinBanner", leftSeconds);
            };
            // On time-out the buy button returns to the plain state only if no special offer is
            // showing; the all-in flag itself is left as it was.
            bannerObj.callbackTimeOver = delegate () {
                if (!_promotionBanner[(int)PromotionBannerType.SpecialOffer])
                    SetCoinShopBtn(false);
            };

            if (info.isNew)
                SendMessage("OnClickAllinBanner", info.leftSeconds);

            _promotionBanner[(int)bannerType] = true;
            SetCoinShopBtn(_promotionBanner[(int)bannerType]);
        }
    }

    /// <summary>
    /// Badge rule: 0 hides it, 1 to 99 shows the count, 100 or more shows 99+.
    /// </summary>
    void XXP_CASINO_GetNewMailCount_L2C_1(IMessage message)
    {
        XXP_CASINO_GetNewMailCount_L2C_1 msg = (XXP_CASINO_GetNewMailCount_L2C_1)message;
        DebugLog.Print("XXP_CASINO_GetNewMailCount_L2C_1, msg.newMailCount = " + msg.newMailCount);
        if (msg.newMailCount == 0)
        {
            newMessagesBG.SetActive(false);
        }
        else
        {
            newMessagesBG.SetActive(true);

            if (msg.newMailCount < 100)
            {
                newMessages.text = msg.newMailCount.ToString();
            }
            else
            {
                newMessages.text = "99+";
            }
        }
    }

    /// <summary>
    /// Same badge rule as mail: 0 hides it and counts above 99 show 99+.
    /// </summary>
    void XXP_CASINO_GetFriendProposedFromCount_L2C_1(IMessage message)
    {
        XXP_CASINO_GetFriendProposedFromCount_L2C_1 msg = (XXP_CASINO_GetFriendProposedFromCount_L2C_1)message;
        if (msg.count == 0)
        {
            newFriendRequestsBG.SetActive(false);
        }
        else
        {
            newFriendRequestsBG.SetActive(true);

            if (msg.count > 99)
            {
                newFriendRequests.text = "99+";
            }
            else
            {
                newFriendRequests.text = msg.count.ToString();
            }
        }
    }

    /// <summary>
    /// Notices are dropped while the broadcast bar is inactive in the hierarchy.
    /// </summary>
    void XXP_CASINO_Notice_L2C_1(IMessage message)
    {
        if (mainBroadCasting.gameObject.activeInHierarchy)
        {
            mainBroadCasting.OnNoticeMessage(message);
        }
    }

    /// <summary>
    /// Result 1 completes the switch and, when switchResult is present, refreshes mail, friend,
    /// post and promotion data and shows the first-login popup with the gift chips and carats.
    /// Result 2 completes the switch with neither; other results do nothing.
    /// </summary>
    void XXP_CASINO_SwitchAuthentication_L2C_2(IMessage message)
    {
        XXP_CASINO_SwitchAuthentication_L2C_2 msg = (XXP_CASINO_SwitchAuthentication_L2C_2)message;
        DebugLog.Print("[MCasino] XXP_CASINO_SwitchAuthentication_L2C_2 : result " + msg.result);
        if (msg.result == 1)
        {
            PopupManager.instance.SetSwitchAccount();
            if (msg.switchResult != null)
            {
                XXP_CASINO_GetNewMailCount_C2L_1 newMailMsg = new XXP_CASINO_GetNewMailCount_C2L_1();
                XXP_CASINO_GetFriendProposedFromCount_C2L_1 getRequestCntMsg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
                XXP_CASINO_GetFBPost_C2L_1 getFBPost = new XXP_CASINO_GetFBPost_C2L_1();
                XXP_CASINO_GetPromotion_C2L_2 gePromotion = new XXP_CASINO_GetPromotion_C2L_2();
                NetController.Instance.Send(newMailMsg, getRequestCntMsg, getFBPost, gePromotion);

                GlobalData.ConnectBonusChip = msg.switchResult.giftChip;
                GlobalData.ConnectBonusCarat = msg.switchResult.giftCarat;
                PopupManager.instance.OpenPopup(PopupType.FirstLoginPopup);
            }
        }
        else if (msg.result == 2)
        {
            PopupManager.instance.SetSwitchAccount();
        }
    }

    /// <summary>
    /// Result 1 shows the first-login gift popup; the lobby data refresh below is sent for every
    /// result.
    /// </summary>
    void XXP_CASINO_ConfirmAuthentication_L2C_1(IMessage message)
    {
        XXP_CASINO_ConfirmAuthentication_L2C_1 msg = (XXP_CASINO_ConfirmAuthentication_L2C_1)message;
        DebugLog.Print("[MCasino] XXP_CASINO_ConfirmAuthentication_L2C_1 : result " + msg.result);

        if(msg.result == 1)
        {
            GlobalData.ConnectBonusChip = msg.switchResult.giftChip;
            GlobalData.ConnectBonusCarat = msg.switchResult.giftCarat;
            PopupManager.instance.OpenPopup(PopupType.FirstLoginPopup);
        }

        XXP_CASINO_GetNewMailCount_C2L_1 newMailMsg = new XXP_CASINO_GetNewMailCount_C2L_1();
        XXP_CASINO_GetFriendProposedFromCount_C2L_1 getRequestCntMsg = new XXP_CASINO_GetFriendProposedFromCount_C2L_1();
        XXP_CASINO_GetFBPost_C2L_1 getFBPost = new XXP_CASINO_GetFBPost_C2L_1();
        XXP_CASINO_GetPromotion_C2L_2 gePromotion = new XXP_CASINO_GetPromotion_C2L_2();
        NetController.Instance.Send(newMailMsg, getRequestCntMsg, getFBPost, gePromotion);
    }

    void XXP_CASINO_ReviewReward_L2C_1(IMessage message)
    {
        XXP_CASINO_ReviewReward_L2C_1 msg = (XXP_CASINO_ReviewReward_L2C_1)message;
        // A true result confirms the survey reward with a popup; any result is logged.
        if (msg.result == true)
        {
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty,
                LanguagePack.GetMultiLingualText("POP_SURVEY_TEXT"),
                LanguagePack.GetMultiLingualText("POP_EDIT_OK"), null);
        }

        DebugLog.Print("XXP_CASINO_ReviewReward_L2C_1 : " + msg.result);
    }

    /// <summary>
    /// Result 0 means the share reward was granted: it marks the first best-hand share, hides the
    /// share effect on a RecordHoldem in the scene, shows the reward amount and reports chips
    /// divided by 100 to analytics. Other results only trace the event.
    /// </summary>
    void XXP_CASINO_FBPost_L2C_1(IMessage message)
    {
        XXP_CASINO_FBPost_L2C_1 msg = (XXP_CASINO_FBPost_L2C_1)message;

        DebugLog.Print("XXP_CASINO_FBPost_L2C_1 result : " + msg.result + ", chip : " + msg.chip);

        if(msg.result == 0)
        {
            GlobalData.FirstBestHandShare = 1;
            RecordHoldem holdem = FindObjectOfType<RecordHoldem>();
            if (holdem)
                holdem.fbShareEffect.SetActive(false);

            ShareRewardPopup popup = (ShareRewardPopup)PopupManager.instance.OpenPopup(PopupType.ShareRewardPopup);
            if(popup != null)
                popup.SetRewardMoney(msg.chip);

            ToastAnalyticsController.TraceEvent("EVENT", "TIMELINE_SHARE", "BESTHAND", "REWARDED", 0);
            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_COLLECT_SHARE", ToastAnalyticsController.MoneyType.CHIP, msg.chip / 100);
        }
        else
        {
            ToastAnalyticsController.TraceEvent("EVENT", "TIMELINE_SHARE", "BESTHAND", string.Empty, 0);
        }
    }

    void XXP_CASINO_GetTimePromotion_L2C_1(IMessage message)
    {
        CheckTimePromotion();
    }

    /// <summary>
    /// Acts only when OnBestHandFBShare() sent the request; the flag is cleared after one share so
    /// other stat replies are ignored.
    /// </summary>
    void XXP_CASINO_GetGameStat_L2C_1(IMessage message)
    {
        if(_sentGameStatForFBShare)
        {
            OnBestHandFBShare((XXP_CASINO_GetGameStat_L2C_1)message);
            _sentGameStatForFBShare = false;
        }
    }

    /// <summary>
    /// Adds the delivery to the displayed values only while the join queue holds messages, e.g.
    /// 5,000 shown chips plus 1,000 delivered shows 6,000; otherwise nothing is drawn here.
    /// </summary>
    public void XXP_CASINO_RequestItemDelivery_L2C_3(IMessage message)
    {
        XXP_CASINO_RequestItemDelivery_L2C_3 msg = (XXP_CASINO_RequestItemDelivery_L2C_3)message;
        if (GlobalData.JoinLobbyInfo.Count > 0)
        {
            UpdateAccount(GlobalData.UIChips + msg.chip, GlobalData.UICarats + msg.carat);
        }
    }

    /// <summary>
    /// Acts only on the type value that OnClickAllinBanner sends, opening the all-in popup for the
    /// returned product id; the loading overlay is hidden for any type.
    /// </summary>
    public void XXP_CASINO_GetPurchaseProductID_L2C_1(IMessage msg)
    {
        XXP_CASINO_GetPurchaseProductID_L2C_1 res = (XXP_CASINO_GetPurchaseProductID_L2C_1)msg;

        if (res.type == 61457)
        {
            DebugLog.Print("[Lobby] Allinpopup ProductID : " + res.productid);
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.AllinPopup;

            AllinPopup popup = (AllinPopup)PopupManager.instance.OpenPopup(PopupType.AllinPopup);
            if (popup != null)
                popup.SetCashItem(res.productid, false);
        }

        PopupManager.instance.ShowLoading(false);
    }
#endregion

    public void OnClickMyProfile()
    {
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, GlobalData.UserNo);
    }

    public void OnClickBaccaratLeague()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        SystemScript.LoadLevel(SceneType.BaccaratLeague);
    }

    public void OnClickShop()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        ToastAnalyticsController.TraceEvent("ENTER_POP", "ENTER_SHOP", "LOBBY_SHOP", string.Empty, 0);
        PopupManager.instance.OpenPopup(PopupType.ShopPopup);
    }

    public void OnClickSpecialOffer(SpecialOfferItem specialOffer)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.SpecialOfferPopup);
    }

    /// <summary>
    /// Requests the all-in product id; XXP_CASINO_GetPurchaseProductID_L2C_1 opens the popup when
    /// it answers.
    /// </summary>
    public void OnClickAllinBanner(long leftSeconds)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        XXP_CASINO_GetPurchaseProductID_C2L_1 msg = new XXP_CASINO_GetPurchaseProductID_C2L_1();
        msg.type = 61457;
        msg.os = 12;
        NetController.Instance.Send(msg);
    }

    public void OnClickMessageBox()
    {
        PopupManager.instance.OpenPopup(PopupType.MessageBoxPopup);
    }

    public void OnClickFriendsList()
    {
        PopupManager.instance.OpenPopup(PopupType.FriendsListPopup);
    }

    public void OnClickRanking()
    {
        ToastAnalyticsController.TraceEvent("LEADERBOARD", "SEEN", string.Empty, string.Empty, 0);
        PopupManager.instance.OpenPopup(PopupType.RankingPopup);
    }

    public void OnClickSetting()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.SettingPopup);
    }

    public void OnClickBaccaratTableList(bool bVIPRoom)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.ShowLoading(true);
        // VIP mode is chosen from chips alone: on when chips are at least three times the VIP
        // minimum, so a minimum of 10,000 needs 30,000 chips.
        GlobalData.IsBaccaratOnVIPRoom = GlobalData.Chips < GlobalData.BaccaratVIPStakeInfo.minChip * 3 ? false : true;
        GlobalData.IsPlayedBaccarat = true;
        SystemScript.LoadLevel(SceneType.BaccaratLobby);
    }

    /// <summary>
    /// Differs from OnClickHoldemTableOption only in setting QuickStartFromCasinoLobby to true.
    /// </summary>
    public void OnClickHoldemQuickStart()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        GlobalData.CurrentGameType = GAME_TYPE.HOLDEM;
        GlobalData.QuickStartFromCasinoLobby = true;
        PopupManager.instance.ShowLoading(true);
        SystemScript.LoadLevel(SceneType.PokerLobby);
    }

    public void OnClickHoldemTableOption()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        GlobalData.CurrentGameType = GAME_TYPE.HOLDEM;
        GlobalData.QuickStartFromCasinoLobby = false;
        PopupManager.instance.ShowLoading(true);
        SystemScript.LoadLevel(SceneType.PokerLobby);
    }

    /// <summary>
    /// Country codes containing KR, CN or JP get the slot popup; any other code opens
    /// URL_HAMGAME_SLOTS outside the app.
    /// </summary>
    public void OnClickHangameSlots()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        if(GlobalData.CountryCode.Contains("KR") || 
            GlobalData.CountryCode.Contains("CN") || 
            GlobalData.CountryCode.Contains("JP"))
        {
            PopupManager.instance.OpenPopup(PopupType.SlotPlayPopup);
        }
        else
        {
            Application.OpenURL(GlobalData.URL_HAMGAME_SLOTS);
        }
    }

    public void OnClickCaratGame()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.CaratGamePopup);
    }

    public void OnClickFreeChips()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.FreeVideoPopup);
    }

    public void OnClickCoinBank()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.CoinBankPopup);
    }

    
    /// <summary>
    /// Both fields are used only by SetIOSReviewUI when HideVersion is set.
    /// </summary>
    [SerializeField]
    private GameObject btnGameOfFortune;
    [SerializeField]
    private Text iOSBaccaratVipChip;

    public void OnClickFortuneGame()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        SystemScript.LoadLevel(SceneType.FortuneGameLobby);
    }

    public void OnClickFriendProfile(long userNo)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.ProfilePopup, PopupManager.OpenMode.Overlay, userNo);
    }

    /// <summary>
    /// Set when a stat request is sent for sharing and consumed by XXP_CASINO_GetGameStat_L2C_1.
    /// </summary>
    bool _sentGameStatForFBShare = false;
    /// <summary>
    /// First half of the best-hand share: it checks platform and login, then requests game stats,
    /// and the reply calls OnBestHandFBShare(msg). With CountryIndex 1, Android returns silently
    /// and other platforms need QQ.IsInstall, else an error popup; guests get an error popup.
    /// </summary>
    public void OnBestHandFBShare()
    {
        if (GlobalData.CountryIndex == 1)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return;
            }
            else
            {
                if (!QQ.IsInstall)
                {
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"), 0);
                    return;
                }
            }
        }
        if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST)
        {
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE3"), 0);
            return;
        }

        XXP_CASINO_GetGameStat_C2L_1 msg = new XXP_CASINO_GetGameStat_C2L_1();
        msg.userNo = GlobalData.UserNo;
        msg.type = 1;
        msg.subType = 1;
        NetController.Instance.Send(msg);
        _sentGameStatForFBShare = true;
    }

    /// <summary>
    /// Builds the share title from the best-hand stats and posts it. Guests outside CountryIndex 1
    /// are sent to the change-account popup instead, and CountryIndex 1 still needs QQ.IsInstall.
    /// </summary>
    public void OnBestHandFBShare(XXP_CASINO_GetGameStat_L2C_1 msg)
    {
        if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST && GlobalData.CountryIndex != 1)
        {//GUEST
            PopupManager.instance.OpenPopup(PopupType.ChangeAccountPopup);
            return;
        }
        if (GlobalData.CountryIndex == 1 && !QQ.IsInstall)
        {
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"), 0);
            return;
        }

        string cards = string.Empty;
        string handType = string.Empty;

        long score = 0;
        if(msg.strStats != null && msg.strStats.Count > 0 &&
            msg.strStats.ContainsKey("BEST_HAND"))
        {
            cards = msg.strStats["BEST_HAND"];
            if(!string.IsNullOrEmpty(cards))
            {
                DebugLog.Print("BestHandCards Before : " + cards);
                // Suit markers with their trailing space become commas, T becomes 10 and the last
                // character is dropped: an input such as "A(S) T(H) " becomes "A,10," and then
                // "A,10".
                cards = cards.Replace("(S) ", ",");
                cards = cards.Replace("(D) ", ",");
                cards = cards.Replace("(H) ", ",");
                cards = cards.Replace("(C) ", ",");
                cards = cards.Replace("T", "10");
                cards = cards.Remove(cards.Length - 1);
                DebugLog.Print("BestHandCards After : " + cards);
            }
        }
        
        if(msg.intStats != null && msg.intStats.Count > 0 &&
            msg.intStats.ContainsKey("SCORE"))
        {
            // The hand rank sits in the top byte of SCORE. Ranks 7 to 10 map to full house, four
            // of a kind, straight flush and royal flush; e.g. a top byte of 9 gives 9 - 7 = 2,
            // straight flush. Any other rank gets the generic best-hand label and score 0, and
            // score also stays 0 when SCORE is missing, so the image name suffix is only ever 0 or
            // 7 to 10.
            score = msg.intStats["SCORE"];
            score >>= 56;
            if(score >= 7 && score <= 10)
            {
                switch(score - 7)
                {
                    case 0: handType = "[" + LanguagePack.GetMultiLingualText("POKER_HANDRANKING_FULLHOUSE") + "]"; break;
                    case 1: handType = "[" + LanguagePack.GetMultiLingualText("POKER_HANDRANKING_4OFAKIND") + "]"; break;
                    case 2: handType = "[" + LanguagePack.GetMultiLingualText("POKER_HANDRANKING_STRAIGHTFLUSH") + "]"; break;
                    case 3: handType = "[" + LanguagePack.GetMultiLingualText("POKER_HANDRANKING_ROYALFLUSH") + "]"; break;
                }
            }
            else
            {
                handType = "[" + LanguagePack.GetMultiLingualText("POP_PROFILE_BEST") + "]";
                score = 0;
            }
        }

        string linkName = handType + " " + cards;
        string linkDescription = string.Format(LanguagePack.GetMultiLingualText("FBPOST_POSTING_01"), "100,000");
        string picURL = string.Empty;

        // CountryIndex 1 passes the text to QQ.Send with a QQ thumbnail; others use the Facebook
        // feed share with a Facebook thumbnail, and BestHandShareCallBack reports the result.
        if (GlobalData.CountryIndex == 1)
        {
            picURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_qqshare/qq_besthand" + score + ".png";
            QQ.Send(linkName, linkDescription, GlobalData.QQiOSShareURL, picURL);
            DebugLog.Print("[OnBestHandFBShare] Share QQ");
        }
        else
        {
            picURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_fbshare/fb_besthand" + score + ".png";
            Uri contentURL = new Uri(GlobalData.URL_CANVAS_APP);
            Facebook.Unity.FB.FeedShare(
                string.Empty, /*toID*/
                contentURL, 
                linkName, 
                LanguagePack.GetMultiLingualText("FBPOST_BRANDNAME"), 
                linkDescription, 
                new Uri(picURL), 
                string.Empty,
                BestHandShareCallBack);
        }
        
        DebugLog.Print("OnBestHandFBShare LinkName : " + linkName + ", LinkDescription : " +
            linkDescription + ", pictureURL : " + picURL);
    }

    /// <summary>
    /// Only a post that isn't cancelled, has no error and has a PostId counts as shared; the FBPost
    /// request is then sent, or kept in ReservePackets while disconnected and sent by Ans_JoinLobby
    /// after the next successful join.
    /// </summary>
    public void BestHandShareCallBack(Facebook.Unity.IShareResult result)
    {
        DebugLog.Print("BestHandShareCallBack Cancelled : " + result.Cancelled + ", CallBack : " + result.RawResult + ", Error : " + result.Error);

        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            DebugLog.Print("BestHandShareCallBack ShareLink Error: " + result.Error);
        }
        else if (string.IsNullOrEmpty(result.PostId))
        {
            DebugLog.Print("BestHandShareCallBack PostId is empty");
        }
        else
        {
            DebugLog.Print("BestHandShareCallBack result.PostId: " + result.PostId);
            DebugLog.Print("ShareLink success!");

            XXP_CASINO_FBPost_C2L_1 msg = new XXP_CASINO_FBPost_C2L_1();

            if (NetController.IsConnected)
                NetController.Instance.Send(msg);
            else
                GlobalData.ReservePackets.Add(msg);
        }
    }
    /// <summary>
    /// Shares a carat-game big win, with type choosing the thumbnail file name. With CountryIndex 1
    /// it needs QQ.IsInstall; elsewhere guests get an error popup. Success sends nothing to the
    /// server and only traces an analytics event.
    /// </summary>
    public void OnCaratGameBigWinFBShare(long chip, int type)
    {
        string linkName = string.Format(LanguagePack.GetMultiLingualText("FBPOST_POSTING_02"), chip.MoneyToString());
        string linkDescription = string.Format(LanguagePack.GetMultiLingualText("FBPOST_POSTING_01"), "100,000");
        string picURL = string.Empty;

        if(GlobalData.CountryIndex == 1)
        {
            if (QQ.IsInstall)
            {
                DebugLog.Print("OnCaratGameBigWinFBShare : QQ");
                picURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_qqshare/qq_caratgame" + type + ".png";
                QQ.Send(linkName, linkDescription, GlobalData.QQiOSShareURL, picURL);
            }
            else
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"), 0);
                return;
            }
        }
        else
        {
            if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST)
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE3"), 0);
                return;
            }
            picURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_fbshare/fb_caratgame" + type + ".png";
            Uri contentURL = new Uri(GlobalData.URL_CANVAS_APP);
            Facebook.Unity.FB.FeedShare(
                string.Empty, /*toID*/
                contentURL, 
                linkName, 
                Configuration.PRODUCT_NAME, 
                linkDescription, 
                new Uri(picURL), 
                string.Empty,
                CaratGameShareCallBack);
        }

        DebugLog.Print("OnCaratGameBigWinFBShare LinkName : " + linkName + ", LinkDescription : " +
            linkDescription + ", picture URL : " + picURL);
    }

    public void CaratGameShareCallBack(Facebook.Unity.IShareResult result)
    {
        DebugLog.Print("CaratGameShareCallBack CallBack : " + result.RawResult + ", Error : " + result.Error);

        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            DebugLog.Print("CaratGameShareCallBack ShareLink Error: " + result.Error);
        }
        else if (string.IsNullOrEmpty(result.PostId))
        {
            DebugLog.Print("BestHandShareCallBack PostId is empty");
        }
        else
        {
            DebugLog.Print("CaratGameShareCallBack result.PostId: " + result.PostId);
            DebugLog.Print("ShareLink success!");

            ToastAnalyticsController.TraceEvent("EVENT", "TIMELINE_SHARE", "CARATGAME", string.Empty, 0);
        }
    }

    public void OnClickSlot()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        SystemScript.LoadLevel(SceneType.FortuneGameLobby);
    }

    public void OnClickCaratExchangeBanner()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        PopupManager.instance.OpenPopup(PopupType.CaratGamePopup);
    }

    public void OnClickShareBanner()
    {
        DebugLog.Print("OnClickShareBanner");
        OnBestHandFBShare();
    }

    /// <summary>
    /// Sends the review-reward request before opening the survey page; the reply is handled by
    /// XXP_CASINO_ReviewReward_L2C_1.
    /// </summary>
    void OnClickSurveyBanner()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        XXP_CASINO_ReviewReward_C2L_1 msg = new XXP_CASINO_ReviewReward_C2L_1();
        NetController.Instance.Send(msg);

        DebugLog.Print("OnClickSurveyBanner");
        Application.OpenURL("https://survey.example/forms/viewform?usp=send_form");
    }

    #region For FB Canvas
    /// <summary>
    /// Tweens GameContents to fbcanvasScrollBegin on x over 0.5 seconds with DOTween, keeping its y
    /// and z.
    /// </summary>
    public void OnClickFBCanvasScrollLeft()
    {
        Vector3 temp = GameContents.GetComponent<RectTransform>().localPosition;
        temp.x = fbcanvasScrollBegin;

        GameContents.GetComponent<RectTransform>().DOLocalMove(temp, 0.5f, false);
    }

    /// <summary>
    /// Mirror of the left scroll, tweening x to fbcanvasScrollEnd over the same 0.5 seconds.
    /// </summary>
    public void OnClickFBCanvasScrollRight()
    {
        Vector3 temp = GameContents.GetComponent<RectTransform>().localPosition;
        temp.x = fbcanvasScrollEnd;

        GameContents.GetComponent<RectTransform>().DOLocalMove(temp, 0.5f, false);
    }

    #endregion
}
