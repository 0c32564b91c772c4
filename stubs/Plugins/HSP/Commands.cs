// Stand-in for the HSP platform's native command numbers (NE.Hsp): Commands and ConfigValues, the numbers that the
// SDK's C# layer hands to HspNativeBridge. The C# layer also calls some commands by bare number (e.g. CoreCall(0..18),
// CoreGet(0..5), UtilGet(0..25)); the named ones take the numbers that those leave free. See README.md.
namespace NE.Hsp
{
	public static class Commands
	{
		// CoreCall (the C# layer's bare numbers: 0 login(manual), 1 login(provider), 2 logout, 3 suspend, 5 withdraw,
		// 8 mapping, 11 short-term ticket, 12/13 transfer key/account, 14 service properties, 16 mapping(string),
		// 17 resume, 18 logout(view)).
		public const int LOGIN = 1;
		public const int RESET_ACCOUNT = 4;
		public const int REQUEST_MAPPING_TO_ACCOUNT = 6;
		public const int REQUEST_MAPPING_TO_ACCOUNT_EXT = 7;
		public const int REQUEST_SERVER_UTC = 9;
		public const int APPLY_NEW_GUEST_MEMBER_NO = 10;
		public const int LOGIN_WITH_ACCESSTOKEN = 15;

		// CoreGet (bare numbers: 0 init, 1 state, 4 server address, 5 launching state).
		public const int GET_OAUTH_ACCESS_TOKEN = 2;
		public const int GET_WEB_URL = 3;
		public const int GET_MAX_RANKING_SIZE = 6;
		public const int HAS_SERVICE_PROPERTIES = 7;

		// PurchaseCall / PurchaseGet.
		public const int PURCHASE = 0;
		public const int PURCHASE_EXT = 1;
		public const int PURCHASE_V2 = 2;
		public const int LOAD_PRODUCT_INFOS = 3;
		public const int LOAD_GOOGLE_IAB_PRODUCT_INFOS = 4;
		public const int REDEEM = 5;
		public const int LOAD_GOOGLE_SUBSCRIPTION_INFO = 6;
		public const int REQUEST_AVAILABLE_AMOUNT = 7;
		public const int SET_GAMBLING = 8;
		public const int GET_PURCHASE_INFO = 9;
		public const int IS_RECEIVED_REDEEM_BROADCAST = 10;
		public const int CLOSE_PAYMENT_SERVICE = 11;
		public const int IS_GAMBLING = 12;
	}

	// Keys of the native configuration (HSPConfiguration's ConfigGet/ConfigCall).
	public static class ConfigValues
	{
		public const int LaunchingZone = 0;
		public const int LogLevel = 1;
		public const int MarketCode = 2;
		public const int TimeoutTCP = 3;
		public const int TimeoutHTTP = 4;
		public const int UseUiForVersionCheck = 5;
		public const int UseUiForMaintenance = 6;
		public const int UsePush = 7;
		public const int UseWebviewHardwareAcceleration = 8;
		public const int ConfigurationInfo = 9;
	}
}
