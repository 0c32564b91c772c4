using System;
using HSP;

namespace NE.Hsp
{
    /// <summary>
    /// The HSP Unity SDK uses this class to manage the setting of the HSP SDK.
    /// </summary>
    public class HSPUnityPlugin
    {
        /// <summary>
        /// HSP game object in unity
        /// </summary>
        /// <value>The game object.</value>
        public static string ObjectName { get; set; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public static string Version
        {
            // A fixed literal; unlike the settings in this class it cannot be assigned. The
            // settings are only read when HspCoreImpl.Init runs, so they must be set before it.
            // Init returns false while ObjectName is null or empty.
            get { return "2.68.1"; }
        }

        /// <summary>
        /// Gets or sets the game no.
        /// </summary>
        /// <value>The game no.</value>
        public static int GameNo { get; set; }

        /// <summary>
        /// Gets or sets the game identifier.
        /// </summary>
        /// <value>The game identifier.</value>
        public static string GameId { get; set; }

        /// <summary>
        /// Gets or sets the game version.
        /// </summary>
        /// <value>The game version.</value>
        public static string GameVersion { get; set; }

        /// <summary>
        /// Gets or sets the launching zone type.<br />
        /// Please refer to <a href="LaunchingZoneType.html">HSPLaunchingZoneType.LaunchingZoneType</a>.
        /// </summary>
        /// <value>The service zone.</value>
        public static HSPLaunchingZoneType ServiceZone { get; set; }

        /// <summary>
        /// Gets or sets the log level.
        /// </summary>
        /// <value>The log level.</value>
        public static LogLevelType LogLevel { get; set; }

        /// <summary>
        /// Gets or sets the android market.
        /// </summary>
        /// <value>The market.</value>
        public static HSPAndroidMarkets AndroidMarket { get; set; }

        /// <summary>
        /// Gets or sets the ios market.
        /// </summary>
        /// <value>The market.</value>
        public static HSPIOSMarkets IOSMarket { get; set; }

        /// <summary>
        /// Gets or sets the use ui for version check.
        /// </summary>
        /// <value><c>true</c> if UI for version check; otherwise, <c>false</c>.</value>
        public static bool UseUiForVersionCheck { get; set; }

        /// <summary>
        /// Gets or sets the use ui for welcome message.
        /// </summary>
        /// <value><c>true</c> if UI for welcome message; otherwise, <c>false</c>.</value>
        public static bool UseUiForWelcomeMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use UI for maintenance.
        /// </summary>
        /// <value><c>true</c> if UI for maintenance; otherwise, <c>false</c>.</value>
        public static bool UseUiForMaintenance { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether your game is gambling.
        /// </summary>
        /// <value><c>true</c> if gambling; otherwise, <c>false</c>.</value>
        public static bool IsGambling { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether your game is the new login method.
        /// </summary>
        /// <value><c>true</c> if using new login method; otherwise, <c>false</c>.</value>
        public static bool IsWebViewLogin { get; set; }
    }
}
