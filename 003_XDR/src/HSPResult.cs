using UnityEngine;

/// <summary>
/// Immutable carrier of one SDK call's outcome: a domain string, a numeric code, an optional detail
/// code and an optional message. Fields are set only by the constructor and never change
/// afterwards.
/// </summary>
public class HSPResult : System.IDisposable
{
	private string domain;
	private int code;
	private int detailCode;
	private string message;

	/// <summary>
	/// Only domain and code are required. The detail code defaults to 0 and the message to null, so
	/// callers must handle a null message before formatting or comparing it.
	/// </summary>
	public HSPResult(string domain, int code, int detailCode = 0, string message = null)
	{
		this.domain = domain;
		this.code = code;
		this.detailCode = detailCode;
		this.message = message;
	}

	/// <summary>
	/// The body is empty, so a using block or an explicit Dispose call releases nothing and leaves
	/// every getter returning the same values as before.
	/// </summary>
	public void Dispose()
	{
	}

	public string GetDomain()
	{
		return domain;
	}

	public int GetCode()
	{
		return code;
	}

	public int GetDetailCode()
	{
		return detailCode;
	}

	public string GetMessage()
	{
		return message;
	}

	/// <summary>
	/// Success is decided by the code alone. The domain, detail code and message are ignored, so a
	/// result with code 0 counts as success even when it carries a detail code or a message.
	/// </summary>
	public bool IsSuccess()
	{
		return code == HSPResultCode.HSP_RESULT_CODE_SUCCESS;
	}

	/// <summary>
	/// Marked obsolete with error set to true, so any call site fails to compile. It returns the
	/// same field as GetMessage.
	/// </summary>
	[System.Obsolete("GetDetail() is deprecated, use GetMessage().", true)]
	public string GetDetail()
	{
		return message;
	}

	/// <summary>
	/// Domain names tell which subsystem produced a result. Codes below are not unique across
	/// domains, so a handler should compare the domain as well as the code. Most values equal the
	/// constant name without its prefix, but HSP_RESULT_DOMAIN_UTIL maps to "UTILSERVICE".
	/// </summary>
	public class HSPResultDomain
	{
		public const string HSP_RESULT_DOMAIN_HTTPMANAGER 		=	"HTTPMANAGER";
		public const string HSP_RESULT_DOMAIN_MFSCONNECTOR 		=	"MFSCONNECTOR";
		public const string HSP_RESULT_DOMAIN_BIPSERVICE 		=	"BIPSERVICE";
		public const string HSP_RESULT_DOMAIN_ICONSERVICE 		=	"ICONSERVICE";
		public const string HSP_RESULT_DOMAIN_NOTICESERVICE 	=	"NOTICESERVICE";
		public const string HSP_RESULT_DOMAIN_LAUNCHINGSERVICE 	=	"LAUNCHINGSERVICE";
		public const string HSP_RESULT_DOMAIN_PHOTOSERVICE 		=	"PHOTOSERVICE";
		public const string HSP_RESULT_DOMAIN_LOGINSERVICE 		=	"LOGINSERVICE";
		public const string HSP_RESULT_DOMAIN_HSPSERVICE 		=	"HSPSERVICE";
		public const string HSP_RESULT_DOMAIN_MASHUP			=	"MASHUP";
		public const string HSP_RESULT_DOMAIN_WEBCLIENTSERVICE	=	"WEBCLIENTSERVICE";
		public const string HSP_RESULT_DOMAIN_PAYMENTSERVICE	=	"PAYMENTSERVICE";
		public const string HSP_RESULT_DOMAIN_UILAUNCHER	=	"UILAUNCHER";
		public const string HSP_RESULT_DOMAIN_ETC 			=	"ETC";
		public const string HSP_RESULT_DOMAIN_ITEMDELIVERY	= 	"ITEMDELIVERY";
		/// <summary>
		/// The text differs from the constant suffix, so compare against the constant rather than
		/// the literal "UTIL".
		/// </summary>
		public const string HSP_RESULT_DOMAIN_UTIL			= 	"UTILSERVICE";
	}
	
	/// <summary>
	/// Integer codes grouped by service. In most groups the upper 16 bits pick the service and the
	/// low 16 bits the specific error, for example 0x00070005 is service 0x0007, entry 5. The code
	/// is meant to be compared with these constants, not parsed by range.
	/// </summary>
	public class HSPResultCode
	{
		//-------------------------------------------
		//	HSP ERROR CODE
		//-------------------------------------------
		// General result.
		//
		public const int HSP_RESULT_CODE_SUCCESS 					= 0x00000000;	// (HANGAME) Success. 
		/// <summary>
		/// Any nonzero code fails IsSuccess, including this generic one.
		/// </summary>
		public const int HSP_RESULT_CODE_ERROR 						= 0x00000001;	// (HANGAME) Error. 

		public const int HSP_RESULT_CODE_CONNECTION_FAIL 			= 0x00001001;	// Network problem. 
		public const int HSP_RESULT_CODE_TIMEOUT 					= 0x00001002;	// Timeout. 
		public const int HSP_RESULT_CODE_INVALID_PARAMETER 			= 0x00001003;	// Invalid parameter. 
		public const int HSP_RESULT_CODE_NOT_ENOUGH_MEMORY 			= 0x00001004;	// Not enough memory when O/S allocates memory for object. 
		public const int HSP_RESULT_CODE_NOT_INITIALIZED 			= 0x00001005;	// Not initialized yet. 
		public const int HSP_RESULT_CODE_IMAGE_ENCODING 			= 0x00001006;	// Image encoding fail. 
		public const int HSP_RESULT_CODE_JSON_PARSING 				= 0x00001007;	// Json parsing fail. 
		/// <summary>
		/// Returned when an API that needs the main thread is called from another thread.
		/// </summary>
		public const int HSP_RESULT_CODE_NOT_A_MAINTHREAD 			= 0x00001008;	// MainThreadLock is fail. Call this API in main thread. 
		public const int HSP_RESULT_CODE_NOT_LOGIN 					= 0x00001009;	// Not logged in.
		public const int HSP_RESULT_CODE_NOT_SUPPORTED_FUNCTION		= 0x0000100a;	// Not supported function
		public const int HSP_RESULT_CODE_LITMUS_ERROR         		= 0x0000100b;	// Litmus error
		public const int HSP_RESULT_CODE_NETWORK_RESTORING         	= 0x0000100c;	// Network restoring
		public const int HSP_RESULT_CODE_UNSUPPORTED_SERVICE_DOMAIN	= 0x0000100d;	// Unsupported Service Domain

		//
		// HSP Common Result.
		//
		public const int HSP_RESULT_CODE_UNKNOWN_ERROR 				= 0x0000f000;	// unknown error. Error code loss.
		/// <summary>
		/// For this code the detail code carries the real cause, so log the detail code along with
		/// it.
		/// </summary>
		public const int HSP_RESULT_CODE_INTERNAL_ERROR 			= 0x0000f001;	// internal error. what? why? Please try again. error message is detail code.
		public const int HSP_RESULT_CODE_INVALID_PHONENUMBER 		= 0x0000f004;	// Invalid Phone Number
		public const int HSP_RESULT_CODE_INVALID_NOTICE_URL			= 0x0000f005;	// Invalid notice URL
		public const int HSP_RESULT_CODE_INVALID_LAUNCHING_INFO 	= 0x0000f006;	// Invalid game launcher info
		public const int HSP_RESULT_CODE_NOT_INSTALLED_APP			= 0x0000f007;	// Do not installed App

		// Litmus Error detailCode
		public const int DETAIL_CODE_LITMUS_NOT_INIT_BUT_LOGIN      = 0x00006001;	// Not init but login
		/// <summary>
		/// Values from here to DETAIL_CODE_REFUSE_LOGCOLLECT_AGREEMENT belong in the detail code,
		/// usually paired with HSP_RESULT_CODE_LITMUS_ERROR, not in the main code. They share the
		/// 0x6000 range with no main code here, yet they should still be read from GetDetailCode.
		/// </summary>
		public const int DETAIL_CODE_DETECTED_ROOTING_OR_JAILBREAK 	= 0x00006002;	// Detected Rooting or Jail Break
		public const int DETAIL_CODE_DETECTED_CHEATING				= 0x00006003;	// Auto mode
		public const int DETAIL_CODE_DETECTED_BLUESTACK				= 0x00006004;	// Bluestack mode
		public const int DETAIL_CODE_DETECTED_INTEGRITY				= 0x00006005;	// File integrity check
		public const int DETAIL_CODE_REFUSE_LOGCOLLECT_AGREEMENT	= 0x00006006;	// Fail 동의 API for using API.
		
		//-------------------------------------------
		//	HSPCORE ERROR CODE
		//-------------------------------------------
		//
		// HSP Login & Upgrade service 
		// | XXXX(Common) | Y(Loginservice Status) | ZZZ(Unique Error Code) | 
		// ex) 1000(Internal Error) 2(Available) 000(Internal Error)
		//
		public         const int HSP_RESULT_CODE_GAMEINFO_FAIL           	= 0x00002001;	// Acquire game information via URL-schemes failed. (only iOS)
		/// <summary>
		/// Codes from 0x2001 to 0x200E cover version checks and maintenance states that block login
		/// or play. A handler usually has to stop the session instead of retrying.
		/// </summary>
		public         const int HSP_RESULT_CODE_CLIENT_VERSION_FAIL       	= 0x00002002;	// Client requisition error.
		public         const int HSP_RESULT_CODE_CLIENT_LATEST_VERSION_EXIST	= 0x00002003;	// Latest version of the game already exist. -> Customer center move
		//
		// Maintenance and Maintenance information
		//
		public         const int HSP_RESULT_CODE_HANGAME_INSPECTION        	= 0x00002004;	// Hangame inspection.
		public         const int HSP_RESULT_CODE_GAME_INSPECTION           	= 0x00002005;	// Game inspection.
		public         const int HSP_RESULT_CODE_PLATFORM_INSPECTION      	= 0x00002006;	// Platform inspection. (Incompatibility with the platform)
		public         const int HSP_RESULT_CODE_BLOCKED_DEVICE            	= 0x00002007;	// Blocked device.
		public         const int HSP_RESULT_CODE_NOT_USABLE_DEVICE			= 0x00002008;	// Device that is not secure. Android only
		
		public         const int HSP_RESULT_CODE_RESOURCE_UPDATE_FAIL		= 0x00002009;	// Game resource update failed.(urgent maintenance)
		/// <summary>
		/// Values A to E use uppercase hex while the rest of the file mixes cases. Only the value
		/// matters; 0x0000200A equals 0x0000200a.
		/// </summary>
		public         const int HSP_RESULT_CODE_ADMIN_NOT_LOGINABLE		= 0x0000200A;	// prevented login by GM
		public         const int HSP_RESULT_CODE_ADMIN_NOT_PLAYABLE		= 0x0000200B;	// prevented play by GM
		public         const int HSP_RESULT_CODE_SERVICE_CLOSED				= 0x0000200C;	// service closed by GM
		public         const int HSP_RESULT_CODE_INSPECTION_DETAIL_VIEW		= 0x0000200D;	// Inspection Detail localized message view
		public         const int HSP_RESULT_CODE_INSPECTION_CLOSE			= 0x0000200E;	// close app by inspection
		//
		// Login
		//
		public         const int HSP_RESULT_CODE_WAITING_LOGIN 			  	= 0x00003001;	// Login processing.
		public         const int HSP_RESULT_CODE_ALREADY_LOGIN 			  	= 0x00003003;	// You are logged in already.
		public         const int HSP_RESULT_CODE_LOGIN_FAIL 				  	= 0x00004001;	// Login failed.
		public         const int HSP_RESULT_CODE_USER_CANCELED 				= 0x00004005;	// User Cancelled.
		/// <summary>
		/// This value lies in the 0x0014 profile range next to
		/// HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT_TO_SNO, not in the 0x4000 login range it is
		/// listed under. Range-based grouping would misfile it.
		/// </summary>
		public         const int HSP_RESULT_CODE_TERMSOFUSE_NOT_AGREED 		= 0x0014006E;	// Not agreed to the terms
		//
		// File management
		//
		public         const int HSP_RESULT_CODE_NOT_FOUND_FILE 			  	= 0x00005001;	// General error. File not found.
		//
		// LoginServer HTTP status Code
		//
		public         const int HSP_RESULT_CODE_EXIST_SNO 					= unchecked((int)0x81000002);	// exist SNO 
		/// <summary>
		/// Login server codes set the top bit. unchecked((int)0x81000005) equals -2130706427, so
		/// these codes are negative when read as int.
		/// </summary>
		public         const int HSP_RESULT_CODE_CANNOT_FOUND_ACCOUNT 		= unchecked((int)0x81000005);	// Wrong ID / Password. 
		public         const int HSP_RESULT_CODE_ID_WAS_BANNED 				= unchecked((int)0x81000006);	// ID is a suspended Account. 
		public         const int HSP_RESULT_CODE_MAPPED_BY_OTHER_DEVICE		= unchecked((int)0x8100003E);	// Mapped by other device.
		public         const int HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT 	= unchecked((int)0x81000067);	// ALREADY_MAPPED_ACCOUNT_TO_ACCOUNT 
		/// <summary>
		/// 0x7EFFFF93 is the bitwise complement of 0x8100006C, so this positive value mirrors the
		/// negative login server form. It does not equal HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT,
		/// and a handler must test both.
		/// </summary>
		public         const int HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT_SG	= 0x7EFFFF93;	// ALREADY_MAPPED_ACCOUNT_TO_ACCOUNT 
		public         const int HSP_RESULT_CODE_PUNISHED_USER 				= unchecked((int)0x8100006F);	// Punished user. 
		/// <summary>
		/// Per the existing note, the message for this code is meant to be shown to the user.
		/// </summary>
		public     	   const int HSP_RESULT_CODE_BACKGROUND_APP_EXIST		= unchecked((int)0x8100100D);	// Banned by background game (this error message should be expose to customer center)
		public         const int HSP_RESULT_CODE_INVALID_OAUTH_TICKET 		= unchecked((int)0x81001010);	// Invalid OAuth Ticket
		public         const int HSP_RESULT_CODE_EXCEEDED_RESET_ACCOUNT 	= unchecked((int)0x81001011);	// Account reset exceeded
		//
		// Local Storage
		//
		public         const int HSP_RESULT_CODE_NOT_EXIST_AUTH_DATA 		= unchecked((int)0x8100A000);	// AUTH DATA doesn not Exist 
		public         const int HSP_RESULT_CODE_WRITE_AUTH_DATA_FAIL 		= unchecked((int)0x8100A001);	// Authentication data file write failed 
		//
		// Invalid MNO Action
		//
		public         const int HSP_RESULT_CODE_INVALID_USING_API 			= unchecked((int)0x8100B000);	// Invalid Using API (call with secondary thread)
		public         const int HSP_RESULT_CODE_INVALID_USING_LOGIN_API 	= unchecked((int)0x8100B001);	// Invalid Using Login API (call IsLoginSucceed before login succeed)
		public         const int HSP_RESULT_CODE_INVALID_ARGUMENT	 		= unchecked((int)0x8100C000);	// Invalid Argument (null or url error etc..)
		/// <summary>
		/// A second timeout code separate from HSP_RESULT_CODE_TIMEOUT (0x1002). Timeout handling
		/// should match both.
		/// </summary>
		public         const int HSP_RESULT_CODE_TIME_OUT				 	= unchecked((int)0x8100C001);	// common time out error from hsp_core
		public         const int HSP_RESULT_CODE_INVALID_SYSTEM_INFO 		= unchecked((int)0x8100D000);	// System cert or timestamp error etc..
		public         const int HSP_RESULT_CODE_INVALID_NETWORK 			= unchecked((int)0x8100D001);	// Invalid Network
		//
		// HSP Retry Code Set, Loginservice and ticketVerificationServer
		//
		public         const int  HSP_RESULT_CODE_TICKETAUTH = 0x00010001;	// ticketAuth
		public         const int  HSP_RESULT_CODE_UPDATEPROFILE = 0x00010002;	// updateProfile
		public         const int  HSP_RESULT_CODE_GETLOGINNOTICE = 0x00010003;	// getLoginNotice
		public         const int  HSP_RESULT_CODE_PROCESSACHIEVE = 0x00010004;	// processAchieve
		public         const int  HSP_RESULT_CODE_CHECKFIRSTENTER = 0x00010005;	// checkFirstEnter
		public         const int  HSP_RESULT_CODE_GETPROFILEFROMSVC = 0x00010006;	// getProfileFromSvc
		public         const int  HSP_RESULT_CODE_UPDATEPRESENCE = 0x00010007;	// updatePresence
		public         const int  HSP_RESULT_CODE_UPDATEPROFILERECENTPLAYEDGAME = 0x00010008;	// updateProfileRecentPlayedGame
		public         const int  HSP_RESULT_CODE_UPDATEPLAYEDGAME = 0x00010009;	// updatePlayedGame
		//
		// PLATFORMPROFILESERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT_TO_SNO = 0x0014006D;	// Already mapped account to SNO
		/// <summary>
		/// This value is one below HSP_RESULT_CODE_ALREADY_MAPPED_ACCOUNT_TO_SNO, and both sit in
		/// the 0x0014 range instead of 0x0002.
		/// </summary>
		public         const int HSP_RESULT_CODE_ALREADY_MAPPED_SNO_TO_ACCOUNT = 0x0014006C;	// Already mapped SNO to account
		public         const int HSP_RESULT_CODE_LONGPHONENO = 0x00020001;	// longPhoneNo
		public         const int HSP_RESULT_CODE_INVALIDTODAYWORD = 0x00020002;	// invalidTodayWord
		public         const int HSP_RESULT_CODE_GETSMSCERTNO = 0x00020003;	// getSMSCertNo
		public         const int HSP_RESULT_CODE_UPDATEPROFILEOPTION = 0x00020004;	// updateProfileOption
		public         const int  HSP_RESULT_CODE_UPSSETNICKNAME = 0x00020005;	// ups-setnickname
		public         const int  HSP_RESULT_CODE_UPSSETPHONENO = 0x00020006;	// ups-setphoneno
		public         const int  HSP_RESULT_CODE_UPDATEPRESENCENICKNAME = 0x00020007;	// updatepresencenickname
		public         const int  HSP_RESULT_CODE_UPDATEPROFILENICKNAME = 0x00020008;	// updateprofilenickname
		public         const int  HSP_RESULT_CODE_UPDATEPROFILEME2DAYID = 0x00020009;	// updateprofilehanme2dayid
		public         const int  HSP_RESULT_CODE_UPDATEPROFILETODAYWORD = 0x0002000A;	// updateprofiletodayword
		public         const int  HSP_RESULT_CODE_UPDATEACHIEVE = 0x0002000B;	// updateachieve
		public         const int  HSP_RESULT_CODE_UPDATEPROFILEPHONENO = 0x0002000C;	// updateprofilephoneno
		public         const int  HSP_RESULT_CODE_UPDATEPRESENCESERVICENO = 0x0002000D;	// updatepresenceserviceno
		public         const int HSP_RESULT_CODE_LONGNICKNAME = 0x0002000E;	// longNickName
		public         const int HSP_RESULT_CODE_LONGTODAYWORD = 0x0002000F;	// longTodayWord
		public         const int  HSP_RESULT_CODE_GETPRESENCE = 0x00020010;	// getPresence
		public         const int  HSP_RESULT_CODE_GETPROFILE = 0x00020011;	// getProfile
		public         const int HSP_RESULT_CODE_GETGAMEINFOFORPROFILE = 0x00020012;	// getGameInfoForProfile
		public         const int HSP_RESULT_CODE_GETRELATIONCODE = 0x00020013;	// getRelationCode
		public         const int  HSP_RESULT_CODE_GETGAMEBRIEFLIST = 0x00020015;	// getGameBriefInfoList
		public         const int  HSP_RESULT_CODE_GETGAMEDETAIL = 0x00020016;	// getGameDetail
		public         const int  HSP_RESULT_CODE_GETRECENTPLAYEDGAMEINFO = 0x00020017;	// getRecentPlayedGameInfo
		public         const int HSP_RESULT_CODE_GETGAMEUSERDATA = 0x00020018;	// getGameUserData
		public         const int HSP_RESULT_CODE_SETGAMEUSERDATA = 0x00020019;	// setGameUserData
		public         const int HSP_RESULT_CODE_UPDATEALLOWEDPHONEBOOK = 0x0002001A;	// updateAllowedPhonebook
		public         const int	HSP_RESULT_CODE_INVALIDNICKNAME = 0x0002001B; // invalidNickName
		public         const int  HSP_RESULT_CODE_GETPUNISHEDINFO = 0x0002001C; //getPublishedInfo
		public         const int  HSP_RESULT_CODE_REQMODIFYTODAYWORD = 0x0002001D; //reqmodifytodayword
		public         const int  HSP_RESULT_CODE_REQGETUSERPROFILEBYHNO = 0x0002001E; //reqgetuserprofilebyhno
		public         const int  HSP_RESULT_CODE_GSGETUSERPRESENCELIST = 0x0002001F; //gsgetuserpresencelist
		public         const int  HSP_RESULT_CODE_GSSETUSERPRESENCELIST = 0x00020020; //gssetuserpresencelist
		public         const int  HSP_RESULT_CODE_CHECKPHONENO = 0x00020021; //checkphoneno
		public         const int  HSP_RESULT_CODE_REQMODIFYMOBILEPROFILE = 0x00020022; //reqmodifymobileprofile
		public         const int  HSP_RESULT_CODE_SETBIRTHDATE = 0x00020023; //setbirthdate
		public         const int  HSP_RESULT_CODE_SETGENDER = 0x00020024; //setgender
		public         const int  HSP_RESULT_CODE_NOTIFYSYNCMEMBERINFO = 0x00020025; //notifysyncmemberinfo
		public         const int  HSP_RESULT_CODE_UPDATEPROFILEIDPID = 0x00020026; //updateprofileidpid
		public         const int  HSP_RESULT_CODE_GETPHONENOLIST = 0x00020027; //getphonenolist
		public         const int  HSP_RESULT_CODE_GETPLAYEDGAMELIST = 0x00020028; //getplayedgamelist
		public         const int  HSP_RESULT_CODE_REQFINDPROFILEINFOBYMULTIHID = 0x00020029; //reqfindprofileinfobymultihid
		public         const int  HSP_RESULT_CODE_REQFINDPROFILEINFOBYMULTISNO = 0x0002002A; //req find profile info by multi sno
		public         const int  HSP_RESULT_CODE_GETGAMEGENREINFO = 0x0002002B; //getgamegenreinfo
		public         const int  HSP_RESULT_CODE_GETGAMENOTIFYADDRESS = 0x0002002C; //getgamenotifyaddress
		public         const int  HSP_RESULT_CODE_GETGAMEAPPSTOREURLS = 0x0002002D; //getgameappstoreurls
		public         const int  HSP_RESULT_CODE_GETGAMEUSERLIST = 0x0002002E; //getgameuserlist
		public         const int  HSP_RESULT_CODE_GETPLAYEDGAMELOG = 0x0002002F; //getPlayedGameLog
		public         const int  HSP_RESULT_CODE_GETIDPIDONWHITELIST = 0x00020030; //get idp id on white list
		public         const int  HSP_RESULT_CODE_SETIDPID = 0x00020031; //set idp id
		public         const int  HSP_RESULT_CODE_INVALIDMEMBERNO = 0x00020032; //invalid member no
		public         const int  HSP_RESULT_CODE_GETMYPROFILE = 0x00020033; //get my profile
		public         const int  HSP_RESULT_CODE_GETCURRENTGAMENO = 0x00020034; //get current game no
		public         const int  HSP_RESULT_CODE_GETPROFILEDETAIL = 0x00020035; //get profile detail
		public         const int  HSP_RESULT_CODE_GETPLAYEDGAMENOLIST = 0x00020036; //get played game no list
		public         const int  HSP_RESULT_CODE_SETIDPAUTHTICKET = 0x00020037; //set idp auth ticket
		public         const int  HSP_RESULT_CODE_GETIDPAUTHTICKET = 0x00020038; //get idp auth ticket
		public         const int  HSP_RESULT_CODE_GETREGISTEREDGAMERECOMMENDER = 0x00020039; //get game registration recommender
		/// <summary>
		/// The series jumps from 0x39 to 0x40, so 0x3A to 0x3F are unused. Values are not
		/// contiguous, and code must not loop over them or index arrays by them.
		/// </summary>
		public         const int  HSP_RESULT_CODE_GETREGISTERINGGAMERECOMMENDER = 0x00020040; //get registering game recommender.
		public         const int  HSP_RESULT_CODE_CHECKGAMENOVALIDATION = 0x00020041; //checking gameno validation.
		public         const int  HSP_RESULT_CODE_CHECKGAMERECOMMENDEREXISTENCE = 0x00020042; //checking gamerecommender existence.
		public         const int  HSP_RESULT_CODE_ALREADYGAMERECOMMENDEREXISTING = 0x00020043; //already existing gamerecommender.
		public         const int  HSP_RESULT_CODE_SETGAMERECOMMENDER = 0x00020044; //sets up gamerecommender.
		public         const int  HSP_RESULT_CODE_SENDREQADDFRIENDSFROMME2DAY = 0x00020045; //send parameter for request add friends using ME2DAY
		public         const int  HSP_RESULT_CODE_SENDREQADDFRIENDSFROMTWITTER = 0x00020046; //send parameter for request add friends using twitter
		public         const int  HSP_RESULT_CODE_SENDREQADDFRIENDSFROMLINE = 0x00020047; //send parameter for request add friends using LINE
		public         const int  HSP_RESULT_CODE_GETPHOTOURLLIST = 0x00020048; //get photo url list
		public         const int  HSP_RESULT_CODE_GETLASTLOGINDEVICEKEYLIST = 0x00020049; //get last login device key list
		/////////////////////////////////////////////////////////////////////////
		// HISERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_INSERTSMSRECOMMEND = 0x00030001;	// insertSMSRecommend
		public         const int HSP_RESULT_CODE_SENDSMS = 0x00030002;	// sendSMS
		public         const int HSP_RESULT_CODE_UPDATESMSCERTNO = 0x00030003;	// updateSMSCertNo
		public         const int HSP_RESULT_CODE_MAXSMSRECOMMEND = 0x00030004;	// maxSMSRecommend
		public         const int HSP_RESULT_CODE_MAKESMSRECOMMENDMSG = 0x00030005;	// makeSMSRecommendMsg
		public         const int HSP_RESULT_CODE_INVALIDPHONENO = 0x00030006;	// invalidPhoneNo
		public         const int HSP_RESULT_CODE_SENDRECOMMENDEMAIL = 0x00030007;	// sendRecommendEmail
		/////////////////////////////////////////////////////////////////////////
		// SNSSERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_SEARCHMEMBERWITHTYPE = 0x00040001;	// searchMemberWithType
		public         const int HSP_RESULT_CODE_SEARCHFOLLOWERS = 0x00040002;	// searchFollowers
		public         const int HSP_RESULT_CODE_SEARCHID = 0x00040004;	// searchID
		public         const int HSP_RESULT_CODE_SEARCHNICKNAME = 0x00040005;	// searchNickName
		public         const int HSP_RESULT_CODE_SEARCHNICKINLIST = 0x00040006;	// searchNickInList
		public         const int HSP_RESULT_CODE_SEARCHNICKINFOLLOWERS = 0x00040007;	// searchNickInFollowers
		public         const int HSP_RESULT_CODE_INVALIDRELATIONTYPE = 0x0004000a;	// invalidRelationType
		public         const int HSP_RESULT_CODE_INVALIDUSERCOUNT = 0x0004000b;	// invalidUserCount
		public         const int HSP_RESULT_CODE_GETPROFILELIST = 0x0004000c;	// getProfileList
		public         const int HSP_RESULT_CODE_GETPRESENCELIST = 0x0004000e;	// getPresenceList
		public         const int HSP_RESULT_CODE_DELETEMEMBERLIST = 0x00040010;	// deleteMemberList
		public         const int HSP_RESULT_CODE_CHECKIFISMEMBER = 0x00040011;	// checkIfIsMember
		public         const int HSP_RESULT_CODE_MAXINRELATION = 0x00040012;	// maxInRelation
		public         const int HSP_RESULT_CODE_NOADDINRELATION = 0x00040013;	// noAddInRelation
		public         const int HSP_RESULT_CODE_GETBRIEFPROFILELIST = 0x00040014;	// getBriefProfileList
		public         const int HSP_RESULT_CODE_GETME2DAYIDONWHITELIST = 0x00040015;	// getMe2dayIdOnWhiteList
		/// <summary>
		/// The existing note gives the limit as 254 ID parameters; requests with more fail with
		/// this code.
		/// </summary>
		public         const int HSP_RESULT_CODE_TOOMANYPARAMETERS = 0x00040016;	// too many parameters, more than 254 ID params
		public         const int HSP_RESULT_CODE_GETONLINEUSERLISTNOTINRELATION = 0x00040017;	// getOnlineuserListNotInRelation
		public         const int HSP_RESULT_CODE_GETRANKINGLISTNOTINRELATION = 0x00040018;	// getRankingListNotInRelation
		public         const int HSP_RESULT_CODE_SEARCHTOOLONGWORD = 0x00040019;	// too long search word
		public         const int HSP_RESULT_CODE_GETRELATIONCOUNT = 0x0004001a;	// get relation count
		public         const int HSP_RESULT_CODE_CHECKUSERRELATION = 0x0004001b;	// check user relation
		public         const int HSP_RESULT_CODE_GETFRIENDINFOLIST = 0x0004001c;	// get member addtional info list
		public         const int HSP_RESULT_CODE_GETGAMEWHITELIST = 0x0004001d;	// get game whitelist
		public         const int HSP_RESULT_CODE_GETMEMBERLISTCOUNT = 0x0004001e;	// get member count
		public         const int HSP_RESULT_CODE_SENDGAMEMATEEVENT = 0x0004001f;	// send gamemate event
		public         const int HSP_RESULT_CODE_GETFORWARDRELATIONLIST = 0x00040020;	// forward relation list
		public         const int HSP_RESULT_CODE_GETBACKWARDRELATIONLIST = 0x00040021;	// backward relation list
		public         const int HSP_RESULT_CODE_GETPLAYEDGAMEFOLLOWERS = 0x00040022;	// get played game followers
		public         const int HSP_RESULT_CODE_GETLATESTLOGINUSERS = 0x00040023;     // get latest login user list
		public         const int HSP_RESULT_CODE_EXCLUDEREQUESTERINFO = 0x00040024;	// form of invalid msgNo param
		public         const int HSP_RESULT_CODE_EXCLUDEALREADYINRELATIONLIST = 0x00040025;	// exclude already inrelation list
		public         const int HSP_RESULT_CODE_EXCLUDEBLOCKERLIST = 0x00040026;	// exclude blocker list
		public         const int HSP_RESULT_CODE_EXCLUDEEXCEEDINGLIST = 0x00040027;	// exclude exceeding list
		public         const int HSP_RESULT_CODE_GETLINEACCESSTOKEN = 0x00040028;	// get line access token
		public         const int HSP_RESULT_CODE_GETLINEFRIENDLIST = 0x00040029;	// get line friend list
		/////////////////////////////////////////////////////////////////////////
		// MSGSERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_GETNORMALMSGLIST = 0x00050001;	// getNormalMsgList
		public         const int HSP_RESULT_CODE_GETNOTIMSGLIST = 0x00050002;	// getNotiMsgList
		public         const int HSP_RESULT_CODE_INVALIDMESSAGEKIND = 0x00050003;	// invalidMessageKind
		public         const int HSP_RESULT_CODE_DELETENORMALRECENTMSG = 0x00050004;	// deleteNormalRecentMsg
		public         const int HSP_RESULT_CODE_UPDATENORMALMSGDELETED = 0x00050005;	// updateNormalMsgDeleted
		public         const int HSP_RESULT_CODE_INSERTMSGINBOX = 0x00050006;	// insertMsgInBox
		public         const int HSP_RESULT_CODE_UPDATEMSGINRECENTBOX = 0x00050007;	// updateMsgInRecentBox
		public         const int HSP_RESULT_CODE_SENDSERVERPUSH = 0x00050008;	// sendServerPush
		public         const int HSP_RESULT_CODE_GETNORMALMSGDETAILLIST = 0x00050009;	// getNormalMsgDetailList
		public         const int HSP_RESULT_CODE_GETNOTIMSGDETAILLIST = 0x0005000a;	// getNotiMsgDetailList
		public         const int HSP_RESULT_CODE_UPDATEMSGREADLOG = 0x0005000b;	// updateMsgReadLog
		public         const int HSP_RESULT_CODE_GETMSGREADLOG = 0x0005000c;	// getMsgReadLog
		public         const int HSP_RESULT_CODE_GETNEWMSGCOUNT = 0x0005000d;	// getNewMsgCount
		public         const int HSP_RESULT_CODE_GETNEWNOTICECOUNT = 0x0005000e;	// getNewNoticeCount
		public         const int HSP_RESULT_CODE_BLOCKEDUSER = 0x00050010;	// blockedUser
		public         const int HSP_RESULT_CODE_BLACKLISTUSER = 0x00050011;	// blacklistUser
		public         const int HSP_RESULT_CODE_LONGMSG = 0x00050012;	// longMsg
		public         const int HSP_RESULT_CODE_GETSENTGAMEMAILS = 0x00050013;	// getSentGameMails
		public         const int HSP_RESULT_CODE_GETSENTGAMEMAILSTOTALCOUNT = 0x00050014;	// getSentGameMailsTotalCount
		public         const int HSP_RESULT_CODE_GETRECEIVEDGAMEMAILS = 0x00050015;	// getReceivedGameMails
		public         const int HSP_RESULT_CODE_GETRECEIVEDGAMEMAILSTOTALCOUNT = 0x00050016;	// getReceivedGameMailsTotalCount
		public         const int HSP_RESULT_CODE_DELETEGAMEMAIL = 0x00050017;	// deleteGameMail
		public         const int HSP_RESULT_CODE_GETGAMEMAILLIST = 0x00050018;	// getGameMailList
		public         const int HSP_RESULT_CODE_GETGAMEMAILTOTALCOUNT = 0x00050019;	// getGameMailTotalCount
		/// <summary>
		/// The series jumps from 0x19 to 0x20 as well, so the numbers cannot be counted on as
		/// sequential.
		/// </summary>
		public         const int HSP_RESULT_CODE_MODIFYGAMEMAIL = 0x00050020;	// modifyGameMail
		public         const int HSP_RESULT_CODE_LONG_LINEAPPLINKMSG = 0x00050021;	// long lineAppLinkMsg
		/////////////////////////////////////////////////////////////////////////
		// ACHIEVESERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_GETACHIEVEINFOLIST = 0x00060001;	// getAchieveInfoList
		public         const int HSP_RESULT_CODE_GETACHIEVETOTAL = 0x00060004;	// getAchieveTotal
		public         const int HSP_RESULT_CODE_GETACHIEVEITEMLIST = 0x00060005;	// getAchieveItemList
		public         const int HSP_RESULT_CODE_GETACHIEVETOTALOFALLGAME = 0x00060006;	// getAchieveTotalOfAllGame
		public         const int HSP_RESULT_CODE_GETACHIEVETOTALLIST = 0x00060007;	// getAchieveTotalList
		public         const int HSP_RESULT_CODE_GETACHIEVETOTALLISTOFALLGAME = 0x00060008;	// getAchieveTotalListOfAllGame
		/////////////////////////////////////////////////////////////////////////
		// RANKINGSERVICE ERROR CODE
		//
		public         const int HSP_RESULT_CODE_SETRANKING = 0x00070001;	// setRanking
		public         const int HSP_RESULT_CODE_GETRANKINGSCHEMALIST = 0x00070002;	// getRankingSchemaList
		public         const int HSP_RESULT_CODE_GETMAINRANKINGFORGAME = 0x00070003;	// getMainRankingForGame
		public         const int HSP_RESULT_CODE_GETRANKINGBYIDLIST = 0x00070004;	// getRankingByIdList
		public         const int HSP_RESULT_CODE_GETRANKINGLIST = 0x00070005;	// getRankingList
		public         const int HSP_RESULT_CODE_GETGROUPRANKINGLIST = 0x00070006;	// getGroupRankingList
		public         const int HSP_RESULT_CODE_GETRANKINGBYID = 0x00070007;	// getRankingById
		public         const int HSP_RESULT_CODE_GETRANKINGLISTONUSER = 0x00070008;	// getRankingListOnUser
		public         const int HSP_RESULT_CODE_GETDEFAULTRANKING = 0x00070009;	// getDefaultRanking
		public         const int HSP_RESULT_CODE_GETFRIENDRANKINGLIST = 0x0007000a;	// getFriendRankingList
		public         const int HSP_RESULT_CODE_NORANKINGSCHEMA = 0x0007000b;	// noRankingSchema
		public         const int HSP_RESULT_CODE_WRONGRANKINGINPUT = 0x0007000c;	// wrongRankingInput
		public         const int HSP_RESULT_CODE_GETRANKINGLISTNEARMEMBER = 0x0007000d;	// getRankingListNearMember
		public         const int HSP_RESULT_CODE_GETRANKINGLISTBYRANKINGKEY = 0x0007000e;	// getRankingListbyRankingKey
		public         const int HSP_RESULT_CODE_GETFRIENDRANKINGLISTBYRANKINGKEY = 0x00070010;	// getFriendRankingListbyRankingKey
		/////////////////////////////////////////////////////////////////////////
		// GAMESERVICE ERROR CODE
		// 
		public         const int HSP_RESULT_CODE_GETRELEASEDGAMECLIENTLIST = 0x00090001;	// getReleasedGameClientList
		public         const int HSP_RESULT_CODE_GETSVCGAMECLIENTLIST = 0x00090002;	// getSvcGameClientList
		public         const int HSP_RESULT_CODE_GETGAMEINFOLIST = 0x00090003;	// getGameInfoList
		public         const int HSP_RESULT_CODE_GETGAMEINFOLISTBYGAMENO = 0x00090004;	// getGameInfoListByGameNo
		public         const int HSP_RESULT_CODE_GETGAMECLIENTVERSION = 0x00090005;	// getGameClientVersion
		public         const int HSP_RESULT_CODE_GETRELEASEDGAMELIST = 0x00090006;	// getReleasedGameList
		public         const int HSP_RESULT_CODE_GETMARKETURLLIST = 0x00090007;	// getMarketUrlList
		public         const int HSP_RESULT_CODE_GETHSPCONNECTION = 0x00090008;	// getHSPConnection
		public         const int HSP_RESULT_CODE_DELIVERITEM = 0x00090009;	// Deliver item to other games
		/////////////////////////////////////////////////////////////////////////
		// PUSH SYSTEM ERROR CODE
		//
		public         const int HSP_RESULT_CODE_PUSHSYSTEM = 0x00100001;	// pushsystem
		public         const int HSP_RESULT_CODE_PUSHLOADFAIL = 0x00100002;	// pushloadfail
		public         const int HSP_RESULT_CODE_PUSHREADFAIL = 0x00100003;	// pushreadfail
		public         const int HSP_RESULT_CODE_PUSHALLOCFAIL = 0x00100004;	// pushallocfail
		public         const int HSP_RESULT_CODE_PUSHDATABASE = 0x00100005;	// pushdatabase
		public         const int HSP_RESULT_CODE_PUSHSERVICEID = 0x00100006;	// pushserviceid
		public         const int HSP_RESULT_CODE_PUSHINVALIDVALUE = 0x00100007;	// pushinvalidvalue
		public         const int HSP_RESULT_CODE_PUSHSENDINFONOTEXIST = 0x00100008;	// pushsendinfonotexist
		/////////////////////////////////////////////////////////////////////////
		// SOCIAL FRAMEWORK ERROR CODE
		//
		public         const int HSP_RESULT_CODE_SOCIALDUPLICATED = 0x00110001;	// socialduplicated
		public         const int HSP_RESULT_CODE_SOCIALINVALIDPROPOSAL = 0x00110002;	// socialinvalidproposal
		/// <summary>
		/// The 0xFFFD to 0xFFFF low halves mark generic social failures at the top of the 0x0011
		/// range, kept clear of feature entries counted up from 1.
		/// </summary>
		public         const int HSP_RESULT_CODE_SOCIALINVALIDMSGID = 0x0011FFFD;	// socialinvalidmsgid
		public         const int HSP_RESULT_CODE_SOCIALDB = 0x0011FFFE;	// socialdb
		public         const int HSP_RESULT_CODE_SOCIALINTERNAL = 0x0011FFFF;	// socialinternal
		/////////////////////////////////////////////////////////////////////////
		// PAYMENT ERROR CODE
		// | XXXX(Domain) | XXXX(Common) Y(Loginservice Status) | ZZZ(Unique Error Code) |
		
		// For App
		public         const int HSP_RESULT_CODE_PAYMENT_PRODUCT_REQUEST_INVALID_IDENTIFIER = 0x00080002;	// invaild identitfier
		public         const int HSP_RESULT_CODE_PAYMENT_NOT_LOGGED_IN = 0x00080004;	// Not logged in
		public         const int HSP_RESULT_CODE_PAYMENT_TRANSACTION_IS_NOT_FINISHED_YET = 0x00080005;	// Not finished Transaction
		public         const int HSP_RESULT_CODE_PAYMENT_SK_UNKNOWN = 0x00080006;	// sk unknown
		public         const int HSP_RESULT_CODE_PAYMENT_SK_CLIENT_INVALID = 0x00080007;	// sk client invalid
		public         const int HSP_RESULT_CODE_PAYMENT_SK_PAYMENT_CANCELLED = 0x00080008;	// sk payment canceled
		public         const int HSP_RESULT_CODE_PAYMENT_SK_INVALID = 0x00080009;	// sk request invalid
		public         const int HSP_RESULT_CODE_PAYMENT_SK_DEVICE_NOT_ALLOWED = 0x0008000a;	// sk device not allowed
		public         const int HSP_RESULT_CODE_PAYMENT_CONFIRM_ORDER_FAIL = 0x0008000c;	// Fail to confirm order
		public         const int HSP_RESULT_CODE_PAYMENT_SK_TIMEOUT = 0x0008000d;	// Sk timeout
		public         const int HSP_RESULT_CODE_PAYMENT_USER_NOT_ALLOW_TO_PURCHASE = 0x0008000e;	// User can't purchase in app
		public         const int HSP_RESULT_CODE_PAYMENT_APPSTORE_PAYMENT_FAILED = 0x0008000f;	// Appstore Payment Failed
		public         const int HSP_RESULT_CODE_PAYMENT_APPSTORE_UNDER_MAINTENANCE = 0x00080010;	// Under Appstore (iTunes) Server Maintenance
		
		// For Admin
		public         const int HSP_RESULT_CODE_PAYMENT_COM_MANDATOR_PARA = 0x000a0001;	// Wrong required parameter
		public         const int HSP_RESULT_CODE_PAYMENT_COM_CHECK_PRODUCT = 0x000a0002;	// Wrong product
		public         const int HSP_RESULT_CODE_PAYMENT_COM_SELECT_TX = 0x000a0003;	// TX mapping error
		public         const int HSP_RESULT_CODE_PAYMENT_COM_UNEXPECTED = 0x000a0004;	// Other Error
		public         const int HSP_RESULT_CODE_PAYMENT_COM_DB = 0x000a0005;	// DB Error
		
		public         const int HSP_RESULT_CODE_PAYMENT_PRP_GATEWAY_ERROR = 0x000A0101; 	// Gateway Error
		public         const int HSP_RESULT_CODE_PAYMENT_PRP_PARENT_AGREE = 0x000A0102; 	// Parent Argreement Required Error
		public         const int HSP_RESULT_CODE_PAYMENT_PRP_PAYMENT_AGREE = 0x000A0103; 	// Payment Args Error
		public         const int HSP_RESULT_CODE_PAYMENT_PRP_OVER_LIMIT = 0x000A0104; 		// Over Limit
		public         const int HSP_RESULT_CODE_PAYMENT_PRP_NETWORK = 0x000A0105; 		// Network Error

		public         const int HSP_RESULT_CODE_PAYMENT_ITM_ABNOMAL_RECEIPT = 0x000A0201; 			// Abnomal Receipt from SG
		/// <summary>
		/// Some ITM codes carry 0xF2xx and others 0x02xx in the low half, for example 0x000AF202
		/// and 0x000A0203. Values must be matched exactly, not by a common prefix.
		/// </summary>
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_NULLL_RECEIPT = 0x000AF202; 				// Receipt is NULL
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_VERIFY_PRODINFO = 0x000A0203; 				// Wrong Product From Verification in SG
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_VERIFY_NETWORK = 0x000AF204; 				// Failed Network verification in SG
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_BILLING_NOTI = 0x000AF205; 				// Sending Billing Status is Failed
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_GIVEITEM = 0x000AF206; 					// No Match Item Code From Game Server
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_GIVEITEM_NETWORK = 0x000AF207; 			// Failed Network Retry Give Item From Game Server
		
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_GIVEITEM_ETC = 0x000AF208; 				// Error Code From Game Server
		/// <summary>
		/// 0x000AF2FF closes the ITM series and marks that item delivery retries have been used up.
		/// </summary>
		public         const int HSP_RESULT_CODE_PAYMENT_ITM_RETRY_LIMIT_END = 0x000AF2FF; 				// Retry Limit End 
		
		public         const int HSP_RESULT_CODE_PAYMENT_SUBSCRIPTION_NO_MAPPED_MEMBERNO = 0x00081001; 	// No Mapped Memberno
		public         const int HSP_RESULT_CODE_PAYMENT_NO_RENEWALED_SUBSCRIPTIONS = 0x00081002; 		// No Renewalable Subscription
		
		public         const int HSP_RESULT_CODE_PAYMENT_FAILED = 0x00082001;						// Failed to payment
		public         const int HSP_RESULT_CODE_PAYMENT_EXPLORER_SEARCH_FAILED = 0x00082002;		// Failed to search explorer list
		public         const int HSP_RESULT_CODE_PAYMENT_EXPLORER_NOT_INSTALLED = 0x00082003;		// No supported explorer package on device
		public         const int HSP_RESULT_CODE_PAYMENT_EXPLORER_NOT_SUPPORTED = 0x00082004;		// Explorer doesn't support url schemes


        /////////////////////////////////////////////////////////////////////////
        // UiLauncher ERROR CODE

        public const int HSP_RESULT_CODE_UILAUNCHER_ = 0x10010005;	// uilauncher

        /////////////////////////////////////////////////////////////////////////

    }
}
