/*
 * Loads the app's build settings from the JSON resource MultiApp/Configuration when the component
 * awakes and copies each key into static fields that the rest of the program reads, such as the
 * meta server URL that GameLaunchingInfo posts to. Because every field is static, the values are
 * only valid after Awake has run, and each Init call overwrites all of them.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;
using System;

public class Configuration : MonoBehaviour
{
    public enum AppTypes
    {
        None,
        DrametorCasino,
    };

    public enum Zones
    {
        none,
		dev,
        alpha,
        release,
        sw,
    };

    public enum MarketTypes
    {
        Apple = 1,
        Google,
        Facebook,
        Unknown = 10,
    };

	[SerializeField] private TextAsset androidMarket;
    private static MarketTypes AndroidMarket = MarketTypes.Unknown;

    public static AppTypes AppType;
	public static Zones Zone;
    public static string BUNDLE_ID;
    public static string PRODUCT_NAME;
    public static string COMPANY_NAME;
    public static string META_SERVER_URL;
	private static string SERVER_ADDR;
    private static UInt32 SERVER_PORT;
    public static string PROFILE_UPLOAD_URL;
    public static int GAME_NO;
    public static string FB_APP_ID;
	public static string GCM_PROJECT_NO;
    public static string GOOGLE_APP_ID;
    public static string IRONSOURCE_APP_KEY;
	public static string TOASTANALYTICS_COMPANY_ID;
	public static string TOASTANALYTICS_APP_KEY;
	public static string LOGANDCRASH_APP_KEY;
    public static string[] INCLUDED_SCENES;
    public static string KEYSTORE_NAME;
    public static string KEYSTORE_ALIAS_NAME;
    public static string KEYSTORE_PASSWORD;
    public static string TEAM_ID;
    public static string PREFAB_SPLASH;
    public static string ICON_LOCATION;

    /// <summary>
    /// Always reports Google, so code that sends the numeric market sends 2.
    /// </summary>
    public static MarketTypes Market
    {
		get 
		{
			return MarketTypes.Google;
		}
    }

    public static string ServerAddress
    {
        get
        {
            return SERVER_ADDR;
        }
        set
        {
			// Empty values are ignored, and in the dev zone every write is ignored, so dev builds
			// keep the SERVER_ADDR read from the JSON.
			if (string.IsNullOrEmpty (value) == false && Zone != Zones.dev)
				SERVER_ADDR = value;
        }
    }
    public static UInt32 ServerPort
    {
        get
        {
            return SERVER_PORT;
        }
        set
        {
            SERVER_PORT = value;
        }
    }

	void Awake()
	{
		TextAsset json_file = Resources.Load<TextAsset>("MultiApp/Configuration");
		Init(json_file.text);
	}

    /// <summary>
    /// Every key read below must be present: the dictionary indexer throws KeyNotFoundException for
    /// a missing key, a JSON null value throws on ToString, and APP_TYPE and BUILD_ZONE must match
    /// an enum member name exactly or Enum.Parse throws.
    /// </summary>
    public void Init(string conf)
    {
        Dictionary<string, object> dic = Json.Deserialize(conf) as Dictionary<string, object>;
        AppType = (AppTypes)Enum.Parse(typeof(AppTypes), dic["APP_TYPE"].ToString());
		Zone = (Zones)Enum.Parse(typeof(Zones), dic["BUILD_ZONE"].ToString());
        BUNDLE_ID = dic["BUNDLE_ID"].ToString();
        PRODUCT_NAME = dic["PRODUCT_NAME"].ToString();
        COMPANY_NAME = dic["COMPANY_NAME"].ToString();
        META_SERVER_URL = dic["META_SERVER_URL"].ToString();
        SERVER_ADDR = dic["SERVER_ADDR"].ToString();
        // Convert throws OverflowException for a negative port or one beyond the UInt32 range.
        SERVER_PORT = Convert.ToUInt32(dic["SERVER_PORT"]);
        GAME_NO = Convert.ToInt32(dic["GAME_NO"]);
        GCM_PROJECT_NO = dic["GCM_PROJECT_NO"].ToString();
        FB_APP_ID = dic["FB_APP_ID"].ToString();
		// An empty id is replaced by the literal text "null", so this field is never empty after
		// Init.
		if (string.IsNullOrEmpty (FB_APP_ID)) {
			FB_APP_ID = "null";
		}
        IRONSOURCE_APP_KEY = dic["IRONSOURCE_ANDROID_APP_KEY"].ToString();
		TOASTANALYTICS_COMPANY_ID = dic["TOASTANALYTICS_COMPANY_ID"].ToString();
		TOASTANALYTICS_APP_KEY = dic["TOASTANALYTICS_APP_KEY"].ToString();
		LOGANDCRASH_APP_KEY = dic["LOGANDCRASH_APP_KEY"].ToString();
		// INCLUDED_SCENES must be a JSON array; anything else makes the cast yield null, and
		// reading Count then throws.
		List<object> scene_list = dic["INCLUDED_SCENES"] as List<object>;
		INCLUDED_SCENES = new string[scene_list.Count];
		for (int i = 0; i < scene_list.Count; ++i) {
			INCLUDED_SCENES[i] = scene_list[i].ToString();
		}
        KEYSTORE_NAME = dic["KEYSTORE_NAME"].ToString();
        KEYSTORE_ALIAS_NAME = dic["KEYSTORE_ALIAS_NAME"].ToString();
        KEYSTORE_PASSWORD = dic["KEYSTORE_PASSWORD"].ToString();
        TEAM_ID = dic["TEAM_ID"].ToString();
        PREFAB_SPLASH = dic["PREFAB_SPLASH"].ToString();
        ICON_LOCATION = dic["ICON_LOCATION"].ToString();
    }
}
