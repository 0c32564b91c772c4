// Stand-in for the HSP SDK's bridge to its native side (NE.Hsp.HspNativeBridge): hands each call of the SDK's C# layer
// to the native side's stand-in (HspNativeStandIn, HspBillingStandIn in stubs/Plugins/HSP) and posts the answer to the
// caller's callback through HSPCallbackManager, where the native side's answers arrive (a later frame). A login answer
// leaves the session (member number, ticket, login type) in HspCoreImpl, where the C# layer reads it. Built into
// Assembly-CSharp: the callbacks are the C# layer's own types. See README.md.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace NE.Hsp
{
	public static class HspNativeBridge
	{
		const string NoTicket = "00000000000000000000000000000000";

		public static void CoreCall(int command, HSPCore.ResultDelegate callback, params object[] args)
		{
			CoreCall(command, (object)callback, args);
		}

		public static void CoreCall(int command, object callback, params object[] args)
		{
			switch (command)
			{
				case 0:  // login from the previous login
				case 17: // resume
					AnswerLogin(callback as HSPCore.ResultDelegate, HspNativeStandIn.SignInAgain());
					break;
				case Commands.LOGIN:
					AnswerLogin(callback as HSPCore.ResultDelegate, HspNativeStandIn.SignIn((int)args[0]));
					break;
				case Commands.LOGIN_WITH_ACCESSTOKEN:
					AnswerLogin(callback as HSPCore.ResultDelegate, HspNativeStandIn.SignIn(ProviderOf((string)args[0])));
					break;
				case 2:  // logout
				case 18: // logout with or without the logout view
					AnswerLogout(callback as HSPCore.ResultDelegate);
					break;
				case 3:  // the app went to the background
					HspNativeStandIn.Suspend();
					break;
				default:
					NotSupported(callback, HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_HSPSERVICE, "CoreCall " + command);
					break;
			}
		}

		public static T CoreGet<T>(int command, params object[] args)
		{
			switch (command)
			{
				case 0: // init
					return As<T>(HspNativeStandIn.Init((int)args[0], (string)args[1], (string)args[2], (string)args[3]));
				case 1: // state
					return As<T>((int)(HspNativeStandIn.Initialized ? HSPCore.HSPState.HSP_STATE_ONLINE : HSPCore.HSPState.HSP_STATE_INIT));
				default: // no service properties are loaded: no addresses or URLs, launching state OK (0)
					return default(T);
			}
		}

		public static T ConfigGet<T>(int key, params object[] args)
		{
			return As<T>(HspNativeStandIn.GetConfig(key, args.Length > 0 ? (string)args[0] : null));
		}

		public static void ConfigCall(int key, params object[] args)
		{
			if (args.Length > 1) HspNativeStandIn.SetConfig(key, (string)args[0], args[1]);
			else HspNativeStandIn.SetConfig(key, null, args[0]);
		}

		public static T UtilGet<T>(int command, params object[] args)
		{
			switch (command)
			{
				case 0: return As<T>(HspNativeStandIn.NativeSdkVersion);
				case 2: return As<T>(HspNativeStandIn.LanguageCode);
				case 3: return As<T>(HspNativeStandIn.CountryCode);
				case 8: return As<T>(HspNativeStandIn.PushEnabled);
				case 25: return As<T>("{}"); // the app was not launched from a push
				default: return default(T);
			}
		}

		public static void UtilCall(int command, object callback, params object[] args)
		{
			if (command == 9) // push notifications on or off
			{
				HspNativeStandIn.PushEnabled = (bool)args[0];
				HSPMessage.HSPSetPushNotificationCB cb = callback as HSPMessage.HSPSetPushNotificationCB;
				HSPResult result = Result(HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_UTIL, 0);
				if (cb != null) HSPCallbackManager.Post(() => cb.OnPushNotificationSet(result));
			}
			else NotSupported(callback, HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_UTIL, "UtilCall " + command);
		}

		public static void PurchaseCall(int command, object callback, params object[] args)
		{
			const string payment = HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_PAYMENTSERVICE;
			switch (command)
			{
				case Commands.PURCHASE:
				case Commands.PURCHASE_EXT:
				case Commands.PURCHASE_V2:
					HSPResult paid = Result(payment, HspBillingStandIn.Purchase((string)args[0]));
					HSPPayment.HSPPurchaseCB purchaseCB = (HSPPayment.HSPPurchaseCB)callback;
					HSPCallbackManager.Post(() => purchaseCB.OnPurchase(paid));
					break;
				case Commands.LOAD_GOOGLE_IAB_PRODUCT_INFOS: // the store knows no prices
					HSPPayment.HSPGoogleProductInfoCB googleCB = (HSPPayment.HSPGoogleProductInfoCB)callback;
					HSPCallbackManager.Post(() => googleCB.onProductInfos(new List<GoogleProductInfo>()));
					break;
				case Commands.SET_GAMBLING:
					HspNativeStandIn.Gambling = (bool)args[0];
					break;
				default:
					NotSupported(callback, payment, "PurchaseCall " + command);
					break;
			}
		}

		public static T PurchaseGet<T>(int command, params object[] args)
		{
			if (command == Commands.IS_GAMBLING) return As<T>(HspNativeStandIn.Gambling);
			return default(T);
		}

		public static void TwitterCall(int command, object callback, params object[] args)
		{
			NotSupported(callback, HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_HSPSERVICE, "TwitterCall " + command);
		}

		public static void MsgCall(int command, object callback, params object[] args)
		{
			NotSupported(callback, HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_HSPSERVICE, "MsgCall " + command);
		}

		public static void UiCall(int command, object callback, params object[] args)
		{
			NotSupported(callback, HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_UILAUNCHER, "UiCall " + command);
		}

		public static T UiGet<T>(int command, params object[] args)
		{
			return default(T);
		}

		// The native side hands out no objects, so there is none to release.
		public static void ReleaseObject(int index)
		{
		}

		static void AnswerLogin(HSPCore.ResultDelegate callback, int code)
		{
			foreach (HSPCore.HSPBeforeLoginListener listener in new List<HSPCore.HSPBeforeLoginListener>(HSPEventListener.sReceiveBeforeLoginListenerSet))
				listener.OnBeforeLogin();
			HSPResult result = Result(HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_LOGINSERVICE, code);
			long memberNo = HspNativeStandIn.MemberNo;
			string ticket = HspNativeStandIn.Ticket;
			HSPCore.HSPLoginType loginType = LoginTypeOf(HspNativeStandIn.Provider);
			HSPCallbackManager.Post(() =>
			{
				if (result.IsSuccess()) SetSession(true, memberNo, ticket, loginType);
				if (callback != null) callback(result);
				if (result.IsSuccess())
					foreach (HSPCore.HSPAfterLoginListener listener in HSPEventListener.afterLoginListenerList.ToArray()) listener.OnAfterLogin();
			});
		}

		static void AnswerLogout(HSPCore.ResultDelegate callback)
		{
			foreach (HSPCore.HSPBeforeLogoutListener listener in new List<HSPCore.HSPBeforeLogoutListener>(HSPEventListener.sReceiveBeforeLogoutListenerSet))
				listener.OnBeforeLogout();
			HSPResult result = Result(HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_LOGINSERVICE, HspNativeStandIn.SignOut());
			HSPCallbackManager.Post(() =>
			{
				if (result.IsSuccess()) SetSession(false, 0, NoTicket, HSPCore.HSPLoginType.UNKNOWN);
				if (callback != null) callback(result);
				if (result.IsSuccess())
					foreach (HSPCore.HSPAfterLogoutListener listener in HSPEventListener.afterLogoutListenerList.ToArray()) listener.OnAfterLogout();
			});
		}

		static void SetSession(bool loggedIn, long memberNo, string ticket, HSPCore.HSPLoginType loginType)
		{
			HspCoreImpl core = HspCoreImpl.Instance;
			core.MemberNo = memberNo;
			core.Ticket = ticket;
			core.LoginType = loginType;
			core.IsLoggedIn = loggedIn;
		}

		// Provider and login type share their names, not their numbers.
		static int ProviderOf(string loginType)
		{
			foreach (HSPCore.HSPOAuthProviderType provider in Enum.GetValues(typeof(HSPCore.HSPOAuthProviderType)))
				if (string.Equals(provider.ToString(), loginType, StringComparison.OrdinalIgnoreCase)) return (int)provider;
			return (int)HSPCore.HSPOAuthProviderType.GUEST;
		}

		static HSPCore.HSPLoginType LoginTypeOf(int provider)
		{
			string name = Enum.GetName(typeof(HSPCore.HSPOAuthProviderType), provider);
			foreach (HSPCore.HSPLoginType type in Enum.GetValues(typeof(HSPCore.HSPLoginType)))
				if (type.ToString() == name) return type;
			return HSPCore.HSPLoginType.UNKNOWN;
		}

		static HSPResult Result(string domain, int code)
		{
			return new HSPResult(domain, code, 0, HspNativeStandIn.MessageOf(code));
		}

		static T As<T>(object value)
		{
			return value is T ? (T)value : default(T);
		}

		// Answers a call that the stand-in does not serve with HSP_RESULT_CODE_NOT_SUPPORTED_FUNCTION, through the
		// callback's method (a delegate, or the SDK callback interface whose method takes a result), other
		// arguments left empty.
		static void NotSupported(object callback, string domain, string what)
		{
			HSPResult result = new HSPResult(domain, HSPResult.HSPResultCode.HSP_RESULT_CODE_NOT_SUPPORTED_FUNCTION, 0, "Not supported by the HSP stand-in: " + what);
			MethodInfo method = null;
			if (callback is Delegate) method = callback.GetType().GetMethod("Invoke");
			else if (callback != null)
				foreach (Type type in callback.GetType().GetInterfaces())
					if (type.DeclaringType != null && type.Name.StartsWith("HSP"))
						foreach (MethodInfo m in type.GetMethods())
							if (Array.Exists(m.GetParameters(), p => p.ParameterType == typeof(HSPResult))) method = m;
			if (method == null)
			{
				HSPLog.Warn(result.GetMessage());
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				args[i] = type == typeof(HSPResult) ? result : type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			HSPCallbackManager.Post(() =>
			{
				try { method.Invoke(callback, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			});
		}
	}
}
