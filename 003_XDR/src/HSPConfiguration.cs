/*
 * Exposes SDK settings as static properties that read each value through HspNativeBridge.ConfigGet
 * and write it through ConfigCall, keyed by a ConfigValues entry. Nothing is cached here, so every
 * get goes back through the bridge. Launching zone and log level are enums on the C# side but
 * cross the bridge as fixed strings. Each of them has a setter switch that turns the enum into a
 * string and a getter that turns the string back. The store id goes through the generic key/value
 * pair GetConfigurationInfo and SetConfigurationInfo, while Markets, PCStores and AndroidStores
 * only hold code constants.
 */
using UnityEngine;
using NE.Hsp;

public class HSPConfiguration
{
    #region Launching Zone

    // API endpoint configuration
    // - LAUNCHINGZONE_ALPHA_KR : For developing, only for Korea market code
    // - LAUNCHINGZONE_ALPHA_JP : For developing, only for Japan market code
    // - LAUNCHINGZONE_KAKAOGAME : For developing, only for KakaoGame market code. DEPRECATED. Use LAUNCHINGZONE_REAL_TOAST instead of this.
    // - LAUNCHINGZONE_REAL_JP : For GooglePlay, iOS only
    // - LAUNCHINGZONE_REAL_US : For GooglePlay, iOS only
    // - LAUNCHINGZONE_REAL_TOAST : For KakaoGame, Nstore distribution only
    // - LAUNCHINGZONE_REAL_TOAST_CN : For TapTap, BiliBili distribution only

    private const string LOG_LEVEL_NONE   = "NONE";
    /// <summary>
    /// These four strings are the only log level values the LogLevel getter recognizes; the match
    /// is exact and case-sensitive, so a bridge value such as "high" reads back as NONE.
    /// </summary>
    private const string LOG_LEVEL_LOW    = "LOW";
    private const string LOG_LEVEL_MIDDLE = "MIDDLE";
    private const string LOG_LEVEL_HIGH   = "HIGH";

    /// <summary>
    /// These are the wire strings for each launching zone; ConvertUnityLaunchingZone and the
    /// LaunchingZone setter must use the same set, or a written zone would read back as a different
    /// one.
    /// </summary>
    private const string LAUNCHINGZONE_ALPHA_KR = "ALPHA-KR";
    private const string LAUNCHINGZONE_ALPHA_JP = "ALPHA-JP";
    private const string LAUNCHINGZONE_KAKAOGAME = "KAKAOGAME";
    private const string LAUNCHINGZONE_REAL_JP = "REAL-JP";
    private const string LAUNCHINGZONE_REAL_US = "REAL-US";
    private const string LAUNCHINGZONE_REAL_TOAST = "REAL-TOAST";
    private const string LAUNCHINGZONE_REAL_TOAST_CN = "REAL-TOAST-CN";

    /// <summary>
    /// Turns a zone string from the bridge into the enum by exact match against the constants
    /// above; for example "REAL-US" gives REAL_US.
    /// </summary>
    public static HSPLaunchingZoneType ConvertUnityLaunchingZone(string zone)
    {
        switch (zone) {
        case LAUNCHINGZONE_ALPHA_KR: return HSPLaunchingZoneType.ALPHA_KR;
        case LAUNCHINGZONE_ALPHA_JP: return HSPLaunchingZoneType.ALPHA_JP;
        case LAUNCHINGZONE_KAKAOGAME: return HSPLaunchingZoneType.KAKAOGAME;
        case LAUNCHINGZONE_REAL_JP: return HSPLaunchingZoneType.REAL_JP;
        case LAUNCHINGZONE_REAL_US: return HSPLaunchingZoneType.REAL_US;
        case LAUNCHINGZONE_REAL_TOAST: return HSPLaunchingZoneType.REAL_TOAST;
        case LAUNCHINGZONE_REAL_TOAST_CN: return HSPLaunchingZoneType.REAL_TOAST_CN;
        }
        // Any string not listed, including null or a different case such as "real-us", falls
        // through to ALPHA_KR, so an unknown value reads as that zone rather than failing.
        return HSPLaunchingZoneType.ALPHA_KR;
    }

    /// <summary>
    /// A set followed by a get does not always return the same value: setting KAKAOGAME writes the
    /// REAL-TOAST string, so the next get returns REAL_TOAST.
    /// </summary>
    public static HSPLaunchingZoneType LaunchingZone {
        get {
            string str = HspNativeBridge.ConfigGet<string>(ConfigValues.LaunchingZone);
            return ConvertUnityLaunchingZone(str);
        }
        set {
            string str = null;
            switch (value) {
            case HSPLaunchingZoneType.ALPHA_KR:
                str = LAUNCHINGZONE_ALPHA_KR;
                break;
            case HSPLaunchingZoneType.ALPHA_JP:
                str = LAUNCHINGZONE_ALPHA_JP;
                break;
            case HSPLaunchingZoneType.KAKAOGAME:
                // The KAKAOGAME enum value is still accepted but is remapped here after the
                // warning, so the setter never writes the KAKAOGAME string to the bridge.
                HSPLog.Warn("Use REAL_TOAST zone instead of KAKAOGAME zone.");
                str = LAUNCHINGZONE_REAL_TOAST;
                break;
            case HSPLaunchingZoneType.REAL_JP:
                str = LAUNCHINGZONE_REAL_JP;
                break;
            case HSPLaunchingZoneType.REAL_US:
                str = LAUNCHINGZONE_REAL_US;
                break;
            case HSPLaunchingZoneType.REAL_TOAST:
                str = LAUNCHINGZONE_REAL_TOAST;
                break;
            case HSPLaunchingZoneType.REAL_TOAST_CN:
                str = LAUNCHINGZONE_REAL_TOAST_CN;
                break;
            // An enum value without its own case, such as one cast from an out-of-range integer,
            // is stored as ALPHA-KR.
            default:
                str = LAUNCHINGZONE_ALPHA_KR;
                break;
            }
            HspNativeBridge.ConfigCall(ConfigValues.LaunchingZone, str);
        }
    }

    #endregion

    #region SDK Internal Logging Level

    /// <summary>
    /// Reads the level string from the bridge and maps it back by exact comparison; anything
    /// unrecognized, null included, yields NONE.
    /// </summary>
    public static HSPLogLevelType LogLevel {
        get {
            string type = HspNativeBridge.ConfigGet<string>(ConfigValues.LogLevel);
            if (type == LOG_LEVEL_HIGH) {
                return HSPLogLevelType.HIGH;
            }
            else if (type == LOG_LEVEL_MIDDLE) {
                return HSPLogLevelType.MIDDLE;
            }
            else if (type == LOG_LEVEL_LOW) {
                return HSPLogLevelType.LOW;
            } else {
            return HSPLogLevelType.NONE;
            }
        }
        set {
            switch (value) {
            case HSPLogLevelType.LOW:
                HspNativeBridge.ConfigCall(ConfigValues.LogLevel, LOG_LEVEL_LOW);
                break;
            case HSPLogLevelType.MIDDLE:
                HspNativeBridge.ConfigCall(ConfigValues.LogLevel, LOG_LEVEL_MIDDLE);
                break;
            case HSPLogLevelType.HIGH:
                HspNativeBridge.ConfigCall(ConfigValues.LogLevel, LOG_LEVEL_HIGH);
                break;
            // NONE and any value without its own case both write the NONE string, so reading back
            // after setting an undefined enum value gives NONE.
            default:
                HspNativeBridge.ConfigCall(ConfigValues.LogLevel, LOG_LEVEL_NONE);
                break;
            }
        }
    }

    #endregion
    #region Market code configuration

    ///<summary>
    /// Get market code of the game.
    ///</summary>
    public static string MarketCode {
        // The value is passed to the bridge as given; nothing here restricts it to the Markets
        // constants.
        get { return HspNativeBridge.ConfigGet<string>(ConfigValues.MarketCode); }
        set { HspNativeBridge.ConfigCall(ConfigValues.MarketCode, value); }
    }

    /// <summary>
    /// Two-letter market codes usable as MarketCode values. The same names appear in AndroidStores
    /// with different codes, for example GOOGLE is "KG" here and "GG" there, so the class chosen
    /// decides which string is sent.
    /// </summary>
    public class Markets
    {
        public const string APPLE = "KA";
        public const string GOOGLE = "KG";
        public const string TSTORE = "KS";
        public const string _360 = "C3";
        public const string BAIDU = "CB";
        public const string _91 = "C9";
        public const string XIAOMI = "CX";
        public const string UC = "CU";
        public const string BILIBILI = "CI";
        public const string FLYME = "CF";
        public const string _37 = "CA";
        public const string RAKUTEN = "JR";
        public const string HUAWEI = "CH";
        public const string OPPO = "CP";
        public const string WANDOU = "CN";
        public const string ANZHI = "CZ";
        public const string OTAKU = "CK";
        public const string OTAKUCHANNEL = "CC";
        public const string DESKTOP = "KM";
        public const string XINDONG = "CJ";
        public const string VIVO = "CV";
    }

    /// <summary>
    /// Holds one store code; its DESKTOP value "PC" differs from Markets.DESKTOP, which is "KM".
    /// </summary>
    public class PCStores
    {
        public const string DESKTOP = "PC";
    }

    /// <summary>
    /// Codes here do not line up one to one with Markets: this class has no APPLE, _91 or DESKTOP
    /// entry, and the names it shares with Markets carry different strings.
    /// </summary>
    public class AndroidStores
    {
        public const string GOOGLE = "GG";
        public const string TSTORE = "TS";
        public const string _360 = "A1";
        public const string BAIDU = "A3";
        public const string XIAOMI = "A4";
        public const string UC = "A2";
        public const string BILIBILI = "A7";
        public const string FLYME = "A8";
        public const string _37 = "A9";
        public const string RAKUTEN = "RK";
        public const string HUAWEI = "AA";
        public const string OPPO = "AB";
        public const string WANDOU = "AC";
        public const string ANZHI = "AG";
        public const string OTAKU = "AH";
        public const string OTAKUCHANNEL = "AI";
        public const string XINDONG = "AJ";
        public const string VIVO = "AF";
    }

    #endregion

    #region HSP-API configuration

    ///<summary>
    /// protocol time out (TCP) (milliseconds)
    ///</summary>
    public static long TimeoutTCP {
        // Values pass through unchanged as long, so a 30 second timeout is written as 30000.
        get { return HspNativeBridge.ConfigGet<long>(ConfigValues.TimeoutTCP); }
        set { HspNativeBridge.ConfigCall(ConfigValues.TimeoutTCP, value); }
    }
    ///<summary>
    /// protocol time out (HTTP) (milliseconds)
    ///</summary>
    public static long TimeoutHTTP {
        get { return HspNativeBridge.ConfigGet<long>(ConfigValues.TimeoutHTTP); }
        set { HspNativeBridge.ConfigCall(ConfigValues.TimeoutHTTP, value); }
    }

    ///<summary>
    /// whether to use ui for version check
    ///</summary>
    public static bool UseUiForVersionCheck {
        // Each bool flag below passes straight to its own ConfigValues entry with no conversion.
        get { return HspNativeBridge.ConfigGet<bool>(ConfigValues.UseUiForVersionCheck); }
        set { HspNativeBridge.ConfigCall(ConfigValues.UseUiForVersionCheck, value); }
    }
    ///<summary>
    /// whether to use ui for maintenance
    ///</summary>
    public static bool UseUiForMaintenance {
        get { return HspNativeBridge.ConfigGet<bool>(ConfigValues.UseUiForMaintenance); }
        set { HspNativeBridge.ConfigCall(ConfigValues.UseUiForMaintenance, value); }
    }
    ///<summary>
    /// whether to use push or not
    ///</summary>
    public static bool UsePush {
        get { return HspNativeBridge.ConfigGet<bool>(ConfigValues.UsePush); }
        set { HspNativeBridge.ConfigCall(ConfigValues.UsePush, value); }
    }

    ///<summary>
    /// whether to use webview hardware acceleration or not
    ///</summary>
    public static bool UseWebviewHardwareAcceleration {
        get { return HspNativeBridge.ConfigGet<bool>(ConfigValues.UseWebviewHardwareAcceleration); }
        set { HspNativeBridge.ConfigCall(ConfigValues.UseWebviewHardwareAcceleration, value); }
    }

    #endregion

    #region Store configuration

    /// <summary>
    /// This is the key under which the store id is kept in the configuration-info channel; StoreId
    /// reads and writes only through this key.
    /// </summary>
    private const string KEY_STORE_ID = "HSP_PAYMENT_STORE_ID";

    ///<summary>
    /// Store id to be used when payment. (for Desktop app)
    ///</summary>
    public static string StoreId {
        get { return GetConfigurationInfo(KEY_STORE_ID); }
        set { SetConfigurationInfo(KEY_STORE_ID, value); }
    }

    #endregion

    /// <summary>
    /// Generic read of one key from the configuration-info channel; StoreId is built on it, and any
    /// other string setting can use it with its own key.
    /// </summary>
    public static string GetConfigurationInfo(string key)
    {
        return HspNativeBridge.ConfigGet<string>(ConfigValues.ConfigurationInfo, key);
    }

    /// <summary>
    /// Writes the key and value pair through the same channel GetConfigurationInfo reads, so reads
    /// and writes for a setting must use the same key string, as StoreId does through KEY_STORE_ID.
    /// </summary>
    public static void SetConfigurationInfo(string key, string val)
    {
        HspNativeBridge.ConfigCall(ConfigValues.ConfigurationInfo, key, val);
    }
}
