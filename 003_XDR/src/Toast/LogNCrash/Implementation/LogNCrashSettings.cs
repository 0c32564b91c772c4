namespace Toast.LogNCrash.Implementation
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Settings for LogNCrashSettings service
    /// </summary>
    public class LogNCrashSettings : ScriptableObject
    {
        private const string LogNCrash_ROOT = "Toast";
        private const string LogNCrash_PROJECT = "LogNCrash";
        private const string LogNCrash_SETTING = "Setting";
        private const string LogNCrash_TARGET = "Resources";

        private const string LogNCrashSettingsAssetName = "LogNCrashSettings";
        private const string LogNCrashSettingsAssetExtension = ".asset";

        private static LogNCrashSettings instance = null;

        private static LogNCrashSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load(LogNCrashSettingsAssetName) as LogNCrashSettings;

                    if (instance == null)
                    {
                        // If not found, autocreate the asset object.
                        instance = CreateInstance<LogNCrashSettings>();
                    }
                }
                return instance;
            }
        }



        /******************************************************************
        * Debug_Warning Flag
        * *****************************************************************/
        [SerializeField]
        private bool m_bDebugWarn = false;
        public static bool GetterDebugWarn
        {
            get { return Instance.m_bDebugWarn; }
        }

        public static bool SetterDebugWarn
        {
            set { Instance.m_bDebugWarn = value; }
        }

        /******************************************************************
        * Debug_Error Flag
        * *****************************************************************/
        [SerializeField]
        private bool m_bDebugError = false;
        public static bool GetterDebugError
        {
            get { return Instance.m_bDebugError; }
        }

        public static bool SetterDebugError
        {
            set { Instance.m_bDebugError = value; }
        }

        /******************************************************************
       * Warning Flag
       * *****************************************************************/
        [SerializeField]
        private bool m_bWarn = false;
        public static bool GetterWarn
        {
            get { return Instance.m_bWarn; }
        }

        public static bool SetterWarn
        {
            set { Instance.m_bWarn = value; }
        }

        /******************************************************************
        * Error Flag
        * *****************************************************************/
        [SerializeField]
        private bool m_bError = false;
        public static bool GetterError
        {
            get { return Instance.m_bError; }
        }

        public static bool SetterError
        {
            set { Instance.m_bError = value; }
        }

        /******************************************************************
         * NDK CrashReport Flag
         * *****************************************************************/
        [SerializeField]
        private bool m_bPLCrashreporter = true;
        public static bool Getterm_bPLCrashreporter
        {
            get { return Instance.m_bPLCrashreporter; }
        }

        public static bool Setterm_bPLCrashreporter
        {
            set { Instance.m_bPLCrashreporter = value; }
        }
        /******************************************************************
        * AppKey
        * *****************************************************************/
        [SerializeField]
        private string appkey = "your app key";
        public static string GetterPerformance
        {
            get { return Instance.performanceUrl; }
        }

        public static string SetterPerformance
        {
            set { Instance.performanceUrl = value; }
        }

        /******************************************************************
        * AppKey
        * *****************************************************************/
        public static string GetterAppKey
        {
            get { return Instance.appkey; }
        }

        public static string SetterAppKey
        {
            set { Instance.appkey = value; }
        }

        /******************************************************************
        * Servier Url(Uri)
        * *****************************************************************/
        [SerializeField]
        private string uri = "http://api-logncrash.cloud.toast.com";
        public static string GetterUri
        {
            get { return Instance.uri; }
        }

        public static string SetterUri
        {
            set { Instance.uri = value; }
        }
        /******************************************************************
        * Version
        * *****************************************************************/
        [SerializeField]
        private string version = "1.0.0";
        public static string GetterVersion
        {
            get { return Instance.version; }
        }

        public static string SetterVersion
        {
            set { Instance.version = value; }
        }
        /******************************************************************
        * Performance Url
        * *****************************************************************/
        [SerializeField]
        private string performanceUrl = "your performance server";



        /// <summary>
        /// Mark everything dirty
        /// </summary>
#pragma warning disable 0414
        private static void DirtyEditor()
        {
#if UNITY_EDITOR
            UnityEditor.EditorUtility.SetDirty(Instance);

            UnityEditor.AssetDatabase.SaveAssets();
#endif
        }
#pragma warning restore 0414
    }
}
