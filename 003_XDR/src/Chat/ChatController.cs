/*
 * Connects a player to channel chat and ties that connection to the app lifecycle through a scene
 * component that keeps the latest instance. ChatConsts picks the app id: the release zone gets
 * AppId, and every other zone gets AppId_Alpha. ChatController drives ChatManager by calling its
 * Update every frame, connects only while channel chat isn't hidden and CanChat is false, and
 * initializes the popup after each connect. It disconnects on pause and on quit.
 */
using System;
using Chat;
using UnityEngine;

namespace Chat
{
	public static class ChatConsts
	{
		public const string AppId_Alpha = "YOUR_CHAT_APP_ID_ALPHA";
		
		public const string AppId       = "YOUR_CHAT_APP_ID";
		public const string Version     = "1.0.0";

        public static string GetAppId()
        {
            if( Configuration.Zone == Configuration.Zones.release )
            {
                return AppId;
            }
            
            return AppId_Alpha;
        }
	}

	public class ChatController : MonoBehaviour
	{
        private static ChatController _instance;

        public static ChatController Instance
        {
            get
            {
                // Logs the error but still returns null when no ChatController has run Awake, so
                // callers must check.
                if( _instance == null )
                {
                    DebugLog.Error( "Couldn't find ChatController!" );
                }

                return _instance;
            }
        }

        public ChannelChatPopup channelChatPopup;

        public void Connect()
        {
            if( GlobalData.HideChannelChat )
            {
                return;
            }

            // A user number of 0 skips connecting here, while the overload taking userNo does no
            // such check.
            if( GlobalData.UserNo == 0 )
            {
                return;
            }

            // CanChat stops a second connect and a second popup Initialize while a session is
            // already usable.
            if( !ChatManager.Instance.CanChat )
            {
                ChatManager.Instance.Connect( GlobalData.UserNo.ToString() );
                channelChatPopup.Initialize( this );
            }
        }

        public void Connect( long userNo )
        {
            if( GlobalData.HideChannelChat )
            {
                return;
            }
            
            if( !ChatManager.Instance.CanChat )
            {
                ChatManager.Instance.Connect( userNo.ToString() );
                channelChatPopup.Initialize( this );
            }
        }

        void Awake()
        {
            // The newer component wins: the older instance's whole GameObject is destroyed, unlike
            // Speaker, which keeps the first.
            if( _instance != null &&
                _instance != this )
            {
                Destroy( _instance.gameObject );
            }

            _instance = this;
        }

        void Update()
        {
            ChatManager.Instance.Update();
        }

        void OnApplicationPause( bool isPaused )
        {
            // While a photo is being edited, pausing leaves the connection alone and resuming
            // doesn't reconnect.
            if( GlobalData.EdittingPhoto )
            {
                return;
            }
            DebugLog.Print( "[ChatController] OnApplicationPause - " + isPaused );

            if( isPaused )
            {
                ChatManager.Instance.Disconnect( true );
            }
            else
            {
                // Resuming reconnects only when ChatManager reports an explicit disconnect. The
                // reconnect goes through Connect(), which uses GlobalData.UserNo rather than any
                // userNo passed earlier.
                if( ChatManager.Instance.IsExplicitDisconnect )
                {
                    DebugLog.Print( "[ChatController] Connect" );
                    Connect();
                }
            }
        }

        void OnApplicationQuit()
        {
            ChatManager.Instance.Disconnect( true );
        }
	}
}
