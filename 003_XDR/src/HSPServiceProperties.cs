using NE.Hsp;
using System;

/// <summary>
/// PRIVILIX service access infomation
/// Provide PRIVILIX service properties
/// </summary>
public class HSPServiceProperties
{
    /// <summary>
    /// Initializes a new instance of the <see cref="HSPServiceProperties"/> class.
    /// </summary>
    public HSPServiceProperties()
    {
    }

    /// <summary>
    /// HSP service launching bind check result interface.
    /// </summary>
    public interface HSPLoadServicePropertiesCB
    {
        /// <summary>
        /// PRIVILIX service launching response listener.
        /// </summary>
        /// <param name="result">JSON string as service property response state results.</param>
        void OnServicePropertiesLoad(HSPResult result);
    }

    /// <summary>
    /// HSP service web url type.
    /// </summary>
    public enum HSPWebName
    {
        /// <summary>
        /// Values reach the native layer as integers through GetWebURL, so keep existing numbers
        /// unchanged when adding names.
        /// </summary>
        HSP_WEBNAME_PRIVACY_URL = 0, // 개인정보 취급 방침 url
        HSP_WEBNAME_TERMS_URL = 1, // 이용약관 url
        HSP_WEBNAME_SMART_TERMS_URL = 2, // smart 이용약관 url
        HSP_WEBNAME_DOWNLOAD_URL = 3, // HSP 모바일 쿠폰 사용법 url
        HSP_WEBNAME_SMS_CERT_HELP_URL = 4, // 본인 인증 도움말 url
        HSP_WEBNAME_FAQ_URL = 5, // FAQ url
        HSP_WEBNAME_PUNISH_INFO_URL = 6, // 제제 내역 확인 url
        HSP_WEBNAME_MINI_BANNER_URL = 7,
        HSP_WEBNAME_WEB_CS_URL = 8, // web cs faq
        HSP_WEBNAME_GAME_REDIRECTION = 9, //게임 리다이렉션 URL
        HSP_WEBNAME_WEBUIBASE = 10, // appmarket webview url base
        HSP_WEBNAME_TOAST_EVENT_URL = 11, // toast event url
        HSP_WEBNAME_PERSONAL_INFO_COLLECTION_URL = 12, // default member profile address
        HSP_WEBNAME_MAINTENANCE_INFO_URL = 13, // Maintenance Url
    }

    /// <summary>
    /// Use to get the infomation about this service's server.
    /// </summary>
    public enum HSPServerName
    {
        HSP_SERVERNAME_NOTICE = 0,
        HSP_SERVERNAME_GAME_INDICATOR_BIP = 1,
        HSP_SERVERNAME_MFS = 2,
        HSP_SERVERNAME_CS = 3,
        HSP_SERVERNAME_IMAGE = 4,
        HSP_SERVERNAME_IMAGE_RESIZE = 5,
        HSP_SERVERNAME_GAME_PLUS = 6,
        HSP_SERVERNAME_STABILITY_BIP = 7,
        HSP_SERVERNAME_SILOS = 8,
        HSP_SERVERNAME_LOGIN = 9,
        HSP_SERVERNAME_GAMESVR = 10,
        HSP_SERVERNAME_NOMAD = 11,
        HSP_SERVERNAME_RTA_BIP = 12,
        HSP_SERVERNAME_PHOTO = 13,
        HSP_SERVERNAME_LCS = 14
    }

    /// <summary>
    /// HSP service launching state code for game.
    /// it has following state code in PRIVILIX launching service
    /// </summary>
    public enum HSPLaunchingState
    {
        /// <summary>
        /// OK.
        /// </summary>
        HSP_LAUNCHINGSTATE_OK = 0,

        /// <summary>
        /// Can't find game information

        /// 게임 정보를 찾을 수 없는 경우
        /// </summary>
        HSP_LAUNCHINGSTATE_GAME_INFO_FAIL = 1,

        /// <summary>
        /// Please update the client update pending.

        /// 현재 업데이트가 보류되어 있으니 업데이트 해 주시기 바람
        /// </summary>
        HSP_LAUNCHINGSTATE_CLIENT_VERSION_FAIL = 2,

        /// <summary>
        /// Need to update new client version.

        /// 클라이언트의 최신버전이 존재하는 경우
        /// </summary>
        HSP_LAUNCHINGSTATE_CLIENT_LATESET_VERSION_EXIST = 3,

        /// <summary>
        /// Overall Hangame services under maintenance.

        /// 전체 서비스 점검중
        /// </summary>
        HSP_LAUNCHINGSTATE_HANGAME_INSPECTION = 4,

        /// <summary>
        /// Under maintenance of game services
        /// </summary>
        HSP_LAUNCHINGSTATE_GAME_INSPECTION = 8,

        /// <summary>
        /// Platform level inspection
        /// </summary>
        HSP_LAUNCHINGSTATE_PLATFORM_INSPECTION = 10,

        /// <summary>
        /// Resource update failed.
        /// 리소스 가져오기에 실패한 경우
        /// </summary>
        HSP_LAUNCHINGSTATE_RESOURCE_UPDATE_FAIL = 20,

        /// <summary>
        /// The user's device is blocked.
        /// </summary>
        HSP_LAUNCHINGSTATE_BLOCKED_DEVICE = 91,

        /// <summary>
        /// The user's device is not usable.
        /// </summary>
        HSP_LAUNCHINGSTATE_NOT_USABLE_DEVICE = 92,

        /// <summary>
        /// Service ends
        /// </summary>
        HSP_LAUNCHINGSTATE_SERVICE_CLOSED = 98,

        /// <summary>
        /// Internal Server Error.

        /// 서버 내부 오류
        /// </summary>
        HSP_LAUNCHINGSTATE_INTERNAL_ERROR = 99,

        /// <summary>
        /// Denied because you are uncertain.

        /// 불확실 한 이유로 거부
        /// </summary>
        HSP_LAUNCHINGSTATE_ACCESS_DENIED = 255
    }

    /// <summary>
    /// PRIVILIX launching service request
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void LoadServiceProperties(HSPLoadServicePropertiesCB callback)
    {
        HspCoreImpl.Instance.LoadServiceProperties(callback);
    }

    /// <summary>
    /// Gets the web URL.
    /// web url is defined for HSP service
    /// </summary>
    /// <returns>The web URL.</returns>
    /// <param name="webName">Web name.</param>
    public string GetWebURL(HSPWebName webName)
    {
        // Unlike the other getters, this goes straight to the native bridge with the web name cast
        // to int, so HSPWebName numbers must match the native side.
        return HspNativeBridge.CoreGet<string>(Commands.GET_WEB_URL, (int)webName);
    }

    /// <summary>
    /// Gets the server address.
    /// HSP server is defined in the PRIVILIX launching service
    /// </summary>
    /// <returns>The server address.</returns>
    /// <param name="serverName">Server name.</param>
    public string GetServerAddress(HSPServerName serverName)
    {
        return HspCoreImpl.Instance.GetServerAddress(serverName);
    }

    /// <summary>
    /// Gets the state of the launching.
    /// you can get launching state for this game
    /// </summary>
    /// <returns>The launching state.</returns>
    public HSPLaunchingState GetLaunchingState()
    {
        return HspCoreImpl.Instance.GetLaunchingState();
    }

    /// <summary>
    /// Gets the max size of HSP service ranking.
    /// </summary>
    /// <returns>The max ranking size.</returns>
    public int GetMaxRankingSize()
    {
        // Also a direct native read on every call, typed as int by CoreGet.
        return HspNativeBridge.CoreGet<int>(Commands.GET_MAX_RANKING_SIZE);
    }

    /// <summary>
    /// Determines whether this instance has service properties.
    /// </summary>
    /// <returns><c>true</c> if this instance has service properties; otherwise, <c>false</c>.</returns>
    public bool HasHSPServiceProperties()
    {
        // Each call reads through the native bridge; nothing is cached in this class.
        return HspNativeBridge.CoreGet<bool>(Commands.HAS_SERVICE_PROPERTIES);
    }

    /// <summary>
    /// Gets the service properties.
    /// if HSP service reads String with Key from launching.properties file in your unity project.
    /// </summary>
    /// <returns>The service properties.</returns>
    /// <param name="key">Key.</param>
    public string GetServiceProperties(string key)
    {
        return HspCoreImpl.Instance.GetServiceProperties(key);
    }
}
