namespace Toast.LogNCrash {
    using System;
    using System.Text;
    using Toast.LogNCrash.Implementation;
    using UnityEngine;

    /// <summary>
    /// LogNCrash is a toast plugin for collecting error logs and crash logs
    /// </summary>
    public class LogNCrash
    {
        /// <summary>
        /// Error Type
        /// </summary>
        public enum LogNCrashErrorType: int
        {
            /// <summary>
            /// 초기화 에러
            /// </summary>
            INITIALIZATION_FAIL = 101,
            /// <summary>
            /// 플랫폼 지원 에러
            /// </summary>
            UNSUPPORTED_PLATFORM_ERROR = 102
        }

        /// <summary>
        /// Internal LogType
        /// </summary>
        public static string internal_logtype = DEF_LOGTYPE;

        /// <summary>
        /// Internal LogSource
        /// </summary>
        public static string internal_logsource = DEF_LOGSOURCE;

        /// <summary>
        /// Internal userId
        /// </summary>
        public static string internal_userid = string.Empty;
        /// <summary>
        /// Read only by Initialize, which hands it to the native plugin before native init. A
        /// change made after initialization does not reach the running plugin.
        /// </summary>
        public static bool internal_enablehost = true;

        /// <summary>
        /// Unity Version of Native Library Crash, The unity version is the key of custom dictionary.
        /// </summary>
        private static readonly string UNITY_VERSION_KEY = "Unity";

        /// <summary>
        /// Default Log Source
        /// </summary>
        public const String DEF_LOGSOURCE = "logncrash-source";

        /// <summary>
        /// Default Log Type
        /// </summary>
        public const String DEF_LOGTYPE = "logncrash-log";

        /// <summary>
        /// Default Server Port
        /// </summary>
        public const int DEF_SERVERPORT = 80;

        /// <summary>
        /// Init success code
        /// </summary>
        public static readonly int INIT_SUCCESS;

        /// <summary>
        /// Flag if is initialized
        /// </summary>
        public static bool isInitialized = false;

        public static int sendMode=0;
        public static void SetSendMode(int _SendMode)
        {
            sendMode = _SendMode;
        }
        public static int GetSendMode()
        {
            return sendMode;
        }

        /// <summary>
        /// Initialize LogNCrash. The appkey, version, collector url are necessary in this method. Returns whether successfully initialized or not.
        /// </summary>
        public static Result Initialize()
        {
            LogNCrashManager manager = LogNCrashManager.Instance;

            // LogNCrashManager.Init returns true on every platform. On Android it also replaces
            // NativePlugin with a new instance on each call.
            if (manager.Init())
            {
                string app_key = LogNCrashSettings.GetterAppKey;
                string version = LogNCrashSettings.GetterVersion;
                string collector_url = LogNCrashSettings.GetterUri;
                
				bool m_bDebugWarning = LogNCrashSettings.GetterDebugWarn;
                bool m_bDebugError = LogNCrashSettings.GetterDebugError;
                bool m_bWarning = LogNCrashSettings.GetterWarn;
                bool m_bError = LogNCrashSettings.GetterError;

                // The four filter flags come from the settings asset and are pushed before the
                // isInitialized check. So every call, including an "Already Initialized" one,
                // resets values set through SetWarning and its siblings.
                manager.NativePlugin.SetDebugWarning(m_bDebugWarning);
                manager.NativePlugin.SetDebugError(m_bDebugError);
                manager.NativePlugin.SetWarning(m_bWarning);
                manager.NativePlugin.SetError(m_bError);

                if (isInitialized == false)
                {
                    // Set only after the native call succeeds, so a failed native init can be
                    // retried.

                    // Must precede initialize, because the Android plugin reads the stored flag
                    // while initializing.
                    manager.NativePlugin.enableHost(internal_enablehost);

                    bool result = false;
                    
                    // This overload always uses port 80 and no background sync start.
                    result = manager.NativePlugin.initialize(app_key, version,
                        internal_logsource, 
                        internal_logtype,
                        collector_url,
                        DEF_SERVERPORT, false);
                    
                    if (result)
                    {
                        isInitialized = true;

                        // SetUserId ignores calls made before initialization, so only a value
                        // written straight to internal_userid gets here. The empty string means no
                        // user ID.
                        if (internal_userid != string.Empty)
                        {
                            manager.NativePlugin.setUserId(internal_userid);
                        }

                        // INIT_SUCCESS is never assigned, so success is reported with code 0.
                        // Failures use 101 or 102.
                        return new Result(true, INIT_SUCCESS, null);
                    } else
                    {
                        return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Initialization failed");
                    }
                }

                return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Already Initialized");

            }
            return new Result(false, (int)LogNCrashErrorType.UNSUPPORTED_PLATFORM_ERROR, "Unsupported Platform");
        }

        /// <summary>
        /// Initialize LogNCrash. The appkey, version, collector url are necessary in this method.
        /// Returns whether successfully initialized or not.
        /// </summary>
        /// <param name="collector_url">Collector url. Assigned by the LogNCrash admin</param>
        /// <param name="app_key">APPKEY. Assigned by the LogNCrash admin</param>
        /// <param name="version">Version. Assigned by the LogNCrash admin</param>
        /// <param name="port">Port : SERVERPORT is 80 or SERVERPORT_HTTPS is 443</param>
        public static Result Initialize(string collector_url, string app_key, string version, int port)
        {
            // Same as the five-argument overload with background sync start off.
            return Initialize(collector_url, app_key, version, port, false);
        }

        /// <summary>
        /// Initialize LogNCrash via Synchronization in background. The appkey, version, collector url are necessary in this method. Returns whether successfully initialized or not.
        /// </summary>
        /// <param name="collector_url">Collector url. Assigned by the LogNCrash admin</param>
        /// <param name="app_key">APPKEY. Assigned by the LogNCrash admin</param>
        /// <param name="version">Version. Assigned by the LogNCrash admin</param>
        /// <param name="port">Port : SERVERPORT is 80 or SERVERPORT_HTTPS is 443</param>
        /// <param name="enableSyncStart">Sync starts in background</param>
        public static Result Initialize(string collector_url, string app_key, string version, int port, bool enableSyncStart)
        {
            LogNCrashManager manager = LogNCrashManager.Instance;

            if (manager.Init())
            {
                // Only empty strings are rejected; a null argument passes these checks.
                if (collector_url == String.Empty)
                    return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Invalid COLLECTOR URL");
                if (app_key == String.Empty)
                    return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Invalid APPKEY");
                if (version == String.Empty)
                    return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Invalid VERSION");



                // An unexpected port is only logged, and initialization proceeds with it.
                if (port != DEF_SERVERPORT && port != 443)
                    UnityEngine.Debug.Log("Unsupported Protocol : port (" + port + ")");

                if (isInitialized == false)
                {
                    bool bResult = false;

                    // Uses UnityEngine.Object's bool conversion, which is false for a null or
                    // destroyed plugin.
                    if (manager.NativePlugin == false)
                        return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "NativePlugin is null");

                    manager.NativePlugin.enableHost(internal_enablehost);
                    
                    bResult = manager.NativePlugin.initialize(app_key, version, internal_logsource, internal_logtype, collector_url, port, enableSyncStart);

                    if (bResult)
                    {
                        isInitialized = true;

                        if (internal_userid != string.Empty)
                        {
                            manager.NativePlugin.setUserId(internal_userid);
                        }
                        
                        return new Result(true, INIT_SUCCESS, null);
                    }
                    else
                        return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Initialization failed");
                }
                else
                    return new Result(false, (int)LogNCrashErrorType.INITIALIZATION_FAIL, "Already Initialized");
            }
            else
                return new Result(false, (int)LogNCrashErrorType.UNSUPPORTED_PLATFORM_ERROR, "Unsupported Platform");
        }




        /// <summary>
        /// Add user-defined fields to your reports. Each field will be displayed in LogNCrash
        /// portal with title of the 'key' and value of 'val'.
        /// </summary>
        /// <param name="key">Field name</param>
        /// <param name="val">Field value</param>
        public static void AddCustomField(string key, string val)
        {
            if (!isInitialized)
                return;

            // The "Unity" key is kept for the engine version that native init sends, so this API
            // can neither set nor remove it.
            if (key != UNITY_VERSION_KEY)
                LogNCrashManager.Instance.NativePlugin.addCustomField(key, val);
        }

        /// <summary>
        /// Remove a specific user-defined field to your reports.
        /// </summary>
        /// <param name="key">Field name</param>
        public static void RemoveCustomField(string key)
        {
            if (!isInitialized)
                return;

            if (key != UNITY_VERSION_KEY)
                LogNCrashManager.Instance.NativePlugin.removeCustomField(key);
        }

        /// <summary>
        /// Remove all user-defined field to your reports.
        /// </summary>
        public static void RemoveAllCustomFields()
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.removeAllCustomFields();
        }

        /// <summary>
        /// Debug printing flag.
        /// </summary>
        /// <param name="flag">TRUE: logcat prints debug log, FALSE do not print</param>
        public static void SetDebugPrint(bool flag)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.printDebug = flag;
        }

        /// <summary>
        /// Set user ID.
        /// </summary>
        /// <param name = "userID">User ID of the app device.</param>
        public static void SetUserId(String userID)
        {
            // Before initialization the ID is dropped, not stored for later.
            if (!isInitialized)
                return;

            internal_userid = userID;

            if (isInitialized)
                LogNCrashManager.Instance.NativePlugin.setUserId(internal_userid);
        }

        /// <summary>
        /// Set log type.
        /// </summary>
        /// <param name = "logType">LogType of log. Leave it to default if you don't know about it</param>
        public static void SetLogType(String logType)
        {
            // As with SetUserId, a value given before initialization is discarded. Initialize
            // sends whatever internal_logtype holds at that moment.
            if (!isInitialized)
                return;

            internal_logtype = logType;

            if (isInitialized)
                LogNCrashManager.Instance.NativePlugin.setLogType(internal_logtype);
        }

        /// <summary>
        /// Set log source.
        /// </summary>
        /// <param name = "logSource">LogSource of log. Leave it to default if you don't know about it</param>
        public static void SetLogSource(String logSource)
        {
            if (!isInitialized)
                return;

            internal_logsource = logSource;

            if (isInitialized)
                LogNCrashManager.Instance.NativePlugin.setLogSource(internal_logsource);        
        }

        /// <summary>
        /// Get user ID.
        /// </summary>
        public static string GetUserId()
        {
            return internal_userid;
        }

        /// <summary>
        /// Get log type.
        /// </summary>
        public static string GetLogType()
        {
            return internal_logtype;
        }

        /// <summary>
        /// Get log source.
        /// </summary>
        public static string GetLogSource()
        {
            return internal_logsource;
        }

        /// <summary>
        /// The plain log calls do nothing before initialization. After it, they send the message
        /// with an empty type and no exception text.
        /// </summary>
        public static void Info(string strMsg)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.info(strMsg);
        }

        public static void Debug(string strMsg)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.debug(strMsg);
        }

        public static void Warn(string strMsg)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.warn(strMsg);
        }

        public static void Fatal(string strMsg)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.fatal(strMsg);
        }

        public static void Error(string strMsg)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.error(strMsg);
        }

        /// <summary>
        /// Builds "TypeName:Message" plus one stack-trace token, then returns the Base64 of its
        /// UTF-8 bytes. The handled_* methods encode this result once more before it leaves.
        /// </summary>
        public static string convert_exception_to_string(System.Exception e)
        {
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(e, true);
            string exceptionName = e.GetType().ToString();
            string exceptionMessage = e.Message.ToString();
            string stackTraceMessage = stackTrace.ToString();

            // Keeps the last dot-separated segment, e.g. "System.ArgumentException" gives
            // "ArgumentException".
            string[] nameParts = exceptionName.Split('.');
            exceptionName = nameParts[nameParts.Length - 1];
            // Keeps the fifth space-separated token of the trace text, or an empty string when
            // there is none. Empty tokens produced by leading spaces count toward that index.
            string[] traceParts = stackTraceMessage.Split(' ');
            stackTraceMessage = traceParts.Length > 4 ? traceParts[4] : string.Empty;

            string converString = exceptionName + ":" + exceptionMessage;
            converString = converString + "\n" + stackTraceMessage;


            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(converString);

            string returnValue
                  = System.Convert.ToBase64String(toEncodeAsBytes);


            return returnValue;
        }

        /// <summary>
        /// Handled variants send the exception with type "HANDLED". convert_exception_to_string
        /// runs only after the init check passes.
        /// </summary>
        public static void Info(string strMsg, System.Exception e)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.handled_Info(strMsg, convert_exception_to_string(e));
        }

        public static void Debug(string strMsg, System.Exception e)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.handled_Debug(strMsg, convert_exception_to_string(e));
        }

        public static void Warn(string strMsg, System.Exception e)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.handled_Warn(strMsg, convert_exception_to_string(e));
        }

        public static void Fatal(string strMsg, System.Exception e)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.handled_Fatal(strMsg, convert_exception_to_string(e));
        }

        public static void Error(string strMsg, System.Exception e)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.handled_Error(strMsg, convert_exception_to_string(e));
        }

        public static void SetDeduplicate(bool flag)
        {
            if (!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.setDeduplicate(flag);
        }

        /// <summary>
        /// Set BaseURII Enable Host Flag
        /// </summary>
        /// <param name="flag">TRUE: Use previous version's base url. FALSE: Do  not use previous version's base url</param>
        public static void SetEnableHost(bool flag)
        {
            // Not guarded by isInitialized. The flag is stored and applied only by the next
            // Initialize call that gets past its checks.
            internal_enablehost = flag;
        }

        /// <summary>
        /// 동기화 쓰레드 시작
        /// </summary>
        public static void StartSendThread()
        {
            if(!isInitialized)
                return;

            LogNCrashManager.Instance.NativePlugin.startSendThread();
        }

        /// <summary>
        /// Set Debug Warning Flag
        /// </summary>
        /// <param name="flag">TRUE:사용, FALSE:미사용</param>
        public static void SetDebugWarning(bool flag)
        {  
          // These four setters have no init guard and need NativePlugin to exist, so Initialize
          // must have run first. The parameterless Initialize overwrites them with the settings
          // asset values.
          LogNCrashManager.Instance.NativePlugin.SetDebugWarning(flag);
        }

        /// <summary>
        /// Set Debug Error Flag
        /// </summary>
        /// <param name="flag">TRUE:사용, FALSE:미사용</param>
        public static void SetDebugError(bool flag)
        {
            LogNCrashManager.Instance.NativePlugin.SetDebugError(flag);
        }

        /// <summary>
        /// Set Error Flag
        /// </summary>
        /// <param name="flag">TRUE:사용, FALSE:미사용</param>
        public static void SetError(bool flag)
        {
            LogNCrashManager.Instance.NativePlugin.SetError(flag);
        }

        /// <summary>
        /// Set Warning Flag
        /// </summary>
        /// <param name="flag">TRUE:사용, FALSE:미사용</param>
        public static void SetWarning(bool flag)
        {
            LogNCrashManager.Instance.NativePlugin.SetWarning(flag);
        }
    }

    /// <summary>
    /// Result for LogNCrash
    /// </summary>
    public class Result
    {
        /// <summary>
        /// return code
        /// </summary>
        public int resultCode;

        /// <summary>
        /// Log result
        /// </summary>
        public bool isSuccessful;

        /// <summary>
        /// Result string
        /// </summary>
        public string resultString;

        /// <summary>
        /// Codes are 0 on success, 101 for initialization failures and 102 for an unsupported
        /// platform. resultString is null on success.
        /// </summary>
        public Result(bool isSuccessful, int resultCode, string resultString)
        {
            this.isSuccessful = isSuccessful;
            this.resultCode = resultCode;
            this.resultString = resultString;
        }

        public bool IsSuccessful
        {
            get { return isSuccessful; }
        }

        public int ResultCode
        {
            get { return resultCode; }
        }

        public string ResultString
        {
            get { return resultString; }
        }

        public override string ToString()
        {
            return "isSuccessful=" + isSuccessful +
                    ", resultCode=" + resultCode +
                    ", resultString=" + resultString;
        }
    }
}
//!! end of file
