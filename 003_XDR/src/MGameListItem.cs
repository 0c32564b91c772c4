/*
 * Runs the game-list entry's Facebook actions: showing a Facebook login button to guests, opening
 * the account change popup, and sending app invites to friends who already use the app. The check
 * CountryIndex != 1 gates both login paths.
 */
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using Facebook.Unity;
using UnityEngine;

public class MGameListItem : MonoBehaviour
{
    public GameObject facebookLogin;

    public MGameListItem()
    {
    }

    private void Start()
    {
        if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST &&
            GlobalData.CountryIndex != 1)
        {
            facebookLogin.SetActive(true);
        }
        else
        {
            facebookLogin.SetActive(false);
        }
    }

    private void OnClickFacebookLogin()
    {
        if (GlobalData.LoginType != HSPCore.HSPOAuthProviderType.FACEBOOK &&
            GlobalData.CountryIndex != 1)
        {
            PopupManager.instance.OpenPopup(PopupType.ChangeAccountPopup);
        }
    }

    private void OnClickInvite()
    {
        ToastAnalyticsController.TraceEvent("INVITE", "MYFRIEND_INVITE",
            string.Empty, string.Empty, 0.0);

        if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.FACEBOOK &&
            FB.IsLoggedIn)
        {
            List<object> filters = new List<object>();
            filters.Add("app_users");

            // The loading indicator is shown only when a request is actually sent; LogCallback
            // hides it again.
            FB.AppRequest(
                "Come play this great Casino!",
                null,
                filters,
                null,
                0,
                string.Empty,
                string.Empty,
                LogCallback
            );

            PopupManager.instance.ShowLoading(true);
        }
    }

    private void LogCallback(IAppRequestResult response)
    {
        DebugLog.Print("AppRequest Result : " + response.RawResult);

        // The raw result is read as a MiniJSON dictionary. When it has a request key, its to entry
        // is read as a list and each recipient is logged.
        Dictionary<string, object> result = (Dictionary<string, object>)Json.Deserialize(response.RawResult);

        if (result.ContainsKey("request"))
        {
            string requestID = (string)result["request"];

            List<string> toList = new List<string>();
            foreach (object item in (List<object>)result["to"])
            {
                toList.Add(item.ToString());
            }

            DebugLog.Print("AppRequest Request ID : " + requestID);
            foreach (string to in toList)
            {
                DebugLog.Print("AppRequest To : " + to);
            }
        }

        // Loading is hidden whether or not a request ID came back.
        PopupManager.instance.ShowLoading(false);
    }
}
