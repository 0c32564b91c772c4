/*
 * Runs the lobby network session and copies lobby replies into GlobalData and other static holders
 * that the rest of the client reads. ConnectLobby builds a profile request, plus a deeplink reward
 * request when a coupon code is pending, and hands both to NetController. The handlers named after
 * message types then fill the shared state. The retry methods set _retrying, and OnLeaveLobby
 * reconnects only while it is set. Item delivery completes pending purchase and promotion handling
 * and adds gacha coins, and the product list is sent to the Google store query, which retries
 * every 60 seconds while the answer is null.
 */
using UnityEngine;
using XDR;

using System;
using System.Collections.Generic;
using System.Linq;
using Chat;


public partial class LobbyNetworkController : MonoBehaviour, HSPPayment.HSPGoogleProductInfoCB {

    //identifing current state
    //start connect -> onPause -> onLogin -> joinLobby -> receive profile -> login Completed!
    protected bool _retrying = false;
    public static int _retryDeliverCnt = 0;
    protected int _retryCount = 0;//상위의 retry 호출마다 증가. 잦은 retry를 방지하기 위해서

    public CheckFallBackFont checkFallbackFont;

    /// <summary>
    /// Passed as the retry callback of the error popup in OnXLOError and called by RetryDeliver
    /// when disconnected. It counts the attempt and sets _retrying before reconnecting, so a later
    /// OnLeaveLobby also reconnects.
    /// </summary>
    void RetryJoinLobby()
    {
        DebugLog.Print("[LobbyNC] RetryJoinLobby");

        _retryCount++;
        _retrying = true;
        DebugLog.Print("LobbyErrorhandler RetryJoinLobby()");
        ConnectLobby();
    }

    /// <summary>
    /// Same as RetryJoinLobby but shows the loading indicator first. Ans_JoinLobby hides the
    /// indicator again unless a photo upload is running.
    /// </summary>
    void RetryJoinLobbyWithoutLeave()
    {
        DebugLog.Print("[LobbyNC] RetryJoinLobbyWithoutLeave");

        PopupManager.instance.ShowLoading(true);

        _retryCount++;
        _retrying = true;
        ConnectLobby();
    }

    public void BackToIntro()
    {
        SystemScript.LoadLevel(SceneType.Intro);
    }

    /// <summary>
    /// An ordinary leave does not reconnect; only a leave that happens while a retry is in progress
    /// does.
    /// </summary>
    void OnLeaveLobby(IMessage[] messages)
    {
        DebugLog.Print("[LobbyNC]OnLeaveLobby");

        if (_retrying)
        {
            ConnectLobby();
        }
    }

    void OnPause()
    {
        DebugLog.Print("[LobbyNC]OnPause");
    }

    void OnError()
    {

    }


    /// <summary>
    /// The retry button is offered only when no lobby is current; while connected, the popup only
    /// reports the result code.
    /// </summary>
    void OnXLOError(int result)
    {
        if (IsConnected())
            PopupManager.instance.OpenErrorPopup("XLOError", result);
        else
            PopupManager.instance.OpenErrorPopup("XLOError", result, RetryJoinLobby);
    }

    void OnServerError(IMessage message)
    {
        XXP_COMM_FailToC packet = (XXP_COMM_FailToC)message;
        DebugLog.Print("[LobbyNetworkHandler OnServerError] " + packet.strMessage + ", Code : 0x" + packet.nFailCode.ToString("X") + ", Msg : " + packet.nFailedMsgID);

        // Fail codes other than this one are only logged.
        if (packet.nFailCode == 0x1000000E) //under maintenance
        {
            //pokerspawner notify

            GameObject lobbyObject = GameObject.FindGameObjectWithTag("SceneRoot");
            // Maintenance goes to whichever component sits on the SceneRoot object. A poker lobby
            // notifies through PokerSpawner, and a baccarat table notifies itself. Any other
            // scene, or a missing SceneRoot, falls back to this class's own NotifyMaintenance.
            if (lobbyObject != null)
            {
                MPokerLobby pokerLobby = lobbyObject.GetComponent<MPokerLobby>();
                BaccaratTable baccaratLobby = lobbyObject.GetComponent<BaccaratTable>();
                if (pokerLobby != null)
                {
                    PokerSpawner.instance.NotifyMaintenance();
                }
                else if (baccaratLobby != null)
                {
                    baccaratLobby.NotifyMaintenance();
                }
                else
                {
                    NotifyMaintenance();
                }
            }
            else
            {
                NotifyMaintenance();
            }
        }
    }

    /// <summary>
    /// Sets the maintenance flag and releases the network. It then clears the loading indicator and
    /// every popup, so the maintenance error is the only popup left, and passes Application.Quit as
    /// that popup's callback.
    /// </summary>
    public void NotifyMaintenance()
    {
        GlobalData.bMaintenance = true;

        NetController.Instance.ReleaseNetwork();
        PopupManager.instance.ShowLoading(false);
        PopupManager.instance.HideAllStaticPopups();
        PopupManager.instance.CloseAllPopups();
        PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_MAINTENANCE"), 0x0, Application.Quit);
    }


    void ShowMaintenancePage()
    {
    }

    /// <summary>
    /// While connected this only logs; it rejoins only after the lobby is gone.
    /// </summary>
    void RetryDeliver()
    {
        DebugLog.Print("Retry Deliver");
        if (!IsConnected())
            RetryJoinLobby();
    }

    /// <summary>
    /// Does nothing when no lobby is current.
    /// </summary>
    public void LeaveLobby()
    {
        if (IsConnected())
        {
            DebugLog.Print("[LNC]LeaveLobby");
            NetController.Instance.LeaveLobby();
        }
    }

    public static long GetMemberNo()
    {
        return HSPCore.GetInstance().GetMemberNo();
    }

    public static string GetTicket()
    {
        return HSPCore.GetInstance().GetTicket();
    }

    void Awake()
    {
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// On success it stores the fallback-font check result in LanguagePack.fallback; a failed login
    /// is ignored here.
    /// </summary>
    void OnLogin(HSPResult result)
    {
        if (result.IsSuccess())
		{
            DebugLog.Print("[LobbyNC] OnLogin : " + result.IsSuccess());

            LanguagePack.fallback = checkFallbackFont.CheckString();
		}
    }

    // SystemScript.cs > LoadLevel(); 성능 개선 작업 시 부작용 발생
    // #2717 [캐치캐럿][2.9.20] 프로필 설정 시 강제 종료
    void OnLogout(HSPResult result)
    {
        // Resetting UserNo to 0 makes the next profile reply count as a first login.
        // XXP_CASINO_GetProfile_L2C_2 then sets the analytics login and connects chat again.
        DebugLog.Print("[LobbyNC] OnLogout: " + result.ToString());
        GlobalData.UserNo = 0;
        GlobalData.Chips = 0;
        GlobalData.Carats = 0;
        GlobalData.BetPoint = 0;
        GlobalData.PhotoURL = string.Empty;
    }

    /// <summary>
    /// Static, so it can be called without an instance. Both the request's userNo and the connect
    /// arguments come from HSPCore's member number and ticket.
    /// </summary>
    public static void ConnectLobby()
    {
        XXP_CASINO_GetProfile_C2L_2 msg = new XXP_CASINO_GetProfile_C2L_2();
        msg.userNo = GetMemberNo();
        DebugLog.Warning("HSP MemberNo : " + HSPCore.GetInstance().GetMemberNo() + ", msg.userNo : " + msg.userNo + ", LoginType : " + Enum.GetName(typeof(HSPCore.HSPOAuthProviderType), GlobalData.LoginType));

        // A pending coupon code is sent with the profile request and then cleared, so the reward
        // is requested on this one connect only. With an empty code, only the profile request goes
        // out.
        if (GlobalData.deeplinkCouponCode.CompareTo(string.Empty) == 0)
        {
            NetController.Instance.ConnectLobbySafe(GetMemberNo(), GetTicket(), msg);
        }
        else
        {
            XXP_CASINO_GetFBDeeplinkRward_C2L_1 fbDeeplink = new XXP_CASINO_GetFBDeeplinkRward_C2L_1();
            fbDeeplink.code = GlobalData.deeplinkCouponCode;
            NetController.Instance.ConnectLobbySafe(GetMemberNo(), GetTicket(), msg, fbDeeplink);
            GlobalData.deeplinkCouponCode = string.Empty;
        }
    }
    
    void NotReachable()
    {
        PopupManager.instance.OpenErrorPopup("No Internet Connection", 0x0, Application.Quit);
    }

    /// <summary>
    /// Uses NetController.RestoreLobby instead of a full connect. Ans_RestoreLobby hides the
    /// loading indicator whatever the error code.
    /// </summary>
    public static void RestoreLobby()
    {

        XXP_CASINO_GetProfile_C2L_2 msg = new XXP_CASINO_GetProfile_C2L_2();
        msg.userNo = HSPCore.GetInstance().GetMemberNo();
        NetController.Instance.RestoreLobby(msg);
    }

    /// <summary>
    /// After a successful join with no purchase result pending, it asks ShopControl to request item
    /// delivery. The loading indicator is hidden for any error code unless a photo upload is
    /// running.
    /// </summary>
    void Ans_JoinLobby(int errorCode)
    {
        if (errorCode == 0)
        {
            DebugLog.Print("[LobbyNC] Ans_JoinLobby - Time : " + Time.time + ", UTC Time : " + DateTime.UtcNow);
            SystemScript.instance.LNCTimeLog("OnJoinLobby");

            if (GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.None)
            {
                ShopControl.RequestItemDelivery();
            }
        }
        if(GlobalData.UploadingPhoto == false)
            PopupManager.instance.ShowLoading(false);
    }

    public void XXP_CASINO_RequestItemDelivery_L2C_3(IMessage message)
    {
        // Each delivery answer first sends a carat exchange request for the member.
        XXP_CASINO_GetCaratExchange_C2L_1 msg = new XXP_CASINO_GetCaratExchange_C2L_1();
        msg.userNo = GetMemberNo();
        NetController.Instance.Send(msg);

        // #462 수정 - ToastPresenter, PurchaseHistoryPopup 드리빗 성공 알림 처리방식 변경
        if(ShopControl.OnItemDelivery != null)
        {
            // The callback runs once and is cleared, so a later delivery does not notify a
            // listener that has already been told.
            ShopControl.OnItemDelivery(message);
            ShopControl.OnItemDelivery = null;
        }


        // -1 means no special offer is pending; any other id is completed as a successful
        // purchase.
        if (SpecialOfferProc.offeredID != -1)
            SpecialOfferProc.SuccessPurchase();

        // Promotion handling runs only when a purchase result is pending and the purchase type is
        // at or below Wallet_AllinSpecial (the all-in purchases) in enum order. Reordering
        // PurchaseTypeCode changes which purchases close the promotion.
        if (GlobalData.PurchaseResult != GlobalData.PurchaseResultCode.None && GlobalData.PurchaseType <= GlobalData.PurchaseTypeCode.Wallet_AllinSpecial)
        {
            // Any result other than Failed counts as success. The pending result returns to None,
            // a close-promotion request with type 2 is sent, and the focused poker table's wallet
            // is shown again when a PokerSpawner exists.
            if (GlobalData.PurchaseResult != GlobalData.PurchaseResultCode.Failed)//if success deliver
            {
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.None;
                XXP_CASINO_ClosePromotion_C2L_2 closeMsg = new XXP_CASINO_ClosePromotion_C2L_2();
                closeMsg.type = 2;
                NetController.Instance.Send(closeMsg);

				if (PokerSpawner.instance != null)
				{
					PokerSpawner.instance.focusedTable.wallet.Show(PokerSpawner.instance.focusedTable, false);
				}
            }
            else if (GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.Failed)//if failed deliver
            {
                // On failure the result stays Failed and the all-in popup is enabled again.
                GlobalData.AllinPopupEnable = true;
            }
        }

        XXP_CASINO_RequestItemDelivery_L2C_3 receiveMessage = (XXP_CASINO_RequestItemDelivery_L2C_3)message;
        // Entries with count 0 are skipped. Counts are added, not assigned: type 1 goes to the
        // slot total, type 2 to the wheel and type 3 to the scratch, and any other type is
        // ignored. For example, a type 1 entry of 5 on a FortuneSlotCoin of 10 gives 15.
        foreach (XXP_CASINO_GachaCoinInfo_1 p in receiveMessage.gachaCoins)
        {
            if (p.count == 0)
            {
                continue;
            }

            int coinType = p.coinType;
            switch (coinType)
            {
                case 1:
                    GlobalData.FortuneSlotCoin += (int)p.count;
                    break;
                case 2:
                    GlobalData.FortuneWheelCoin += (int)p.count;
                    break;
                case 3:
                    GlobalData.FortuneScratchCoin += (int)p.count;
                    break;
            }

        }

        PopupManager.instance.ShowLoading(false);
    }

    void Ans_RestoreLobby(int errorCode)
    {
        if (errorCode == 0)
        {
            DebugLog.Print("[LobbyNC] Ans_RestoreLobby - Time : " + Time.time + ", UTC Time : " + DateTime.UtcNow);
        }

        PopupManager.instance.ShowLoading(false);
    }

    void OnRelayLobby(IMessage[] messages)
    {
        LobbyPacketHandler.OnRelayLobby(messages);
    }

    public bool IsConnected()
    {
        // Connected means NetController holds a current lobby; retries, leaves and the retry
        // button in OnXLOError all depend on this.
        return NetController.currentLobby != null ? true : false;
    }

    /// <summary>
    /// Clears the loading indicator and all popups like NotifyMaintenance, but leaves the network
    /// and maintenance flag alone. It shows the dual-access error with the kick reason and passes
    /// Application.Quit as the callback.
    /// </summary>
    void OnKicked(int reason)
    {
        DebugLog.Print("OnKicked");
        PopupManager.instance.ShowLoading(false);
        PopupManager.instance.HideAllStaticPopups();
        PopupManager.instance.CloseAllPopups();
        PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_DUAL_ACCESS_LOBBY"), reason, Application.Quit);
    }

    /// <summary>
    /// Server-side limits and prefixes are copied into GlobalData field for field, with no checks.
    /// </summary>
    void XXP_CASINO_GetParameters_L2C_1(IMessage message)
    {

        XXP_CASINO_GetParameters_L2C_1 msg = (XXP_CASINO_GetParameters_L2C_1)message;
        GlobalData.ADMIN_USER_NO = msg.ADMIN_USER_NO;
        GlobalData.LOST_FRIEND_DAYS = msg.LOST_FRIEND_DAYS;
        GlobalData.TIME_BONUS_INTERVAL = msg.TIME_BONUS_INTERVAL;
        GlobalData.BET_POINT_TO_CARAT = msg.BET_POINT_TO_CARAT;
        GlobalData.TRANSFER_CHIP_MIN = msg.TRANSFER_CHIP_MIN;
        GlobalData.TRANSFER_CHIP_MAX = msg.TRANSFER_CHIP_MAX;
        GlobalData.TRANSFER_CHIP_BROKERAGE = msg.TRANSFER_CHIP_BROKERAGE;
        GlobalData.TRANSFER_CARAT_MIN = msg.TRANSFER_CARAT_MIN;
        GlobalData.TRANSFER_CARAT_MAX = msg.TRANSFER_CARAT_MAX;
        GlobalData.TRANSFER_CARAT_BROKERAGE = msg.TRANSFER_CARAT_BROKERAGE;
        GlobalData.PRODUCT_ID_PREFIX_REGULAR = msg.PRODUCT_ID_PREFIX_REGULAR;
        GlobalData.PRODUCT_ID_PREFIX_FIRST_PURCHASE = msg.PRODUCT_ID_PREFIX_FIRST_PURCHASE;

    }

    void XXP_CASINO_GetParameters_L2C_2(IMessage message)
    {
        XXP_CASINO_GetParameters_L2C_2 msg = (XXP_CASINO_GetParameters_L2C_2)message;

        DebugLog.Warning("XXP_CASINO_GetParameters_L2C_2 : " + msg.deactivate);

        // The server's deactivate flag is stored directly as HideVersion.
        GlobalData.HideVersion = msg.deactivate;

        DebugLog.Print("HideVersion : " + GlobalData.HideVersion);
    }

    void XXP_CASINO_GetParameters_L2C_3(IMessage message)
    {
        XXP_CASINO_GetParameters_L2C_3 msg = (XXP_CASINO_GetParameters_L2C_3)message;
        long isChannerlChatActive = 0;
        // Each flag changes only when its key is present, so a missing key keeps the previous
        // value. A value of 0 hides the feature and any nonzero value shows it; for example,
        // IS_CHANNEL_CHAT = 0 sets HideChannelChat to true.
        if (msg.intParams.TryGetValue("IS_CHANNEL_CHAT", out isChannerlChatActive))
        {
            GlobalData.HideChannelChat = isChannerlChatActive == 0;
        }
        long inAppEventActive = 0;
        if (msg.intParams.TryGetValue("IS_SUPPORTS_TOAST_EVENT", out inAppEventActive))
        {
            DebugLog.Warning("[XXP_CASINO_GetParameters_L2C_3] IS_SUPPORTS_TOAST_EVENT : " + inAppEventActive);
            GlobalData.HideInAppEvent = inAppEventActive == 0;
        }

        long sendInterval = 0;
        // The interval is written both to GlobalData and to FriendsListItem's static field so they
        // stay in step.
        if (msg.intParams.TryGetValue("FRIEND_GIFT_SEND_INTERVAL", out sendInterval))
        {
            GlobalData.GiftSendInterval = sendInterval;
            FriendsListItem.giftInterval = sendInterval;
        }

        // TryGetValue writes straight into the GlobalData field. Unlike the keys above, a missing
        // key still overwrites the field with 0 and only logs a warning.
        if (!msg.intParams.TryGetValue("MAIL_PAGE_SIZE", out GlobalData.MailPageSize))
        {
            DebugLog.Warning("[XXP_CASINO_GetParameters_L2C_3] MAIL_PAGE_SIZE Not Found");
        }
        if (!msg.intParams.TryGetValue("FB_FRIEND_MAX_INVITE", out GlobalData.FBMaxInviteCount))
        {
            DebugLog.Warning("[XXP_CASINO_GetParameters_L2C_3] FB_FRIEND_MAX_INVITE Not Found");
        }
        if (!msg.intParams.TryGetValue("FB_INVITE_REWARD_CHIP", out GlobalData.FBInviteReward))
        {
            DebugLog.Warning("[XXP_CASINO_GetParameters_L2C_3] FB_INVITE_REWARD_CHIP Not Found");
        }
    }

    void XXP_CASINO_GetProfile_L2C_2(IMessage message)
    {
        XXP_CASINO_GetProfile_L2C_2 msg = (XXP_CASINO_GetProfile_L2C_2)message;
        // The profile is accepted only when no user is set yet or the number matches the current
        // user; a reply for another account is ignored. On the first profile it also sets the
        // analytics login and connects chat when a ChatController exists.
        if (GlobalData.UserNo == 0 || GlobalData.UserNo == msg.userNo)
        {
            DebugLog.Print("[LobbyNC] OnGetProfile - Nick : " + msg.nickName + ", SNO : " + msg.userNo + ", CountryCode : " + msg.countryCode);
            if (GlobalData.UserNo == 0)
            {
                ToastAnalyticsController.SetLogin(msg.userNo);
                DebugLog.Print("[LobbyNC] OnGetProfile - Chatting Connection");

                if (ChatController.Instance)
                {
                    ChatController.Instance.Connect(msg.userNo);
                }
            }

            // The UI and stored chip and carat values are both set from the same reply.
            GlobalData.UIChips = msg.chip;
            GlobalData.UICarats = msg.carat;
            GlobalData.VipClass = msg.vipClass;
            GlobalData.UserNo = msg.userNo;
            GlobalData.Chips = msg.chip;
            DebugLog.Print("profile chip = " + msg.chip);
            GlobalData.Carats = msg.carat;
            GlobalData.BetPoint = msg.betPoint;
            GlobalData.IsGuest = msg.isGuest;
            GlobalData.Nick = msg.nickName;
            GlobalData.Status = msg.statusMessage;
            GlobalData.PhotoURL = msg.photoURL;
            GlobalData.FirstLoginDate = msg.firstLoginDate;
            GlobalData.LastLoginDate = msg.lastLoginDate;
            GlobalData.CountryCode = msg.countryCode;
            GlobalData.Liked = msg.liked;
            GlobalData.Level = msg.level;

        }
    }

    /// <summary>
    /// Refreshes only the balances; betPoint is widened to long.
    /// </summary>
    void XXP_CASINO_GetAccount_L2C_1(IMessage message)
    {
        XXP_CASINO_GetAccount_L2C_1 msg = (XXP_CASINO_GetAccount_L2C_1)message;

        GlobalData.Chips = msg.chip;
        GlobalData.Carats = msg.carat;
        GlobalData.BetPoint = (long)msg.betPoint;

        DebugLog.Print("[LobbyNC] GetAccount chip : " + GlobalData.Chips + ", carat : " + GlobalData.Carats);
    }

    /// <summary>
    /// Keeps the raw message together with the UTC Unix timestamp of when it arrived.
    /// </summary>
    void XXP_CASINO_TimeBonusState_L2C_3(IMessage message)
    {
        GlobalData.TimeBonusState = message;
        GlobalData.TimeBonusStateCurrentTimestamp = Utility.ConvertToUnixTimestamp(DateTime.UtcNow);
    }

    void XXP_CASINO_Notice_L2C_1(IMessage message)
    {
    }

    void XXP_CASINO_GetSlotMachine_L2C_2(IMessage message)
    {
        // Each fortune game handler keeps the whole message. It sets the remaining and purchased
        // coin counts from remainCredit and buyCredit, cast to int.
        Utility.MakeClassLog(message);
        GlobalData.FortuneSlotData = (XXP_CASINO_GetSlotMachine_L2C_2)message;
        GlobalData.FortuneSlotCoin = (int)GlobalData.FortuneSlotData.remainCredit;
        GlobalData.FortuneSlotFullCoin = (int)GlobalData.FortuneSlotData.buyCredit;
    }

    void XXP_CASINO_GetGachaWheel_L2C_1(IMessage message)
    {
        Utility.MakeClassLog(message);
        GlobalData.FortuneWheelData = (XXP_CASINO_GetGachaWheel_L2C_1)message;
        GlobalData.FortuneWheelCoin = (int)GlobalData.FortuneWheelData.remainCredit;
        GlobalData.FortuneWheelFullCoin = (int)GlobalData.FortuneWheelData.buyCredit;
    }

    void XXP_CASINO_GetGachaScratch_L2C_1(IMessage message)
    {
        Utility.MakeClassLog(message);
        GlobalData.FortuneScratchData = (XXP_CASINO_GetGachaScratch_L2C_1)message;
        GlobalData.FortuneScratchCoin = (int)GlobalData.FortuneScratchData.remainCredit;
        GlobalData.FortuneScratchFullCoin = (int)GlobalData.FortuneScratchData.buyCredit;
    }

    void XXP_CASINO_VIPRewardTable_L2C_2(IMessage message)
    {
        XXP_CASINO_VIPRewardTable_L2C_2 msg = (XXP_CASINO_VIPRewardTable_L2C_2)message;
        GlobalData.VIPRewardTableData = msg;
    }

    void XXP_CASINO_GetFBPost_L2C_1(IMessage message)
    {
        XXP_CASINO_GetFBPost_L2C_1 msg = (XXP_CASINO_GetFBPost_L2C_1)message;
        GlobalData.FirstBestHandShare = msg.share;
        GlobalData.FirstBestHandShareBonusChip = msg.chip;

        DebugLog.Print("[LobbyNC] GetFBPost chip : " + GlobalData.FirstBestHandShareBonusChip + ", share? : " + GlobalData.FirstBestHandShare);
    }

    /// <summary>
    /// Used only to read the promotion message ID for comparisons.
    /// </summary>
    static XXP_CASINO_GetPromotion_L2C_2 promotionMsg = new XXP_CASINO_GetPromotion_L2C_2();
    public void exe_XR_Ans_LeaveRoom_R2C_1(IMessage[] msg)
    {
        // When a room-leave batch holds a promotion message, it replaces the first stored message
        // with that ID in JoinLobbyInfo. If none is stored, it is simply appended.
        IMessage findMessage = System.Array.Find(msg, x => x.GetID() == promotionMsg.GetID());
        if (findMessage != null)
        {
            IMessage removeMessage = GlobalData.JoinLobbyInfo.Find(x => x.GetID() == promotionMsg.GetID());
            if (removeMessage != null) GlobalData.JoinLobbyInfo.Remove(removeMessage);
            GlobalData.JoinLobbyInfo.Add(findMessage);
        }
    }

    void XXP_CASINO_GetPromotion_L2C_2(IMessage message)
    {
        DebugLog.Warning("[LobbyNC] XXP_CASINO_GetPromotion_L2C_2");
    }

    void XXP_BACCARAT_StakeInfos_L2C_1(IMessage message)
    {
        XXP_BACCARAT_StakeInfos_L2C_1 msg = (XXP_BACCARAT_StakeInfos_L2C_1)message;

        // Type 1 fills the normal stake info and type 2 the VIP one; other types are ignored, and
        // a later entry of the same type overwrites an earlier one.
        foreach (_BACCARAT_STAKE_INFO stakeInfo in msg.stakeInfos)
        {
            if (stakeInfo.type == 1) GlobalData.BaccaratNormalStakeInfo = stakeInfo;
            else if (stakeInfo.type == 2) GlobalData.BaccaratVIPStakeInfo = stakeInfo;
        }
    }

    void XXP_CASINO_GetCaratExchange_L2C_1(IMessage message)
    {
        var received = message as XXP_CASINO_GetCaratExchange_L2C_1;
        GlobalData.CaratExchangeData = received.info;
    }

    void XXP_CASINO_GetTimePromotion_L2C_1(IMessage message)
    {
        var received = message as XXP_CASINO_GetTimePromotion_L2C_1;
        TimePromotion.BeginTime = received.beginTime;
        TimePromotion.EndTime = received.endTime;
        TimePromotion.ProductList = received.productList;

        // BonusPercent is the largest first item rate across the products; for example, first
        // rates of 10, 25 and 15 give 25. Starting at 0 means an empty list gives 0.
        double maxPercent = 0;
        foreach (XXP_CASINO_PromotionRate_1 prRate in received.productList)
        {
            if (prRate.itemRates[0] > maxPercent) maxPercent = prRate.itemRates[0];
        }
        TimePromotion.BonusPercent = maxPercent;
    }




    void XXP_CASINO_GetProductList_L2C_1(IMessage message)
    {
        XXP_CASINO_GetProductList_L2C_1 receiveMessage = message as XXP_CASINO_GetProductList_L2C_1;

        // StoreID and the product list are always updated, but the store query below runs only
        // while no Google product info is loaded. Later list refreshes reuse the first info that
        // loaded.
        GlobalData.StoreID = receiveMessage.storeID;
        GlobalData.ProductList = receiveMessage.productList;

        if (GlobalData.googleProductInfoList != null)
            return;

        ShopControl.ClearProductID();
        List<string> mobileStoreProductList = new List<string>();
        // Every product is registered with ShopControl after the clear, but only IDs containing
        // "gg_" go to the store query.
        for (int i = 0; i < GlobalData.ProductList.Count; i++)
        {
            DebugLog.Warning(" id = " + GlobalData.ProductList[i].productID + ", chipBase : " + GlobalData.ProductList[i].chipBase + ", chip : " + GlobalData.ProductList[i].chip);
            ShopControl.SetProductID(GlobalData.ProductList[i]);
            if (GlobalData.ProductList[i].productID.Contains("gg_"))
                mobileStoreProductList.Add(GlobalData.ProductList[i].productID);
        }

        
        HSPPayment.LoadGoogleIabProductInfos(mobileStoreProductList, this);
		// The indicator stays up until onProductInfos runs.
		PopupManager.instance.ShowLoading(true);
    }

    /// <summary>
    /// Store query callback. A null answer leaves googleProductInfoList null and schedules
    /// RetryMobileStoreProductList in 60 seconds via Invoke, so the next product list would also
    /// query again.
    /// </summary>
    public void onProductInfos(List<GoogleProductInfo> googleProductInfoList)
    {
		PopupManager.instance.ShowLoading(false);
		if (googleProductInfoList == null)
        {
            Invoke("RetryMobileStoreProductList", 60);
            DebugLog.Error("googleProductInfoList is null! Product Count : " + GlobalData.ProductList.Count);
            return;
        }

        GlobalData.googleProductInfoList = googleProductInfoList;

    }

    /// <summary>
    /// Rebuilds only the "gg_" ID list, without clearing or registering products in ShopControl and
    /// without showing loading. The answer returns to onProductInfos, so null answers keep retrying
    /// every 60 seconds.
    /// </summary>
    void RetryMobileStoreProductList()
    {
        List<string> mobileStoreProductList = new List<string>();
        for (int i = 0; i < GlobalData.ProductList.Count; i++)
        {
            DebugLog.Warning(" id = " + GlobalData.ProductList[i].productID + ", chipBase : " + GlobalData.ProductList[i].chipBase + ", chip : " + GlobalData.ProductList[i].chip);
            if (GlobalData.ProductList[i].productID.Contains("gg_"))
                mobileStoreProductList.Add(GlobalData.ProductList[i].productID);
        }
        HSPPayment.LoadGoogleIabProductInfos(mobileStoreProductList, this);
    }
}
