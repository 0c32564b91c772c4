using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept system object: loads the scenes by SceneType, holds network messages while a scene loads
/// (the new scene's root flushes them in Start), logs the start-up times and clears the photo cache.
/// </summary>
public class SystemScript : MonoBehaviour
{
	public static SystemScript instance = null;

	/// <summary>
	/// False from LoadLevel until the engine has built the new scene.
	/// </summary>
	public static bool finishedSceneLoading = true;

	[SerializeField] private float _clearPhotoCacheDelay = 1f;

	private static int _loadCount = 0;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// Loads the scene named after sceneType. message only goes to the log; showLoading keeps the
	/// loading cover up, for the loaded scene to take down when its data has arrived.
	/// </summary>
	public static void LoadLevel(SceneType sceneType, string message = "", bool showLoading = false)
	{
		string sceneName = sceneType.ToString();
		DebugLog.Print("[SystemScript] LoadLevel : " + sceneName + (string.IsNullOrEmpty(message) ? string.Empty : ", " + message));

		finishedSceneLoading = false;
		int load = ++_loadCount;

		// Messages that arrive while the old scene goes away wait for the new scene's root.
		if (NetController.IsConnected)
			NetController.Instance.SetPending(true);

		if (showLoading)
			PopupManager.instance.ShowLoading(true);

		LoadingSceneManager.instacne.ShowFadeObject(true);

		// Made on first use when the first scene holds none.
		if (instance == null)
			instance = new GameObject("SystemScript").AddComponent<SystemScript>();
		instance.StartCoroutine(instance._LoadLevel(sceneName, load));
	}

	IEnumerator _LoadLevel(string sceneName, int load)
	{
		AsyncOperation op = SceneManager.LoadSceneAsync(sceneName);
		while (op != null && !op.isDone)
			yield return null;

		if (op == null)
			DebugLog.Error("[SystemScript] LoadLevel failed : " + sceneName);

		// A later LoadLevel finishes the loading instead.
		if (load != _loadCount)
			yield break;

		OnLevelLoaded(sceneName);
		InvokeClearPhotoCache();
	}

	void OnLevelLoaded(string sceneName)
	{
		finishedSceneLoading = true;
		LoadingSceneManager.instacne.ShowFadeObject(false);
		LNCTimeLog("LoadLevel " + sceneName);
	}

	/// <summary>
	/// Logs how long after start-up a step was reached, and reports it to LogNCrash once that is up.
	/// </summary>
	public void LNCTimeLog(string step)
	{
		string log = string.Format("[LNCTimeLog] {0} : {1:0.000}s", step, Time.realtimeSinceStartup);
		DebugLog.Print(log);
		if (Toast.LogNCrash.LogNCrash.isInitialized)
			Toast.LogNCrash.LogNCrash.Info(log);
	}

	/// <summary>
	/// Clears unused photos a moment later, once the objects being destroyed now are gone; repeated
	/// calls before then clear once.
	/// </summary>
	public void InvokeClearPhotoCache()
	{
		if (!IsInvoking("ClearPhotoCache"))
			Invoke("ClearPhotoCache", _clearPhotoCacheDelay);
	}

	void ClearPhotoCache()
	{
		PhotoScript.UnloadUnusedPhoto();
	}
}
