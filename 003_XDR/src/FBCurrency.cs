using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FB App - Currency
/// </summary>
public class FBCurrency
{
    /// <summary>
    /// Both values stay USD unless other code changes them, since the request method does nothing.
    /// </summary>
    public static string _defaultCurrency = "USD";
    public static string _preferredCurrency = "USD";

    // FB로 입력 받은 환율.
    public static double _usdExchangeRate = 0.0d;

    // FB로 입력 받은 환율의 역계산.
    public static double _usdExchangeInverseRate = 0.0d;

    /// <summary>
    /// Currency 정보 가져오기.
    /// </summary>
    public static void RequestFBCurrencyInfo()
    {
    }

    /// <summary>
    /// Deserialize FBCurrency Info.
    /// </summary>
    /// <param name="jsonData">JSON data.</param>
    private static void DeserializeFBCurrencyInfo(IDictionary<string, object> jsonData)
    {
    }
}
