/*
 * Utility and core HSP services, each reached through a lazily created singleton Instance. Most
 * methods forward to HspNativeBridge through CoreCall or CoreGet, passing an integer selector plus
 * arguments. Init first copies logging, launching-zone and Android market settings from the static
 * HSPUnityPlugin properties into HSPConfiguration and then issues the native init call. Facebook
 * login and account mapping run as a coroutine on HSPUnityPluginController: it initialises and
 * logs in to Facebook, waits for completion and a short delay, then hands the access token to
 * HSPCore or reports a failure result. A single screen-state listener field is kept here, and
 * HspPaymentImpl also triggers it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NE.Hsp;
using HSP;
using HSP.LitJson;

namespace NE.Hsp {
    public class HSPUtilImpl
    {
        private static HSPUtilImpl _instance;
        /// <summary>
        /// Created on the first read of Instance; every later read returns that same object.
        /// </summary>
        public static HSPUtilImpl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HSPUtilImpl();
                }
                return _instance;
            }
        }
        public Dictionary<string, object> GetBundleLaunchedFromPush()
        {
            // Selector 25 returns a string that is parsed as a JSON object into a dictionary of
            // untyped values.
            string data = HspNativeBridge.UtilGet<string>(25);
            Dictionary<string, object> dic = JsonMapper.ToObject<Dictionary<string, object>>(data);
            return dic;
        }

        /// <summary>
        /// These helpers are static, unlike GetBundleLaunchedFromPush, so they are called on the
        /// type rather than through Instance.
        /// </summary>
        public static string GetSystemLanguageCode() {
            return HspNativeBridge.UtilGet<string>(2);
        }
        public static string GetCountryCode() {
            return HspNativeBridge.UtilGet<string>(3);
        }
    }

    public class HspCoreImpl
    {
        private static HspCoreImpl _instance = null;
        public static HspCoreImpl Instance {
            get {
                if(_instance == null) {
                    _instance  = new HspCoreImpl();
                }
                return _instance;
            }
        }

        /// <summary>
        /// These are plain stored values, unlike State, which is fetched from the native side on
        /// every access.
        /// </summary>
        public long MemberNo { get; set; }
        public string Ticket { get; set; }
        public HSPCore.HSPLoginType LoginType { get; set; }
        public bool IsLoggedIn { get; set; }
        /// <summary>
        /// Each read asks the bridge (selector 1) for an int and casts it straight to HSPState;
        /// assignments are ignored.
        /// </summary>
        public HSPCore.HSPState State {
            get {
                int state = HspNativeBridge.CoreGet<int>(1);
                return (HSPCore.HSPState)state;
            }
            set {}
        }

        public string GameInfoString {
            get { return null; }
        }

        /// <summary>
        /// Sentinel error string that marks a Facebook cancellation: GetFacebookAccessToken sets
        /// it, and both callers compare against it to choose the cancel result.
        /// </summary>
        private const string FB_ERROR_USER_CANCELLED = "403";

        /// <summary>
        /// One Facebook adapter per HspCoreImpl, shared by HasFacebookAdapter, the token coroutine
        /// and FacebookLogout, so all three act on the same adapter object.
        /// </summary>
        private Talvovik.Social.FacebookImplementation facebookImplementation = new Talvovik.Social.FacebookImplementation();

        // HSP Native SDK 초기화
        public bool Init(string launchingZone = null) {
            // Without a Unity object name, initialisation stops before touching any configuration
            // and returns false.
            if (!HasObjectNameOfUnityPlugin()) {
                return false;
            }

            HSPLog.LogLevel = HSPUnityPlugin.LogLevel;
            // Maps the plugin log level onto the native levels: DEBUG to HIGH, NONE to NONE, and
            // every other level to LOW, so for example INFO becomes LOW.
            switch (HSPUnityPlugin.LogLevel) {
                case LogLevelType.DEBUG:
                    HSPConfiguration.LogLevel = HSPLogLevelType.HIGH;
                    break;
                case LogLevelType.NONE:
                    HSPConfiguration.LogLevel = HSPLogLevelType.NONE;
                    break;
                default:
                    HSPConfiguration.LogLevel = HSPLogLevelType.LOW;
                    break;
            }

            // A non-empty launchingZone argument overrides HSPUnityPlugin.ServiceZone; a null or
            // empty one falls back to it.
            if (string.IsNullOrEmpty(launchingZone))
            {
                HSPConfiguration.LaunchingZone = HSPUnityPlugin.ServiceZone;
            }
            else
            {
                HSPConfiguration.LaunchingZone = HSPConfiguration.ConvertUnityLaunchingZone(launchingZone);
            }
            bool result = true;
            // Market settings are written into HSPConfiguration before the native init call, so
            // they are already set when it runs.
            SetAndroidMarketAndStore(HSPUnityPlugin.AndroidMarket);
            SetIOSMarketAndStore(HSPUnityPlugin.IOSMarket);
            // Selector 0 initialises the native SDK with the game number, id, version and the
            // Unity object name; its boolean replaces the initial true and is returned after the
            // init log is written.
            result = HspNativeBridge.CoreGet<bool>(0,
                HSPUnityPlugin.GameNo,
                HSPUnityPlugin.GameId,
                HSPUnityPlugin.GameVersion,
                HSPUnityPlugin.ObjectName);
            WriteInitLog();
            return result;
        }

        // HSP Native SDK 초기화
        public bool Init(int gameNo, string gameId, string gameVersion) {
            if (!HasObjectNameOfUnityPlugin()) {
                return false;
            }

            // This overload runs the other way from the first one: it derives HSPLog's level from
            // the existing HSPConfiguration level (HIGH to DEBUG, MIDDLE to INFO, LOW to ERROR,
            // anything else to NONE) and leaves the launching zone and markets untouched.
            if (HSPConfiguration.LogLevel == HSPLogLevelType.HIGH) {
                HSPLog.LogLevel = LogLevelType.DEBUG;
            }
            else if (HSPConfiguration.LogLevel == HSPLogLevelType.MIDDLE) {
                HSPLog.LogLevel = LogLevelType.INFO;
            }
            else if (HSPConfiguration.LogLevel == HSPLogLevelType.LOW) {
                HSPLog.LogLevel = LogLevelType.ERROR;
            }
            else {
                HSPLog.LogLevel = LogLevelType.NONE;
            }
            // The arguments are stored in HSPUnityPlugin first, so both the bridge call and
            // WriteInitLog read the new values.
            HSPUnityPlugin.GameNo = gameNo;
            HSPUnityPlugin.GameId = gameId;
            HSPUnityPlugin.GameVersion = gameVersion;
            bool result = true;
            result = HspNativeBridge.CoreGet<bool>(0,
                HSPUnityPlugin.GameNo,
                HSPUnityPlugin.GameId,
                HSPUnityPlugin.GameVersion,
                HSPUnityPlugin.ObjectName);
            WriteInitLog();
            return result;
        }

        private bool HasObjectNameOfUnityPlugin() {
            // A null or empty name fails; on success, HSPLog.ComponentName is also set as a side
            // effect.
            if (string.IsNullOrEmpty(HSPUnityPlugin.ObjectName)) {
                HSPLog.Error("The game object for HSP Unity SDK is empty.");
                return false;
            }

            HSPLog.ComponentName = "HSPUnitySDK";
            return true;
        }

        // 테스트명
        public void TestLogin(string uuid, HSPCore.ResultDelegate callback) {}

        // Login 처리
        public void Login(bool useManualLogin, HSPCore.ResultDelegate callback) {
            HspNativeBridge.CoreCall (0, callback, useManualLogin);
        }

        public void Resume(HSPCore.ResultDelegate callback) {
            HspNativeBridge.CoreCall (17, callback);
        }

        // Login 처리
        public void Login(string loginType, HSPCore.ResultDelegate callback) {
            HSPCore.HSPOAuthProviderType providerType = HSPCore.HSPOAuthProviderType.GUEST;
            // Matching is case-insensitive through ToLower. Unrecognised names such as "twitter"
            // keep the GUEST default, and the chosen provider is sent to the bridge as its int
            // value. A null loginType throws at ToLower.
            switch (loginType.ToLower()) {
                case "facebook":
                    providerType = HSPCore.HSPOAuthProviderType.FACEBOOK;
                    break;
                case "google":
                    providerType = HSPCore.HSPOAuthProviderType.GOOGLE;
                    break;
                case "naver":
                    providerType = HSPCore.HSPOAuthProviderType.NAVER;
                    break;
                case "hangame":
                    providerType = HSPCore.HSPOAuthProviderType.HANGAME;
                    break;
                case "hangame_web":
                    providerType = HSPCore.HSPOAuthProviderType.HANGAME_WEB;
                    break;
                case "line2":
                    providerType = HSPCore.HSPOAuthProviderType.LINE2;
                    break;
                default:
                    break;
            }
            HspNativeBridge.CoreCall(1, callback, (int)providerType);
        }

        private bool CheckLaunchingState() {
            HSPServiceProperties serviceProperties = HSPCore.GetInstance().GetServiceProperties();
            // Only OK yields true; a client version failure, each inspection state and any other
            // value all yield false.
            switch (serviceProperties.GetLaunchingState()) {
                case HSPServiceProperties.HSPLaunchingState.HSP_LAUNCHINGSTATE_OK:
                    return true;
                case HSPServiceProperties.HSPLaunchingState.HSP_LAUNCHINGSTATE_CLIENT_VERSION_FAIL:
                    return false;
                case HSPServiceProperties.HSPLaunchingState.HSP_LAUNCHINGSTATE_HANGAME_INSPECTION:
                case HSPServiceProperties.HSPLaunchingState.HSP_LAUNCHINGSTATE_GAME_INSPECTION:
                case HSPServiceProperties.HSPLaunchingState.HSP_LAUNCHINGSTATE_PLATFORM_INSPECTION:
                    return false;
                default:
                    return false;
            }
        }
        // Login 처리
        public void LoginWithAccessToken(string loginType, IDictionary<string, string> datas, HSPCore.ResultDelegate callback) {
        }

        // Login 처리
        public void LoginWithToastToken(string loginType, string toastAccessToken, HSPCore.ResultDelegate callback) {
        }

        public bool HasFacebookAdapter () {
            return facebookImplementation.HasFacebookAdapter();
        }

        public void LoginWithFacebookAccessToken(HSPCore.HSPLoginCB callback) {
            // The coroutine always yields at least once before calling back, so this method
            // returns first and the callback runs in a later frame.
            HSPUnityPluginController.Instance.StartCoroutine(
                GetFacebookAccessToken((Dictionary<string, string> data, string error) => {
                    if (string.IsNullOrEmpty(error)) {
                        // On success, the token dictionary is passed to HSPCore.Login as the
                        // facebook provider data.
                        HSPCore.Login("facebook", (HSPResult result) => {
                            if(callback != null) {
                                // A result code of 16385 also logs out of Facebook before the
                                // callback is told; the success flag passed on is
                                // result.IsSuccess().
                                if (result.GetCode() == 16385) {
                                    FacebookLogout();
                                }
                                callback.OnLogin(result, result.IsSuccess());
                            }
                        }, data);
                    } else {
                        if(callback != null) {
                            // The cancellation sentinel becomes code 16389 with a fixed message,
                            // and any other error becomes code 4099 carrying the Facebook error
                            // text. Both report failure, and nothing is called when callback is
                            // null.
                            if (error == FB_ERROR_USER_CANCELLED) {
                                callback.OnLogin(new HSPResult("LOGINSERVICE", 16389, 0, "User cancelled login or did not fully authorize."), false);
                            }
                            else {
                                callback.OnLogin(new HSPResult("LOGINSERVICE", 4099, 0, error), false);
                            }
                        }
                    }
                })
            );
        }

		public void MappingToAccountWithFacebookAccessToken(bool overwrite, HSPCore.HSPReMappingAndMemberNoCB callback) {
			HSPUnityPluginController.Instance.StartCoroutine(
				GetFacebookAccessToken((Dictionary<string, string> data, string error) => {
					if (string.IsNullOrEmpty(error)) {
						// The callback is handed to RequestMappingToAccount here; the null check
						// below guards only the error path.
						HSPCore.GetInstance().RequestMappingToAccount("facebook", overwrite, data, callback);
					}
					else {
						if(callback != null) {
							if (error == FB_ERROR_USER_CANCELLED) {
								// Errors map to the same codes as in LoginWithFacebookAccessToken,
								// with 0 as the member number.
								callback.OnIdpIDMap(new HSPResult("LOGINSERVICE", 16389, 0, "User cancelled login or did not fully authorize."), 0);
							}
							else {
								callback.OnIdpIDMap(new HSPResult("LOGINSERVICE", 4099, 0, error), 0);
							}
						}
					}
				})
			);
		}

        /// <summary>
        /// Collects the Facebook outcome through local variables that the nested callbacks set,
        /// since those callbacks may run in a later frame; the enumerator polls isComplete once per
        /// frame.
        /// </summary>
        public IEnumerator GetFacebookAccessToken(Action<Dictionary<string, string>, string> action) {
            bool isComplete = false;
            string facebookError = string.Empty;
            Dictionary<string, string> data = null;

            facebookImplementation.FBInit(() => {
                facebookImplementation.FBLogin((bool cancelled, string error) => {
                    // Cancel gives the sentinel. No error but an empty token is also treated as a
                    // cancel. No error with a token fills data under the key accessToken.
                    // Otherwise the error is logged and kept. Exactly one of data and a non-empty
                    // facebookError results.
                    if (cancelled) {
                        facebookError = FB_ERROR_USER_CANCELLED;
                    }
                    else if (string.IsNullOrEmpty(error)) {
                        if (string.IsNullOrEmpty(facebookImplementation.FBAccessToken))
                        {
                            facebookError = FB_ERROR_USER_CANCELLED;
                        }
                        else
                        {
                            data = new Dictionary<string, string>();
                            data.Add("accessToken", facebookImplementation.FBAccessToken);
                        }
                    }
                    else {
                        HSPLog.Warn(String.Format("Facebook login failed. error is {0}", error));
                        facebookError = error;
                    }
                    // Set in every branch, so the wait loop below ends as soon as FBLogin calls
                    // back.
                    isComplete = true;
                });
            });

            while (!isComplete) {
                yield return null;
            }

            // After completion, the coroutine keeps yielding until accumulated deltaTime exceeds
            // 2.3 seconds; at 60 fps that is roughly 139 frames, because the loop continues while
            // the sum is still at or below 2.3.
            float delayTime = 2.3f;
            float currentTime = 0;
            while(currentTime <= delayTime) {
                currentTime += UnityEngine.Time.deltaTime;
                yield return null;
            }

            // action receives data (null on any failure) and the error string (empty on success).
            action.Invoke(data, facebookError);
        }
        
        public void FacebookLogout() {
            facebookImplementation.FBLogout();
        }
        
        // Login 취소
        public void Logout(HSPCore.ResultDelegate callback) {
            // Selector 2 logs out with no view option; the overload below uses selector 18 and
            // passes openLogoutView.
            HspNativeBridge.CoreCall(2, callback);
        }

        // 로그아웃 처리 (서비스매니져 로그아웃 UI 표시 여부 결정)
        public void Logout(bool openLogoutView, HSPCore.ResultDelegate callback) {
            HspNativeBridge.CoreCall(18, callback, openLogoutView);
        }

        // Account Mapping 처리
        public void AccountMapping(HSPCore.HSPMappingType type, bool overwrite, HSPCore.HSPReMappingAndMemberNoCB callback) {
            // The mapping type enum is sent as its int value; the string overload below uses
            // selector 16 and also forwards the provider data dictionary.
            HspNativeBridge.CoreCall(8, callback, (int)type, overwrite);
        }

        // Account Mapping 처리
        public void AccountMapping(string mappingType, bool overwrite, IDictionary<string, string> datas, HSPCore.HSPReMappingAndMemberNoCB callback) {
            HspNativeBridge.CoreCall(16, callback, mappingType, overwrite, datas);
        }

        // Short term ticket
        public void LoadShortTermTicket(HSPCore.DataDelegate callback) {
            HspNativeBridge.CoreCall(11, callback);
        }

        // HSP Native SDK에 계정 전송키를 요청
        public void LoadTransferKey(HSPCore.DataDelegate callback) {
            HspNativeBridge.CoreCall(12, callback);
        }

        // 계정 전송키를 이용하여 계정을 전송
        public void TransferAccount(string transferKey, HSPCore.ResultDelegate callback) {
            HspNativeBridge.CoreCall(13, callback, transferKey);
        }

        // 회원 탈퇴
        public void WithdrawAccount(HSPCore.HSPWithdrawAccountCB callback) {
            HspNativeBridge.CoreCall(5, callback);
        }

        // 서비스 프로퍼티를 로드처리함.
        public void LoadServiceProperties(HSPServiceProperties.HSPLoadServicePropertiesCB callback) {
            HspNativeBridge.CoreCall(14, callback);
        }

        // Server Address를 서비스 프로퍼티에서 가져옴.
        public string GetServerAddress(HSPServiceProperties.HSPServerName name) {
            // The server name enum is sent as an int, and the bridge returns the address string.
            return HspNativeBridge.CoreGet<string>(4, (int)name);
        }

        // not support in this slot
        public string GetServiceProperties(string key) {
            // Returns string.Empty for every key after logging a warning; key itself is not read.
            HSPLog.Warn("Not supported method in current platform. Always return true");
            return string.Empty;
        }

        // 런칭 상태를 가져옴.
        public HSPServiceProperties.HSPLaunchingState GetLaunchingState() {
            // The bridge's int is cast directly to HSPLaunchingState with no range check.
            int state = HspNativeBridge.CoreGet<int>(5);
            return (HSPServiceProperties.HSPLaunchingState)state;
        }
        
        private void WriteInitLog() {
            // Builds one multi-line message with the game identity, the native SDK version and the
            // Unity SDK version, logged at Info level.
            string log = string.Empty;
            log += string.Format("Game No : {0} | ID : {1} | Version : {2}\n", HSPUnityPlugin.GameNo, HSPUnityPlugin.GameId, HSPUnityPlugin.GameVersion);
            log += string.Format("HSP Native SDK Version : {0}\n", HSPUtil.HSPNativeSdkVersion);
            log += string.Format ("HSP unity sdk version:{0}\n", HSPUtil.HSPUnitySdkVersion);
            HSPLog.Info(log);
        }

        private void SetAndroidMarketAndStore(HSPAndroidMarkets type) {
            // Each known market sets MarketCode and StoreId together as a pair; any unlisted value
            // leaves both as they were.
            switch (type) {
            case HSPAndroidMarkets.GOOGLE:
                HSPConfiguration.MarketCode = "KG";
                HSPConfiguration.StoreId = "GG";
                break;
            case HSPAndroidMarkets.TSTORE:
                HSPConfiguration.MarketCode = "KS";
                HSPConfiguration.StoreId = "TS";
                break;
            case HSPAndroidMarkets._360:
                HSPConfiguration.MarketCode = "C3";
                HSPConfiguration.StoreId = "A1";
                break;
            case HSPAndroidMarkets.BAIDU:
                HSPConfiguration.MarketCode = "CB";
                HSPConfiguration.StoreId = "A3";
                break;
            case HSPAndroidMarkets.XIAOMI:
                HSPConfiguration.MarketCode = "CX";
                HSPConfiguration.StoreId = "A4";
                break;
            case HSPAndroidMarkets.UC:
                HSPConfiguration.MarketCode = "CU";
                HSPConfiguration.StoreId = "A2";
                break;
            case HSPAndroidMarkets.BILIBILI:
                HSPConfiguration.MarketCode = "CI";
                HSPConfiguration.StoreId = "A7";
                break;
            case HSPAndroidMarkets.FLYME:
                HSPConfiguration.MarketCode = "CF";
                HSPConfiguration.StoreId = "A8";
                break;
            case HSPAndroidMarkets._37:
                HSPConfiguration.MarketCode = "CA";
                HSPConfiguration.StoreId = "A9";
                break;
            case HSPAndroidMarkets.RAKUTEN:
                HSPConfiguration.MarketCode = "JR";
                HSPConfiguration.StoreId = "RK";
                break;
            case HSPAndroidMarkets.HUAWEI:
                HSPConfiguration.MarketCode = "CH";
                HSPConfiguration.StoreId = "AA";
                break;
            case HSPAndroidMarkets.OPPO:
                HSPConfiguration.MarketCode = "CP";
                HSPConfiguration.StoreId = "AB";
                break;
            case HSPAndroidMarkets.WANDOU:
                HSPConfiguration.MarketCode = "CN";
                HSPConfiguration.StoreId = "AC";
                break;
            case HSPAndroidMarkets.ANZHI:
                HSPConfiguration.MarketCode = "CZ";
                HSPConfiguration.StoreId = "AG";
                break;
            case HSPAndroidMarkets.OTAKU:
                HSPConfiguration.MarketCode = "CK";
                HSPConfiguration.StoreId = "AH";
                break;
            case HSPAndroidMarkets.OTAKUCHANNEL:
                HSPConfiguration.MarketCode = "CC";
                HSPConfiguration.StoreId = "AI";
                break;
            case HSPAndroidMarkets.XINDONG:
                HSPConfiguration.MarketCode = "CJ";
                HSPConfiguration.StoreId = "AJ";
                break;
            case HSPAndroidMarkets.VIVO:
                HSPConfiguration.MarketCode = "CV";
                HSPConfiguration.StoreId = "AF";
                break;
            default:
                break;
            }
        }

        private void SetIOSMarketAndStore(HSPIOSMarkets type) {
        }

        public bool Is64Bit()
        {
            string arch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Returns false when PROCESSOR_ARCHITECTURE is unset, empty or begins with "x86", and
            // true for other values such as "AMD64".
            return string.IsNullOrEmpty(arch) || arch.Substring(0, 3) == "x86" ? false : true;
        }

        /// <summary>
        /// Holds a single listener: AddScreenStateCallback replaces any previous one rather than
        /// adding to it.
        /// </summary>
        public Action<HSPCore.HSPScreenState> screenStateCallback;

        public void AddScreenStateCallback(Action<HSPCore.HSPScreenState> callback)
        {
            screenStateCallback = callback;
        }

        public void OnScreenStateCallback(HSPCore.HSPScreenState state)
        {
            // The null check lets OnScreenStateCallback be called before any listener is
            // registered.
            if (screenStateCallback != null)
            {
                screenStateCallback(state);
            }
        }

        public void OpenVerificationWebview(HSPCore.VoidDelegate callback)
        {
            HSPLog.Warn("Not supported method in current platform. Always return true");
            // Invokes the callback synchronously without opening anything; a null callback throws.
            callback();
        }
    }

}
