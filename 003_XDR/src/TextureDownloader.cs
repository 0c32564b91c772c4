/*
 * Downloads images by URL and caches them at two levels: a PNG file per URL under the persistent
 * data path, named by a hash of the URL, and an in-memory dictionary of textures with a running
 * byte total and a most-recently-used list. LoadTexture checks both caches first; otherwise it
 * starts the download coroutine on PopupManager's instance and passes the result to a callback.
 * The RawImage overload also shows a pooled loading indicator on the image and routes the result
 * back through OnTextureLoaded, which finds the image by URL in _urlMap. All state is static and
 * shared by every caller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class TextureDownloader
{
    /// <summary>
    /// Memory cache budget in bytes (0x6400000 = 104,857,600, i.e. 100 MiB); once the total exceeds
    /// it, the next addition first evicts about half of the entries.
    /// </summary>
    const int MAX_MEM_CACHE_SIZE_LIMIT = 0x6400000;
    const string LOADING_OBJECT_NAME = "TextureDownloader.Loading";

    /// <summary>
    /// Running sum of GetRawTextureData lengths for the textures held in _memCache.
    /// </summary>
    static int _cachedMemorySize = 0;
    static Dictionary<string, Texture2D> _memCache = new Dictionary<string, Texture2D>();
    /// <summary>
    /// URLs ordered from most to least recently used, with the newest at index 0.
    /// </summary>
    static List<string> _recentlyUsedTextureUrlList = new List<string>();

    static List<GameObject> loadingObjList = new List<GameObject>();
    static GameObject prefabLoading = null;
    /// <summary>
    /// Maps each waiting RawImage to its pending URL, while _callbackMap holds the callback for the
    /// same image.
    /// </summary>
    static Dictionary<RawImage, string> _urlMap = new Dictionary<RawImage, string>();
    static Dictionary<RawImage, System.Action<Texture2D, string, bool>> _callbackMap = new Dictionary<RawImage, System.Action<Texture2D, string, bool>>();
    static MD5CryptoServiceProvider _hash = new MD5CryptoServiceProvider();

    public static void LoadTexture(string url, RawImage image, System.Action<Texture2D, string, bool> onLoadComplete = null, float timeout = 10.0f)
    {
        url = GlobalData.ConvertToValidCdnUrl(url);

        image.texture = null;
        // A new request on the same image replaces any pending one: its URL, loading indicator and
        // callback are dropped, so a late result for the old URL finds no image waiting for it.
        if (_urlMap.ContainsKey(image)) {
            _urlMap.Remove(image);

            DetachLoading(image.transform);
        }
        _urlMap.Add(image, url);

        if (_callbackMap.ContainsKey(image)) {
            _callbackMap.Remove(image);
        }
        _callbackMap.Add(image, onLoadComplete);

        AttachLoading(image.transform);

        // The result comes back through OnTextureLoaded, which then calls the image's stored
        // callback.
        LoadTexture(url, OnTextureLoaded, timeout);
    }

    static void OnTextureLoaded(Texture2D tex, string url, bool timeout)
    {
        if (timeout) {
            tex = null;
        }

        RawImage keyImage = null;
        // Only the first image found for this URL receives the texture.
        foreach (var val in _urlMap) {
            if (val.Value.Equals(url)) {
                keyImage = val.Key;
                if (keyImage != null) {
                    keyImage.texture = tex;
                    break;
                }
            }
        }

        // When no live image matched, entries whose RawImage has been destroyed (and compares
        // equal to null) are purged.
        if (keyImage == null) {
            Debug.LogWarning("keyImage shouldn't be null");
            var removeList = new List<RawImage>();
            foreach (var val in _urlMap) {
                if (val.Key == null) {
                    removeList.Add(val.Key);
                }
            }
            foreach (var val in removeList) {
                _urlMap.Remove(val);
            }
        } else {
            _urlMap.Remove(keyImage);

            DetachLoading(keyImage.transform);

            // On timeout the callback receives a null texture and timeout true.
            if (_callbackMap.ContainsKey(keyImage) && _callbackMap[keyImage] != null) {
                _callbackMap[keyImage].Invoke(tex, url, timeout);
                _callbackMap.Remove(keyImage);
            }
        }
    }

    /// <summary>
    /// Reuses an inactive indicator from the pool, or instantiates the prefab loaded once from
    /// Resources and pools it. It then parents the indicator to the image at local origin with unit
    /// scale.
    /// </summary>
    static void AttachLoading(Transform t)
    {
        GameObject obj = null;
        for (int i = 0; i < loadingObjList.Count; i++) {
            if (loadingObjList[i].activeSelf == false) {
                obj = loadingObjList[i];
                break;
            }
        }
        if (obj == null) {
            if (prefabLoading == null) {
                prefabLoading = Resources.Load<GameObject>("Prefabs/TextureDownloader.Loading");
            }
            obj = Object.Instantiate(prefabLoading) as GameObject;
            obj.name = LOADING_OBJECT_NAME;
            loadingObjList.Add(obj);
        }
        obj.transform.SetParent(t);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);
    }

    /// <summary>
    /// Finds the indicator by its fixed name among direct children, then returns it to the pool by
    /// unparenting and deactivating it.
    /// </summary>
    static void DetachLoading(Transform t)
    {
        Transform tran = t.Find(LOADING_OBJECT_NAME);
        if (tran != null)
        {
            tran.SetParent(null);
            tran.gameObject.SetActive(false);
        }
    }

    public static void DestoryLoadingObject(GameObject loading)
    {
        // Only removes the indicator from the pool list; the object itself is not destroyed here.
        loadingObjList.Remove(loading);
    }

    public static void LoadTexture(string url, System.Action<Texture2D, string, bool> onLoadComplete = null, float timeout = 10.0f)
    {
        // A null or empty URL reports a null texture with timeout false at once.
        if (string.IsNullOrEmpty(url)) {
            if (onLoadComplete != null) {
                onLoadComplete(null, url, false);
            }
            return;
        }

        url = GlobalData.ConvertToValidCdnUrl(url);

        // A cache hit calls back synchronously, before LoadTexture returns; a disk hit also loads
        // the file into the memory cache.
        if (HasCache(url)) {
            Texture2D cached = GetTextureCache(url);
            if (onLoadComplete != null) {
                onLoadComplete(cached, url, false);
            }
            return;
        }

        // Requires PopupManager.instance to exist, and the coroutine runs on that component.
        PopupManager.instance.StartCoroutine(CoDownloadTexture(url, onLoadComplete, timeout));
    }

    public static Texture2D GetTextureCache(string url)
    {
        if (_memCache.ContainsKey(url)) {
            MarkCacheUsedRecently(url);
            return _memCache[url];
        }

        // The disk file name is the URL hash plus .png, the same key that CoDownloadTexture and
        // ReplaceCache use when writing.
        string hashedName = GetHashfromPath(url) + ".png";
        string filePath = GetLocalCachePath() + "/" + hashedName;

        if (File.Exists(filePath)) {
            // LoadImage replaces the 1x1 size with the PNG's own dimensions.
            Texture2D t = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            t.LoadImage(File.ReadAllBytes(filePath));
            AddMemoryCache(url, t);
            return t;
        }

        return null;
    }

    public static bool HasCache(string url)
    {
        // Checks existence only; a disk file is not loaded here.
        if (_memCache.ContainsKey(url)) {
            return true;
        }

        string hashedName = GetHashfromPath(url) + ".png";
        string filePath = GetLocalCachePath() + "/" + hashedName;
        return File.Exists(filePath);
    }

    public static int GetLocalCacheCount()
    {
        DirectoryInfo dir = new DirectoryInfo(GetLocalCachePath());
        if (dir.Exists) {
            FileInfo[] fileInfos = dir.GetFiles();
            return fileInfos.Length;
        }

        return 0;
    }

    public static int GetMemoryCacheCount()
    {
        return _memCache.Count;
    }

    public static void ClearLocalCache()
    {
        DirectoryInfo dir = new DirectoryInfo(GetLocalCachePath());
        if (dir.Exists) {
            // Deletes the whole cache folder recursively; SaveData creates it again on the next
            // write.
            Directory.Delete(GetLocalCachePath(), true);
        }
    }

    public static void ClearMemCache()
    {
        int oldestCacheStartIndex = _recentlyUsedTextureUrlList.Count;
        // Evicts the older half of the recency list, e.g. 9 URLs give start index 4, removing the
        // 5 least recently used.
        int maxOldestCache = oldestCacheStartIndex / 2;
        List<string> deleteCacheUrls = _recentlyUsedTextureUrlList.GetRange(maxOldestCache, _recentlyUsedTextureUrlList.Count - maxOldestCache);
        for (int i = 0; i < deleteCacheUrls.Count; ++i) {
            DeleteMemCache(deleteCacheUrls[i]);
        }
    }

    public static void DeleteMemCache(string url)
    {
        if (_memCache.ContainsKey(url)) {
            Texture2D t = _memCache[url];
            _cachedMemorySize -= t.GetRawTextureData().Length;
            // Destroys the Texture2D itself, so callers must not keep using a texture after it has
            // been evicted.
            GameObject.Destroy(t);
            _memCache.Remove(url);
            _recentlyUsedTextureUrlList.Remove(url);
        }
    }

    public static void ReplaceCache(string url, Texture2D tex2d)
    {
        // The memory entry is swapped only if present, but the PNG on disk is always rewritten, so
        // later loads from disk get the new image.
        if (_memCache.ContainsKey(url)) {
            _memCache[url] = tex2d;
        }

        string hashedName = GetHashfromPath(url) + ".png";
        SaveData(tex2d.EncodeToPNG(), hashedName);
    }

    static void MarkCacheUsedRecently(string url)
    {
        if (_recentlyUsedTextureUrlList.Contains(url)) {
            _recentlyUsedTextureUrlList.Remove(url);
        }

        // Removing the URL first keeps each URL in the list once, now at the front.
        _recentlyUsedTextureUrlList.Insert(0, url);
    }

    static void AddMemoryCache(string url, Texture2D tex)
    {
        if (tex == null) {
            return;
        }

        // Eviction runs before adding, so the total can exceed the limit by one texture's size
        // until the next addition.
        if (_cachedMemorySize > MAX_MEM_CACHE_SIZE_LIMIT) {
            ClearMemCache();
        }

        // A URL that is already cached keeps its first texture; the new one is neither stored nor
        // counted.
        if (!_memCache.ContainsKey(url)) {
            _memCache.Add(url, tex);
            _cachedMemorySize += tex.GetRawTextureData().Length;
        }

        MarkCacheUsedRecently(url);
    }

    static string GetFileProtocolString()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            return "file:///";
        } else {
            return "file://";
        }
    }

    static IEnumerator CoDownloadTexture(string url, System.Action<Texture2D, string, bool> callback, float timeout)
    {
        // Only URLs starting with http in any letter case are fetched; any other URL ends the
        // coroutine without calling the callback.
        if ((null != url) &&
            (url.ToLower().StartsWith("http")) &&
            (0 < url.Length)) {

            string fileName = GetHashfromPath(url) + ".png";

            float timer = 0;
            bool isTimeout = false;
            // The request drops everything from "&dorleliots=" onward, while the cache key keeps
            // the full URL.
            var dorleliotsIndex = url.LastIndexOf("&dorleliots=");
            WWW www = new WWW(dorleliotsIndex >= 0 ? url.Substring(0, dorleliotsIndex) : url);
            // Polls once per frame and sums Time.deltaTime, so the timeout is measured in seconds
            // of game time, e.g. timeout 10 stops waiting on the first frame after 10 s have
            // passed.
            while (!www.isDone && !isTimeout) {
                timer += Time.deltaTime;
                if (timer > timeout) {
                    isTimeout = true;
                }
                yield return null;
            }

            Texture2D tex = isTimeout ? null : www.texture;

            // A successful download is re-encoded as PNG and written to disk under the URL hash,
            // even when there is no callback.
            if (!isTimeout && (www.error == null && tex != null)) {
                SaveData(tex.EncodeToPNG(), fileName);
            } else if (!isTimeout && www.error != null) {
                Debug.LogError(MiniJSON.Json.Serialize(new Dictionary<string, System.Object>() {
                    {"Error", "TextureDownloaderError"},
                    {"stacktrace", System.Environment.StackTrace.ToString()},
                    {"www.url", www.url},
                    {"www.error", www.error},
                }));
            }

            // The memory cache is filled only when a callback is given and the download succeeded.
            if (callback != null) {
                // On timeout tex is null, and AddMemoryCache ignores a null texture.
                if (www.error == null) {
                    AddMemoryCache(url, tex);
                }
                callback(tex, url, isTimeout);
            }
            // After a timeout, Dispose also stops the unfinished request.
            www.Dispose();
        }

        yield return null;
    }

    static string ByteArrayToString(byte[] arrInput)
    {
        int i;
        StringBuilder sOutput = new StringBuilder(arrInput.Length);
        for (i = 0; i < arrInput.Length - 1; i++) {
            sOutput.Append(arrInput[i].ToString("X2"));
        }
        return sOutput.ToString();
    }

    /// <summary>
    /// Key for both cache levels on disk: the MD5 of the URL's ASCII bytes, turned into hex by
    /// ByteArrayToString.
    /// </summary>
    static string GetHashfromPath(string path)
    {
        byte[] bufferPath = Encoding.ASCII.GetBytes(path);
        byte[] hashedPath = _hash.ComputeHash(bufferPath);
        return ByteArrayToString(hashedPath);
    }

    static string GetLocalCachePath()
    {
        return Application.persistentDataPath + "/TextureCaches";
    }

    static void SaveData(byte[] byteData, string fileName)
    {
        bool isDirOk = true;
        DirectoryInfo dir = new DirectoryInfo(GetLocalCachePath());
        // Creates the folder when it is missing; if that fails, the error is logged and the write
        // is skipped.
        if (!dir.Exists) {
            try {
                Directory.CreateDirectory(GetLocalCachePath());
            } catch (System.Exception e) {
                DebugLog.Error(MiniJSON.Json.Serialize(new Dictionary<string, System.Object>(){
                    {"Error", "Failed to create local cache folder"},
                    {"filename", fileName},
                    {"e", e},
                }));
                isDirOk = false;
            }
        }

        if (isDirOk) {
            try {
                // FileMode.Create overwrites an existing file of the same name, and write errors
                // are logged rather than thrown.
                FileStream fs = new FileStream(GetLocalCachePath() + "/" + fileName, FileMode.Create);
                fs.Seek(0, SeekOrigin.Begin);
                fs.Write(byteData, 0, byteData.Length);
                fs.Close();
            } catch (System.Exception e) {
                DebugLog.Error(MiniJSON.Json.Serialize(new Dictionary<string, System.Object>(){
                    {"Error", "Failed to save cache"},
                    {"filename", fileName},
                    {"e", e},
                }));
            }
        }
    }
}
