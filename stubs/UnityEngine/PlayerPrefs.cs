// Stand-in for the game engine's scripting API (UnityEngine): PlayerPrefs, kept in a JSON file: the file named by
// STANDIN_PREFS_FILE, else playerprefs.json under the temp folder. Each change is written at once; Save writes too.
// See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_Values;
		static readonly object s_Lock = new object();

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("STANDIN_PREFS_FILE");
				return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "standin-player", "playerprefs.json") : p;
			}
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, JsonElement>();
				// If the file cannot be read or parsed, only a warning is logged and prefs start
				// empty, so the next Set or Save rewrites the file with just the new values.
				try
				{
					if (File.Exists(FilePath))
						s_Values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? s_Values;
				}
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: can't read " + FilePath + ": " + e.Message); }
				return s_Values;
			}
		}

		// each value is kept with its kind: {"int": 5}, {"float": 0.5} or {"string": "text"}
		static void Set(string key, string kind, object value)
		{
			lock (s_Lock) { Values[key] = JsonSerializer.SerializeToElement(new Dictionary<string, object> { { kind, value } }); Save(); }
		}
		static bool TryGet(string key, string kind, out JsonElement e)
		{
			e = default(JsonElement);
			lock (s_Lock) return Values.TryGetValue(key, out JsonElement o) && o.ValueKind == JsonValueKind.Object && o.TryGetProperty(kind, out e);
		}

		public static void SetInt(string key, int value) { Set(key, "int", value); }
		public static void SetFloat(string key, float value) { Set(key, "float", value); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return TryGet(key, "int", out JsonElement e) ? e.GetInt32() : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return TryGet(key, "float", out JsonElement e) ? e.GetSingle() : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return TryGet(key, "string", out JsonElement e) ? e.GetString() : defaultValue; }
		public static bool HasKey(string key) { lock (s_Lock) return Values.ContainsKey(key); }

		public static void Save()
		{
			lock (s_Lock)
			{
				string path = FilePath;
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
				File.WriteAllText(path, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
			}
		}
	}
}
