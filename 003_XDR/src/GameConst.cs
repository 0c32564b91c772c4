/*
 * Shared compile-time constants: photo resource paths, frame rates, game limits, PlayerPrefs and
 * notification key names, language download settings, the PlayerPrefs keys GameLaunchingInfo uses
 * to cache CDN meta info, and opaque event tokens. Because they are const, each value is copied
 * into every caller when it is compiled.
 */
using UnityEngine;

public class GameConst
{
    /// <summary>
    /// Paths carry no file extension.
    /// </summary>
    public const string ADMIN_PHOTO_URL = "Images/Photo/dm_photo";
    public const string ADMIN_PHOTO_URL_CN = "Images/Photo/dealer";
    public const string DEFAULT_PHOTO_URL = "Images/Photo/profile_bg";
    public const string DEFAULT_PHOTO_URL_CN = "Images/Photo/profile_bg_CN";

    public const int REQUEST_TIME_INTERVAL = 60;

    public const int DefaultTargetFrameRate = 60;
	public const int HSPTargetFrameRate = 5;

    public const byte BaccaratPotCount = 5;
    public const byte BaccaratJoinRoomMinChipMultiple = 3;
    public const string FacebookGraphApiVersion = "v2.9";

    //Player Prefs Key
    public const string PlayerPrefsKey_LoginType = "GSLoginType";
    /// <summary>
    /// Stored preferences are looked up by these exact strings, so renaming a key, including a
    /// suffix such as _v3, leaves values saved under the old name unread.
    /// </summary>
    public const string PlayerPrefsKey_Language = "PrefLanguage_v3";
    public const string PlayerPrefsKey_OptionBGMOn = "BGMOn";
    public const string PlayerPrefsKey_OptionSoundOn = "SoundOn";
    public const string PlayerPrefsKey_OptionVibrateOn = "VibrateOn";
    public const string PlayerPrefsKey_AutoRebuy = "AutoRebuy";
    public const string PlayerPrefsKey_AutoTopup = "AutoTopup";
    public const string PlayerPrefsKey_OptionNotificationOn = "NotiOn";
    public const string PlayerPrefsKey_TimeBounsNotiTicks = "TimeBonusNotiTicks";
    public const string PlayerPrefsKey_DailyBonusNotiTicks = "DailyBonusNotiTicks";
    public const string PlayerPrefsKey_FacebookPopupTicks = "FacebookPopupTicks";

    //Notification, used by multiple scenes.
    public const string KEY_REQUEST_CHIP = "RequestChip";
    public const string KEY_REQUEST_CARAT = "RequestCarat";
    public const string KEY_REQUEST_NICE = "RequestNice";

    #region table filter

    public const string Key_Stakes = "StakesValue1";
    public const string Key_Speed = "SpeedValue1";
    public const string Key_Seats = "SeatsValue1";

    public const string Key_QuickSpeed = "QuickSpeed";
    public const string Key_QuickSeats = "QuickSeats";

    public const string Key_HideFullTable = "HideFullTable";

    #endregion

    #region Shop
    /// <summary>
    /// The _V1 suffix is part of the stored key, so a flag saved under any other suffix is not
    /// seen.
    /// </summary>
    public const string KEY_FIRST_PURCHASE = "KEY_FIRST_PURCHASE_V1";
    public const string KEY_COINBANK_FIRST_OPEN = "KEY_COINBANK_FIRST_OPEN";
    public const string KEY_COINBANK_PAY_FIRST_OPEN = "KEY_COINBANK_PAY_FIRST_OPEN";
    public const string KEY_COINBANK_DAY = "KEY_COINBANK_DAY";

    // Reward
    public const string KEY_REWARDSHOP_FILTER = "KEY_REWARDSHOP_FILTER";
    public const string KEY_REWARDSHOP_CATEGORYPOPUP_OPEN = "KEY_REWARDSHOP_CATEGORYPOPUP_OPEN";
    public const string KEY_REWARDSHOP_SHIPPINGADDRESS = "KEY_REWARDSHOP_SHIPPINGADDRESS";
    public const string KEY_REWARDSHOP_SHIPPINGADDRESS_SPECIAL = "KEY_REWARDSHOP_SHIPPINGADDRESS_SPECIAL";

    #endregion

    //Language
    public const float LANGUAGE_FILE_DOWNLOAD_RETRY_INTERVAL = 1;
    /// <summary>
    /// GameLaunchingInfo compares retryCount++ against this, so meta info is requested once plus up
    /// to 3 retries, 4 requests in all, before falling back to cached values.
    /// </summary>
    public const int MAX_RETRY_COUNT = 3;
    public const string Language_Path = "Languages/";
    /// <summary>
    /// Equals "Language_" followed by Default_Language_Value; keep the two in step.
    /// </summary>
    public const string Default_Language_File_Name = "Language_en_US";
    public const string Default_Language_Value = "en_US";

    /// <summary>
    /// Keys under which the last successful meta info is saved; SetDefaultMetaInfo reads them back
    /// when every request fails.
    /// </summary>
    public const string PREF_KEY_CDN_URL = "CDN_URL";
    public const string PREF_KEY_BUNDLE_DOWNLOAD_INFO_PATH = "BUNDLE_DOWNLOAD_INFO_PATH";
    public const string PREF_KEY_LANGUAGE_INFO_PATH = "LANGUAGE_INFO_PATH";
    public const string PREF_KEY_ANALYTICS_LOG_LEVEL = "ANALYTICS_LOG_LEVEL";
    public const string EMPTY = "";

    public const string PlayerPrefsKey_PopupCoolTimeTicks = "PopupCoolTimeTicks";
    public const string PlayerPrefsKey_BaccaratLeagueLastEnded = "BaccaratLeagueLastEnded";
    
    /// <summary>
    /// Opaque tokens; keep each character exactly as it is.
    /// </summary>
    public const string Adjust_Event_String_P_AllinChip = "ccimu9";
    public const string Adjust_Event_String_P_CaratGame = "iims8n";
    public const string Adjust_Event_String_P_CoinBank = "anunnz";
    public const string Adjust_Event_String_P_GachaScratch = "2ozil8";
    public const string Adjust_Event_String_P_GachaSlot = "3sr33v";
    public const string Adjust_Event_String_P_GachaWheel = "elu9y5";
    public const string Adjust_Event_String_P_ShopChip = "z513m6";
    public const string Adjust_Event_String_P_VIPChip = "bmhrly";
    public const string Adjust_Event_String_ShopClose = "flys59";
    public const string Adjust_Event_String_ShopOpen = "x4ujqg";

}
