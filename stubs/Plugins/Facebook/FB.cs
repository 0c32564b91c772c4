// Stand-in for the Facebook SDK (Facebook.Unity): init, sign-in of the test user named by StandInSettings
// (FacebookUserId, FacebookToken), the app link that they name (FacebookAppLink), and plain answers for graph calls,
// app requests, shares and canvas payments.
// Every answer reaches its callback on the player loop, a frame later, as the SDK's do. See README.md.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST }

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IShareResult : IResult { string PostId { get; } }
	public interface IAppLinkResult : IResult { string Url { get; } }
	public interface IPayResult : IResult { }

	internal class Result : ILoginResult, IGraphResult, IAppRequestResult, IShareResult, IAppLinkResult, IPayResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public AccessToken AccessToken { get; set; }
		public string Url { get; set; }
		public string PostId { get; set; }

		public IDictionary<string, object> ResultDictionary
		{
			get { return global::MiniJSON.Json.Deserialize(RawResult ?? "") as Dictionary<string, object>; }
		}

		public static Result Cancel()
		{
			return new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }

		internal AccessToken(string tokenString, string userId)
		{
			TokenString = tokenString;
			UserId = userId;
		}
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
		public static string GraphApiVersion { get; set; }

		static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
		{
			StandInLoop.Ensure();
			if (callback != null) StandInLoop.Post(() => callback(result));
		}

		public static void Init(InitDelegate InitDelegate = null, HideUnityDelegate HideUnityDelegate = null, string cookie = null)
		{
			StandInLoop.Ensure();
			StandInLoop.Post(() =>
			{
				IsInitialized = true;
				if (InitDelegate != null) InitDelegate();
			});
		}

		public static void ActivateApp() { }

		// The app link that launched the game, as the settings name it (StandInSettings.FacebookAppLink): empty when none.
		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			string url = StandInSettings.FacebookAppLink;
			Answer(callback, (IAppLinkResult)new Result { RawResult = url.Length == 0 ? "{}" : global::MiniJSON.Json.Serialize(new Dictionary<string, object> { { "url", url } }), Url = url });
		}

		// Signs in the test user of the settings.
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			var token = new AccessToken(StandInSettings.FacebookToken, StandInSettings.FacebookUserId);
			AccessToken.CurrentAccessToken = token;
			string raw = global::MiniJSON.Json.Serialize(new Dictionary<string, object>
			{
				{ "access_token", token.TokenString },
				{ "user_id", token.UserId },
				{ "granted_permissions", new List<object>(permissions ?? new string[0]) }
			});
			Answer(callback, (ILoginResult)new Result { RawResult = raw, AccessToken = token });
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		// "/me" answers the signed-in user's id; any other path answers an empty data list.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			Result result;
			if (!IsLoggedIn)
				result = new Result { Error = "Not logged in", RawResult = string.Empty };
			else if (query != null && query.Split('?')[0].TrimEnd('/') == "/me")
				result = new Result { RawResult = global::MiniJSON.Json.Serialize(new Dictionary<string, object> { { "id", AccessToken.CurrentAccessToken.UserId } }) };
			else
				result = new Result { RawResult = "{\"data\":[]}" };
			Answer(callback, (IGraphResult)result);
		}

		// No request dialog can be shown: the user cancels.
		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
			int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			Answer(callback, (IAppRequestResult)Result.Cancel());
		}

		// No share dialog can be shown: the user cancels.
		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture,
			string mediaSource, FacebookDelegate<IShareResult> callback)
		{
			Answer(callback, (IShareResult)Result.Cancel());
		}

		public static class Canvas
		{
			// Billing answers unpaid: the order is cancelled.
			public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax, string requestId,
				string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
			{
				Answer(callback, (IPayResult)Result.Cancel());
			}
		}
	}
}
