/*
 * Holds the current string table and the language-code-to-file-name matching table as static state
 * shared by the whole game. Init must run before either table is used: it creates both
 * dictionaries, loads the matching table from Resources, derives a stored language from the system
 * code when none is saved, and loads the bundled en_US table. LoadStringTable then downloads the
 * table from the CDN when isUpdate is set, caching it under persistentDataPath, or else reads that
 * cache, falling back to the bundled en_US table. Each successful load refreshes every registered
 * UITextKey and GlobalSprite.
 */
using UnityEngine;
using CustomSupport;
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using System.IO;

public class LanguagePack
{
	public static bool isUpdate = false;

	public static bool isChangeLanguage = false;

	static Dictionary<string, object> _languageTable = null;
	static Dictionary<string, object> _languageMatchingTable = null;
	static int _languageIndex = -1;
	/// <summary>
	/// 0 : 영어 1 : 중국어
	/// </summary>
	public static int LanguageIndex
	{
		get
		{
			// Computed once and cached; it follows the system language, not PrefLanguage. Any code
			// containing "zh", such as "zh_TW", gives 1, while null or any other code gives 0.
			if (_languageIndex != -1)
			{
				return _languageIndex;
			}
			
			string code = HSPUtil.GetSystemLanguageCode();
			
			if (code != null && code.Contains ("zh"))
			{
				_languageIndex = 1;
			}
			else
			{
				_languageIndex = 0;
			}
			
			return _languageIndex;
		}
	}

	public static string version = string.Empty;
	public static string PrefLanguage
	{
		get
		{
			return PlayerPrefs.GetString("PrefLanguage_v3", "en_US");
		}
		set
		{
			DebugLog.Print("Set PrefLanguage : " + value);
			
			if (!string.IsNullOrEmpty(value))
			{
				// Needs Init first, since the matching table is null before it. An exact match, or
				// a prefix match below, only stores the preference; the string table is reloaded
				// later by LoadStringTable.
				if (_languageMatchingTable.ContainsKey(value))
				{
					PlayerPrefs.SetString("PrefLanguage_v3", value);
					PlayerPrefs.Save();
					return;
				}

				char splitChar = '_';
				string valueTemp = value;
				string[] strs = valueTemp.Split(splitChar);

				// Falls back to the part before the first underscore, widened to two parts when at
				// least three exist and that key is listed: with only "pt" listed, "pt_BR" stores
				// "pt"; "zh_Hant_TW" stores "zh_Hant" if both "zh" and "zh_Hant" are listed.
				if (strs.Length > 0 && _languageMatchingTable.ContainsKey(strs[0]))
				{
					valueTemp = strs [0];
					if (strs.Length > 2 && _languageMatchingTable.ContainsKey(strs[0] + splitChar + strs[1]))
						valueTemp = strs [0] + splitChar + strs [1];
					
					PlayerPrefs.SetString("PrefLanguage_v3", valueTemp);
					PlayerPrefs.Save();
					return;
				}
			}

			// Null, empty or unlisted codes end here: en_US is stored and the bundled table is
			// reloaded at once.
			PlayerPrefs.SetString("PrefLanguage_v3", "en_US");
			PlayerPrefs.Save();

			LoadDefaultStringTable();
		}
	}
	
	public static bool IsLoaded { get; private set; }
	
	public static void Clear()
	{
		_languageTable.Clear();
	}
	
	public static Dictionary<string, object> GetMatchingTable()
	{
		return _languageMatchingTable;
	}

	public static void Init()
	{
		_languageTable = new Dictionary<string, object>();
		_languageMatchingTable = new Dictionary<string, object>();
		
		LanguageMatchingTableLoader();
		
		if (!PlayerPrefs.HasKey("PrefLanguage_v3"))
		{
			PrefLanguage = HSPUtil.GetSystemLanguageCode();
		}
		
		LoadDefaultStringTable();
	}
	
	public static void LanguageMatchingTableLoader()
	{
		if (_languageMatchingTable.Count > 0)
			return;
		
		string tablPath = "Languages/LanguageTable";
		
		TextAsset txt = Resources.Load(tablPath) as TextAsset;
		
		if (txt != null)
		{
			_languageMatchingTable.Clear();
			_languageMatchingTable = (Dictionary<string, object>)Json.Deserialize(txt.text);
		}
		else
		{
			DebugLog.Error("[Casino] JSON load failed = " + tablPath);
		}
	}
	
	public static string GetLanguageFileName()
	{
		return _languageMatchingTable[PrefLanguage].ToString();
	}
	
	public static bool IsExistLanguageFile()
	{
		// The cache name is the matching-table value for PrefLanguage plus "." plus version, so a
		// new version string makes an older cached file count as absent. A PrefLanguage with no
		// entry makes the indexer throw.
		string path = Application.persistentDataPath + "/language/" + _languageMatchingTable[PrefLanguage].ToString() + "." + version;
		
		FileInfo file = new FileInfo(path);
		if (file.Exists)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	static void LoadDefaultStringTable()
	{
		TextAsset txt = Resources.Load("Languages/Language_en_US") as TextAsset;
		
		if (txt != null)
		{
			_languageTable.Clear();
			_languageTable = (Dictionary<string, object>)Json.Deserialize(txt.text);
			
			foreach (var instance in UITextKey.instances)
			{
				if (instance != null)
				{
					instance.SetMultiLingualText();
				}
			}
		}
		
		// This GlobalSprite refresh runs even when the bundled asset failed to load, unlike the
		// UITextKey refresh above.
		foreach (var instance in GlobalSprite.instances)
		{
			instance.SetLanguage(PrefLanguage);
		}
	}
	
	static void LoadLocalStringTable()
	{
		DirectoryInfo languageDir = new DirectoryInfo(Application.persistentDataPath + "/language/");
		if (languageDir.Exists)
		{
			string pathForDevice = Application.persistentDataPath + "/language/" + _languageMatchingTable[PrefLanguage].ToString() + "." + version;
			FileInfo file = new FileInfo(pathForDevice);
			if (file.Exists)
			{
				string json = File.ReadAllText(pathForDevice);
				if (!string.IsNullOrEmpty(json))
				{
					_languageTable.Clear();
					_languageTable = (Dictionary<string, object>)Json.Deserialize(json);
					
					foreach (var instance in UITextKey.instances)
					{
						if (instance != null)
						{
							instance.SetMultiLingualText();
						}
					}
					
					foreach (var instance in GlobalSprite.instances)
					{
						instance.SetLanguage(PrefLanguage);
					}
					
					IsLoaded = true;
					
					return;
				}
			}
		}
		LoadDefaultStringTable();

		IsLoaded = true;
	}
	
	static IEnumerator LoadCDNStringTable()
	{
		IsLoaded = false;
		
		var url = string.Format(GlobalData.CDN_URL + GlobalData.CDN_LANGUAGE_PATH, _languageMatchingTable[PrefLanguage].ToString());
		
		int retryCount = 0;
		while (IsLoaded == false)
		{
			using (var www = new WWW(url))
			{
				yield return www;
				
				if (string.IsNullOrEmpty(www.error))
				{
					_languageTable.Clear();
					_languageTable = (Dictionary<string, object>)Json.Deserialize(www.text);

					var file = new DirectoryInfo(Application.persistentDataPath + "/language");
					if (!file.Exists)
					{
						file.Create();
					}
					
					File.WriteAllText(Application.persistentDataPath + "/language/" + _languageMatchingTable[PrefLanguage].ToString() + "." + version, www.text);

					foreach (var instance in UITextKey.instances)
					{
						if (instance != null)
						{
							instance.SetMultiLingualText();
						}
					}

					IsLoaded = true;
					
					foreach (var instance in GlobalSprite.instances)
					{
						instance.SetLanguage(PrefLanguage);
					}
					
					isUpdate = false;
				}
				else
				{
					// retryCount 0, 1 and 2 pass this test, so a table gets four attempts, one
					// second apart, before the error is logged and the bundled en_US table is
					// used.
					if (retryCount++ < 3)
					{
						yield return new WaitForSeconds(1);
					}
					else
					{
						DebugLog.Error(string.Format("Failed to load String Table. error:{0}", www.error));
						
						IsLoaded = true;
						LoadDefaultStringTable();
					}
				}
			}
		}
	}
	
	public static IEnumerator LoadStringTable()
	{
		if (isUpdate)
		{
			// Must be driven as a coroutine; the CDN branch nests its enumerator, while the local
			// branch finishes in the first step.
			yield return LoadCDNStringTable();
		}
		else
		{
			LoadLocalStringTable();
		}
	}
	
	static public string GetMultiLingualText(string key)
	{
		if (_languageTable.ContainsKey(key))
		{
			return _languageTable[key].ToString();
		}
		
		return string.Empty;
	}
	
	static bool _fallback = false;
	static public bool fallback
	{
		get { return _fallback; }
		set
		{
			// Setting false forces en_US and reloads the bundled table; setting true only records
			// the flag.
			if (!value)
			{
				PrefLanguage = "en_US";
				LoadDefaultStringTable();
			}
			
			_fallback = value;
		}
	}
	
	static public bool IsLanguage_CN()
	{
		if (_languageMatchingTable.ContainsKey(PrefLanguage))
		{
			// True only when the stored code maps exactly to "Language_zh_CN" in the matching
			// table.
			if (_languageMatchingTable[PrefLanguage].Equals("Language_zh_CN"))
				return true;
		}

		return false;
	}
}
