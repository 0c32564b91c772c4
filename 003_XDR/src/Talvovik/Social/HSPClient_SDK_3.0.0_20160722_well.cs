using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class that defines uniform resource locator(URL) of HSP(Hangame Service Platform).
/// This class is used internally in the HSP system. It is recommended to use HSPUiUri.
/// </summary>
public class HSPUiUri : IDisposable
{
    /// <summary>
    /// Handle into the native object table. This instance owns it, and Dispose releases it through
    /// ReleaseObject.
    /// </summary>
    public int _index;

    public HSPUiUri(int index)
    {
        _index = index;
    }

    /// <summary>
    /// Release this URL.
    /// </summary>
    public void Dispose()
    {
        NE.Hsp.HspNativeBridge.ReleaseObject(_index);
    }

    /// <summary>
    /// Gets the action of URL resource.
    /// </summary>
    public string GetAction()
    {
        return NE.Hsp.HspNativeBridge.UiGet<string>(3, _index);
    }

    /// <summary>
    /// Gets whether the URL resource contains the parameter.
    /// </summary>
    /// <param name="key">Key of the parameter.</param>
    public bool ContainsParameter(string key)
    {
        return NE.Hsp.HspNativeBridge.UiGet<bool>(4, _index, key);
    }

    /// <summary>
    /// Gets the parameter value.
    /// </summary>
    /// <param name="key">Key of the parameter.</param>
    public string GetParameter(string key)
    {
        return NE.Hsp.HspNativeBridge.UiGet<string>(5, _index, key);
    }

    /// <summary>
    /// Sets the parameter.
    /// </summary>
    /// <param name="key">Key of the parameter</param>
    /// <param name="val">Value of the parameter.</param>
    public void SetParameter(string key, string val)
    {
        // Fire-and-forget: no callback is passed, so failures are not reported back.
        NE.Hsp.HspNativeBridge.UiCall(1, null, _index, key, val);
    }

    #region Action
    /// <summary>
    /// Constants definition class for action field value.
    /// </summary>
    public class HSPUiUriAction
    {
        public const string PROFILE_MYPROFILE = "profile.myprofile";
        public const string PROFILE_USERPROFILE = "profile.userprofile";
        public const string PROFILE_MYPROFILE_DETAIL = "profile.myprofile.detail";
        public const string PROFILE_USERPROFILE_DETAIL = "profile.userprofile.detail";
        public const string PROFILE_MYPROFILE_SETTING_NICKNAME = "profile.myprofile.setting.nickname";
        public const string PROFILE_MYPROFILE_SETTING_TODAYWORDS = "profile.myprofile.setting.todaywords";
        public const string PROFILE_MYPROFILE_SETTING_PRIVACY = "profile.myprofile.setting.privacy";
        public const string PROFILE_MYPROFILE_ACCOUNTINFO = "profile.myprofile.accountinfo";
        public const string PROFILE_MYPROFILE_ACCOUNTINFO_RESET = "profile.myprofile.accountinfo.reset";
        public const string PROFILE_MYPROFILE_AGREEMENT_USECONTACTS = "profile.myprofile.agreement.usecontacts";
        
        public const string ACHIEVEMENT_LIST = "achievement.list";
        public const string ACHIEVEMENT_VS = "achievement.vs";
        public const string RANKING_LIST = "ranking.list";
        public const string RANKING_VS = "ranking.vs";
        public const string RANKING_DETAIL = "ranking.detail";
        public const string PROFILE_RECENTPLAYEDGAMELIST = "profile.recentplayedgamelist";

        public const string SOCIAL_FOLLOWINGLIST = "social.followinglist";
        public const string SOCIAL_BLOCKINGLIST = "social.blockinglist";
        public const string SOCIAL_FOLLOW = "social.follow";
        public const string SOCIAL_BLOCK = "social.block";

        public const string MESSAGE_LIST = "message.list";

        public const string GAMEPLUS = "gameplus";

        public const string SUPPORTS_CSCENTER = "supports.cscenter";
        public const string SUPPORTS_NOTICE = "supports.notice";
        public const string SUPPORTS_FAQ = "supports.faq";
        public const string SUPPORTS_TERMS_PRIVACY = "supports.terms.privacy";
        public const string SUPPORTS_TERMS_USE = "supports.terms.use";
        public const string SUPPORTS_TERMS_HANGAME = "supports.terms.hangame";
        public const string SUPPORTS_TERMS_PUNISH = "supports.terms.punish";
        public const string SUPPORTS_TOAST_EVENT = "supports.toast.event";

        public const string WEBVIEW = "webview";
    }
    #endregion

    #region Parameter Key
    /// <summary>
    /// Constants definition class for key of parameter.
    /// </summary>
    public class HSPUiUriParameterKey
    {
        /// <summary>
        /// Keys with a leading underscore and those without are sent exactly as written; the
        /// spelling and case must match what the native UI expects.
        /// </summary>
        public const string TOPBAR_SHOW = "_topbarShow";
        public const string GNB_SHOW = "_gnbShow";
        public const string TITLE = "_title";
        public const string ORIENTATION = "_orientation";
        public const string MEMBER_NO = "memberNo";
        public const string OWNER_MEMBER_NO = "ownermemberNo";
        public const string OPPONENT_MEMBER_NO = "opponentmemberNo";
        public const string GAME_NO = "gameNo";
        public const string RANKING_FACTOR = "rankingFactor";

        // ImageScene parameter
        public const string IMAGE_URL = "imageUrl";

        // PhoneCertificationWebView parameter
        public const string PHONE_NO = "phoneNo";

        // EmailCertificationWebView parameter
        public const string EMAIL_ADDRESS = "email";

        public const string BACK_BUTTON = "_backbutton";
        public const string HISTORY = "_history";
        public const string USE_WEB_CLIENT = "_usewebclient";
        public const string WEB_URL = "weburl";
        public const string HANGAME_ID = "hangameId";
    }
    #endregion

    #region Parameter Value
    /// <summary>
    /// Constants definition class for value of parameter.
    /// </summary>
    public class HSPUiUriParameterValue
    {
        /// <summary>
        /// Parameter values are always strings, so booleans go into SetParameter as "true" or
        /// "false".
        /// </summary>
        public const string TRUE = "true";
        public const string FALSE = "false";

        public const string ORIENTATION_PORTRAIT = "portrait";
        public const string ORIENTATION_LANDSCAPE = "landscape";
        public const string ORIENTATION_BOTH = "both";
    }
    #endregion
}
/// <summary>
/// Class for the main singleton that plug-in the Unity system.
/// </summary>
/// <remarks>
/// Set the game information for game running after initialization to activate HSPUnityPluginController.
/// 
/// <para>How to activate HSPUnityPluginController.</para>
/// 1. Create an empty game object.
/// <para></para>
/// 2. Add HSPUnityPluginController component to the game object.
/// <para></para>
/// 3. Set game information(game number, game ID, language of game client, launching zone type, log level, version of the game, whether to use the UI when it fails in the version check) in the inspector view.
/// <para></para>
/// 4. Set whether to use the UI when failing the version check, the maintenance notice, or game welcome message alert.
/// <para></para>
/// 5. Set the Android market and iOS market.
/// </remarks>
public class HSPUnityPluginController : MonoBehaviour
{
	/// <summary>
	/// Gets the game number of the game running in singleton.
	/// </summary>
	/// <value>The game number.</value>
	public int gameNo = 0;
	
	/// <summary>
	/// Gets the game ID of the game running in singleton.
	/// </summary>
	/// <value>The game ID.</value>
	public string gameId = "GAME_ID";
	
	/// <summary>
	/// Gets the service zone of HSP(Hangame Service Platform).
	/// </summary>
	public HSPLaunchingZoneType serviceZone;
	
	/// <summary>
	/// Gets the running game version for version check in singleton.
	/// </summary>
	/// <value>The game version check value.</value>
	public string gameVersion = "1.0.0";

	/// <summary>
	/// Gets the log level in singleton. A level above higher only is printed in log.
	/// </summary>
	public NE.Hsp.LogLevelType logLevel = NE.Hsp.LogLevelType.INFO;

	/// <summary>
	/// Gets the market type in singleton.
	/// </summary>
	public NE.Hsp.HSPAndroidMarkets androidMarket;

    /// <summary>
    /// Gets the market type in singleton.
    /// </summary>
	public NE.Hsp.HSPIOSMarkets iosMarket;

	/// <summary>
	/// Gets whether to use the default UI if the version check is failed in Singleton.
	/// </summary>
	public bool useUiForVersionCheck = true;
	
	/// <summary>
	/// Gets whether to use the default UI if the welcome message is displayed in Singleton.
	/// </summary>
	public bool useUiForWelcomeMessage = true;

    /// <summary>
    /// Gets whether to use the default UI if the maintenance notice is displayed in Singleton.
    /// </summary>
	public bool useUiForMaintenance = true;

	public static HSPUnityPluginController Instance { get; private set; }

    public static void AddComponent<T>() where T : Component
    {
        Instance.gameObject.AddComponent<T>();
    }

    public static T GetComponent<T>()
    {
        return Instance.gameObject.GetComponent<T>();
    }

    private void Awake()
    {
        // Instance is set first, so the static AddComponent and GetComponent helpers work from
        // this point on. Calling them before any Awake has run dereferences a null Instance.
        Instance = this;
        
        // The object must survive scene loads, because native results are routed back to it by its
        // name.
        DontDestroyOnLoad(gameObject);

        // The object name is handed to the plugin as the callback target, so renaming the object
        // after this line breaks that routing. The inspector values are copied only once, here;
        // editing the fields later has no effect on the plugin.
        NE.Hsp.HSPUnityPlugin.ObjectName = gameObject.name;
        NE.Hsp.HSPUnityPlugin.GameNo = gameNo;
        NE.Hsp.HSPUnityPlugin.GameId = gameId;
        NE.Hsp.HSPUnityPlugin.GameVersion = gameVersion;
        NE.Hsp.HSPUnityPlugin.ServiceZone = serviceZone;
        NE.Hsp.HSPUnityPlugin.LogLevel = logLevel;
        NE.Hsp.HSPUnityPlugin.AndroidMarket = androidMarket;
        NE.Hsp.HSPUnityPlugin.IOSMarket = iosMarket;
        NE.Hsp.HSPUnityPlugin.UseUiForVersionCheck = useUiForVersionCheck;
        NE.Hsp.HSPUnityPlugin.UseUiForWelcomeMessage = useUiForWelcomeMessage;
        NE.Hsp.HSPUnityPlugin.UseUiForMaintenance = useUiForMaintenance;

        // The callback manager is added only after every setting above has been copied into the
        // plugin.
        gameObject.AddComponent<NE.Hsp.HSPCallbackManager>();
    }
    
    private void OnApplicationPause(bool pause)
    {
        // The native core is notified only when the app goes to the background while a user is
        // logged in. Resuming (pause == false) is not forwarded.
        if (pause && NE.Hsp.HspCoreImpl.Instance.IsLoggedIn)
        {
            NE.Hsp.HspNativeBridge.CoreCall(3, null);
        }
    }
        
    /// <summary>
    /// Set during quit so that OnDestroy can tell an expected teardown from an accidental destroy.
    /// </summary>
    private bool isQuit = false;
    
    private void OnApplicationQuit()
    {
        isQuit = true;
    }

    private void OnDestroy()
    {
        // Being destroyed as part of quitting is normal. Any other destroy is logged as an error,
        // because callbacks addressed to this object's name would stop arriving.
        if (isQuit) return;
        
        Debug.LogError("Do not destroy this gameObject in order to receive callback.");
    }
}
/// <summary>
/// Static class that is support to process several information such as current system language and area codes.
/// </summary>
public class HSPUtil
{
	/// <summary>
	/// Gets a string that indicates the version of unity SDK plugin.
	/// </summary>
	public static string HSPUnitySdkVersion
	{
		get { return NE.Hsp.HSPUnityPlugin.Version; }
	}
	
	/// <summary>
	/// Gets a string that indicates the version of SDK.
	/// </summary>
	public static string HSPNativeSdkVersion
	{
		get { return NE.Hsp.HspNativeBridge.UtilGet<string>(0); }
	}

	/// <summary>
	/// Gets a string that indicates the language used in current operating system.
	/// </summary>
	/// <returns>The language used in current OS. The first two characters can be acquired from this property. For example, Korean is 'kr', English is 'en', Japan is 'jp', Traditional Chinese is 'tw', Europe is 'us'.</returns>
	public static string GetSystemLanguageCode()
	{
		return NE.Hsp.HSPUtilImpl.GetSystemLanguageCode();
	}
	
	/// <summary>
	/// Gets a string that indicates the country used in current system.
	/// </summary>
	/// <returns>The language used in current system. </returns>
	public static string GetCountryCode () {
		return NE.Hsp.HSPUtilImpl.GetCountryCode();
	}

	/// <summary>
	/// Gets the network operator name.
	/// </summary>
	/// <returns>The country code of the mobile network.</returns>
	public static string GetCarrierName () {
		return NE.Hsp.HspNativeBridge.UtilGet<string>(4);
	}

	/// <summary>
	/// Gets the mobile network code.
	/// </summary>
	/// <returns>The carrier code.</returns>
	public static string GetCarrierCode () {
		return NE.Hsp.HspNativeBridge.UtilGet<string>(5);
	}

	/// <summary>
	/// Sets the country code.
	/// </summary>
	/// <param name="countryCode">A country code that will be set.</param>
	public static void SetCountryCode (string countryCode) {
	}

	/// <summary>
	/// The interface that receives result of the service provided when the age requirement validation code has been run.
	/// </summary>
	public interface HSPAlertViewWithAgeRequirementCB
	{
		/// <summary>
		/// Called when the age requirement validation code has been run.
		/// </summary>
		/// <param name="ageRequirement">The age requirement status</param>
		void OnCheckResult(HSPAgeRequirement ageRequirement);
	}
	
	/// <summary>
	/// This method displays a notification alert for age requirement validation. It is to determine whether Hangame users can use the Hangame services appropriate to their country's laws.
    /// 
    /// It applies to users who are based Korea only.
	/// </summary>
	/// <param name="callback">The instance indicating callback for notification of result.</param>
	public static void AlertViewWithAgeRequirement (HSPAlertViewWithAgeRequirementCB callback)
	{
        NE.Hsp.HspNativeBridge.UtilCall(2, callback);
	}
	
	/// <summary>
	/// The age requirement status returned by the age requirement validation.
	/// </summary>
	public enum HSPAgeRequirement {
		/// <summary>
		/// A child under 14 years of age is not allowed to use the service without his parents' agreement.
		/// </summary>
		HSP_KID_NOT_PERMITTED_BY_PARENTS,
		/// <summary>
		/// A child under 14 years of age is allowed to use the service with his parents' agreement.
		/// </summary>
		HSP_KID_PERMITTED_BY_PARENTS,
		/// <summary>
		/// The user has already been authenticated as an adult.
		/// </summary>
		HSP_ADULT,
		/// <summary>
		/// The status where a child under 14 years of age has been authenticated only by notice and chosen to confirm an agreement with his parents later.
		/// </summary>
		HSP_ALREADY_AUTHENTICATED_AS_ADULT
	}
	
	/// <summary>
	/// The interface that receives result of the service provided when the user chooses to agree to push notifications and event/advert. information by service term,
     /// and the terms agreement status has been determined according to the response information contained in the result status value.
	/// </summary>
    [Obsolete]
	public interface HSPAlertViewWithToastTermsCB
	{
		/// <summary>
		/// Called when the terms agreement status has been determined according to the response information contained in the result status value.
		/// </summary>
		/// <param name="isAgree">A boolean value indicating agreement with push notifications and event/advert. information by service term. True indicates that the user agrees, false - the user does not agree.</param>
		void onCheckResult(bool isAgree);
	}
	
	/// <summary>
	/// Displays a notification alert for Toast terms agreement.
	/// 
	/// If a Toast user uses a HSPGameBase and has not agreed to push notifications and event/advert. information by service term yet, this will display a notification alert to allow the user to agree to these terms.
	/// </summary>
	/// <param name="callback">The instance indicating callback for notification of result.</param>
    [Obsolete("AlertViewWithToastTerms() is deprecated. use ShowTermsView().")]
	public static void AlertViewWithToastTerms (HSPAlertViewWithToastTermsCB callback)
	{
        NE.Hsp.HspNativeBridge.UtilCall(4, callback);
	}

	/// <summary>
	/// Interface to receive the result and address book information list of the service provided when the information retrieval works of the address book were done.
	/// </summary>
	public interface HSPAddressBookInfosCB
	{
		/// <summary>
		/// Called when the information retrieval works of the address book are done.
		/// </summary>
		/// <param name="addressBookPersonalInfos">List of the address books.</param>
		/// <param name="result">The operation result object.</param>
		void onReceive (List<HSPAddressBookPersonalInfo> addressBookPersonalInfos, HSPResult result);
	}
     
    /// <summary>
    /// Retrieves the information list of the address book.
    /// </summary>
    /// <remarks>
    /// If startIndex is 0, count is 2, the first and the second information is retrieved. startIndex is from 0.
    /// </remarks>
    /// <param name="startIndex">The start index of the information list to be retrieved.</param>
    /// <param name="count">The number of objects to be retrieved from the start index.</param>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void GetAddressBookInfos (int startIndex, int count, HSPAddressBookInfosCB callback)
    {
        // The window is zero-based. For example, startIndex 2 with count 3 requests entries 2, 3
        // and 4.
        NE.Hsp.HspNativeBridge.UtilCall(5, callback, startIndex, count);
    }  
    /// <summary>
    /// Gets the number of addresses listed in the mobile phone address book.
    /// and the count information has been retrieved according to the return value contained in the result value in a callback.
    /// </summary>
    /// <param name="callback">An interface in which the number of addresses is retrieved by callback.</param>
    public static void GetAddressBookInfosCount (HSPCore.DataDelegate<int> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(16, callback);
    }

    /// <summary>
    /// Gets the phone number of owner of mobile phone.
    /// A callback gets information on the number of the phone about the results of OwnerPhoneNumberCB.
    /// </summary>
    /// <param name="callback">An interface that gets the phone number of owner of mobile phone.</param>
    public static void GetMyPhoneNumber (HSPCore.DataDelegate<string> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(12, callback);
    }

    /// <summary>
    /// Performs authentication of the phone number of the mobile phone owner.
    /// </summary>
    /// <param name="callback">An interface that receives the result of the authentication form the phone number of the mobile phone owner.</param> 
    public static void RegisterMyPhoneNumber (HSPCore.ResultDelegate callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(13, callback);
    }

    /// <summary>
    /// Shows the WebView that checks the possession of the device.
    /// </summary>
    /// <param name="callback">An interface that receives the result.</param>
    public static void ShowDevicePossessionWebView (HSPCore.ResultDelegate callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(14, callback);
    }

    /// <summary>
    /// Sends an invitation SMS to the phone number.
    /// </summary>
    /// <param name="phoneNumber">The phone number that receives the message.</param>
    /// <param name="inviteMessage">The invitation message.</param>
    public static void SendSMSToPhoneNumber (string phoneNumber, string inviteMessage)
    {
        NE.Hsp.HspNativeBridge.UtilCall(15, null, phoneNumber, inviteMessage);
    }

    /// <summary>
    /// Gets the phone number registered in the HSP server corresponding to the NHNUserNo.
    /// A callback gets information on the number of the phone about the results of OwnerPhoneNumberCB.
    /// </summary>
    /// <param name="memberNo">Member number of the user from whom you want to retrieve your phone number.</param>
    /// <param name="callback">An interface that gets the phone number of person assigned by the member number.</param>
    public static void GetRegisteredPhoneNumberByMemberNo (long memberNo, HSPCore.DataDelegate<string> callback) 
    {
        NE.Hsp.HspNativeBridge.UtilCall(17, callback, memberNo);
    }
	
	/// <summary>
	/// Displays a WebView and asks user to agree to push notifications and event/advert. information by service term.
	/// </summary>
	/// <param name="callback">An object for receiving a result message.</param>
	public static void JogaWebView (HSPJogaWebViewCB callback)
	{
        NE.Hsp.HspNativeBridge.UtilCall(3, callback);
	}

    /// <summary>
    /// Interface for reciving result messages of HSPJogaWebView method.
    /// </summary>
    [Obsolete]
    public interface HSPJogaWebViewCB
    {
        /// <summary>
        /// Called when the terms agreement status has been determined according to the response information contained in the result status value.
        /// </summary>
        /// <param name="resultStatus">The enumerator containing Toast terms agreement message. false indicates that agreed is false and goodOccasion is false. other indicates that agreed is true and goodOccasion is true.</param>
        void onResult (HSPJogaResult resultStatus);
    }

    /// <summary>
    /// The enumerator containing Toast terms agreement message
    /// </summary>
    [Obsolete]
    public enum HSPJogaResult {
        /// <summary>
        /// Status where Toast term agreement is completed. 
        /// </summary>
        HSP_JOGA_AGREE,
        /// <summary>
        /// Status where Toast term agreement is canceled. 
        /// </summary>
        HSP_JOGA_CANCELED,
        /// <summary>
        /// Status where Toast term agreement is already finished.
        /// </summary>
        HSP_JOGA_ALREADY_AGREED
    }
	
	/// <summary>
	/// Check Hangame user authentication status.
	/// </summary>
	/// <param name="callback">
	/// HSPResult.RESULT_SUCCESS: reauthValid is true;
	/// HSPResult.RESULT_FAILED_NOT_AUTHORIZED: reauthValid is false;
	/// otherwise: failed.
	/// </param>
    public static void CheckHangameUserAuthValid (Action<HSPResult, string, bool> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(6, callback);
    }

	/// <summary>
	/// Get Hangame user authentication validity URL.
	/// </summary>
	public static string GetHangameUserAuthValidUrl ()
	{
        return NE.Hsp.HspNativeBridge.UtilGet<string>(6);
	}

    /// <summary>
    /// Check Toast user authentication status.
    /// </summary>
    /// <param name="callback">
    /// HSPResult.RESULT_SUCCESS: reauthValid is true;
    /// HSPResult.RESULT_FAILED_NOT_AUTHORIZED: reauthValid is false;
    /// otherwise: failed.
    /// </param>
    public static void CheckToastUserAuthValid (Action<HSPResult, string, bool> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(7, callback);
    }

    /// <summary>
    /// Get Toast user authentication validity URL.
    /// </summary>
    public static string GetToastUserAuthValidUrl (HSPToastAuthType reauthType)
    {
        // The enum is sent as its ordinal in decimal text; for example,
        // HSP_TOAST_REAUTH_PAYMENT_TYPE becomes "1". The string overload below passes its text
        // through unchanged, using selector 10 instead of 7.
        return NE.Hsp.HspNativeBridge.UtilGet<string>(7, "" + (int) reauthType);
    }
	
	/// <summary>
	/// 로그인 계정 유효성 체크 인증창에서 재인증시 필요한 타입.
	/// </summary>
    [Obsolete]
	public enum HSPToastAuthType 
	{
		/// <summary>
		/// The order of these members defines the numbers sent by GetToastUserAuthValidUrl, so
		/// inserting or reordering members changes what the native side receives.
		/// </summary>
		HSP_TOAST_REAUTH_TYPE, //TOAST 유저 체크 타입
        HSP_TOAST_REAUTH_PAYMENT_TYPE, //TOAST 결제 체크 타입
        HSP_TOAST_GOSTOP_REAUTH_TYPE //TOAST 고스톱 체크 타입
	};

    /// <summary>
    /// Get Toast user authentication validity URL.
    /// </summary>
    public static string GetToastUserAuthValidUrl (string reauthType)
    {
        return NE.Hsp.HspNativeBridge.UtilGet<string>(10, reauthType);
    }
	
	/// <summary>
	/// 앱 실행 시 지정된 시간을 경과하지 않았다면 앱 시작시 광고 푸시 수신 여부 약관 동의창을 보여줄것인지 확인하는 반환 값을 리턴 합니다.
	/// </summary>
    public static bool IsLaunchedFromPush()
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(9);
    }

    /// <summary>
    /// This method Shows the agreement with push notifications and event / advert. information by service terms as WebView on app.
    /// When user's country code is KR (Korea), also shows Personal Info Provision terms.
    /// </summary>
    /// <param name="showAdPush">Determines whether to show Ad Push agreement terms section. if true, show Ad Push agreement terms section.</param>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void ShowTermsView(bool showAdPush, Action<bool> callback)
    {
        // Same view as the HSPTermsViewStyle overload but with a separate native selector (30),
        // where the only choice is whether the ad-push section is shown.
        NE.Hsp.HspNativeBridge.UtilCall(30, callback, showAdPush);
    }

    /// <summary>
    /// This method Shows the agreement with push notifications and event / advert. information by service terms as WebView on app.
    /// The WebView size can be changed from termsViewStyle.
    /// eg. TERMS_HANGAME, POPUP_SIZE_POPUP.
    /// </summary>
    /// <param name="termsViewStyle">Determines the WebView size and whether to show hangame url.</param>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void ShowTermsView(HSPTermsViewStyle termsViewStyle, Action<bool> callback)
    {
        // The style is sent as its ordinal, so the member order of HSPTermsViewStyle is part of
        // the contract with the native side.
        NE.Hsp.HspNativeBridge.UtilCall(35, callback, ((int) termsViewStyle));
    }


    /// <summary>
    /// This method Shows the agreement with push notifications and event / advert. information by service terms as WebView on app.
    /// </summary>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void ShowAdPushAgreementView (Action<bool> callback) 
    {
        NE.Hsp.HspNativeBridge.UtilCall(31, callback);
    }

    /// <summary>
    /// Returns whether the agreement with push notifications and event / advert. information by service terms is opened or not.
    /// </summary>
    /// <returns>true if the agreement page is opened</returns>
    public static bool IsOpenedTermsWebview()
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(23);
    }
    
    /// <summary>
    /// Sets the result of terms of service agreement.
    /// </summary>
    /// <param name="termValues">The list of terms of service values</param>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void SetTermsOfService (List<HSPTermsOfService> termValues, Action<HSPResult, List<HSPTermsOfService>> callback) {
        List<string> reqCategories = new List<string>();
        List<string> reqYNs = new List<string>();
        List<string> reqFirstDates = new List<string>();
        List<string> reqModDates = new List<string>();
        // Builds four parallel lists in which index i of each list describes the same term, so the
        // native side pairs them by position. Adding to one list without the others would misalign
        // every later term. An empty termValues sends four empty lists, and a null one throws
        // here.
        foreach (HSPTermsOfService termValue in termValues) {
            reqCategories.Add(termValue.category);
            // The native side receives the answer as "Y" or "N" text, never as a boolean.
            if (termValue.answer == true) {
                reqYNs.Add("Y");
            } else {
                reqYNs.Add("N");
            }
            reqFirstDates.Add(termValue.firstDate);
            reqModDates.Add(termValue.modDate);
        }

        NE.Hsp.HspNativeBridge.UtilCall(32, callback,
                                    reqCategories, reqYNs, reqFirstDates, reqModDates);
    }

    /// <summary>
    /// Gets the result of terms of service agreement.
    /// </summary>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void GetTermsOfService (Action<HSPResult, List<HSPTermsOfService>> callback) {
        NE.Hsp.HspNativeBridge.UtilCall(33, callback);
    }

    /// <summary>
    /// Device Unique Key Value.
    /// It consist of Phone Model and Android ID hashed with SHA-256.
    /// </summary>
    [Obsolete("GetUniqueDeviceID() is deprecated.")]
    public static string GetUniqueDeviceID()
    {
        return NE.Hsp.HspNativeBridge.UtilGet<string>(1);
    }

    /// <summary>
    /// Check the permission if granted.
    /// </summary>
    /// <param name="permissions">Permission names.</param>
    public static bool CheckPermissions (List<string> permissions)
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(21, permissions);
    }

    /// <summary>
    /// Request the permission to user and receive the result as callback.
    /// </summary>
    /// <param name="permissions">Permission names.</param>
    /// <param name="callback">Callback that receive the result of GSDK requesting the permissions.</param>
    public static void RequestPermissions (List<string> permissions, HSPCore.ResultDelegate callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(29, callback, permissions);
    }

    /// <summary>
    /// Check the user needs to request permission over against the general context.
    /// </summary>
    /// <param name="permissions">Permission name.</param>
    public static bool ShouldShowRequestPermissionRationale (string permissions)
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(24, permissions);
    }

    /// <summary>
    /// When user launch application from Push Notification, you can get the data which is delivered with Push Notification Message.
    /// If application did not launch from push notification, it return null  
    /// </summary>
    /// <returns>When user launch application from Push Notification, Return delivered data with push notification message.</returns>
    public static Dictionary<string,object> GetBundleLaunchedFromPush () {
        // Returns null when the app was not launched from a push notification, so callers must
        // check for null.
        return NE.Hsp.HSPUtilImpl.Instance.GetBundleLaunchedFromPush ();
    }


    /// <summary>
    /// Show Application Settings for changing permission
    /// </summary>
    /// <param name="callback">Callback that receive the result when user come back to game.</param>
    public static void ShowApplicationSettings (HSPCore.ResultDelegate callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(34, callback);
    }
    
    /// <summary>
    /// Values are sent by position (0 to 8); append new members only at the end.
    /// </summary>
    public enum HSPTermsViewStyle {
        TERMS_THIRDPARTY_PUSH,
        TERMS_PUSH,
        TERMS_THIRDPARTY,
        TERMS_ONLY,
        PUSH_ONLY,
        TERMS_HANGAME_THIRDPARTY_PUSH,
        TERMS_HANGAME_PUSH,
        TERMS_HANGAME_THIRDPARTY,
        TERMS_HANGAME
    }
}
/// <summary>
/// This class provides information on each address book, including a name value and phone number.
/// </summary>
public class HSPAddressBookPersonalInfo
{
    private string _name;
    private string _phoneNo;
    
    public HSPAddressBookPersonalInfo (string name, string phoneNo)
    {
        _name = name;
        _phoneNo = phoneNo;
    }

    /// <summary>
    /// This method gets a name of address book.
    /// </summary>
    /// <returns>The name.</returns>
    public string GetName () 
    {
        return _name;
    }

    /// <summary>
    /// This method gets a phone number of address book.
    /// </summary>
    /// <returns>The phone number.</returns>
    public string GetPhoneNo () 
    {
        return _phoneNo;
    }
}
/// <summary>
/// BIP(Business intelligence platform) module (search/analysis).
/// </summary>
public class HSPBip
{
    /// <summary>
    /// Log level.
    /// </summary>
    public class LogLevel {
        /// <summary>
        /// Debug log level.
        /// </summary>
        public const string DEBUG = "DEBUG";
        /// <summary>
        /// Information log level.
        /// </summary>
        public const string INFO = "INFO";
        /// <summary>
        /// Warning log level.
        /// </summary>
        public const string WARN = "WARN";
        /// <summary>
        /// Error log level.
        /// </summary>
        public const string ERROR = "ERROR";
        /// <summary>
        /// Fatal log level.
        /// </summary>
        public const string FATAL = "FATAL";
    }
	
	/// <summary>
	/// Nelo log level.
	/// </summary>
    [Obsolete]
	public enum HSPNeloLogLevel
	{
		/// <summary>
		/// Debug log level.
		/// </summary>
		HSP_NELOLOGLEVEL_DEBUG,
		/// <summary>
		/// Information log level.
		/// </summary>
		HSP_NELOLOGLEVEL_INFO,
		/// <summary>
		/// Warning log level.
		/// </summary>
		HSP_NELOLOGLEVEL_WARN,
		/// <summary>
		/// Error log level.
		/// </summary>
		HSP_NELOLOGLEVEL_ERROR,
		/// <summary>
		/// Fatal log level.
		/// </summary>
		HSP_NELOLOGLEVEL_FATAL
	};
	
	/// <summary>
	/// Provides interface to receive result that finished registration of Session Connection Information.
	/// </summary>
    [Obsolete]
	public interface HSPReportConnectedInfoCB
	{
		/// <summary>
		/// Called when the connection information creation finished, save the operation result in the result parameter and provide.
		/// </summary>
		/// <param name="result">The operation result object.</param>
		void OnConnectedInfoReport (HSPResult result);
	}
	
	/// <summary>
	/// Provides interface to receive the result after data registration for use of the game status ('new user/ general / pay / recovery / churn event status') has finished.
	/// </summary>
    [Obsolete]
	public interface HSPReportInflowStepCB
	{
		/// <summary>
		/// Called when the status data registration has finished, the operation result will be saved in the result parameter and provided.
		/// </summary>
		/// <param name="result">the operation result object.</param>
		void OnInflowStepReport (HSPResult result);
	}
	
	/// <summary>
	/// Provides interface to receive the result after Meta information logs registration of the game has finished.
	/// </summary>
    [Obsolete]
	public interface HSPReportGameMetaInfoCB
	{
		/// <summary>
		/// Called when the meta information logs registration has finished, the operation result will be saved in the result parameter and provided.
		/// </summary>
		/// <param name="result">the operation result object.</param>
		void OnGameMetaInfoReport (HSPResult result);
	}

    /// <summary>
    /// This method is sent to ReportGameLotData (LogType, data) method to upload game log data.
    /// </summary>
    /// <param name="logType">Log type to send to HSPNeloSDK</param>
    /// <param name="data">Log data dictionary</param>
    public static void ReportGameLogData(string logType, Dictionary<string, string> data) 
    {
        NE.Hsp.HspNativeBridge.UtilCall(10, null, logType, data);
    }
	
	/// <summary>
	/// Records Session Connection Information.
	/// Register the section status (start/end) by connecting session with the HSP Server.
	///
	/// (ServiceProvider ID, member No, game No, game version, device model, OSType, session key, session status(start/end), registered date)
	/// </summary>
	/// <param name="callback">Sets the interface for receiving the registration result. Null can be used.</param>
    [Obsolete("ReportConnectedInfo is deprecated.")]
	public static void ReportConnectedInfo (HSPReportConnectedInfoCB callback)
	{
        NE.Hsp.HspNativeBridge.UtilCall(23, callback);
	}
	
	/// <summary>
	/// Records game status ('new user / general /pay / recovery / churn event status').
	/// </summary>
	/// <param name="step">Status ID:
	/// - Generation of new user: 0
	/// - General user: 1
	/// - Paying user: 2
	/// - Recovered user: 3
	/// - Churned user: 4
	/// </param>
	/// <param name="callback">Sets the interface specified to receive the result of the data registration. Null can be used.</param>
    [Obsolete("ReportInflowStep is deprecated.")]
	public static void ReportInflowStep (int step, HSPReportInflowStepCB callback)
	{
        NE.Hsp.HspNativeBridge.UtilCall(22, callback, step);
	}

    /// <summary>
    /// Records Meta information logs of the game (achieved level, server information).
    /// </summary>
    /// <remarks>
    /// Server log data for statistics analysis and information can be collected by inserting any information of the users where the BIP(Business Intelligence Platform) client SDK is inserted in the HSP App.
    /// It may be Sent as the information corresponding to the log type after parsing by selecting a preferred way for parsing the information and preferred value selected by the developer. If user data is input within the parameters, it will be processed restrictively for information protection.
    /// 
    /// <para>parameter Example:</para>
    /// key: level, value: 5, desc: Level information.
    /// key: user_name, value: sample_user1, desc: ID on the game 1.
    /// key: user_name, value: sample_user2, desc: ID on the game.
    /// key: gameserver, value: server-10, desc: Game server name
    /// </remarks>
    /// <param name="dataDic">Collected log information</param>
    /// <param name="type">Log type</param>
    /// <param name="callback">Callback</param>
    [Obsolete("ReportGameMetaInfo is deprecated.")]
    public static void ReportGameMetaInfo (string type, Dictionary<string, string> dataDic, HSPReportGameMetaInfoCB callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(21, callback, type, dataDic);
    }

    /// <summary>
    /// Delivers Nelo log to server (formerly: Delivery of error codes to Nelo HSPClient_SDK_Analytics.dat).
    /// </summary>
    /// <param name="logLevel">Log level</param>
    /// <param name="message">Message to send</param>
    public static void ReportLog(string logLevel, string message)
    {
        // Silently drops the log when either the level or the message is null or empty, so nothing
        // is reported and no error is raised.
        if (!string.IsNullOrEmpty(logLevel) && !string.IsNullOrEmpty(message))
        {
            NE.Hsp.HspNativeBridge.UtilCall(11, null, logLevel, message);
        }
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("ReportNeloLog is deprecated, use ReportLog.", true)]
    public static void ReportNeloLog(HSPNeloLogLevel level, string message)
    {
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("ReportNeloLog is deprecated, use ReportLog.", true)]
    public static void ReportNeloLog(HSPNeloLogLevel level, string stabilityCode, string message, string code, string location)
    {
        NE.Hsp.HspNativeBridge.UtilCall(24, (int) level, stabilityCode, message, code, location);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("ReportNeloStabilityIndex is deprecated, use ReportLog.", true)]
    public static void ReportNeloStabilityIndex(HSPNeloLogLevel level, string stabilityCode, string code)
    {
        NE.Hsp.HspNativeBridge.UtilCall(25, null, (int)level, stabilityCode, code);
    }
}
/// <summary>
/// Class dealing with Message as a delivery target of HSPClient_SDK.
/// </summary>
public class HSPMessage : IDisposable
{
    private int _index;
    private AndroidJavaObject jo;

    public HSPMessage(int index)
    {
        _index = index;
        // Wraps a Java class through JNI, so this type is only usable where Unity's Android Java
        // bridge is available.
        jo = new AndroidJavaObject("com.nhnent.hsp.deprecated.HspMessage", _index);
    }

    /// <summary>
    /// This method object adds to the RemotePushNotification data reception listener.
    /// </summary>
    /// <param name="listener">The instance of HSPReceivePushNotificationListener.</param>
    public static void AddPushNotificationReceiveListener(HSPReceivePushNotificationListener listener)
    {
        // Listeners are held in a static collection, so they outlive scene changes and are kept
        // until removed elsewhere.
        NE.Hsp.HSPEventListener.sReceivePushNotificationListenerSet.Add(listener);
    }

    /// <summary>
    /// Send the RemotePushNotification. Push can be sent only as moderation and above members in service.
    /// ServerKey and SenderID to use a third-party Push should be preceded through the Artist Center beforehand.
    /// </summary>
    /// <param name="memberNo"> The memberNo of the user to whom the Notification will be sent. </param>
    /// <param name="message"> The send message. The maximum length is 255 characters.</param>
    /// <param name="data"> The additional data that receiver can receive for use. The maximum length is 255 characters.</param>
    /// <param name="callback"> A callback object in the result of reception. </param>
    public static void SendPushNotification(long memberNo, string message, Dictionary<string, string> data, HSPSendPushNotificationCB callback)
    {
        // Bad input is rejected locally and never reaches the native call: a member number below
        // 1, or a null or empty message. The callback then runs synchronously, before this method
        // returns, with code 4099, so it must be non-null here.
        if (memberNo < 1 || String.IsNullOrEmpty(message))
        {
            callback.OnPushNotificationSend(new HSPResult("HSPSERVICE", 
                                                            4099, 0, 
                                                            "Failed to send push notification. Invalid parameter."));
            return;
        }

        // The data dictionary is passed as given and is not validated here.
        NE.Hsp.HspNativeBridge.UtilCall(8, callback, memberNo, message, data);
    }

    /// <summary>
    /// Set Push is enabled.
    /// If enabled to true, the device can receive Push Notification whenever it required.
    /// </summary>
    /// <param name="enable">When setting is true, the device can receive Push Notification.</param>
    /// <param name="callback"> A callback object in the result of reception </param>
    public static void SetPushNotification (bool enable, HSPSetPushNotificationCB callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(9, callback, enable);
    }

    /// <summary>
    /// Check the valid called while operation of Push functionality.
    /// This method must be checked before called GetPushNotification, SetPushNotification, SendPushNotification.
    /// </summary>
    /// <returns>True, if Push functionality works, otherwise, return false.</returns>
    public static bool IsEnablePushNotification()
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(8);
    }

    /// <summary>
    /// This method has been deprecated to use HSPUtil.ShowAdPushAgreementView instead of this method.
    /// </summary>
    [Obsolete("AlertAdPushAgreement() is deprecated.")]
    public static void AlertAdPushAgreement(Action<bool, bool, HSPResult> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(26, callback);
    }

    /// <summary>
    /// After the agreement/non-agreement action user selects, this method judges whether the user's response is processed successfully according to the response information contained in the result parameter.
    /// </summary>
    /// <param name="agreedAd">Whether to send ad push. if true, send ad push.</param>
    /// <param name="agreedNight">Whether to send night push. if true, send night push.</param>
    /// <param name="useResultUI">Whether to use result alert.</param>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void SetAdPushAgreement(bool agreedAd, bool agreedNight, bool useResultUI, Action<bool, bool, HSPResult> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(27, callback, agreedAd, agreedNight, useResultUI);
    }

    /// <summary>
    /// Get push terms agreement list.
    /// </summary>
    /// <param name="callback">The interface to receive the result of the method message.</param>
    public static void GetAdPushAgreement(Action<bool, bool, HSPResult> callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(28, callback);
    }

    /// <summary>
    /// Delegate type for receiving push notification data
    /// </summary>
    public interface HSPReceivePushNotificationListener
    {
        /// <summary>
        /// Called when a push notification is received
        /// </summary>
        /// <param name="pushData">Dictionary for push notification data</param>
        void OnPushNotificationReceive(Dictionary<string, string> pushData);
    }
    
    #region PushNotification
    /// <summary>
    /// Delegate type for PushNotification data transmission.
    /// </summary>
    public interface HSPSendPushNotificationCB
    {
        /// <summary>
        /// Called when a push notification transmission is finished.
        /// After the empty message transmission is finished, save the operation result to the result parameter and provide it.
        /// </summary>
        /// <param name="result">instance indicating operation result</param>
        void OnPushNotificationSend(HSPResult result);
    }
    /// <summary>
    /// Delegate type for PushNotification setting
    /// </summary>
    public interface HSPSetPushNotificationCB
    {
        /// <summary>
        /// Called when a setting push notification is finished.
        /// After the empty message transmission is finished, save the operation result to the result parameter and provide it.
        /// </summary>
        /// <param name="result">instance indicating operation result</param>
        void OnPushNotificationSet(HSPResult result);
    }
    #endregion

    /// <summary>
    /// Release this object.
    /// </summary>
    public void Dispose()
    {
        // Releases both the native handle and the Java wrapper created in the constructor.
        NE.Hsp.HspNativeBridge.ReleaseObject(_index);
        jo.Dispose();
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetMessageNo is deprecated.")]
    public long GetMessageNo()
    {
        return jo.Call<long>("getMessageNo");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetSenderMemberNo is deprecated.")]
    public long GetSenderMemberNo()
    {
        return jo.Call<long>("getSenderMemberNo");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetReceiverMemberNo is deprecated.")]
    public long GetReceiverMemberNo()
    {
        return jo.Call<long>("getReceiverMemberNo");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetContentType is deprecated.")]
    public HSPMessageContentType GetContentType()
    {
        return (HSPMessageContentType)jo.Call<int>("getContentType");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetContent is deprecated.")]
    public String GetContent()
    {
        return jo.Call<String>("getContent");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("GetSendedDate is deprecated.")]
    public DateTime GetSendedDate()
    {
        String sentDate = null;
        sentDate = jo.Call<String>("getSentDate");
        // A null or empty date from the Java side maps to DateTime.MinValue. Any other value must
        // be exactly 14 digits in yyyyMMddHHmmss form, or ParseExact throws FormatException. The
        // null format provider means the current culture is used.
        return String.IsNullOrEmpty(sentDate) ? DateTime.MinValue : DateTime.ParseExact(sentDate, "yyyyMMddHHmmss", null);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("IsSenderAdmin is deprecated.")]
    public bool IsSenderAdmin()
    {
        return jo.Call<bool>("isSenderAdmin");
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("IsReceiverAdmin is deprecated.")]
    public bool IsReceiverAdmin()
    {
        return jo.Call<bool>("isReceiverAdmin");
    }

    /// <summary>
    /// Callback to receive a list of messages.
    /// </summary>
    public interface HSPLoadMessagesCB
    {
        /// <summary>
        /// Called when receiving a message list is finished.
        /// Save the obtained result to parameter and provide it.
        /// </summary>
        /// <param name="messages">List of the received messages.</param>
        /// <param name="result">instance indicating operation result</param>
        void OnMessagesLoad(List<HSPMessage> messages, HSPResult result);
    }
    #region LoadMessage
    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("LoadMessagesFromMessageNo is deprecated.")]
    public static void LoadMessagesFromMessageNo(long messageNo, int count, HSPLoadMessagesCB callback)
    {
        NE.Hsp.HspNativeBridge.MsgCall(0, callback, messageNo, count);
    }

    /// <summary>
    /// Callback to retrieve the number of incoming messages.
    /// </summary>
    public interface HSPQueryNewMessageCountCB
    {
        /// <summary>
        /// Called when receiving the number of messages.
        /// Save the obtained result to parameter and provide it.
        /// </summary>
        /// <param name="messageCount">Number of the received messages.</param>
        /// <param name="result">instance indicating operation result</param>
        void OnNewMessageCountReceive(int messageCount, HSPResult result);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("QueryNewMessageCount is deprecated.")]
    public static void QueryNewMessageCount(HSPQueryNewMessageCountCB callback)
    {
        NE.Hsp.HspNativeBridge.MsgCall(1, callback);
    }

    /// <summary>
    /// Callback to retrieve the number of incoming notices.
    /// </summary>
    public interface HSPQueryNewNoticeCountCB
    {
        /// <summary>
        /// Called when receiving the number of notices.
        /// Save the obtained result to parameter and provide it.
        /// </summary>
        /// <param name="noticeCount">Number of the received notices.</param>
        /// <param name="result">instance indicating operation result</param>
        void OnNewNoticeCountReceive (int noticeCount, HSPResult result);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("QueryNewNoticeCount is deprecated.")]
    public static void QueryNewNoticeCount (HSPQueryNewNoticeCountCB callback)
    {
        NE.Hsp.HspNativeBridge.MsgCall(2, callback);
    }
    #endregion

    #region Send Message
    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("SendTextMessage is deprecated.")]
    public static void SendTextMessage(long memberNo, string text, HSPSendTextMessageCB callback)
    {
        NE.Hsp.HspNativeBridge.MsgCall(3, callback, memberNo, text);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("SendPacket is deprecated.")]
    public static void SendPacket(long memberNo, int type, byte[] data, HSPSendPacketCB callback)
    {
        // The callback is registered first to get the index that the Java side reports its result
        // against. The AndroidJavaClass is disposed as soon as the static call returns.
        int callbackIndex = NE.Hsp.HSPCallbackHandler.RegisterCallback(callback);
        using (AndroidJavaClass gameBase = new AndroidJavaClass("com.nhnent.hsp.deprecated.HspMessage"))
        {
            gameBase.CallStatic("hspSendPacket", memberNo, type, data, callbackIndex);
        }
    }

    /// <summary>
    /// Callback to receive the result of situation that send the Message
    /// </summary>
    public interface HSPSendTextMessageCB
    {
        /// <summary>
        /// Called when receiving message sending is finished.
        /// After the text message transmission is finished, save the operation result to the result parameter and provide it.
        /// </summary>
        /// <param name="message">message sent</param>
        /// <param name="result">instance indicating operation result</param>
        void OnMessageSend(HSPMessage message, HSPResult result);
    }

    /// <summary>
    /// Callback to receive the result of situation that send the Packet
    /// </summary>
    public interface HSPSendPacketCB
    {
        /// <summary>
        /// Called when receiving packet sending is finished.
        /// After the game packet transmission is finished, save the operation result to the result parameter and provide it.
        /// </summary>
        /// <param name="result">instance indicating operation result</param>
        void OnPacketSend(HSPResult result);
    }

    #endregion

    #region Receive message/packet
    /// <summary>
    /// Interface to receive Message
    /// </summary>
    public interface HSPReceiveMessageListener
    {
        /// <summary>
        /// Called when a message is received
        /// </summary>
        /// <param name="message">Received message</param>
        void OnMessageReceive(HSPMessage message);
    }

    /// <summary>
    /// Interface to receive Packet
    /// </summary>
    public interface HSPReceivePacketListener
    {
        /// <summary>
        /// Called when a game packet is received
        /// </summary>
        /// <param name="gameNo">game number that the packet is received</param>
        /// <param name="type">type of packet</param>
        /// <param name="senderMemberNo">sender ID</param>
        /// <param name="data">received packet value</param>
        void OnPacketReceive(int gameNo, int type, long senderMemberNo, byte[] data);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("AddMessageReceiveListener is deprecated.")]
    public static void AddMessageReceiveListener(HSPReceiveMessageListener listener)
    {
        // Stored in a static set, so it stays registered across scenes.
        NE.Hsp.HSPEventListener.sReceiveMessageListenerSet.Add(listener);
    }

    /// <summary>
    /// This method has been deprecated.
    /// </summary>
    [Obsolete("AddPacketReceiveListener is deprecated.")]
    public static void AddPacketReceiveListener(HSPReceivePacketListener listener)
    {
        NE.Hsp.HSPEventListener.sReceivePacketListenerSet.Add(listener);
    }
    #endregion



    /// <summary>
    /// Message Type. To be used in HspMessage.GetContent method
    /// </summary>
    public enum HSPMessageContentType
    {
        HSP_MESSAGECONTENTTYPE_TEXT,
        HSP_MESSAGECONTENTTYPE_IMAGE,
    }

}
/// <summary>
/// Handy URL parser.
/// </summary>
public class HSPWebClient
{
    /// <summary>
    /// Provides interface to refer to the process result of URL handler.
    /// </summary>
    public interface HSPWebClientCB
    {
        /// <summary>
        /// Called when URL process is finished, save the operation result in parameter and provide it.
        /// </summary>
        /// <param name="javaScript">JavaScript to process in the WebView.</param>
        /// <param name="result">the operation result object.</param>
        void OnResult (string javaScript, HSPResult result);
    }
    
    /// <summary>
    /// This method returns true if the specified URL contains supported HSP scheme or protocol.
    /// </summary>
    /// <returns>true, if supported URI and HSP scheme or protocol exist. Otherwise, return false.</returns>
    public static bool IsSupportedURI (string url)
    {
        return NE.Hsp.HspNativeBridge.UtilGet<bool>(20, url);
    }

    /// <summary>
    /// This method processes the specified URL.
    /// </summary>
    /// <param name="url">the URL to be processed.</param>
    /// <param name="callback">Callback instance for reception of result.</param>
    public static void Process (string url, HSPWebClientCB callback)
    {
        NE.Hsp.HspNativeBridge.UtilCall(20, callback, url);
    }
}
/// <summary>
/// These strings are the category values used in HSPTermsOfService.category when calling
/// SetTermsOfService.
/// </summary>
public class HSPTermsOfServiceCategory
{
    /// <summary>
    /// Constant value represents agree or disagree of Hangame service terms.
    /// </summary>
    public static string CATEGORY_AGREED_APPLICATION_TERMS = "agreedApplicationTerms";

    /// <summary>
    /// Constant value represents agree or disagree of Hangame privacy policy.
    /// </summary>
    public static string CATEGORY_AGREED_PRIVACY_COLLECTION = "agreedPrivacyCollection";

    /// <summary>
    /// Constant value represents agree or disagree of PAYCO privacy policy.
    /// </summary>
    public static string CATEGORY_AGREED_PROVIDE_PAYCO_WITH_PRIVACY = "agreedProvidePaycoWithPrivacy";

    /// <summary>
    /// Constant value represents agree or disagree of Provide Hangame service with privacy.
    /// </summary>
    public static string CATEGORY_AGREED_PROVIDE_HANGAME_WITH_PRIVACY = "agreedProvideHangameWithPrivacy";
}
/// <summary>
/// Class that helps to handle terms of service value and to get Terms Of Service value from Server.
/// </summary>
public class HSPTermsOfService
{
    /// <summary>
    /// Represents the category name of Terms of Service.
    /// </summary>
    public string category = string.Empty;
    
    /// <summary>
    /// Represents the flag value about the terms of service.
    /// </summary>
    public bool answer = false;

    /// <summary>
    /// Represents the registration date about the terms of service.
    /// </summary>
    public string firstDate = string.Empty;

    /// <summary>
    /// Represents the last modified date of the terms of service.
    /// </summary>
    public string modDate = string.Empty;
}
#region Titan - Plugin Version
namespace Talvovik.Social
{
	/// <summary>
	/// Facebook adapter that uses the Facebook SDK for Unity for init, read-permission login,
	/// logout and canvas payments.
	/// </summary>
	public class FacebookImplementation : FacebookInterface
	{
		public override bool HasFacebookAdapter()
		{
			return true;
		}

		public override string FBAccessToken
		{
			// Throws a NullReferenceException when there is no current access token, for example
			// before login.
			get{ return Facebook.Unity.AccessToken.CurrentAccessToken.TokenString;}
		}

		//NOTE: Get by Game
		public static System.Collections.Generic.List<string> Permissions
		{
			// Set by the game before FBLogin; when left null, FBLogin fills in a default list.
			get;set;
		}

		public override void FBInit (System.Action onInitCompleted) {
		
			// When the SDK is already initialized, the continuation runs synchronously, before
			// FBInit returns.
			if(Facebook.Unity.FB.IsInitialized)
			{
				onInitCompleted.Invoke();
				return;
			}
			Facebook.Unity.FB.Init(()=>{onInitCompleted.Invoke();});
		}
		
		public override void FBLogin (System.Action<bool, string> callback) {
		
			// An existing session is reported as not cancelled with an empty error, the same shape
			// as a successful login.
			if(Facebook.Unity.FB.IsLoggedIn)
			{
				callback.Invoke(false, string.Empty);
				return;
			}

			// The default applies only when the list is null. An empty list assigned by the game
			// is sent as is.
			if(Permissions == null)
			{
				Permissions = new System.Collections.Generic.List<string>();
				Permissions.Add("user_friends");
			}

			Facebook.Unity.FB.LogInWithReadPermissions(Permissions, fbResult => 
		    {
		        // A login error is logged, but the callback still runs afterwards. Its error
		        // argument may be null or empty on success.
		        if(!string.IsNullOrEmpty(fbResult.Error))
		            UnityEngine.Debug.LogError(string.Format("Facebook login failed. error is {0}", fbResult.Error));
		        
				// The cancelled flag comes first and the error text second.
				callback.Invoke(fbResult.Cancelled ,fbResult.Error);
		    });
		}

		public override void FBLogout () {
		
			if(Facebook.Unity.FB.IsLoggedIn)
				Facebook.Unity.FB.LogOut();
		}
		
		public override void FBCanvasPay (string productUrl, string requestId, System.Action<string, string> action) {
		
			var action_url = productUrl;
			var orderId = requestId;
			
			// The quantity is always 1 with no min, max, price point or test currency. The
			// caller's requestId travels as the order id so that the payment result can be matched
			// to the order.
			Facebook.Unity.FB.Canvas.Pay(action_url, //API Path
			                    "purchaseitem",//PayAction. must be "purchaseitem"
			                    1,//Quantity
			                    null,//quantityMin
			                    null,//quantityMax
			                    orderId,//requestId(orderId)
			                    null, //pricepointId
			                    null, //testCurrency
			                    (Facebook.Unity.IPayResult fbResult) =>
				{
					// The error text (null or empty on success) and the raw response are passed
					// through unparsed.
					action(fbResult.Error, fbResult.RawResult);
				} );
		}
	}
}
#endregion
