/*
 * Fetches the signed-in user's Graph API "/me" record and stores its name and numeric id in static
 * fields that other code reads later. RequestFBUserInfo sends the request, and its response
 * callback passes the result dictionary to DeserializeFBUserInfo, which fills the fields before
 * running the caller's callback.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FB App - User
/// </summary>
public class FBUser
{
    public static string _name = string.Empty;	// FB Name.
    public static string _id = string.Empty;	// FB Numeric ID.

    /// <summary>
    /// User 정보 가져오기. 
    /// </summary>
    public static void RequestFBUserInfo(System.Action userInfoCB = null)
    {
        FB.API("/me", HttpMethod.GET, (IGraphResult fbResult)=>
        {
            if (fbResult.Error == null)
            {
                DeserializeFBUserInfo(fbResult.ResultDictionary, userInfoCB);
            }
            else
            {
                // On error both fields keep their earlier values and userInfoCB is never called.
                DebugLog.Error("[FBUser] Fail to get user infomation : " + fbResult.Error);
            }
        });
    }

	/// <summary>
	/// Deserialize FBUser Info.
	/// </summary>
	/// <param name="jsonData">JSON data.</param>
	private static void DeserializeFBUserInfo(IDictionary<string, object> jsonData, System.Action userInfoCB)
	{
        var data = jsonData;

		// A missing key leaves the previous value in place rather than clearing it.
		if (data.ContainsKey("name"))
		{
			_name = data["name"].ToString();
		}

		if (data.ContainsKey("id"))
		{
			_id = data["id"].ToString();
		}

        // Runs only after both fields are set, so the callback can read _name and _id.
        if (userInfoCB != null)
            userInfoCB();

        DebugLog.Print("[FBUser] fb user numeric id : " + _id);
    }
}
