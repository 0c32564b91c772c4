using Facebook.Unity;

/// <summary>
/// FB App - FBFriendsInGame
/// </summary>
public class FBFriendsInGame
{
    /// <summary>
    ///  요청 MSISDN FriendsInGame 정보 가져오기.
    /// </summary>
    public static void RequestFBFriendsInfo()
    {
    }

    /// <summary>
    /// Deserialize FBFriendsInGame Info.
    /// </summary>
    /// <param name="jsonData">JSON data.</param>
    private static void DeserializeFBFriendsInGame(string jsonData)
    {
    }
}
