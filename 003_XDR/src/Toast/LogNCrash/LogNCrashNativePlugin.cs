/*
 * Abstract contract every platform plugin fulfils. On Android, LogNCrashManager.Init creates one
 * through ScriptableObject.CreateInstance, and the LogNCrash facade calls these members, most of
 * them only after isInitialized is set.
 */
namespace Toast.LogNCrash
{
    using UnityEngine;

    /// <summary>
    /// Base for the platform-specific plugin implementation
    /// </summary>
    public abstract class LogNCrashNativePlugin : ScriptableObject
    {
        /// <summary>
        /// Initialize the LogNCrash
        /// </summary>
        /// <returns>init result</returns>
        public abstract bool initialize(string appKey, string version, string logSource, string logType, string serverAddr, int serverPort, bool enableSyncStart);

        /// <summary>
        /// Key/value pairs attached to later reports; LogNCrash never forwards the key "Unity".
        /// </summary>
        public abstract void addCustomField(string key, string val);
        public abstract void removeCustomField(string key);
        public abstract void removeAllCustomFields();

        public abstract void setUserId(string userID);
        public abstract void setLogType(string logType);
        public abstract void setLogSource(string logSource);

        /// <summary>
        /// Plain messages that carry only a text body, one method per level.
        /// </summary>
        public abstract void info(string strMsg);
        public abstract void debug(string strMsg);
        public abstract void warn(string strMsg);
        public abstract void fatal(string strMsg);
        public abstract void error(string strMsg);

            /// <summary>
            /// Each receives a body plus an exception string; LogNCrash builds that string with
            /// convert_exception_to_string.
            /// </summary>
            public abstract void handled_Info(string body, string exception);
            public abstract void handled_Debug(string body, string exception);
            public abstract void handled_Warn(string body, string exception);
            public abstract void handled_Fatal(string body, string exception);
            public abstract void handled_Error(string body, string exception);

        public abstract void setDeduplicate(bool flag);

        public abstract void startSendThread();

        /// <summary>
        /// The Android plugin applies this flag during initialize, so it must be set first, as
        /// LogNCrash.Initialize does.
        /// </summary>
        public abstract void enableHost(bool flag);
        
        /// <summary>
        /// Filters for forwarding Unity warnings and errors, applied by LogNCrash.Initialize from
        /// the saved settings.
        /// </summary>
        public abstract void SetDebugWarning(bool flag);
        public abstract void SetDebugError(bool flag);
        public abstract void SetError(bool flag);
        public abstract void SetWarning(bool flag);
    }
}
