using System.Runtime.InteropServices;
using UnityEngine;

public class CookiesHandler: MonoBehaviour {

    #if !UNITY_EDITOR && UNITY_WEBGL
    [DllImport("__Internal")]
    private static extern bool _isSafari();

    [DllImport("__Internal")]
    private static extern void _setCookie(string sKey, string sValue, int vEnd);

    [DllImport("__Internal")]
    private static extern string _getCookie(string sKey);
    #endif

    public static bool IsSafari() {
        #if !UNITY_EDITOR && UNITY_WEBGL
        return _isSafari();
        #else
        return false;
        #endif
    }

    public static void SetCookie(string sKey, string sValue, int vEnd) {
        #if !UNITY_EDITOR && UNITY_WEBGL
        _setCookie(sKey, sValue, vEnd);
        #endif
    }

    public static string GetCookie(string sKey) {
        #if !UNITY_EDITOR && UNITY_WEBGL
        return _getCookie(sKey);
        #else
        return sKey;
        #endif
    }
}
