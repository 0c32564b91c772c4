using UnityEngine;

/// <summary>
/// Kept fade cover shown while SystemScript loads a scene; screens ask it so that a tap during the
/// load does not start a second one.
/// </summary>
public class LoadingSceneManager : MonoBehaviour
{
	private static LoadingSceneManager _instance = null;

	/// <summary>
	/// Made on first use when no scene holds one.
	/// </summary>
	public static LoadingSceneManager instacne
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("LoadingSceneManager");
				_instance = go.AddComponent<LoadingSceneManager>();
			}
			return _instance;
		}
	}

	[SerializeField] private GameObject _fadeObject;

	private bool _fading = false;

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	public void ShowFadeObject(bool show)
	{
		_fading = show;
		if (_fadeObject != null)
			_fadeObject.SetActive(show);
	}

	public bool IsEnableFadeObject()
	{
		return _fading;
	}
}
