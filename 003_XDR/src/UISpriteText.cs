/*
 * Renders a string as one pooled sprite object per character. Setting text first returns all
 * pooled objects, then takes one object per character and moves it last among its siblings, so the
 * order follows the string. Each object's SpriteSetter shows the sprite named prefix plus that
 * character.
 */
using UnityEngine;

public class UISpriteText : MonoBehaviour {
	public string prefix;
	public ObjectPool _spriteObjectPool;

	string _text;
	public string text
	{
		get { return _text;}
		set
		{
			_text = value;
			ClearSpriteText();
			MakeSpriteText(_text);
		}
	}
		
	void ClearSpriteText()
	{
		_spriteObjectPool.ClearAllPooledObjects(false);
	}

	void MakeSpriteText(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			ClearSpriteText();
			return;
		}
		else
		{
			foreach (char c in text)
			{
				MakeOneSpriteText(c);
			}
		}
	}

	void MakeOneSpriteText(char c)
	{
		GameObject g = _spriteObjectPool.GetPooledObject ();
		g.SetActive (true);
		g.transform.SetAsLastSibling ();
		SpriteSetter s = g.GetComponent<SpriteSetter> ();
		s.Set (prefix + c);
	}
}
