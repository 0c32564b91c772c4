using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flag of a player's country: the sprite whose name is the two-letter country code, hidden for a
/// code with no flag.
/// </summary>
public class CountryMark : MonoBehaviour
{
	/// <summary>
	/// Values of GlobalData.CountryIndex.
	/// </summary>
	public static class CountryType
	{
		public const int GLOBAL = 0;
		public const int CN = 1;
		public const int KR = 2;
	}

	[SerializeField] private Image _flag;
	[SerializeField] private Sprite[] _flagSprites;

	private string _countryCode = string.Empty;

	public string countryCode { get { return _countryCode; } }

	public void SetCountry(string countryCode)
	{
		_countryCode = string.IsNullOrEmpty(countryCode) ? string.Empty : countryCode.Trim().ToUpper();

		Sprite sprite = null;
		if (_flagSprites != null && _countryCode.Length > 0)
		{
			foreach (Sprite s in _flagSprites)
			{
				if (s != null && string.Equals(s.name, _countryCode, System.StringComparison.OrdinalIgnoreCase))
				{
					sprite = s;
					break;
				}
			}
		}

		if (_flag != null)
		{
			_flag.sprite = sprite;
			_flag.gameObject.SetActive(sprite != null);
		}
	}
}
