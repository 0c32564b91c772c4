/*
 * Android implementation of the native plugin. initialize reaches the Java ToastLog class through
 * the current activity's application context. Only when that call succeeds does it hook AppDomain
 * unhandled exceptions and Unity's log callback, so runtime errors are then forwarded
 * automatically. Each sending method goes through sendUnityMessage with a level, a type, a body
 * and an exception part, and exception text is UTF-8 then Base64 encoded first. The four static
 * report flags decide which Unity warnings and errors are forwarded. Until initialize runs,
 * androidPlugin is null and every wrapper does nothing.
 */
namespace Toast.LogNCrash
{
    using System;
    using UnityEngine;
    public class AndroidNativePlugin : LogNCrashNativePlugin
    {
        /// <summary>
        /// These flags are static, so all plugin instances share them. unity3dHandleException reads
        /// them at each log event, so a change applies to the next warning or error.
        /// </summary>
        public static bool m_bSetDebugWarning = false;
        public static bool m_bSetDebugError = false;
        public static bool m_bSetWarning = false;
        public static bool m_bSetError = false;
        /// <summary>
        /// Read only inside initialize, where it is sent to Java. A change made later takes effect
        /// only if initialize runs again.
        /// </summary>
        public static bool m_bEnableHost;
        /// <summary>
        /// Assigned by initialize and shared statically; each wrapper checks it for null first.
        /// </summary>
        public static AndroidJavaObject androidPlugin;
        static UnityEngine.Application.LogCallback aci;

        
        /// <summary>
        /// Case-sensitive substring check. It separates warnings and errors whose text or trace
        /// mentions UnityEngine.Debug from all others.
        /// </summary>
        public static bool getDebugMessage(string checkString)
        {
            bool result = false;

            if(checkString.Contains(@"UnityEngine.Debug"))
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// Handler for exceptions that no code caught. It ignores null args and non-Exception
        /// objects. The report body is the exception's type name, not its message, and the trace is
        /// built with file information requested.
        /// </summary>
        static void onUnresolvedExceptionHandler(object sender, System.UnhandledExceptionEventArgs args)
        {
		if (args == null || args.ExceptionObject == null) {
						return;
				}

        		if (!(args.ExceptionObject is System.Exception)) {
						return;
				}

		System.Exception e = (System.Exception)args.ExceptionObject;

		System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace (e, true);
                string exceptionName = e.GetType ().ToString ();
                string stackTraceMessage = stackTrace.ToString ();

      		send_unity_crash ("Unresolved", "CRASH", exceptionName, stackTraceMessage);
        }

        /// <summary>
        /// Unity log callback. Warnings and errors are sent only when their flag is on. Text
        /// mentioning UnityEngine.Debug is governed by the debug flags and sends the bare trace;
        /// anything else is governed by the plain flags and sends the condition, a newline, then
        /// the trace. For example, a warning whose trace includes UnityEngine.Debug is sent only if
        /// m_bSetDebugWarning is true. Plain Log messages are dropped.
        /// </summary>
        static void unity3dHandleException(string condition, string stackTrace, LogType type)
	  {
		  	if (type == LogType.Error || type == LogType.Warning) 
		 	{
					string loglevel = String.Empty;
					if (type == LogType.Warning) {
							loglevel = "WARN";

							// debug message 에 필요와 비필요에 대한 Custom 조정

							string debug = condition + stackTrace;

							if (getDebugMessage (debug)) {
									if(m_bSetDebugWarning)
									{ 
								send_unity_crash (loglevel, "CRASH", condition, stackTrace);
									}
							} else {

									if(m_bSetWarning)
									{
								send_unity_crash (loglevel, "CRASH", condition, condition + "\n" + stackTrace);
									}
							}
					}

					if (type == LogType.Error) {
							loglevel = "ERROR";
							string debug = condition + stackTrace;

							if (getDebugMessage (debug)) {
							if(m_bSetDebugError)
							{
									send_unity_crash (loglevel, "CRASH", condition, stackTrace);
							}
							} 
							else 
							{
							if(m_bSetError)
							{
									send_unity_crash (loglevel, "CRASH", condition, condition + "\n" + stackTrace);
							}
						}
					}
		  	}

			
			// This check is independent of the flags above, so exceptions and asserts always reach
			// the server, at level FATAL.
			if (type == LogType.Exception || type == LogType.Assert) 
			{
			
				send_unity_crash ("FATAL", "CRASH", condition, condition + "\n" + stackTrace);
			}
	  }


        /// <summary>
        /// Calls the Java static initialize with the server address, port, app key, version, false
        /// and the Unity version. Handlers are registered only when that call returns true, so a
        /// failed call leaves nothing hooked and can be retried. A second successful call would add
        /// the handlers again, which LogNCrash prevents through isInitialized.
        /// </summary>
        public override bool initialize(string appKey, string version, string logSource, string logType, string serverAddr, int serverPort, bool enableSyncStart)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            androidPlugin = new AndroidJavaObject("com.toast.android.logncrash.ToastLog");

            AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
            bool result = false;

            if (androidPlugin != null)
            {
				// Sent before initialize so the Java side already holds the flag when it
				// initializes.
				androidPlugin.CallStatic("enableHost", m_bEnableHost);
                result = androidPlugin.CallStatic<bool>("initialize", context, serverAddr, serverPort, appKey, version, false, Application.unityVersion);
            }

            if (result)
            {
                // Handles uncaught C# exceptions
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.UnhandledException += new UnhandledExceptionEventHandler(onUnresolvedExceptionHandler);

                Application.RegisterLogCallback(unity3dHandleException);
            }

            return result;
        }

        /// <summary>
        /// The custom-field calls pass their strings to the Java statics unchanged; removing all
        /// fields maps to clearCustomFields.
        /// </summary>
        public override void addCustomField(string key, string val)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("addCustomField", key, val);
        }

        public override void removeCustomField(string key)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("removeCustomField", key);
        }

        public override void removeAllCustomFields()
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("clearCustomFields");
        }

        public override void setUserId(string userID)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("setUserID", userID);
        }

  

        public override void setLogType(string logType)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("setLogType", logType);
        }

        public override void setLogSource(string logSource)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("setLogSource", logSource);
        }

        /// <summary>
        /// Plain messages are sent with an empty type and an empty exception, and the body is not
        /// encoded. The bool returned by Java is discarded.
        /// </summary>
        public override void info(string strMsg)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "INFO", string.Empty, strMsg, string.Empty);
        }

        public override void debug(string strMsg)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "DEBUG", string.Empty, strMsg, string.Empty);
        }

        public override void warn(string strMsg)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "WARN", string.Empty, strMsg, string.Empty);
        }

        public override void fatal(string strMsg)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "FATAL", string.Empty, strMsg, string.Empty);
        }

        public override void error(string strMsg)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "ERROR", string.Empty, strMsg, string.Empty);
        }

        /// <summary>
        /// Handled variants encode the exception text as UTF-8 then Base64 (for example, "ab"
        /// becomes "YWI=") and send it with type HANDLED. The encoding runs before the
        /// androidPlugin check, so a null exception throws in GetBytes even when nothing would be
        /// sent.
        /// </summary>
        public override void handled_Info(string body, string exception)
        {
            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(exception);
            string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "INFO", "HANDLED", body, exception__);
        }

        public override void handled_Debug(string body, string exception)
        {
            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(exception);
            string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "DEBUG", "HANDLED", body, exception__);
        }

        public override void handled_Warn(string body, string exception)
        {
            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(exception);
            string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "WARN", "HANDLED", body, exception__);
        }

        public override void handled_Fatal(string body, string exception)
        {
            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(exception);
            string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "FATAL", "HANDLED", body, exception__);
        }

        public override void handled_Error(string body, string exception)
        {
            byte[] toEncodeAsBytes
                   = System.Text.Encoding.UTF8.GetBytes(exception);
            string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

            if (androidPlugin != null)
                androidPlugin.CallStatic<bool>("sendUnityMessage", "ERROR", "HANDLED", body, exception__);
        }

        /// <summary>
        /// Direct pass-through to the Java static of the same name.
        /// </summary>
        public override void setDeduplicate(bool flag)
        {
            if (androidPlugin != null)
                androidPlugin.CallStatic("setDeduplicate", flag);
        }

        public override void startSendThread()
        {
            if(androidPlugin != null)
                androidPlugin.CallStatic("startSendThread");
        }

        /// <summary>
        /// Shared sender for the automatic handlers. It uses the same Base64 encoding as the
        /// handled methods, but the caller chooses the level and the type; the handlers in this
        /// class pass "CRASH".
        /// </summary>
        public static void send_unity_crash(string logLevel, string logType, string body, string exception)
        {
		byte[] toEncodeAsBytes
 		  = System.Text.Encoding.UTF8.GetBytes(exception);
		string exception__ = System.Convert.ToBase64String(toEncodeAsBytes);

		if (androidPlugin != null)
            		androidPlugin.CallStatic<bool>("sendUnityMessage", logLevel, logType, body, exception__);
        }


        /// <summary>
        /// These only store a flag. LogNCrash.Initialize copies the saved settings in through them
        /// on every call, and the facade setters call them at any time.
        /// </summary>
        public override void SetDebugWarning(bool flag)
        {
            m_bSetDebugWarning = flag;
        }
        public override void SetDebugError(bool flag)
        {
            m_bSetDebugError = flag;
        }
        public override void SetError(bool flag)
        {
            m_bSetError = flag;
        }
        public override void SetWarning(bool flag)
        {
            m_bSetWarning = flag;
        }

        public override void enableHost(bool flag)
        {
            m_bEnableHost = flag;
        }
    }
}
