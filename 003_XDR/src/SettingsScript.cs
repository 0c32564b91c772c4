using UnityEngine;

/// <summary>
/// Settings screen script; Country lists the values of GlobalData.CountryIndex.
/// </summary>
public class SettingsScript : MonoBehaviour
{
	public enum Country
	{
		GLOBAL = 0,
		CHINA = 1,
		THAI = 2,
	}
}
