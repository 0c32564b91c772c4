using NE.Hsp;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Core service
/// </summary>
public partial class HSPCore
{
    /// <summary>
    /// The instance of HSPCore service
    /// </summary>
    private static HSPCore instance;

    /// <summary>
    /// The service properties object to provide service property read from PRIVILIX launching properties file.
    /// </summary>
    private HSPServiceProperties serviceProperties = new HSPServiceProperties();

    /// <summary>
    /// Constructor
    /// </summary>
    public HSPCore() :  base(){
    }

    /// <summary>
    /// Obtains the game identifier.
    /// It refers game number that is "Game Admin game service manager > service property > advanced setting".
    /// </summary>
    /// <returns>The game identifier.</returns>
    public int GetGameNo()
    {
        // The game getters read static plugin values, not serviceProperties.
        return HSPUnityPlugin.GameNo;
    }

    /// <summary>
    /// Obtains the PRIVILIX game identifier. It's a unique string of the game.
    /// It refers game ID that is "Game Admin game service manager > service property > advanced setting".
    /// </summary>
    /// <returns>The game identifier.</returns>
    public string GetGameID()
    {
        return HSPUnityPlugin.GameId;
    }

    /// <summary>
    /// Obtains the PRIVILIX game version. This version doesn't related store version.
    /// It refers game version that is "Game Admin game service manager > service property > advanced setting".
    /// </summary>
    /// <returns>The game version.</returns>
    public string GetGameVersion()
    {
        return HSPUnityPlugin.GameVersion;
    }


    /// <summary>
    /// Gets the ticket that allocated by the PRIVILIX authentication server.
    /// So, developer can use this ticket information that to implement PRIVILIX server logic directly.
    /// </summary>
    /// <returns>The ticket code. If user hasn't login, it return "00000000000000000000000000000000".</returns>
    public string GetTicket()
    {
        return HspCoreImpl.Instance.Ticket;
    }

    /// <summary>
    /// Gets the member no which uniquely identifies a PRIVILIX member.
    /// </summary>
    /// <returns>The member number. If user hasn't login, it return "0".</returns>
    public long GetMemberNo()
    {
        return HspCoreImpl.Instance.MemberNo;
    }

    /// <summary>
    /// Gets the PRIVILIX login type.
    /// If you login HSPCore service succeed with "hangame" account, then it return LoginType.HANGAME.
    /// </summary>
    /// <returns>The login type.</returns>
    public HSPLoginType GetLoginType()
    {
        return HspCoreImpl.Instance.LoginType;
    }

    /// <summary>
    /// Gets the PRIVILIX sdk service state.
    /// if usepolling is set <c>true></c> state is getting value from polling or event
    /// if usepolling is set <c>false</c>, state is updated from native without using any polling method. but it is post event.
    /// if machine is under pressure, it is helpful to use this configuration
    /// </summary>
    /// <returns>The state.</returns>
    public HSPState GetState()
    {
        return HspCoreImpl.Instance.State;
    }

    /// <summary>
    /// Gets the instance of HSPCore.
    /// </summary>
    /// <returns>The instance.</returns>
    public static HSPCore GetInstance()
    {
        // Null until one of the CreateInstance overloads has run.
        return instance;
    }

    /// <summary>
    /// Gets the service properties.
    /// </summary>
    /// <returns>The service properties.</returns>
    public HSPServiceProperties GetServiceProperties()
    {
        return serviceProperties;
    }

    /// <summary>
    /// Creates the instance of HSPCore.
    /// </summary>
    /// <param name="gameNo">Game no.</param>
    /// <param name="gameId">Game identifier.</param>
    /// <param name="gameVersion">Game version.</param>
    public static bool CreateInstance(int gameNo, string gameId, string gameVersion)
    {
        // A repeated call returns true without touching the native layer, so the gameNo, gameId
        // and gameVersion of the first call stay in effect and the new arguments are ignored.
        if (instance != null)
        {
            HSPLog.Warn("Already initialized.");
            return true;
        }

        // The static field is set before Init runs, so GetInstance returns an object even when
        // Init returns false, and any later CreateInstance call then sees a non-null instance and
        // returns true without running Init again.
        instance = new HSPCore();
        return HspCoreImpl.Instance.Init(gameNo, gameId, gameVersion);
    }
    /// <summary>
    /// Creates the instance of HSPCore.
    /// </summary>
    public static bool CreateInstance(string launchingZone = null)
    {
        // Same guard as the other overload, and both share the instance field: once either
        // overload has run, this one returns true and its launchingZone is never used.
        if (instance != null)
        {
            HSPLog.Warn("Already initialized.");
            return true;
        }

        // A null launchingZone, the default, is handed to Init unchanged, and the result is Init's
        // own success flag.
        instance = new HSPCore();
        return HspCoreImpl.Instance.Init(launchingZone);
    }

    /// <summary>
    /// Determines whether this instance is logged in.
    /// </summary>
    /// <returns>true</returns>
    /// <c>false</c>
    public static bool IsLoggedIn
    {
        get
        {
            // Reads the implementation singleton directly, so it does not need GetInstance() to be
            // non-null.
            return HspCoreImpl.Instance.IsLoggedIn;
        }
    }

    /// <summary>
    /// Gets the ticket.
    /// </summary>
    /// <returns>The ticket.</returns>
    public static string Ticket {
        get {
            // Same value as GetTicket(), exposed statically so no HSPCore instance is needed.
            return HspCoreImpl.Instance.Ticket;
        }
    }

    /// <summary>
    /// Gets the member no.
    /// </summary>
    /// <returns>The member no.</returns>
    public static long MemberNo {
        get {
            return HspCoreImpl.Instance.MemberNo;
        }
    }

    /// <summary>
    /// Gets the game info string using launching.properties
    /// </summary>
    /// <returns>The game info string.</returns>
    public static string GameInfoString
    {
        get
        {
            return HspCoreImpl.Instance.GameInfoString;
        }
    }

    /// <summary>
    /// OAuth server provider type
    /// </summary>
    public enum HSPOAuthProviderType
    {
        /// <summary>
        /// The gaps (1, 3, 7 to 9, 11, 18, 19, 28, 29) are unused numbers. Values cross the native
        /// bridge as integers, so a new provider needs a number the native side also uses.
        /// </summary>
        FACEBOOK = 2,
        GOOGLE = 4,
        HANGAME = 5,
        NAVER = 6,
        HANGAME_EX = 10,	// hangame.com with email account
        POKETROKET = 12,
        TOAST = 13,
        GUEST = 14,
        WEIBO = 15,
        HANGAMEJP = 16,	// hangame.jp 본이름아이디 계정
        HANGAMEJP_EMAIL = 17,	// hangame.jp with email account
        LINE = 20,	// with LINE account
        PAYCO = 21,
        KAKAO2 = 22,
        WEIXIN = 23,
        TWITTER = 24,
        COMICOJP = 25,
        HANGAME_WEB = 26,
        LINE2 = 27,

        BAIDU = 30,
        _91 = 31,
        _360 = 32,
        XIAOMI = 33,
        UC = 34,
        BILIBILI = 35,
        FLYME = 36,
        _37 = 37,
        HUAWEI = 38,
        OPPO = 39,
        WANDOU = 40,
        ANZHI = 41,
        OTAKU = 42,
        OTAKUCHANNEL = 43,
        XINDONG = 44,
        VIVO = 45,
    }

    public class AuthTypes
    {
        public const string Guest = "guest";
        public const string Hangame = "hangame";
        public const string Hangame_WEB = "hangame_web";
        public const string Facebook = "facebook";
        public const string Google = "google";
        public const string AppleGameCenter = "appleGameCenter";
        public const string Naver = "naver";
        public const string Payco = "payco";
        public const string Kakao = "kakao";
        public const string Line = "line";
        public const string Line2 = "line2";
        public const string Unknown = "unknown";
    }

    public class LoginParams
    {
        public const string Code = "code";
        public const string AccessToken = "accessToken";
        public const string GameInfoString = "gameInfoString";
    }

    /// <summary>
    /// OAuth mapping type.
    /// </summary>
    public enum HSPMappingType
    {
        /// <summary>
        /// These numbers are separate from HSPOAuthProviderType and HSPLoginType. NAVER is 5 here
        /// but 6 and 9 there, and TOAST is 1 here but 13 there, so convert between them by name,
        /// not by casting the integer.
        /// </summary>
        HANGAME = 0,
        TOAST = 1,
        FACEBOOK = 2,
        TWITTER = 3,
        NAVER = 5,
        GOOGLE = 4,
        PAYCO = 7,
        KAKAO = 8,
        KAKAO2 = 9,
        WEIXIN = 10,
        WEIBO = 11,
        COMICOJP = 12,
        HANGAMEJP = 13,
        HANGAMEJP_EMAIL = 14,
        LINE2 = 15
    }

    /// <summary>
    /// Login type.
    /// </summary>
    public enum HSPLoginType
    {
        /// <summary>
        /// The unknown
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// The guest.
        /// </summary>
        GUEST =1,
        /// <summary>
        /// The facebook.
        /// </summary>
        FACEBOOK = 3,
        /// <summary>
        /// The kakao.
        /// </summary>
        KAKAO = 4,
        /// <summary>
        /// The token.
        /// </summary>
        TOAST =6,
        /// <summary>
        /// The naver.
        /// </summary>
        NAVER =9,
        /// <summary>
        /// The line.
        /// </summary>
        LINE =11,
        /// <summary>
        /// The hangame.
        /// </summary>
        HANGAME =12,

        /// <summary>
        /// The google.
        /// </summary>
        GOOGLE =8,

        /// <summary>
        /// The payco.
        /// </summary>
        PAYCO =13,

        /// <summary>
        /// From WEIBO (15) upward these values equal the HSPOAuthProviderType ones, but below that
        /// they differ. For example, FACEBOOK is 3 here and 2 there, and GUEST is 1 here and 14
        /// there, so an integer cast between the two enums is correct only for part of the range.
        /// </summary>
        WEIBO =15,
        HANGAMEJP =16,
        HANGAMEJP_EMAIL = 17,
        KAKAO2 = 22,
        WEIXIN = 23,
        TWITTER = 24,
        COMICOJP = 25,
        HANGAME_WEB = 26,
        LINE2 = 27,

        BAIDU = 30,
        _91 = 31,
        _360 = 32,
        XIAOMI = 33,
        UC = 34,
        BILIBILI = 35,
        FLYME = 36,
        _37 = 37,
        HUAWEI = 38,
        OPPO = 39,
        WANDOU = 40,
        ANZHI = 41,
        OTAKU = 42,
        OTAKUCHANNEL = 43,
        XINDONG = 44,
        VIVO = 45,
    }

    /// <summary>
    /// PRIVILIX SDK state
    /// </summary>
    public enum HSPState
    {
        /// <summary>
        /// The HSP sdk is not initialized yet.
        /// </summary>
        HSP_STATE_INIT,
        /// <summary>
        /// The HSP sdk is initialized and good connection state.
        /// </summary>
        HSP_STATE_ONLINE,
        /// <summary>
        /// The HSP sdk is working in offline mode.
        /// </summary>
        HSP_STATE_OFFLINE,
        /// <summary>
        /// The HSP sdk service is not working.
        /// </summary>
        HSP_STATE_UNAVAILABLE,
    }

    /// <summary>
    /// Screen state.
    /// Use this internal or developer can use this information.
    /// </summary>
    public enum HSPScreenState {
        /// <summary>
        /// The none.
        /// </summary>
        HSP_NONE = 0,
        /// <summary>
        /// The login start.
        /// </summary>
        HSP_LOGIN_START = 1,
        /// <summary>
        /// The login finish.
        /// </summary>
        HSP_LOGIN_FINISH = 101,
        /// <summary>
        /// The payment start.
        /// </summary>
        HSP_PAYMENT_START = 2,
        /// <summary>
        /// The payment finish.
        /// </summary>
        HSP_PAYMENT_FINISH = 102,
        /// <summary>
        /// The verification start.
        /// </summary>
        HSP_VERIFICATION_START = 3,
        /// <summary>
        /// The verification finish.
        /// </summary>
        HSP_VERIFICATION_FINISH = 103,
        /// <summary>
        /// The terms start.
        /// </summary>
        HSP_TERMS_START = 4,
        /// <summary>
        /// The terms finish.
        /// </summary>
        HSP_TERMS_FINISH = 104,

        /// <summary>
        /// The chameleon webview start.
        /// </summary>
        HSP_CHAMELEON_WEBVIEW_START = 5,
        /// <summary>
        /// The chameleon webview finish.
        /// </summary>
        HSP_CHAMELEON_WEBVIEW_FINISH = 105
    };

    /// <summary>
    /// The explorer state.
    /// </summary>
    public enum ExplorerState
    {
        /// <summary>
        /// There are no explicit values, so members are 0 to 3 in declaration order; inserting or
        /// reordering one shifts every later value.
        /// </summary>
        SUPPORTED,
        NOT_INSTALLED,
        NOT_SUPPORTED,
        NOT_SEARCH
    };

    /// <summary>
    /// Result delegate.
    /// </summary>
    public delegate void ResultDelegate(HSPResult result);

    /// <summary>
    /// The string type data delegate from server.
    /// It refers the PRIVILIX server response data that is JSON string.
    /// </summary>
    public delegate void DataDelegate(HSPResult result, string data);

    /// <summary>
    /// The data delegate.
    /// specific type of data will delivered.
    /// </summary>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public delegate void DataDelegate<T>(HSPResult result, T data);

    /// <summary>
    /// Void event handler
    /// </summary>
    public delegate void VoidDelegate();

    /// <summary>
    /// PRIVILIX login interface. It will call back before login
    /// </summary>
    public interface HSPBeforeLoginListener
    {
        /// <summary>
        /// the user can add delegate function when login sequence start.
        /// </summary>
        void OnBeforeLogin();
    }

    /// <summary>
    /// PRIVILIX  after login interface.
    /// </summary>
    public interface HSPAfterLoginListener
    {

        /// <summary>
        /// the user can add delegate function when after login sequence start.
        /// </summary>
        void OnAfterLogin();
    }

    /// <summary>
    /// PRIVILIX login callback interface.
    /// </summary>
    public interface HSPLoginCB
    {
        /// <summary>
        /// the user can add delegate function when login sequence finished.
        /// </summary>
        /// <param name="result">Result.</param>
        /// <param name="isPlayable">If set to <c>true</c> is playable.</param>
        void OnLogin(HSPResult result, bool isPlayable);
    }

    /// <summary>
    /// PRIVILIX  before logOut interface.
    /// </summary>
    public interface HSPBeforeLogoutListener
    {
        /// <summary>
        /// the user can add delegate function when before logout sequence start.
        /// </summary>
        void OnBeforeLogout();
    }

    /// <summary>
    /// PRIVILIX  after logout interface.
    /// </summary>
    public interface HSPAfterLogoutListener
    {
        /// <summary>
        /// the user can add delegate function when after logout sequence start.
        /// </summary>
        void OnAfterLogout();
    }

    /// <summary>
    /// PRIVILIX logout callback interface.
    /// </summary>
    public interface HSPLogoutCB
    {
        /// <summary>
        /// HSP service logout results handler.
        /// </summary>
        void OnLogout(HSPResult result);
    }


    /// <summary>
    /// Logs in PRIVILIX service with OAuth accessToken
    /// </summary>
    /// <param name="loginType">Login type.</param>
    /// <param name="callback">result callback.</param>
    /// <param name="datas">authorization code other dataset</param>
    public static void Login(string loginType, ResultDelegate callback, IDictionary<string, string> datas = null)
    {
        HspNativeBridge.CoreCall(Commands.LOGIN_WITH_ACCESSTOKEN, callback, loginType, datas);
    }

    /// <summary>
    /// Login the specified loginType, callback and toastAccessToken.
    /// 
    /// Logs in to PRIVILIX service with predefined OAuth token.
    /// </summary>
    /// <param name="loginType">Login type.</param>
    /// <param name="callback">Callback.</param>
    /// <param name="toastAccessToken">Toast access token.</param>
    public static void LoginWithToastToken(string loginType, ResultDelegate callback, string toastAccessToken)
    {
        HSPLog.Debug("Logout call!! IsLoggedIn : " + HspCoreImpl.Instance.IsLoggedIn);
    }

    /// <summary>
    /// Logout the specified callback.
    /// it calls Unity3d callback when logout done.

    /// if you want to open logout webpage, at first call Logout(false, callback) with openLogoutView flag to "false".
    /// and move callback sequence you want if no logout webpage, but when returning from logout webpage, you want to do something.
    /// then use addBeforeLogout() or addAfterLogout event sequence
    /// </summary>
    /// <param name="callback">Callback.</param>
    public static void Logout(ResultDelegate callback)
    {
		// This static form also does no Facebook adapter logout. It logs the current login state
		// and forwards the callback.
		HSPLog.Debug("Logout call!! IsLoggedIn : " + HspCoreImpl.Instance.IsLoggedIn);
        HspCoreImpl.Instance.Logout(callback);
    }

    /// <summary>
    /// Sets the before login listener.
    /// the user can add delegate function when login sequence start.
    /// your HSPBeforeLoginListener and OnBeforeLogin() will be called if login is called
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddBeforeLoginListener(HSPBeforeLoginListener listener)
    {
        // Listeners are held in static collections on HSPEventListener, shared by every HSPCore
        // instance, and stay there until removed.
        HSPEventListener.sReceiveBeforeLoginListenerSet.Add(listener);
    }

    /// <summary>
    /// Sets the before logout listener.
    /// the user can add delegate function when before logout listener processing
    /// your addBeforeLogoutListener and OnBeforeLogout() will be called if iPixelViewController.logout() is called
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddBeforeLogoutListener(HSPBeforeLogoutListener listener)
    {
        HSPEventListener.sReceiveBeforeLogoutListenerSet.Add(listener);
    }

    /// <summary>
    /// Sets the before login listener.
    /// the user can add delegate function when after login sequence end.
    /// your addAfterLogin() and OnAfterLogin() will be called if login is called
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddAfterLoginListener(HSPAfterLoginListener listener)
    {
        HSPEventListener.afterLoginListenerList.Add(listener);
    }

    /// <summary>
    /// Sets the before logout listener.
    /// the user can add delegate function when after logout listener processing
    /// your addAfterLogoutListener and OnAfterLogout() will be called if iPixelViewController.logout() is called
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddAfterLogoutListener(HSPAfterLogoutListener listener)
    {
        HSPEventListener.afterLogoutListenerList.Add(listener);
    }

    /// <summary>
    /// Removes the before login listener.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveBeforeLoginListener(HSPBeforeLoginListener listener)
    {
        // Removing a listener that was never added, or was already removed, does nothing.
        if (HSPEventListener.sReceiveBeforeLoginListenerSet.Contains(listener))
        {
            HSPEventListener.sReceiveBeforeLoginListenerSet.Remove(listener);
        }
    }

    /// <summary>
    /// Removes the before logout listener.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveBeforeLogoutListener(HSPBeforeLogoutListener listener)
    {
        if (HSPEventListener.sReceiveBeforeLogoutListenerSet.Contains(listener))
        {
            HSPEventListener.sReceiveBeforeLogoutListenerSet.Remove(listener);
        }
    }

    /// <summary>
    /// Removes the before login listener.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveAfterLoginListener(HSPAfterLoginListener listener)
    {
        if (HSPEventListener.afterLoginListenerList.Contains(listener))
        {
            HSPEventListener.afterLoginListenerList.Remove(listener);
        }
    }

    /// <summary>
    /// Removes the before logout listener.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveAfterLogoutListener(HSPAfterLogoutListener listener)
    {
        if (HSPEventListener.afterLogoutListenerList.Contains(listener))
        {
            HSPEventListener.afterLogoutListenerList.Remove(listener);
        }
    }

    /// <summary>
    /// Login the specified useManualLogin and callback.
    /// Login uses the following method from the previous login history.
    /// Unity3d callback function will call when login sequence processing done.
    /// </summary>
    /// <param name="useManualLogin">If set to <c>true</c>, showing login UI 
    /// if set <c>false</c> or no useManualLogin parameter, showing no login UI but auto login.</param>
    /// <param name="callback">Callback.</param>
    public void Login(bool useManualLogin, HSPLoginCB callback)
    {
        // isPlayable is always result.IsSuccess(), so it carries no more than the result. With a
        // null callback the login still runs and the result is dropped.
        HspCoreImpl.Instance.Login(useManualLogin, (result) =>
        {
            if (callback != null)
            {
                callback.OnLogin(result, result.IsSuccess());
            }
        });
    }

    /// <summary>
    /// Resume
    /// Processes same polling as login. Login UI dose not used while polling.
    /// After polling finishes, login result will be returned by Callback.
    /// </summary>
    /// <param name="callback">Login result callback.</param>
    public void Resume(HSPResumeCB callback)
    {
        // When no user is logged in this returns at once and the callback is never invoked, so
        // callers must not block waiting for it.
        if (!IsLoggedIn)
        {
            return;
        }

        HspCoreImpl.Instance.Resume((result) =>
        {
            if (callback != null)
            {
                callback.OnLogin(result, result.IsSuccess());
            }
        });
    }

    /// <summary>
    /// Login the specified providerType, except call back for OAuth service provider to login.
    /// it calls Unity 3d callback furnished below when login sequence finished.
    /// </summary>
    /// <param name="providerType">Provider type.</param>
    /// <param name="callback">Callback.</param>
    public void Login(HSPOAuthProviderType providerType, HSPLoginCB callback)
    {
        // Every listed case only breaks, and so does default, so the switch stops only _91. Any
        // other value, listed or not, goes on to the login below.
        switch (providerType)
        {
            case HSPOAuthProviderType.GOOGLE:
            case HSPOAuthProviderType.BAIDU:
            case HSPOAuthProviderType._360:
            case HSPOAuthProviderType.XIAOMI:
            case HSPOAuthProviderType.UC:
            case HSPOAuthProviderType.HUAWEI:
            case HSPOAuthProviderType.OPPO:
            case HSPOAuthProviderType.WANDOU:
            case HSPOAuthProviderType.ANZHI:
            case HSPOAuthProviderType.OTAKU:
            case HSPOAuthProviderType.OTAKUCHANNEL:
            case HSPOAuthProviderType.XINDONG:
            case HSPOAuthProviderType.VIVO:
            case HSPOAuthProviderType.HANGAME_EX:
            {
                break;
            }

            case HSPOAuthProviderType._91:
            {
                // The callback is not called on this path, so a caller waiting on it for _91 gets
                // no result.
                HSPLog.Warn("Only supports iOS.");
                return;
            }
            default:
            {
                break;
            }
        }

        // Facebook goes to the adapter only when one is present. Without an adapter, Facebook
        // falls through to the generic native login with value 2, like any other provider.
        if (providerType == HSPOAuthProviderType.FACEBOOK
            && HspCoreImpl.Instance.HasFacebookAdapter()) {

            HspCoreImpl.Instance.LoginWithFacebookAccessToken(callback);

        } else {
            // The provider is sent as its integer value, so the numbers in HSPOAuthProviderType
            // are shared with the native side and must not be renumbered.
            HspNativeBridge.CoreCall(Commands.LOGIN, (result) =>
            {
                if (callback != null)
                {
                    callback.OnLogin(result, result.IsSuccess());
                }
            }, (int)providerType);
        }
    }

    /// <summary>
    /// Logout the specified callback.
    /// Logout PRIVILIX service.
    /// it calls Unity3d callback when logout done.
    /// </summary>
    /// <param name="callback">Logout result callback.</param>
    public void Logout(HSPLogoutCB callback)
    {
        // The local Facebook session is closed before the service logout starts, so it is gone
        // even if the service logout then fails.
        if (HspCoreImpl.Instance.LoginType == HSPLoginType.FACEBOOK &&
            HspCoreImpl.Instance.HasFacebookAdapter()) {

            HspCoreImpl.Instance.FacebookLogout();
        }
        HspCoreImpl.Instance.Logout((result) =>
        {
            if (callback != null)
            {
                callback.OnLogout(result);
            }
        });
    }

    /// <summary>
    /// Logout with the option to open the logout view.
    /// </summary>
    /// <param name="openLogoutView"></param>
    /// <param name="callback"></param>
    public void Logout(bool openLogoutView, HSPLogoutCB callback) {
        // This overload does not do the Facebook adapter logout that Logout(HSPLogoutCB) does. It
        // only forwards the openLogoutView flag.
        HspCoreImpl.Instance.Logout(openLogoutView, (result) => {
            if (callback != null) {
                callback.OnLogout(result);
            }
        });
    }



    /// <summary>
    /// Processes GUEST account mapping to the game account which mapping type is
    /// FACEBOOK, GOOGLE, NAVER, TWITTER, TOAST HANGAME HANGAMEJP HANGAMEJP_EMAIL, LINE2.
    /// If it already mapped that account, then OnIdpIDMap of HSPReMappingAndMemberNoCB is called with previous member no.
    /// </summary>
    /// <param name="mappingType"> Account mapping type. </param>
    /// <param name="overwrite">If set to <c>true</c> game account is mapped after release mapping. if else error code 2004 returned</param>
    /// <param name="callback"> HSP service State results handler. </param>
    /// <description>
    /// If overwrite flag is set true and it already mapped that account, then game account will be mapped after release mapping.
    /// Otherwise error code 2004 returned.
    /// </description>
    public void RequestMappingToAccount(HSPMappingType mappingType, bool overwrite, HSPReMappingAndMemberNoCB callback)
    {

        // Facebook mapping uses the adapter's access token only when an adapter exists. Every
        // other type, and Facebook without an adapter, goes to the generic AccountMapping.
        if (mappingType == HSPMappingType.FACEBOOK
            && HspCoreImpl.Instance.HasFacebookAdapter()) {

            HspCoreImpl.Instance.MappingToAccountWithFacebookAccessToken(overwrite, callback);
            
        } else { 
        HspCoreImpl.Instance.AccountMapping(mappingType, overwrite, callback);
    }
    }

    /// <summary>
    /// post account mapping
    /// </summary>
    /// <param name="mappingType"></param>
    /// <param name="overwrite"></param>
    /// <param name="datas"></param>
    /// <param name="callback"></param>
    public void RequestMappingToAccount(string mappingType, bool overwrite, IDictionary<string, string> datas, HSPReMappingAndMemberNoCB callback) {
        // Unlike the enum overload there is no Facebook adapter branch here, so every string
        // mapping type goes to AccountMapping together with datas.
        HspCoreImpl.Instance.AccountMapping(mappingType, overwrite, datas, callback);
    }

    /// <summary>
    /// Before login, HSP service adds event after login. Then you can change for Unity3d event handler.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddAfterResetAccountListener(HSPAfterResetAccountListener listener)
    {
        HSPEventListener.afterResetAccountListenerList.Add(listener);
    }

    /// <summary>
    /// Before login, HSP service adds event before mapping to account. Then you can change for Unity3d event handler.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddBeforeResetAccountListener(HSPBeforeResetAccountListener listener)
    {
        HSPEventListener.sReceiveBeforeResetAccountListenerSet.Add(listener);
    }

    /// <summary>
    /// Adds the listener called after mapping to account.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddAfterMappingToAccountListener(HSPAfterMappingToAccountListener listener)
    {
        HSPEventListener.afterMappingToAccountListenerList.Add(listener);
    }

    /// <summary>
    /// Adds the listener called before mapping to account.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void AddBeforeMappingToAccountListener(HSPBeforeMappingToAccountListener listener)
    {
        HSPEventListener.sReceiveBeforeMappingToAccountListenerSet.Add(listener);
    }

    /// <summary>
    /// HSP service after mapping to account listener
    /// </summary>
    public interface HSPAfterResetAccountListener
    {
        /// <summary>
        /// Called when the after mapping to account.
        /// </summary>
        void OnAfterResetAccount();
    }

    /// <summary>
    /// HSP service before mapping to account listener
    /// </summary>
    public interface HSPBeforeResetAccountListener
    {
        /// <summary>
        /// Called when the before mapping to account.
        /// </summary>
        void OnBeforeResetAccount();
    }

    /// <summary>
    /// Listener called after mapping to account.
    /// </summary>
    public interface HSPAfterMappingToAccountListener
    {
        /// <summary>
        /// Called after mapping to account.
        /// </summary>
        void OnAfterMappingToAccount();
    }

    /// <summary>
    /// Listener called before mapping to account.
    /// </summary>
    public interface HSPBeforeMappingToAccountListener
    {
        /// <summary>
        /// Called before mapping to account.
        /// </summary>
        void OnBeforeMappingToAccount();
    }

    /// <summary>
    /// HSP service remove after mapping to account listener
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveAfterResetAccountListener(HSPAfterResetAccountListener listener)
    {
        // Same as the login listeners: removing a listener that is not registered does nothing.
        if (HSPEventListener.afterResetAccountListenerList.Contains(listener))
        {
            HSPEventListener.afterResetAccountListenerList.Remove(listener);
        }
    }

    /// <summary>
    /// HSP service remove after mapping to account listener
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveBeforeResetAccountListener(HSPBeforeResetAccountListener listener)
    {
        if (HSPEventListener.sReceiveBeforeResetAccountListenerSet.Contains(listener))
        {
            HSPEventListener.sReceiveBeforeResetAccountListenerSet.Remove(listener);
        }
    }

    /// <summary>
    /// Removes the listener called after mapping to account.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveAfterMappingToAccountListener(HSPAfterMappingToAccountListener listener)
    {
        if (HSPEventListener.afterMappingToAccountListenerList.Contains(listener))
        {
            HSPEventListener.afterMappingToAccountListenerList.Remove(listener);
        }
    }

    /// <summary>
    /// Removes the listener called before mapping to account.
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void RemoveBeforeMappingToAccountListener(HSPBeforeMappingToAccountListener listener)
    {
        if (HSPEventListener.sReceiveBeforeMappingToAccountListenerSet.Contains(listener))
        {
            HSPEventListener.sReceiveBeforeMappingToAccountListenerSet.Remove(listener);
        }
    }

    /// <summary>
    /// Loads PRIVILIX short term ticket.
    /// Short term ticket valid for 3 minutes.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void LoadShortTermTicket(DataDelegate callback)
    {
        HspCoreImpl.Instance.LoadShortTermTicket(callback);
    }

    /// <summary>
    /// Loads PRIVILIX transfer key
    /// Transfer key valid for 1hour.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void LoadTransferKey(DataDelegate callback)
    {
        HspCoreImpl.Instance.LoadTransferKey(callback);
    }

    /// <summary>
    /// Transfers the player account. With this feature, the player can play the game on the different mobile device.
    /// </summary>
    /// <param name="transferKey">PRIVILIX transfer key.</param>
    /// <param name="callback">Callback.</param>
    public void TransferAccount(string transferKey, ResultDelegate callback)
    {
        HspCoreImpl.Instance.TransferAccount(transferKey, callback);
    }

    /// <summary>
    /// Account withdraw callback.
    /// it calls Unity3d callback function.
    /// </summary>
    public interface HSPWithdrawAccountCB
    {
        /// <summary>
        /// after account withdrawal process.
        /// </summary>
        void OnAccountWithdraw(HSPResult result);
    }

    /// <summary>
    /// Processes withdraw from PRIVILIX service
    /// callback will called after server response
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void WithdrawAccount(HSPWithdrawAccountCB callback)
    {
        // As in Logout(HSPLogoutCB), the Facebook session is closed first, before the withdrawal
        // request is sent and whatever its outcome.
        if (HspCoreImpl.Instance.LoginType == HSPLoginType.FACEBOOK &&
            HspCoreImpl.Instance.HasFacebookAdapter()) {

            HspCoreImpl.Instance.FacebookLogout();
        }
        HspCoreImpl.Instance.WithdrawAccount(callback);
    }
    /// <summary>
    /// Adds a callback to be called when the screen state changes.
    /// </summary>
    public static void AddScreenStateCallback(Action<HSPScreenState>callback){
        HspCoreImpl.Instance.AddScreenStateCallback(callback);
    }

    /// <summary>
    /// Processes Verification with PRIVILIX service
    /// callback will called after webview closed
    /// </summary>
    /// <param name="callback">Callback.</param>
    public static void OpenVerificationWebview(VoidDelegate callback) {
        HspCoreImpl.Instance.OpenVerificationWebview(callback);
    }

    /// <summary>
    /// Whenever app move to background, Suspend is called automatically.
    /// So, this API is not called anymore from v2.0.0.7
    /// </summary>
    /// <param name="callback">Callback.</param>
    [Obsolete("Whenever app move to background, Suspend is called automatically.")]
    public void Suspend(HSPSuspendCB callback)
    {

    }

    /// <summary>
    /// HSP suspend (pause) callback interface.
    /// </summary>
    public interface HSPSuspendCB
    {

        /// <summary>
        /// HSP service suspend (pause) processing result handler.
        /// </summary>
        void OnSuspend(HSPResult result);
    }

    /// <summary>
    /// Requests the mapping to account.
    /// </summary>
    /// <param name="callback">Callback.</param>
    [Obsolete("RequestMappingToAccount() is deprecated.", false)]
    public void RequestMappingToAccount(HSPRequestMappingToAccountCB callback)
    {
        HspNativeBridge.CoreCall(Commands.REQUEST_MAPPING_TO_ACCOUNT, callback);
    }

    /// <summary>
    /// Request account mapping callback.
    /// it calls Unity3d callback function.
    /// </summary>
    public interface HSPRequestMappingToAccountCB
    {
        /// <summary>
        /// after idp ID mapping process.
        /// </summary>
        /// <param name="result">Result.</param>
        void OnIdpIDMap(HSPResult result);
    }

    /// <summary>
    /// Requests the mapping to account.
    /// Account mapping is mapping device GUEST account to login provider accounts using OAuth.
    /// If the process is success then, the status child will be changed the state GUEST to mapped provider account.
    /// </summary>
    /// <param name="mappingType">Mapping type.</param>
    /// <param name="callback">Callback.</param>
    [Obsolete("RequestMappingToAccount() is deprecated.", false)]
    public void RequestMappingToAccount(HSPMappingType mappingType, HSPRequestMappingToAccountCB callback)
    {
        // The mapping type is sent as an integer here, so HSPMappingType numbers are fixed by the
        // native side as well.
        HspNativeBridge.CoreCall(Commands.REQUEST_MAPPING_TO_ACCOUNT_EXT, callback, (int)mappingType);
    }

    /// <summary>
    /// Obtains the server UTC.
    /// </summary>
    /// <param name="callback">Callback.</param>
    [Obsolete("RequestServerUTC() is deprecated.", false)]
    public void RequestServerUTC(HSPRequestServerUTCCB callback)
    {
        HspNativeBridge.CoreCall(Commands.REQUEST_SERVER_UTC, callback);
    }

    /// <summary>
    /// HSPs the request server UTC CB.
    /// </summary>
    public interface HSPRequestServerUTCCB
    {
        /// <summary>
        /// Raises the server UT CR eceive event.
        /// </summary>
        /// <param name="serverTime">Server time.</param>
        /// <param name="result">Result.</param>
        void OnServerUTCReceive(DateTime serverTime, HSPResult result);
    }

    /// <summary>
    /// Request account mapping callback.
    /// it calls Unity3d callback function
    /// </summary>
    public interface HSPReMappingAndMemberNoCB
    {
        /// <summary>
        /// after idp ID mapping process.
        /// </summary>
        void OnIdpIDMap(HSPResult result, long prevMemberNo);
    }

    /// <summary>
    /// Change guest member no callback.
    /// it calls Unity3d callback function
    /// </summary>
    public interface HSPRequestChangeGuestMemberNoCB
    {
        /// <summary>
        /// After changed guest memberNo.
        /// </summary>
        /// <param name="result">Result.</param>
        void OnChangeGuestMemberNo(HSPResult result);
    }

    /// <summary>
    /// Obtains guest memberNo from server and change guest memberNo with old one.
    /// It is very rare case to use this API.
    /// This API assignee new GUEST account number to the device.
    /// So, user will lose all GUEST account game data.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void ChangeGuestMemberNo(HSPRequestChangeGuestMemberNoCB callback)
    {
        HspNativeBridge.CoreCall(Commands.APPLY_NEW_GUEST_MEMBER_NO, callback);
    }

    /// <summary>
    /// Result
    /// Return OAuth accessToken
    /// </summary>
    [Obsolete("GetOAuthAccessToken() is deprecated. use FB.AccessToken().", true)]
    public string GetOAuthAccessToken()
    {
        // Obsolete with error set to true, so any call to this method fails to compile.
        return HspNativeBridge.CoreGet<string>(Commands.GET_OAUTH_ACCESS_TOKEN);
    }

    /// <summary>
    /// Resets the account.
    /// PRIVILIX service is rearrange the game account mapping relationship.
    /// Resets the account that change GUEST mapping any login provider accounts.
    /// In general case, login provider's token is remains in the device, and automatically connect to that account.
    /// So for this case, you'll be able to forcefully, logout then login again to use this feature.
    /// </summary>
    /// <param name="callback">Callback.</param>
    [Obsolete("ResetAccount() is deprecated.", false)]
    public void ResetAccount(HSPResetAccountCB callback)
    {
        HspNativeBridge.CoreCall(Commands.RESET_ACCOUNT, callback);
    }

    /// <summary>
    /// after reset account listener interface
    /// it calls Unity3d callback function when reset account process done
    /// </summary>
    public interface HSPResetAccountCB
    {
        /// <summary>
        /// after reset account process.
        /// </summary>
        /// <param name="result">Result.</param>
        void OnAccountReset(HSPResult result);
    }
}
