/*
 * Fills a Text from LanguagePack by languageKey on Awake and keeps every live instance in a static
 * list, so all of them can be refreshed by calling SetMultiLingualText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITextKey : MonoBehaviour {
	public string languageKey;

	protected static List<UITextKey> _instances = new List<UITextKey> ();
	public static List<UITextKey> instances {
		get {
			return _instances;
		}
	}

	public Text text {
		get {
			return GetComponent<Text> ();
		}
	}

	void Awake(){
		_instances.Add (this);
		SetMultiLingualText ();
	}

	void OnDestroy(){
		_instances.Remove (this);
	}

	public void SetMultiLingualText() {
		if (string.IsNullOrEmpty(languageKey)) {
			return;
		}

		string text_ = LanguagePack.GetMultiLingualText(languageKey);
		// An empty lookup result leaves the existing text in place.
		if(!string.IsNullOrEmpty(text_)){
			this.text.text = text_;
		}
	}
}
