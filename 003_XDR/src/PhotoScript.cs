/*
 * Shows a profile picture in a RawImage, downloading it by URL and sharing textures across all
 * instances through a static cache keyed by URL. Instances register in a static list between Awake
 * and OnDestroy, and UnloadUnusedPhoto uses that list to destroy cached textures that no instance
 * still shows. The cache owns its textures, while each instance displays its own clone, which
 * DestroyPhoto frees unless the clone's name is protected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PhotoScript:MonoBehaviour
{
	[SerializeField]RawImage _photo;
	public static Shader _uiDefaultGreyShader;
	public static Shader _uiDefaultShader;
	/// <summary>
	/// Names of textures that DestroyPhoto must never destroy; the default photos are added here
	/// the first time they are read.
	/// </summary>
	static List<string> DontDestroyPhotoList = new List<string>();
	
	public static Dictionary<string,Texture> _photoCache = new Dictionary<string, Texture>();
	public static List<PhotoScript> _totalPhotoScriptList = new List<PhotoScript>();
	static Texture _defaultPhoto;

    public Texture defaultPhoto
    {
		get{
				// An inspector-assigned debug texture overrides the shared default and is
				// protected from destruction in the same way.
				if(_debugDefaultPhoto != null)
				{
					if(DontDestroyPhotoList.Find(o=> o == _debugDefaultPhoto.name) == null )
					{
							DontDestroyPhotoList.Add(_debugDefaultPhoto.name);
					}
					return _debugDefaultPhoto;
				}

				if(_defaultPhoto == null)
				{
					_defaultPhoto = Resources.Load("Images/Photo/profile_bg") as Texture;
		
					if(DontDestroyPhotoList.Find(o=> o == _defaultPhoto.name) == null )
					{
							DontDestroyPhotoList.Add(_defaultPhoto.name);
					}
				}
				return _defaultPhoto;
		}
	}
	public Texture _debugDefaultPhoto;
	public string photoURL;
	
	public GameObject loading;
	public bool isDownloading;
	
	void Awake()
	{
		_photo.texture = defaultPhoto;
		// Cloning the rendering material gives this image its own material, so the shader swap in
		// ConvertGrayscale changes only this photo.
		_photo.material = (Material)Instantiate(_photo.materialForRendering);
		if(_uiDefaultShader == null){
			// The first instance's shader is stored as the colour shader that RestoreGrayscale
			// puts back.
			_uiDefaultShader = _photo.material.shader;
		}
		

		if(_uiDefaultGreyShader == null){
			_uiDefaultGreyShader = Resources.Load<Shader>("Shaders/UI-GreyDefault");
		}

		_totalPhotoScriptList.Add(this);
	}

	void OnDisable()
	{
		SetDefaultPhoto();
		StopAllCoroutines();
		isDownloading = false;
		ShowLoading(false);
	}

	void OnDestroy()
	{
		_totalPhotoScriptList.Remove(this);
	}


	public static int CachedPhotoCount()
	{
		return _photoCache.Count;
	}

	public static void InvokeUnloadUnusedPhoto()
	{
		SystemScript.instance.InvokeClearPhotoCache();
	}

	public static void UnloadUnusedPhoto()
	{

		Dictionary<string,Texture> newCurrentPhotoCache = new Dictionary<string, Texture>();
		
		// Moves each entry that a live instance still shows into the new cache. Because the entry
		// is also removed from the old cache, a URL shared by two instances is moved once and is
		// not destroyed below.
		foreach (var item in _totalPhotoScriptList)
		{
			if (_photoCache.ContainsKey(item.photoURL))
			{
				newCurrentPhotoCache.Add(item.photoURL, _photoCache[item.photoURL]);
				_photoCache.Remove(item.photoURL);
			}
		}

		foreach (var item in _photoCache)
		{
			Destroy(item.Value);
		}
		
		_photoCache = newCurrentPhotoCache;
	}

    public void SetDefaultPhoto()
    {
		StopAllCoroutines();
		DestroyPhoto();
		_photo.texture = defaultPhoto;
		photoURL = "defaultPhoto";
		isDownloading = false;
	}

	void DestroyPhoto()
	{
		if(_photo.texture != null && _photo.texture != defaultPhoto && DontDestroyPhotoList.Find(o=> o == _photo.texture.name) == null)
		{
			Destroy(_photo.texture);
		}
	}

	public void SetPhotoTexture(Texture t)
	{
		DestroyPhoto();
		// Shows a clone, so destroying the displayed texture later leaves the cached original
		// intact.
		_photo.texture = (Texture)Instantiate(t);
	}
	
	public Texture GetPhotoTexture()
	{
		return _photo.texture;
	}

	public RawImage GetPhoto()
	{
		return _photo;
	}
	

	public static void ReplacePhotoCacheTexture(string url, Texture t)
	{
		if (_photoCache.ContainsKey(url))
		{
			Destroy(_photoCache[url]);
			_photoCache[url] = t;
		}
	}

	IEnumerator _DownloadPhoto(string url)
	{
		// Empty URLs, non-HTTP URLs and a fixed set of rejected URLs fall back to the default
		// photo without making a request.
		if(string.IsNullOrEmpty(url) || (!url.StartsWith("http://") && !url.StartsWith("https://")) || url.Contains("hangame") || url == "http://download.cardtable.example/common/resources/photo_default.png" || url == "http://ds.cardtable.example/common/resources/photo_default.png")
		{
			isDownloading = false;
			SetDefaultPhoto();
			yield break;
		}
		
		if(_photoCache.ContainsKey(url))
		{
			isDownloading = false;
			photoURL = url;
			SetPhotoTexture(_photoCache[url]);
			yield break;
		}
		
		isDownloading = true;
		ShowLoading(true);
		
		WWW www =new WWW(url);
		yield return www;

		if(string.IsNullOrEmpty(www.error))
		{
			Texture2D w = www.texture;
			

			// A texture whose width or height is 8 is treated as a failed load and destroyed.
			if(w && w.width != 8 && w.height != 8)
			{
				photoURL = url;
				SetPhotoTexture(w);
		
				// If another download of the same URL finished first, its cached texture is
				// destroyed and replaced.
				if(!_photoCache.ContainsKey(url))
				{
					_photoCache.Add(url, w);
				}
				else
				{
					Destroy(_photoCache[url]);
					_photoCache[url] = w;
				}
			
			}else{
				SetDefaultPhoto();
				DebugLog.Warning("unable load the texture form url : "+url);
				Destroy(w);
			}
			
		}else{
			SetDefaultPhoto();
			DebugLog.Warning(www.error);
		}

		ShowLoading(false);
		isDownloading = false;
	}

    public void ConvertGrayscale()
    {
	    Material mat = _photo.materialForRendering;
		mat.shader = _uiDefaultGreyShader;
	}
	
	public void RestoreGrayscale()
	{
		Material mat = _photo.materialForRendering;
		mat.shader = _uiDefaultShader;
	}

	void ShowLoading(bool tf)
	{
		if (loading)
			loading.gameObject.SetActive(tf);
	}

}
