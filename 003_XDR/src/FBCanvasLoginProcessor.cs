/*
 * Logs in to HSPCore with a Facebook access token, stores the Facebook user id locally when the
 * login succeeds, and passes every outcome on to NetController.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class FBCanvasLoginProcessor : HSPCore.HSPLoginCB
{
	public string FBAccessToken = string.Empty;

	public void Login()
	{        
		Dictionary<string, string> param = new Dictionary<string, string>();
		// The token is sent under the key "accessToken". FBAccessToken must be set before Login is
		// called, or the empty default is sent.
		param.Add("accessToken", FBAccessToken);
        
		HSPCore.Login("facebook", result => {
			
			if (!result.IsSuccess())
			{
				DebugLog.Error("[FBLogin] Failed HSP Login... errorCode : " + result.GetCode() + ", errorMsg : " + result.GetMessage());
			}
			else
			{
				// Safari gets a 7-day cookie instead of a PlayerPrefs entry. In both branches the
				// id is stored with itself as the key.
				if (!CookiesHandler.IsSafari()) // No Safari
				{
					PlayerPrefs.SetString(FBUser._id, FBUser._id);
                    PlayerPrefs.Save();
				}
				else // Safari
				{
					CookiesHandler.SetCookie(FBUser._id, FBUser._id, 7); // expires : n days
				}
			}

			// This also runs when login fails, so NetController.Instance.OnLogin receives every
			// result along with its success flag.
			NetController.Instance.OnLogin(result, result.IsSuccess());
        }, param);
	}

	public void OnLogin(HSPResult result, bool isPlayable)
	{
		if (result.IsSuccess())
		{
		}
	}
}
