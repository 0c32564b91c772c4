/*
 * Registers each instance that starts in play mode in a static list, which LanguagePack walks
 * after loading a string table to call SetLanguage; SetLanguage detaches an active object and
 * toggles it off and on so its OnDisable and OnEnable handlers rerun, then restores its parent,
 * sibling index and active flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.ootii.Messages;

public class GlobalSprite : MonoBehaviour
{
	static LinkedList<GlobalSprite> _instances = new LinkedList<GlobalSprite>();
	public static LinkedList<GlobalSprite> instances { get { return _instances; } }
	
	[SerializeField] Image _image = null;

	void Start()
	{
		if (Application.isPlaying)
		{
			_instances.AddLast(this);

			if (LanguagePack.PrefLanguage != "en_US")
			{
				SetLanguage(LanguagePack.PrefLanguage);
			}
		}
	}
	void OnDestroy()
	{
		_instances.Remove(this);
	}

	public static string GetPath(Transform tm)
	{
		string path = tm.name;

		tm = tm.parent;
		while (tm != null)
		{
			path = tm.name + '/' + path;
			tm = tm.parent;
		}
		
		return path;
	}

	public void SetLanguage(string languageCode)
	{
		if (!this)//null 체크
			return;
		
		bool activeSelf = gameObject.activeSelf;
		Transform parent = transform.parent;
		int siblingIndex = transform.GetSiblingIndex();
		
		if (gameObject.activeInHierarchy)
		{
			transform.SetParent(null);
			gameObject.SetActive(false);
			gameObject.SetActive(true);
		}
		// An object inactive in the hierarchy was never moved or toggled, so both tests stay false
		// and nothing is restored.
		if (parent != transform.parent || activeSelf != gameObject.activeSelf)
		{
			transform.SetParent(parent);
			transform.SetSiblingIndex(siblingIndex);
			gameObject.SetActive(activeSelf);
		}
	}
}
