using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FB App - Country
/// </summary>
public class FBCountry
{
    /// <summary>
    /// Left empty unless other code fills it in; RequestFBCountryInfo does nothing.
    /// </summary>
    public static string _locale = string.Empty;	// Preferred Locale
    public static string _id = string.Empty;	// Country Code.

    /// <summary>
    /// Locale/Country 정보 가져오기.
    /// </summary>
    public static void RequestFBCountryInfo()
    {
    }

    /// <summary>
    /// Deserialize FBCountry Info.
    /// </summary>
    /// <param name="jsonData">JSON data.</param>
    private static void DeserializeFBCountryInfo(IDictionary<string, object> jsonData)
    {
    }
}
