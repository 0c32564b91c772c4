using UnityEngine;

/// <summary>
/// Tells whether the font can show the preferred language: every character of a text of that
/// language must have a glyph. If not, the language falls back to English.
/// </summary>
public class CheckFallBackFont : MonoBehaviour
{
	[SerializeField] private Font _font;
	[SerializeField] private string _checkKey = "POP_SETTING_LANGUAGE_APPLY";
	[SerializeField] private int _fontSize = 20;

	public bool CheckString()
	{
		string str = LanguagePack.GetMultiLingualText(_checkKey);
		if (_font == null || string.IsNullOrEmpty(str))
			return true;

		_font.RequestCharactersInTexture(str, _fontSize, FontStyle.Normal);
		foreach (char ch in str)
		{
			if (char.IsWhiteSpace(ch))
				continue;
			CharacterInfo info;
			if (!_font.GetCharacterInfo(ch, out info, _fontSize, FontStyle.Normal))
			{
				DebugLog.Warning("[CheckFallBackFont] no glyph for '" + ch + "', language falls back");
				return false;
			}
		}
		return true;
	}
}
