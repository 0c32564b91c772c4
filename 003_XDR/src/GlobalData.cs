using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using XDR;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
using System;
using CustomSupport;
using static HSPCore;
using LitJson;

/// <summary>
///  Global data for game.
/// </summary>
public static class GlobalData
{
#region Server Settings

	/// <summary>
	/// IOS Build Number for Application version. GSC-1624
	/// </summary>
	public static string BuildNumber = "0";
	
	/// <summary>
	/// Whether is under maintenance. GSC-1667
	/// </summary>
	public static bool bMaintenance = false;
	
	/// <summary>
	/// Whether should hide version, FTIO-2029
	/// </summary>
	public static bool HideVersion = false;
	
	/// <summary>
	/// Whether should hide the channel chat button. FTIO-2008
	/// </summary>
	public static bool HideChannelChat = false;
	
	/// <summary>
	/// Whether should hide the in-app event shortcut icon, FTIO-2375
	/// </summary>
	public static bool HideInAppEvent = false;
	
	/// <summary>
	/// Chat gift send interval (seconds), FTIO-2032
	/// </summary>
	public static long GiftSendInterval = 0;
	
    public static ProfileJoinRoomData JoinRoomData;
    public static float TestShootTime = -1;

#endregion // Server Settings

    // 페이스북 캔버스 버전
	public static bool IsFBCanvasFirstLogin = false;
    public static bool IsFBCanvasNewUser = false;
    public static XXP_CASINO_GreetingNewUser_L2C_1 FBCanvasNewUserMsg = null;
    public static long FBCanvasGuestSNO = 0;
    public static XDR.IMessage	TimeBonusState;
	public static long			TimeBonusStateCurrentTimestamp = 0;
    public static long LeaderboardEventCurrentTimestamp;
    public static long PrevSNO = 0;
    public static string PrevTicket = string.Empty;
    public static long			PrevGuestSNO = 0;
	public static string		PrevGuestTicket = string.Empty;
	public static long			ConnectBonusChip = 0;	   // 로그인후 clear 시켜야 한다. (보상 안들어감) 단, 웹에서 details 페이지에 들어가면 클리어 시켜주어야 한다. 안그러면 엉뚱한 곳에서 보상 팝업이 뜬다.
	public static long			ConnectBonusCarat = 0;	   // 로그인후 clear 시켜야 한다. (보상 안들어감) 단, 웹에서 details 페이지에 들어가면 클리어 시켜주어야 한다.
    public static bool          bConnectWhenLogin = true; // 서버에 처음 접속중
    public static GAME_TYPE CurrentGameType = GAME_TYPE.HOLDEM;

    public static bool QuickStartFromCasinoLobby = false;
    public static bool QuickStartFromIPhoneRaceInfoPopup = false;

    public static bool QuickStartRestoreJoinRoom = false; // 메인화면(카지노로비) 이 아닌 게임씬 에서 돌아갈때 그 게임씬의 룸을 유지할지 아니면 끊고 돌아갈지에 대한 옵션

    public static long HoldemJoinRoomStakesInfo = 0; // 홀덤 들어갈때의 스테이크 정보, old participation 값이 3 이었다.--> 방정보에서 해당 방 정보를 찾아서 저장한다. 시드게임에서만 참여비와 스테이크 정보가 다를 때가 있다.

    /// <summary>
	/// Logical status of updating user account: chips, carats
	/// </summary>
	public static bool HoldUpdatingAccount = false;

    /// <summary>
    /// 홀덤 <-- 카지노 로비 에 들어갈때 마지막 게임을 계속 유지하기 위해서 로비에 바로 들어나지 않고 마지막 게임화면(방) 에 들어간다,
    /// 이때 멤버 찾기 실패로 에러가 발생해서 팝업이 떠야 하는데 그렇게 되지 않도록 하기 위한 strict false flag, XDR.JoinableRoomNY_S2C 응답 브로드 처리 에서만 쓰인다.
    /// </summary>
    public static bool bProcessNext = true;

    /// <summary>
    /// 캐릭터 사진 바꾸고 난 후 Speech 팝업이 뜨기 전에 이 팝업이 떠야 하기 때문에 XDR.JoinableRoomNY_S2C 메시지의 기존 처리 루틴을 block 하기 위한 옵션으로 쓰인다.
    /// </summary>
    public static bool UploadingPhoto = false;
    public static bool EdittingPhoto = false;

    public static bool AddToLobbyInfoList = true;


    static int _countryIndex = -1;
    static string _countryCode = "US";

    public static bool PotOfGold_2THDay = false;
    public static bool PotOfGold_6THDay = false;

    /// <summary>
    /// Last used login provider
    /// </summary>
    public static HSPOAuthProviderType LoginType
    {
        // Stored as an int under "GSLoginType"; with nothing saved yet the getter casts 14 to the
        // provider type. The setter saves at once so the choice survives a crash.
        get { return (HSPOAuthProviderType)PlayerPrefs.GetInt("GSLoginType", 14); }
        set { PlayerPrefs.SetInt("GSLoginType", (int)value); PlayerPrefs.Save(); }
    }

    /// <summary>
    /// Country index (1 : CN, 0 : others)
    /// </summary>
    public static int CountryIndex
    {
        get
        {
            // Cached after the first lookup that yields a definite country, so the platform is
            // asked only once.
            if (_countryIndex != -1)
                return _countryIndex;

            string countryCode = HSPUtil.GetCountryCode();
            // "ZZ" returns 0 without caching, so later reads query the country again instead of
            // locking in the fallback.
            if (countryCode == "ZZ")
                return 0;

            // Only "CN" maps to 1; every other known code maps to 0.
            if (countryCode == "CN")
                _countryIndex = 1;
            else
                _countryIndex = 0;

            return _countryIndex;
        }
    }

    public static string CountryCode
    {
        get { return _countryCode; }
        set
        {
            // Assigning the same value again is a no-op.
            if (_countryCode == value)
                return;
            _countryCode = value;
        }
    }

    /// <summary>
    /// current user's chips(after call False)
    /// </summary>
    public static long UIChips = 0;

    /// <summary>
    /// current user's carats(after call False), don't use in lobby, use GlobalData.Carats
    /// </summary>
    public static long UICarats = 0;

    /// <summary>
    /// current user's unique serial number in game server
    /// </summary>
    public static long UserNo = 0;

    /// <summary>
    /// current user's chips
    /// </summary>
    public static long Chips = 0;

    /// <summary>
    /// current user's carats
    /// </summary>
    public static long Carats = 0;

    /// <summary>
    /// in-game bet point to carats, GSC-1110
    /// </summary>
    public static long BetPoint = 0;

    /// <summary>
    /// current user's guest flag
    /// </summary>
    public static bool IsGuest = false;

    /// <summary>
    /// current user's nickname
    /// </summary>
    public static string Nick = string.Empty;

    /// <summary>
    /// current user's status(memo)
    /// </summary>
    public static string Status = string.Empty;

    /// <summary>
    /// current user's photo url
    /// </summary>
    public static string PhotoURL = string.Empty;

    /// <summary>
    /// current user's first login date
    /// </summary>
    public static long FirstLoginDate = 0;

    /// <summary>
    /// current user's last login date
    /// </summary>
    public static long LastLoginDate = 0;

    /// <summary>
    /// current user's liked points
    /// </summary>
    public static long Liked = 0;

    /// <summary>
    /// VIP Rank, Class
    /// </summary>
    public static int VipClass = 0;

    /// <summary>
    /// 유저 레벨
    /// </summary>
    public static int Level = 0;

    /// <summary>
    /// List contains IMessage for join CasinoLoby from server
    /// </summary>
    public static List<XDR.IMessage> JoinLobbyInfo = new List<XDR.IMessage>();

    /// <summary>
    /// Important Notice를 보여줄 상점이 부족합니다. 메시지
    /// </summary>
    public static XDR.IMessage NoticeShopInfo = null;

    /// <summary>
    /// 쿠폰 URL에서 추출한 쿠폰 넘버(iOS.Android) /// FTUE-313
    /// </summary>
    public static string deeplinkCouponCode = string.Empty;

    /// <summary>
    /// List container IMessage for delay send when startup (ex. SendLeaveGame)
    /// </summary>
    public static List<XDR.IMessage> ReservePackets = new List<XDR.IMessage>();

    /// <summary>
    /// Result of purchase
    /// </summary>
    public enum PurchaseResultCode
    {
        CasinoLobby = 0,
        GameRoom = 1,
        Failed = 2,
        None = 3 // Default value
    }

    /// <summary>
    /// Type of purchase
    /// </summary>
    public enum PurchaseTypeCode
    {
        /// <summary>
        /// DepositPopup over market purchases (from bonus, special)
        /// </summary>
        AllinPopup,

        /// <summary>
        /// Purchase button on allin special
        /// </summary>
        Wallet_AllinSpecial,

        /// <summary>
        /// From MainShopListPopup purchases
        /// </summary>
        MainShop,

        /// <summary>
        /// From VIPShopPopup purchases
        /// </summary>
        VIPShop,

        /// <summary>
        /// Special offers purchases
        /// </summary>
        SpecialOffer,

        /// <summary>
        /// From CoinBankPopup purchases
        /// </summary>
        CoinBank,

        /// <summary>
        /// From SpecialOfferFortuneItemPopup purchases
        /// </summary>
        FortuneItem,

        /// <summary>
        /// From Carat Game. pass game result to purchase server.
        /// </summary>
        CaratGame,

        /// <summary>
        /// Default value
        /// </summary>
        None
    }

    /// <summary>
    /// Result of purchase, when return to Casino Lobby
    /// </summary>
    public static PurchaseResultCode PurchaseResult = PurchaseResultCode.None;

    /// <summary>
    /// Type of purchase request (by what)
    /// </summary>
    public static PurchaseTypeCode PurchaseType = PurchaseTypeCode.None;

#region ALLIN POPUP / ALLIN SPECIAL

    /// <summary>
    /// Current ALLIN POPUP available status
    /// </summary>
    public static bool AllinPopupEnable = false;

    /// <summary>
    /// Current ALLIN POPUP Description Text 1
    /// </summary>
    public static string AllinPopupDesc1;

    /// <summary>
    /// Current ALLIN POPUP Description Text 2
    /// </summary>
    public static string AllinPopupDesc2;

    /// <summary>
    /// Current ALLIN POPUP Description Text 3
    /// </summary>
    public static string AllinPopupDesc3;

    /// <summary>
    /// Current ALLIN POPUP Currency
    /// </summary>
    public static string AllinPopupCurrency;
    public static string AllinPopupProductID;

#endregion // ALLIN POPUP / ALLIN SPECIAL

#region Mail / Invite

    public static long MailPageSize = 0;
    public static long FBMaxInviteCount = 0;
    public static long FBInviteReward = 0;
    public static List<string> InvitedIdList = new List<string>();
    public static List<long> AddedSNOList = new List<long>();

#endregion // Mail / Invite

#region Google Play

    /// <summary>
    /// Mobile Store(GooglePlay/AppStore) - productInfoList
    /// </summary>
    public static List<GoogleProductInfo> googleProductInfoList = null;

    /// <summary>
    /// Mobile OS StoreID "Google" or "AppStore"
    /// </summary>
    public static string StoreID = string.Empty;

#endregion

    /// <summary>
    /// Administrator User No.
    /// </summary>
    public static long ADMIN_USER_NO = 0;

    /// <summary>
    /// Limitation for last login date of friends, these 이후 이전 유저에게는 컨택할 수 없다.
    /// </summary>
    public static uint LOST_FRIEND_DAYS = 0;

    /// <summary>
    /// time bonus interval (minute)
    /// </summary>
    public static uint TIME_BONUS_INTERVAL = 0;

    /// <summary>
    /// 1 point  -> A carat
    /// </summary>
    public static uint BET_POINT_TO_CARAT = 0;

    /// <summary>
    /// Minimum limit of chip amount for chip transfer
    /// </summary>
    public static long TRANSFER_CHIP_MIN;

    /// <summary>
    /// Maximum limit of chip amount for chip transfer
    /// </summary>
    public static long TRANSFER_CHIP_MAX;

    /// <summary>
    /// Brokerage of chip transfer
    /// </summary>
    public static double TRANSFER_CHIP_BROKERAGE;

    /// <summary>
    /// Minimum limit of carat amount for carat transfer
    /// </summary>
    public static long TRANSFER_CARAT_MIN;

    /// <summary>
    /// Maximum limit of carat amount for carat transfer
    /// </summary>
    public static long TRANSFER_CARAT_MAX;

    /// <summary>
    /// Brokerage of carat transfer
    /// </summary>
    public static double TRANSFER_CARAT_BROKERAGE;

    /// <summary>
    /// Product ID prefix for regular products
    /// </summary>
    public static string PRODUCT_ID_PREFIX_REGULAR;

    /// <summary>
    /// Product ID prefix for first purchase products
    /// </summary>
    public static string PRODUCT_ID_PREFIX_FIRST_PURCHASE;

#region DailyReward

    /// <summary>
    /// Tomorrow's chip rewarded amount
    /// </summary>
    public static long RewardChipNextDay;

    /// <summary>
    /// Tomorrow's carat rewarded amount
    /// </summary>
    public static long RewardCaratNextDay;

    /// <summary>
    /// rewarded by friend's chip amount
    /// </summary>
    public static long RewardChipPerFriend;

    /// <summary>
    /// how many friends are connected
    /// </summary>
    public static uint FriendCount;

    /// <summary>
    /// how many friends can match
    /// </summary>
    public static uint FriendCountMax;

    /// <summary>
    /// MAX chip amount of wheel rewap
    /// </summary>
    public static long MaxWheelChip;

    /// <summary>
    /// MAX carat amount of wheel rewap
    /// </summary>
    public static long MaxWheelCarat;

    /// <summary>
    /// Update Daily bonus data
    /// </summary>
    /// <param name="msg">XXP_CASINO_DailyBonus_L2C_1</param>
    public static void UpdateDailBonus(XXP_CASINO_DailyBonus_L2C_1 msg)
    {
        // 초? 해당 UserNo 와 DailyRewardTable 을 서버에서 받고 DailyBonus 응답을 받아도 daysSeq(0일 때) 까지 6으로 들어오기 때문에 로컬에서 고쳐준다. UpdateDailyBonus 에서 else 구문 참조
        if(msg.daysSeq == 6)
        {
            // daysSeq 6 is the last slot, so the next day wraps to entry 0. With daysSeq 6,
            // tomorrow's reward is daysRewardList[0].
            RewardChipNextDay = msg.daysRewardList[0].chip;
            RewardCaratNextDay = msg.daysRewardList[0].carat;
        }
        else
        {
            // Otherwise tomorrow is the next entry. With daysSeq 2, this reads daysRewardList[3].
            // The list must hold at least daysSeq + 2 entries, or indexing throws.
            RewardChipNextDay = msg.daysRewardList[msg.daysSeq + 1].chip;
            RewardCaratNextDay = msg.daysRewardList[msg.daysSeq + 1].carat;
        }


        // StartSlot 팝업에서 사용한다.
        RewardChipPerFriend = msg.rewardPerFriend.chip;
        // Copied straight from the message with no clamping, so FriendCount may exceed
        // FriendCountMax if the server sends it that way.
        FriendCount = msg.friendCount;
        FriendCountMax = msg.friendCountMax;

        // StartWheel 팝업에서 사용한다.
        MaxWheelChip = msg.wheelChip.Max<long>();
        MaxWheelCarat = msg.wheelCarat.Max<long>();
    }
#endregion // Daily Reward Table

#region Product List for Store

    /// <summary>
    /// Stored Product Data
    /// </summary>
    public static List<XXP_CASINO_Product_1> ProductList = null;

    /// <summary>
    /// Search StoreProduct
    /// </summary>
    public static XXP_CASINO_Product_1 GetProduct(string productID)
    {
        // A missing or empty list gives null, the same result as an unknown ID, so callers must
        // null-check either way.
        if (ProductList == null || ProductList.Count == 0)
            return null;

        // Exact, case-sensitive match on productID. If several entries share an ID, the first one
        // wins.
        XXP_CASINO_Product_1 result = ProductList.Find(product => { return product.productID.Equals(productID); });

        return result;
    }
#endregion // Store Product List

#region Product
/// <summary>
/// productID 로 googleProductInfoList 에서 productInfo 를 찾고
/// 그 결과에서 product 가격만 반환하는 함수. ios 에서 실제 구현을 하려면 googleProductInfo 리스트를 appStore 에서 준 정보를 사용해서 구성하는 작업이 필요하다
/// </summary>
public static string PriceString(XXP_CASINO_Product_1 product)
{
    // The product must be non-null; only its productID is used.
    return PriceString(product.productID);
}

/// <summary>
/// productID 로 googleProductInfoList 에서 productInfo 를 찾고
/// 그 결과에서 product 가격만 반환하는 함수. ios 에서 실제 구현을 하려면 googleProductInfo 리스트를 appStore 에서 준 정보를 사용해서 구성하는 작업이 필요하다
/// </summary>
public static string PriceString(string productID)
{
    // iOS와 Android가 다르다
    string retPrice = null;
    // Before the store list arrives, this returns null rather than an empty string, and it logs a
    // warning.
    if(googleProductInfoList == null)
    {
        Debug.LogWarning("no googleProductInfoList");
        return retPrice;
    }
    // An ID the store did not report also yields null. Callers decide what to display in that
    // case.
    GoogleProductInfo gpi = googleProductInfoList.Find(o => { return productID == o.mProductId; });
    if(gpi != null)
        retPrice = gpi.mPrice;

    return retPrice;
}
#endregion

#region URL for Settings Popup
public static string URL_SETTING_VISIT_HELP
{
    get 
    {
        // Only the release zone gets the live page; every other zone falls back to the alpha host.
        if (Configuration.Zone == Configuration.Zones.release)
            return "http://www.dorlelio.com/index.gsc";
        return "http://alpha-www-dorlelio.drametor.com/index.gsc";
    }
}

public static string URL_SETTING_VISIT_FANPAGE
{
    get { return "https://m.facebook.com/drametorcasino"; }
}
#endregion //URL

#region URL for BottomMenu
public static string URL_HAMGAME_SLOTS //URL for Slots Support Desk - FTIO-2008
{
    get { return "http://redirect-analytics.toast.com/bridge.nhn?channel=770&path=7103"; }
}
#endregion

	
#region URL for ErrorPopup / Etc
	/// <summary>
    /// URLs for ErrorPopup/Else
    /// </summary>
    public static string URL_ERROR_FBLOGIN_BTN_GO = "http://www.dorlelio.com/news/newsDetail.gsc?seq=6";

	/// <summary>
	/// 앱 설치 or 다운로드 URL
	/// </summary>
    public static string URL_SEND_APP = "http://short-link.example/amc";

#region URL for Setting/Term of Service, Privacy Policy
    /// <summary>
    /// Term of service
    /// </summary>
    public static string URL_SETTING_TERM_OF_SERVICE = "http://www.dorlelio.com/terms/terms.gsc";

    /// <summary>
    /// Privacy policy
    /// </summary>
	public static string URL_SETTING_PRIVACY_POLICY = "http://www.dorlelio.com/privacy/privacy.gsc";

    /// <summary>
    /// Copyright link
    /// </summary>
    public static string URL_SETTING_OPEN_SOURCE_LINK = "http://www.apache.org/licenses/LICENSE-2.0";
#endregion 

	/// <summary>
    /// Promo Code
    /// </summary>
	public static string URL_PROMO_CODE
	{
		get
        {
            // Same zone split as the help page: release gets live, anything else gets alpha.
            if (Configuration.Zone == Configuration.Zones.release)
                return "http://www.dorlelio.com/pelnotra/coupon.gsc";
            return "http://alpha-event.inapp.toast.com/pelnotra/coupon.nhn";
		}
	}
#endregion // URL for ErrorPopup / Etc

	public static long FacebookPopupTicks
	{
        // PlayerPrefs has no long type, so ticks are kept as a string. Convert.ToInt64 throws if
        // the saved text is not numeric.
        get { return System.Convert.ToInt64(PlayerPrefs.GetString("FacebookPopupTicks", "0")); }
        set { PlayerPrefs.SetString("FacebookPopupTicks", value.ToString()); PlayerPrefs.Save(); }
    }

#region Options
    public static bool OptionBGMOn
    {
        // A stored 1 means on. With no saved value, music defaults to on.
        get { return PlayerPrefs.GetInt("BGMOn", 1) == 1 ? true : false; }
        set
        {
            // The speaker is muted before the preference is written, so the audible state changes
            // even if saving is slow.
            Speaker.instance.MuteMusic = !value;
            PlayerPrefs.SetInt("BGMOn", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public static bool OptionSoundOn
    {
        get { return PlayerPrefs.GetInt("SoundOn", 1) == 1 ? true : false; }
        set
        {
            // Same pattern as BGM, but for sound effects.
            Speaker.instance.MuteEffect = !value;
            PlayerPrefs.SetInt("SoundOn", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public static bool OptionVibrateOn
    {
        // Vibration defaults to off, unlike the sound options.
        get { return PlayerPrefs.GetInt("VibrateOn", 0) == 1 ? true : false; }
        set { PlayerPrefs.SetInt("VibrateOn", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static bool AutoRebuyOn
    {
        // Auto rebuy defaults to on. Auto top-up below defaults to off.
        get { return PlayerPrefs.GetInt("AutoRebuy", 1) == 1 ? true : false; }
        set { PlayerPrefs.SetInt("AutoRebuy", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static bool AutoTopupOn
    {
        get { return PlayerPrefs.GetInt("AutoTopup", 0) == 1 ? true : false; }
        set { PlayerPrefs.SetInt("AutoTopup", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static bool OptionNotificationOn
    {
        get { return PlayerPrefs.GetInt("NotiOn", 1) == 1 ? true : false; }
        set
        {
            // Turning notifications off also drops any already scheduled local notifications, not
            // just future push messages.
            if (!value)
                LocalNotificationManager.instance.ClearLocalNotification();
            // The push setting is sent before the local flag is saved, so a failed save can leave
            // the two out of step.
            HSPMessage.SetPushNotification(value, null);
            PlayerPrefs.SetInt("NotiOn", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
#endregion // Options
	
#region Canvas
	/// <summary>
	/// Canvas feature 에서 사용
	/// </summary>
	public static string URL_CANVAS_ERROR_DUAL_ACCESS_LOBBY = "https://www.facebook.com";
	
	/// <summary>
	/// Canvas app URL
	/// </summary>
	public static string URL_CANVAS_APP = "https://apps.facebook.com/drametorcasino/";
#endregion
	
#region Coin Bank
    /// <summary>
    /// Coin Bank first open or not
    /// </summary>
    public static bool CoinBankFirstOpen
    {
        // The first-open flags default to 0, meaning not yet opened on this device. They are not
        // keyed per user.
        get { return PlayerPrefs.GetInt("KEY_COINBANK_FIRST_OPEN", 0) == 1 ? true : false; }
        set { PlayerPrefs.SetInt("KEY_COINBANK_FIRST_OPEN", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    /// <summary>
    /// Coin Bank Special Offer first open or not
    /// </summary>
    public static bool CoinBankFirstPayOpen
    {
        get { return PlayerPrefs.GetInt("KEY_COINBANK_PAY_FIRST_OPEN", 0) == 1 ? true : false; }
        set { PlayerPrefs.SetInt("KEY_COINBANK_PAY_FIRST_OPEN", value ? 1 : 0); PlayerPrefs.Save(); }
    }
    #region 코인 뱅크 day (저장값 CoinBankDay 기준 )
    /// <summary>
    /// Coin Bank day (-1 : no data)
    /// </summary>
    public static int CoinBankDay
    {
        // -1 means no day has been saved yet.
        get { return PlayerPrefs.GetInt("KEY_COINBANK_DAY", -1); }
        set { PlayerPrefs.SetInt("KEY_COINBANK_DAY", value); PlayerPrefs.Save(); }
    }
    /// <summary>
    /// Coin Bank 하루 지나면 다시 아직 동전 뱅크까지 다 안찬것 같은 연출이 나오도록 하기 위해서 동전을 하나 감춘다.
    /// 아이콘 터치시 이전 유저 조사에서 보상 수령이 끝났던 코인뱅크 pay 의 연출이 나오기 때문에 CoinBankDay == 3 도 체크해야 된다.
    /// </summary>
    public static bool IsMaxStackCoinBank()
    {
        // Day 3 counts as the full stack, so only that exact value returns true.
        return CoinBankDay == 3;
    }

    #endregion // Coin Bank day
#endregion // Coin Bank

#region Reward Shop
    public static int RewardShopFilter
    {
        // Keyed by the current UserNo, so each account on the device keeps its own filter. Read
        // before UserNo is set, this uses the user-0 key.
        get { return PlayerPrefs.GetInt("KEY_REWARDSHOP_FILTER." + UserNo, 0); }
        set { PlayerPrefs.SetInt("KEY_REWARDSHOP_FILTER." + UserNo, value); PlayerPrefs.Save(); }
    }
    /// <summary>
    /// 계정 별 기프트 상점 배송지 주소 stirng type (all / cur = false)
    /// </summary>
    public static string RewardShopShippingAddress
    {
        // Per-account key. With no saved value, PlayerPrefs returns an empty string.
        get { return PlayerPrefs.GetString("KEY_REWARDSHOP_SHIPPINGADDRESS." + UserNo); }
        set { PlayerPrefs.SetString("KEY_REWARDSHOP_SHIPPINGADDRESS." + UserNo, value.ToString()); PlayerPrefs.Save(); }
    }
    /// <summary>
    /// 계정 별 기프트 상점 배송지 주소 stirng type (special = true, all = false)
    /// </summary>
    public static string RewardShopShippingAddress_Special
    {
        get { return PlayerPrefs.GetString("KEY_REWARDSHOP_SHIPPINGADDRESS_SPECIAL." + UserNo); }
        // Stored separately from the regular address, so the two never overwrite each other.
        set { PlayerPrefs.SetString("KEY_REWARDSHOP_SHIPPINGADDRESS_SPECIAL." + UserNo, value.ToString()); PlayerPrefs.Save(); }
    }
#endregion // Reward Shop

#region Request Time
    /// <summary>
    /// Save the current time (unix timestamp) of a request to another user
    /// </summary>
    public static void SetRequestTime(string key, long userNo)
    {
        // The key combines the request kind, the current user and the target user. The same target
        // requested by two local accounts is therefore tracked separately. The value is the UTC
        // unix time saved as a string.
        PlayerPrefs.SetString(key + "." + UserNo + "." + userNo, Utility.ConvertToUnixTimestamp(DateTime.UtcNow).ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saved time (unix timestamp) of a request to another user, 0 if none
    /// </summary>
    public static long GetRequestTime(string key, long userNo)
    {
        // This must use the same key layout as SetRequestTime, or the saved time is never found.
        string saved = PlayerPrefs.GetString(key + "." + UserNo + "." + userNo);
        if (string.IsNullOrEmpty(saved))
            return 0;
        // Non-numeric saved text makes long.Parse throw.
        return long.Parse(saved);
    }
#endregion // Request Time

#region First Purchase
    /// <summary>
    /// 최초 구매 여부
    /// </summary>
    public static bool IsFirstPurchase()
    {
        // True only while the counter is still 0. Any recorded purchase flips it for good on this
        // device.
        return PlayerPrefs.GetInt(KEY_FIRST_PURCHASE, 0) == 0 ? true : false;
    }
    /// <summary>
    /// Changing this key's suffix resets every device to "first purchase".
    /// </summary>
    private const string KEY_FIRST_PURCHASE = "KEY_FIRST_PURCHASE_V1";
    public static void SetFirstPurchase()
    {
        int getRush = PlayerPrefs.GetInt(KEY_FIRST_PURCHASE, 0);
        // This counts purchases rather than setting a flag. After three calls the stored value is
        // 3, and IsFirstPurchase is false from the first call on.
        PlayerPrefs.SetInt(KEY_FIRST_PURCHASE, ++getRush);
        PlayerPrefs.Save();
    }
#endregion

    /// <summary>
    /// Google / Apple Product List
    /// </summary>
    public static bool IsMobileStoreProductEmpty()
    {
        // Only null counts as empty. A loaded but empty list returns false.
        return (googleProductInfoList == null) ? true : false;
    }

    /// <summary>
    /// CDN URL without TRAILING SLASH
    /// </summary>
    public static string CDN_URL = "http://download.dorlelio.com/casino";
    private const string HTTPS_CDN_URL = "https://ds.dorlelio.com";
    private const string HTTP_CDN_URL = "http://download.dorlelio.com";

    public static bool isLanguageUpdate = false;
    public static bool isLanguageLoad = false;

    public static string CDN_BUNDLE_DOWNLOAD_INFO_PATH = string.Empty;
    /// <summary>
    /// The zone is baked in when the class initialises. {0} is filled with the language file name.
    /// </summary>
    public static string CDN_LANGUAGE_PATH = "/language/" + Configuration.Zone + "/{0}.json.txt";
    public static string CDN_RESOURCE_PATH = "/resources/" + Configuration.Zone;
    public static string CDN_IMAGES_PATH = "/images/";

    public static string ConvertToValidCdnUrl(string url)
    {
        // Returns the URL unchanged; no scheme or host rewriting happens here.
        return url;
    }

	public static string DownloadServerURL = "http://ds.dorlelio.com";

    public static string QQAppId = "YOUR_QQ_APP_ID";
    public static string QQiOSShareURL = @"https://itunes.apple.com/app/idYOUR_APPSTORE_APP_ID";

    #region First Hand Share
    /// <summary>
    /// FTIO-319론, HandShare 팝업
    /// </summary>
	
	public static int   FirstBestHandShare = 0;
	public static long  FirstBestHandShareBonusChip = 0;
	#endregion

    #region Carat Exchange / Photo / Restore
    public static XXP_CASINO_CaratExchange_1 CaratExchangeData = null;
    public static Dictionary<long, Texture2D> PhotoDictionary = new Dictionary<long, Texture2D>();
    public static List<XDR.IMessage[]> RestoreJoinRoomList = new List<XDR.IMessage[]>();
    #endregion

    #region Baccarat
    public static bool IsJoinBaccaratRoom = false;
    /// <summary>
    /// Set when the class first initialises; later joins must overwrite it for it to reflect the
    /// join time.
    /// </summary>
    public static DateTime JoinBaccaratRoomTime = DateTime.Now;
    public static bool IsPlayedBaccarat = false;
    public static bool IsBaccaratFromTableList = false;
    public static bool IsBaccaratOnVIPRoom = false;
    public static bool AutoOpenScoreBoard = true;
    public static _BACCARAT_STAKE_INFO BaccaratNormalStakeInfo = new _BACCARAT_STAKE_INFO();
    public static _BACCARAT_STAKE_INFO BaccaratVIPStakeInfo = new _BACCARAT_STAKE_INFO();
    #endregion

    #region Fortune Slot / Wheel / Scratch
    public static XXP_CASINO_GetSlotMachine_L2C_2 FortuneSlotData = null;
    public static int FortuneSlotCoin = 0;
    public static int FortuneSlotFullCoin = 0;
    public static List<int> FortuneSlotReelIndex = new List<int>();

    public static XXP_CASINO_GetGachaWheel_L2C_1 FortuneWheelData = null;
    public static int FortuneWheelCoin = 0;
    public static int FortuneWheelFullCoin = 0;
    public static int FortuneWheelStartInnerIndex = 0;
    public static int FortuneWheelStartOuterIndex = 0;

    public static XXP_CASINO_GetGachaScratch_L2C_1 FortuneScratchData = null;
    public static long FortuneScratchCoin = 0;
    public static long FortuneScratchFullCoin = 0;
    #endregion

    #region VIP
    public static XXP_CASINO_VIPRewardTable_L2C_2 VIPRewardTableData = null;
    public static XXP_CASINO_VIPClassUpgrade_L2C_2 VIPClassUpgradeData = null;
    #endregion

    public static ulong INVALID_USER = 0;
    public static string LogAndCrashAppKey = string.Empty;

    #region Banner
    public static List<XXP_CASINO_Banner_1> bannerList = new List<XXP_CASINO_Banner_1>();
    public static Dictionary<string, Sprite> bannerImageList = new Dictionary<string, Sprite>();
    #endregion

    public static bool dailyCollectAll = false;
}

    #region Holdem Room Filter Data
public class HoldemRoomFilter
{
    /// <summary>
    /// The order here must match the index mapping in ConvertRuleC2S and ConvertRuleS2C; the last
    /// entry, Any, is index 3.
    /// </summary>
    public string[] m_filterTexts_bettingRules = { desc.NoLimit, desc.PotLimit, desc.FixedLimit, desc.Any };
    /// <summary>
    /// Index 0 means All, and the other entries are seat counts. Keep this order in step with the
    /// players conversions.
    /// </summary>
    public string[] m_filterTexts_players = { desc.All, "2", "6", "9" };
    public string[] m_filterTexts_speed = { desc.All, desc.Normal, desc.Speedy };

    private static HoldemRoomFilter s_instance = null;

    public HoldemRoomFilter()
    {
    }

    /// <summary>
    /// Created lazily on first access. There is no locking, so it should only be used from the main
    /// thread.
    /// </summary>
    public static HoldemRoomFilter instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new HoldemRoomFilter();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// UI index to server rule code: 0→1, 1→2, 2→3. Index 3 (Any) and anything else send 0.
    /// </summary>
    public int ConvertRuleC2S(int index)
    {
        int rule = 0;
        switch (index)
        {
            case 0://노-리밋
                rule = 1;
                break;
            case 1://팟-리밋
                rule = 2;
                break;
            case 2://피스-리밋
                rule = 3;
                break;
            default:
                break;
        }
        return rule;
    }

    /// <summary>
    /// Server rule code to UI index. Any value other than 1–3, including 0, selects index 3 (Any).
    /// </summary>
    public int ConvertRuleS2C(int value)
    {
        int index = 3;//향후 변경될 가능성을 대비
        switch (value)
        {
            case 1:
                index = 0;
                break;
            case 2:
                index = 1;
                break;
            case 3:
                index = 2;
                break;
            default:
                break;
        }
        return index;
    }

    /// <summary>
    /// UI index to seat count: 1→2, 2→6, 3→9. Index 0 (All) and unknown indexes send 0.
    /// </summary>
    public int ConvertPlayersC2S(int index)
    {
        int players = 0;
        switch (index)
        {
            case 1:
                players = 2;
                break;
            case 2:
                players = 6;
                break;
            case 3:
                players = 9;
                break;
            default:
                break;
        }
        return players;
    }

    public int ConvertPlayersS2C(int value)
    {
        // An unrecognised seat count defaults to index 3, which is the same index as 9 seats.
        int index = 3;//향후 변경될 가능성을 대비
        switch (value)
        {
            // 0 is the server's "all", matching what ConvertPlayersC2S sends for index 0.
            case 0:
                index = 0;
                break;
            case 2:
                index = 1;
                break;
            case 6:
                index = 2;
                break;
            case 9:
                index = 3;
                break;
            default:
                break;
        }
        return index;
    }

    /// <summary>
    /// Speed indexes pass through unchanged, so the order of m_filterTexts_speed must match the
    /// server's speed values.
    /// </summary>
    public int ConvertSpeedC2S(int index)
    {
        return index;
    }

    public int ConvertSpeedS2C(int value)
    {
        return value;
    }
}
    #endregion // Holdem Room Filter Data
