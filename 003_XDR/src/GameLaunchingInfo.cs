/*
 * Fetches launch meta info (CDN domain, asset bundle info path and language path) with a JSON POST
 * to Configuration.META_SERVER_URL, then stores it in GlobalData and caches it in PlayerPrefs.
 * Failed or invalid responses trigger new requests until the retry limit is reached, after which
 * the cached values are used. IsLoaded is the shared flag callers wait on; Init resets it and the
 * retry counter before a fresh round.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using BestHTTP;

internal class GameLaunchingInfo
{
	private const string RESULT_CODE = "resultCode";
	private const string META_INFO = "meta";
	private const string CDN_URL = "cdnDomain";
	private const string BUNDLE_DOWNLOAD_INFO_PATH = "bdiPath";
	private const string LANGUAGE_INFO_PATH = "langPath";
	private const string ANALYTICS_LOG_LEVEL = "analyticsLogLevel";
	public static bool IsLoaded { get; private set; }
    private static OnRequestFinishedDelegate np;

	public static void Init()
	{
		IsLoaded = false;
		retryCount = 0;
	}

	/// <summary>
	/// Starts the request and yields a single frame without waiting for the response, so callers
	/// must poll IsLoaded.
	/// </summary>
	public static IEnumerator LoadMetaInfo()
	{
		RequestMetainfo();
		yield return null;
	}

	public static void RequestMetainfo()
	{
		IsLoaded = false;

		Uri url = new Uri(Configuration.META_SERVER_URL);
		Dictionary<string, string> param = new Dictionary<string, string>();
		// The market is always Google, so the body serializes to {"platformType":"2"}.
		param.Add("platformType", ((int)Configuration.Market).ToString());

		HTTPRequest request = new HTTPRequest(url, HTTPMethods.Post, OnResponse);
		request.AddHeader("Accept", "application/json");
		request.AddHeader("Content-Type", "application/json");
		request.RawData = System.Text.Encoding.UTF8.GetBytes(Json.Serialize(param));

		request.Send();
	}

    public static void OnResponse(HTTPRequest httpRequest, HTTPResponse httpResponse)
    {
        DebugLog.Print("RequestMetainfo - OnResponse : " + httpRequest.Uri + ", Status : " + httpRequest.State);
        if (httpResponse != null && httpRequest.State == HTTPRequestStates.Finished
            && httpResponse.StatusCode == 200)
        {
            IsLoaded = SetMetaInfo(httpResponse.DataAsText);
            if (IsLoaded)
                return;
        }
        // A 200 response whose data fails SetMetaInfo also falls through to here and is retried.
        if (retryCount++ < GameConst.MAX_RETRY_COUNT)
        {
            RequestMetainfo();
        }
        else
        {
            string state = httpRequest.Exception != null ? httpRequest.Exception.Message : httpRequest.State.ToString();
            if(httpResponse == null)
            {
                DebugLog.Error(string.Format("Failed to request meta info because response is null. state:{0}", 
                                        state));
            }
            else
            {
                if (httpResponse.StatusCode != 200)
                    DebugLog.Error(string.Format("Failed to request meta info. code:{0}, state:{1}", 
                                        httpResponse.StatusCode, state));
            }
            // IsLoaded becomes true on this path too, so the flag alone does not tell fallback
            // values from fresh ones.
            SetDefaultMetaInfo();
            IsLoaded = true;
        }
    }

    private static bool SetMetaInfo(string wwwText)
	{
		Dictionary<string, object> resultOject = Json.Deserialize(wwwText) as Dictionary<string, object>;
		// Success needs resultCode 0 and a meta object holding cdnDomain, bdiPath and langPath;
		// otherwise it logs and returns false. A missing meta key throws KeyNotFoundException
		// instead.
		if (resultOject != null &&
			resultOject.ContainsKey (RESULT_CODE) && 
			Convert.ToInt32 (resultOject [RESULT_CODE]) == 0) {
			Dictionary<string, object> metaInfo = resultOject [META_INFO] as Dictionary<string, object>;
			if (metaInfo != null &&
			    metaInfo.ContainsKey (CDN_URL) &&
			    metaInfo.ContainsKey (BUNDLE_DOWNLOAD_INFO_PATH) &&
			    metaInfo.ContainsKey (LANGUAGE_INFO_PATH)) {
				// The fourth '/'-separated segment becomes the language version: "/lang/en/3/file"
				// splits into "", "lang", "en", "3", "file", giving "3". Fewer than four segments
				// throws IndexOutOfRangeException.
				string[] langPathStrings = metaInfo [LANGUAGE_INFO_PATH].ToString ().Split ('/');
				LanguagePack.version = langPathStrings [3];
				// The language path is stored and persisted only when IsExistLanguageFile reports
				// false; otherwise GlobalData.CDN_LANGUAGE_PATH keeps its previous value.
				if (!LanguagePack.IsExistLanguageFile ()) {
					LanguagePack.isUpdate = true; 
					GlobalData.CDN_LANGUAGE_PATH = metaInfo [LANGUAGE_INFO_PATH].ToString ();
					PlayerPrefs.SetString (GameConst.PREF_KEY_LANGUAGE_INFO_PATH, GlobalData.CDN_LANGUAGE_PATH);
				}
				GlobalData.CDN_URL = metaInfo [CDN_URL].ToString ();
				GlobalData.CDN_BUNDLE_DOWNLOAD_INFO_PATH = metaInfo [BUNDLE_DOWNLOAD_INFO_PATH].ToString ();
				PlayerPrefs.SetString (GameConst.PREF_KEY_CDN_URL, GlobalData.CDN_URL);
				PlayerPrefs.SetString (GameConst.PREF_KEY_BUNDLE_DOWNLOAD_INFO_PATH,
					GlobalData.CDN_BUNDLE_DOWNLOAD_INFO_PATH);
				PlayerPrefs.Save ();
				DebugLog.Print ("[SetMetaInfo] Success : " + wwwText);
				return true;
			}
		}
		DebugLog.Error ("Invalid meta data. error : " + wwwText);
		return false;
	}

	private static void SetDefaultMetaInfo()
	{
		// Each value prefers the copy saved by the last successful SetMetaInfo and otherwise keeps
		// its current GlobalData value.
		GlobalData.CDN_URL = 
			PlayerPrefs.GetString (GameConst.PREF_KEY_CDN_URL, GlobalData.CDN_URL);
		GlobalData.CDN_BUNDLE_DOWNLOAD_INFO_PATH = 
			PlayerPrefs.GetString (GameConst.PREF_KEY_BUNDLE_DOWNLOAD_INFO_PATH, GlobalData.CDN_BUNDLE_DOWNLOAD_INFO_PATH);
		GlobalData.CDN_LANGUAGE_PATH = 
			PlayerPrefs.GetString (GameConst.PREF_KEY_LANGUAGE_INFO_PATH, GlobalData.CDN_LANGUAGE_PATH);
		DebugLog.Print (string.Format ("Use local meta info. CDN:{0} Asset bundle:{1} String table:{2}",
			GlobalData.CDN_URL, GlobalData.CDN_BUNDLE_DOWNLOAD_INFO_PATH, GlobalData.CDN_LANGUAGE_PATH));
	}
	/// <summary>
	/// Shared across all requests and not reset on success, so only Init restores the full retry
	/// budget.
	/// </summary>
	private static int retryCount = 0;
}
