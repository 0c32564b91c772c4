namespace Toast.LogNCrash
{
    using UnityEngine;
    using Toast.LogNCrash;

    /// <summary>
    /// Singleton class for LogNCrash
    /// </summary>
    public class LogNCrashManager : MonoBehaviour, INativeManager
    {
        /// <summary>
        /// Unity Game Object name for bridging to the android plugin
        /// </summary>
        private static readonly string UNITY_GAME_OBJECT_NAME = "LogNCrashManager";

        /// <summary>
        /// Instance of LogNCrashManager
        /// </summary>
        private static LogNCrashManager instance = null;

        /// <summary>
        /// Native plugin implementation which depends on the platform
        /// </summary>
        private LogNCrashNativePlugin nativePlugin = null;

        public bool printDebug = false;
        public static bool lock_flag = false;

        /// <summary>
        /// Global LogNCrashManger instance
        /// </summary>
        public static LogNCrashManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // Get the LogNCrashManger, good way of sharing variables between other scripts
                    instance = FindObjectOfType(typeof(LogNCrashManager)) as LogNCrashManager;

                    // Unity's bool conversion also treats a destroyed manager as missing.
                    if (!instance)
                    {
                        GameObject go = new GameObject();
                        go.name = UNITY_GAME_OBJECT_NAME;

                        instance = go.AddComponent(typeof(LogNCrashManager)) as LogNCrashManager;
                        // Only a manager created here is kept across scene loads. One found in the
                        // scene keeps its own lifetime.
                        DontDestroyOnLoad(instance);
                    }
                }

                return instance;
            }
        }
        
        /// <summary>
        /// Forwards a native message to LogNCrashCallBack.ExceptionDelegate.
        /// </summary>
        public void PluginCallback(string message)
        {
             LogNCrashCallBack.ExceptionCallBack(message);
        }

        /// <summary>
        /// On Android each call replaces nativePlugin with a new instance. Elsewhere it is left
        /// unchanged and only a log line is written, yet true is still returned.
        /// </summary>
        public bool Init()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                nativePlugin = ScriptableObject.CreateInstance<AndroidNativePlugin>();
            }
            else
                Debug.Log("It only works on Android device : " + Application.platform);
  
            return true;
        }

        public LogNCrashNativePlugin NativePlugin
        {
            get
            {
                return nativePlugin;
            }
        }
    }
}
//!! end of file
