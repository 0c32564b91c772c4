// Stand-in for the HSP platform's native side (NE.Hsp): the platform that the SDK's C# layer reaches through
// HspNativeBridge. It keeps the native configuration, the game's init, the signed-in session and the device's
// language and country, and answers in HSP result codes (0 = success). Sign-in signs in the test user of
// StandInSettings (member number, ticket), whatever the provider. See README.md.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace NE.Hsp
{
	public static class HspNativeStandIn
	{
		public const int Success = 0;
		public const int NotInitialized = 0x1005;
		public const int NotLoggedIn = 0x1009;
		public const int NotSupported = 0x100a;
		public const int GuestProvider = 14; // HSPOAuthProviderType.GUEST

		static readonly Dictionary<string, object> config = new Dictionary<string, object>();

		public static bool Initialized { get; private set; }
		public static int GameNo { get; private set; }
		public static string GameId { get; private set; }
		public static string GameVersion { get; private set; }
		// The game object that the native answers are addressed to.
		public static string ObjectName { get; private set; }

		public static bool LoggedIn { get; private set; }
		public static long MemberNo { get; private set; }
		public static string Ticket { get; private set; }
		// The provider (HSPOAuthProviderType number) of the last sign-in: a login from history uses it again.
		public static int Provider { get; private set; } = GuestProvider;
		public static bool PushEnabled { get; set; }
		public static bool Gambling { get; set; }

		public static bool Init(int gameNo, string gameId, string gameVersion, string objectName)
		{
			GameNo = gameNo;
			GameId = gameId;
			GameVersion = gameVersion;
			ObjectName = objectName;
			Initialized = true;
			Log("init: game " + gameNo + " " + gameId + " " + gameVersion + ", answers to '" + objectName + "'");
			return true;
		}

		public static int SignIn(int provider)
		{
			if (!Initialized) return NotInitialized;
			Provider = provider;
			MemberNo = StandInSettings.MemberNo;
			Ticket = StandInSettings.Ticket;
			LoggedIn = true;
			Log("signed in member " + MemberNo + " (provider " + provider + ")");
			return Success;
		}

		public static int SignInAgain()
		{
			return SignIn(Provider);
		}

		public static int SignOut()
		{
			if (!LoggedIn) return NotLoggedIn;
			LoggedIn = false;
			MemberNo = 0;
			Ticket = null;
			Log("signed out");
			return Success;
		}

		public static void Suspend()
		{
			Log("suspended");
		}

		public static object GetConfig(int key, string name = null)
		{
			object value;
			return config.TryGetValue(key + "/" + name, out value) ? value : null;
		}

		public static void SetConfig(int key, string name, object value)
		{
			config[key + "/" + name] = value;
		}

		public static string NativeSdkVersion { get { return "stand-in"; } }

		// The device's language and country, from the process culture; "ZZ" is an unknown country.
		public static string LanguageCode
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				return culture.Name.Length == 0 ? "en" : culture.TwoLetterISOLanguageName;
			}
		}

		public static string CountryCode
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				if (culture.Name.Length == 0 || culture.IsNeutralCulture) return "ZZ";
				return new RegionInfo(culture.Name).TwoLetterISORegionName;
			}
		}

		public static string MessageOf(int code)
		{
			switch (code)
			{
				case Success: return null;
				case NotInitialized: return "HSP is not initialized (HSPCore.CreateInstance with the HSP game object present).";
				case NotLoggedIn: return "Not logged in.";
				case HspBillingStandIn.UserCanceled: return "The user cancelled the purchase (the billing stand-in answers unpaid).";
				case HspBillingStandIn.PaymentNotLoggedIn: return "Not logged in: no purchase.";
				default: return "HSP stand-in: code 0x" + code.ToString("x");
			}
		}

		internal static void Log(string text)
		{
			Debug.Log("[HSP stand-in] " + text);
		}
	}

	// Stand-in for the HSP platform's store (NE.Hsp): a purchase answers unpaid (cancelled) unless a test's own call
	// set NextPurchasePaid, which the next purchase uses up. The store knows no product prices.
	public static class HspBillingStandIn
	{
		public const int Paid = 0;
		public const int UserCanceled = 0x4005;
		public const int PaymentNotLoggedIn = 0x80004;

		// Set only by tests.
		public static bool NextPurchasePaid { get; set; }

		public static int Purchase(string productId)
		{
			if (!HspNativeStandIn.LoggedIn) return PaymentNotLoggedIn;
			bool paid = NextPurchasePaid;
			NextPurchasePaid = false;
			HspNativeStandIn.Log("purchase " + productId + ": " + (paid ? "paid" : "unpaid (cancelled)"));
			return paid ? Paid : UserCanceled;
		}
	}
}
