/*
 * Holds app-wide settings in static sorted tables of ints, floats and strings, plus two LRU byte
 * caches, and stores them all as one Base64 string in PlayerPrefs. The first Preference component
 * to wake becomes the instance and loads the stored data through Formatter. Changes set a dirty
 * flag, and Save, called on pause and on quit, writes only when that flag is set. LruCache keeps
 * byte blocks stamped with their last-use time and drops the oldest once its capacity is exceeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Encoding = System.Text.Encoding;
using Logger = Flush.Components.Logger;

public class Preference : MonoBehaviour, Formatter.ISerializable {
  public static Preference instance {
    get {
      return _instance;
    }
    protected set {
      _instance = value;
    }
  }

  public static bool Exists() {
    return instance != null;
  }

  /// <summary>
  /// Later components destroy only themselves, not their GameObject. Loading here means the stored
  /// data is read before any Start runs.
  /// </summary>
  protected virtual void Awake() {
    Logger.Log(dataPath);
    if (instance) {
      Destroy(this);
    } else {
      instance = this;
      Load();
    }
  }

	protected virtual void Start () {
	}

  public void OnApplicationPause(bool paused) {
    if (paused) {
      Save();
    }
  }

  public void OnApplicationQuit() {
    Save();
  }

	/// <summary>
	/// Despite its name, this stores an int in the integer table.
	/// </summary>
	public static void SetLong(string k, int v) {
		_tableInteger[k] = v;
		isDirty = true;
	}

	public static void SetFloat(string k, float v) {
		_tableFloat[k] = v;
		isDirty = true;
	}

	public static void SetString(string k, string v) {
	  _tableString[k] = v;
    isDirty = true;
	}

	/// <summary>
	/// Set by every setter and delete and by LRU reads that find their key; Save checks it.
	/// </summary>
	public static bool isDirty { get; private set; }

  /// <summary> SetIntLru의 값을 제거한다. */
	public static void DeleteIntLru(string k) {
	  isDirty = true;
		_lruCache[0].Delete(k);
	}

  /// <summary> 정수값을 LruIntCache에 캐싱한다. */
	public static void SetIntLru(string k, int v) {
    isDirty = true;
    // The integer is stored as 4 bytes in machine byte order in cache 0.
    _lruCache[0].SetData(k, BitConverter.GetBytes(v));
	}

  /// <summary> SetIntLru로 캐싱된 정수 값을 반환한다. */
  public static int GetIntLru(string k, int defaultValue) {
    var buff = _lruCache[0].GetData(k);
    if (buff == null) return defaultValue;
    
    // A hit refreshes the block's last-use stamp inside the cache, so the saved data changes and
    // is marked dirty.
    isDirty = true;
    var v = BitConverter.ToInt32(buff, 0);
    return v;
  }

  /// <summary> SetStringLru로 캐싱된 값을 제거한다.*/
	public static void DeleteStringLru(string k) {
    isDirty = true;
		_lruCache[1].Delete(k);
	}

  /// <summary> 문자열을 LruStringCache에 캐싱한다.*/
	public static void SetStringLru(string k, string v) {
    isDirty = true;
    // Strings go to cache 1 as UTF-8, separate from the integer cache, so each has its own 16
    // slots.
    _lruCache[1].SetData(k, Encoding.UTF8.GetBytes(v));
	}

  /// <summary> SetStringLru로 캐싱된 값을 문자열으로 반환한다.*/
	public static string GetStringLru(string k, string defaultValue) {
    var buff = _lruCache[1].GetData(k);
    if (buff == null) return defaultValue;
    
    isDirty = true;
    var v = Encoding.UTF8.GetString(buff);
    return v;
	}

  /// <summary> CacheInteger로 부터 캐싱된 값을 반환한다.</summary> */
  public static int GetInt(string k, int defaultValue) {
    int value;
    if (_tableInteger.TryGetValue(k, out value)) {
      return value;
    }
    return defaultValue;
  }
  
  /// <summary> CacheInteger로 부터 캐싱된 값을 반환한다.</summary> */
  public static int GetInt(string k) {
    return GetInt(k, 0);
  }

  /// <summary> CacheFloat로 부터 캐싱된 값을 반환한다.</summary> */
  public static float GetFloat(string k, float defaultValue) {
    float value;
    if (_tableFloat.TryGetValue(k, out value)) {
      return value;
    }
    return defaultValue;
  }
  
  /// <summary> CacheFloat로 부터 캐싱된 값을 반환한다.</summary> */
  public static float GetFloat(string k) {
    return GetFloat(k, 0);
  }
  
  /// <summary> CacheString으로 부터 캐싱된 값을 반환한다. */
	public static string GetString(string k, string defaultValue) {
    string value;
    if (_tableString.TryGetValue(k, out value)) {
      return value;
    }
    return defaultValue;
	}
	
  /// <summary> GetString(k, string.Empty) 동일 함수 오버로딩. */
	public static string GetString(string k) {
    return GetString(k, string.Empty);
	}

  /// <summary> CacheIntger, CacheFloat, CacheString 내부에 k를 Key 가지는 레코드 있는지 확인. */
	public static bool HasKey(string k) {
    // Checks only the three tables; keys held in the LRU caches are not seen.
    return _tableInteger.ContainsKey(k) || _tableFloat.ContainsKey(k) || _tableString.ContainsKey(k);
	}

  /// <summary> CacheIntger, CacheFloat, CacheString 내부에 k를 Key 가지는 레코드 제거. */
	public static bool DeleteKey(string k) {
    // The || stops at the first removal, so if k exists in several tables only the first of them
    // loses it.
    if (_tableInteger.Remove(k) || _tableFloat.Remove(k) || _tableString.Remove(k)) {
      isDirty = true;
      return true;
    }
    return false;
	}

  /// <summary> CacheIntger, CacheFloat, CacheString 내부에 모든 레코드 제거. */
	public static void DeleteAll() {
    // The LRU caches are not cleared.
    isDirty = true;
    _tableInteger.Clear();
    _tableFloat.Clear();
    _tableString.Clear();
	}

  /// <summary>
  /// Layout: for each table an int32 count then key/value pairs, with strings length-prefixed by
  /// BinaryWriter, then cache 0 and cache 1. Read must follow the same order.
  /// </summary>
  public void Write(BinaryWriter stream) {
    // write cacheInteger
    stream.Write(_tableInteger.Count);
    foreach (var kv in _tableInteger) {
      stream.Write(kv.Key);
      stream.Write(kv.Value);
    }
    
    // write cacheFloat
    stream.Write(_tableFloat.Count);
    foreach (var kv in _tableFloat) {
      stream.Write(kv.Key);
      stream.Write(kv.Value);
    }
    
    // write cacheString
    stream.Write(_tableString.Count);
    foreach (var kv in _tableString) {
      stream.Write(kv.Key);
      stream.Write(kv.Value);
    }
    
    // write lruCache
    for (var loop = 0; loop < _lruCache.Length; loop++) {
      _lruCache[loop].Write(stream);
    }
  }

  /// <summary>
  /// Each table is replaced with a new list before it is read, but the caches are not, so their
  /// Read adds to existing contents and a repeated key throws, which Formatter.Deserialize logs.
  /// </summary>
  public void Read(BinaryReader stream) {
    // read cacheInteger
    _tableInteger = new SortedList<string, int>();
    var count = stream.ReadInt32();
    for (var loop = 0; loop < count; loop++) {
      var key = stream.ReadString();
      var value = stream.ReadInt32();
      _tableInteger.Add(key, value);
    }

    // read cacheFloat
    _tableFloat = new SortedList<string, float>();
    count = stream.ReadInt32();
    for (var loop = 0; loop < count; loop++) {
      var key = stream.ReadString();
      var value = stream.ReadSingle();
      _tableFloat.Add(key, value);
    }
    
    // read cacheString
    _tableString = new SortedList<string, string>();
    count = stream.ReadInt32();
    for (var loop = 0; loop < count; loop++) {
      var key = stream.ReadString();
      var value = stream.ReadString();
      _tableString.Add(key, value);
    }
    
    // read lruCache
    for (var loop = 0; loop < _lruCache.Length; loop++) {
      _lruCache[loop].Read(stream);
    }
  }

  /// <summary>
  /// Only logged in Awake; the data itself is kept in PlayerPrefs.
  /// </summary>
  private static string dataPath {
    get {
      return Application.persistentDataPath + "/preference.dat";
    }
  }

  /// <summary> 인스턴스에 등록된 모든 정보를 PlayerPrefs에 저장한다. */
  public static void Save() {
    // Needs instance to be set, because it is the object passed to Serialize.
    if (!isDirty) return;
    var bytes = Formatter.Serialize(instance);
    var encodedString = Convert.ToBase64String(bytes);
    PlayerPrefs.SetString(PREFERENCE_KEY, encodedString);
    PlayerPrefs.Save();
  }

  /// <summary> 이전에 저장된 정보를 PlayerPrefs로부터 읽어들인다. */
  public static void Load() {
    byte[] bytes = null;
    // A missing key gives an empty string and nothing is read; a malformed string makes
    // FromBase64String throw, and this method does not catch it.
    var encodedString = PlayerPrefs.GetString(PREFERENCE_KEY, string.Empty);
    if (!string.IsNullOrEmpty(encodedString)) {
      bytes = Convert.FromBase64String(encodedString);
    }

    if (bytes != null) {
      // If reading fails partway, the tables read before the failure stay filled and Formatter
      // logs the error.
      Formatter.Deserialize(instance, bytes);
    }
  }

  private const string PREFERENCE_KEY = "GOLDEN_SANDS_CASINO_PREF";
  private static Preference _instance;
  private static SortedList<string, int> _tableInteger = new SortedList<string, int>();
  private static SortedList<string, float> _tableFloat = new SortedList<string, float>();
  private static SortedList<string, string> _tableString = new SortedList<string, string>();
  /// <summary>
  /// Index 0 holds integers and index 1 holds strings, each up to 16 entries.
  /// </summary>
  private static LruCache[] _lruCache = {new LruCache(16), new LruCache(16)};
}

/// <summary>
/// Byte blocks keyed by string, each stamped with the time it was last set or read; when the count
/// exceeds the capacity, the blocks with the oldest stamps are removed.
/// </summary>
internal class LruCache : Formatter.ISerializable {
  protected class Block : Formatter.ISerializable {
    public DateTime birth;
    public byte[] bytes;

    public void Write(BinaryWriter stream) {
      // Block layout: the int64 time, an int32 length, then the bytes.
      stream.Write(birth.ToBinary());
      stream.Write(bytes.Length);
      stream.Write(bytes);
    }

    public void Read(BinaryReader stream) {
      birth = DateTime.FromBinary(stream.ReadInt64());
      var length = stream.ReadInt32();
      bytes = stream.ReadBytes(length);
    }
  }
  
  protected SortedList<string, Block> _bocks = new SortedList<string, Block>();
  protected readonly int CAPACITY;
  
  public LruCache(int capacity) {
    CAPACITY = capacity;
  }

  public void Write(BinaryWriter stream) {
    stream.Write(_bocks.Count);
    foreach (var kv in _bocks) {
      stream.Write(kv.Key);
      kv.Value.Write(stream);
    }
  }

  public void Read(BinaryReader stream) {
    var count = stream.ReadInt32();
    for (var loop = 0; loop < count; loop++) {
      var key = stream.ReadString();
      var block = new Block();
      block.Read(stream);
      _bocks.Add(key, block);
    }
    ReplaceElderBlocks();
  }
  
  protected void ReplaceElderBlocks() {
    if (_bocks.Count <= CAPACITY) return;
    // Example: with capacity 16 and 18 blocks, the blocks are sorted by stamp and the two oldest
    // are removed.
    var backwards = _bocks.Select(kv => new {key = kv.Key, birth = kv.Value.birth}).OrderBy(b => b.birth).ToList();
    var count = _bocks.Count - CAPACITY;
    for (int i = 0; i < count; i++) {
      if (_bocks.Remove(backwards[i].key)) {
        Logger.Log("LruCache, expired key : " + backwards[i].key + ", time : " + backwards[i].birth);
      }
    }
  }
	
  public void SetData(string key, byte[] bytes) {
    Block block;
    // For an existing key, the stamp and bytes are replaced and the count is unchanged, so nothing
    // is evicted.
    if (_bocks.TryGetValue(key, out block)) {
      block.birth = DateTime.Now;
      block.bytes = bytes;
    } else {
      block = new Block();
      block.bytes = bytes;
      block.birth = DateTime.Now;
      _bocks[key] = block;
      // The new block has the newest stamp, so trimming removes older blocks first.
      ReplaceElderBlocks(); // Use LRU Cache Algorithm.
    }
  }

  public byte[] GetData(string key) {
    Block block;
    if (_bocks.TryGetValue(key, out block)) {
      // Reading refreshes the stamp, so a block that is read is kept ahead of unread ones.
      block.birth = DateTime.Now;
      return block.bytes;
    } else {
      return null;
    }
  }

  public void Delete(string key) {
    // A missing key is ignored.
    _bocks.Remove(key);
  }
}
