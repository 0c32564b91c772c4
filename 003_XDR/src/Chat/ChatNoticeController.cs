/*
 * Connects to the chat service under a fixed id, sends the input field's text as a notice, and
 * colours two status images. connectStatus turns green on ChatManager's connect event and red on
 * its disconnect event. sendStatus turns green when a received notice equals the last text sent
 * and red when it doesn't. Like ChatController, it pumps ChatManager.Update every frame and
 * disconnects on quit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Chat
{
    public class ChatNoticeController : MonoBehaviour
    {
        public Image         connectStatus;
        public Image         sendStatus;
        public InputField    noticeInputField;

        private string _prevNotice = string.Empty;

        void Start()
        {
            ChatManager.Instance.Connect( "pelnotra-administrator" );

            ChatManager.Instance.NoticeReceiveEvent += OnNoticeReceiveEvent;
            ChatManager.Instance.ConnectEvent += OnConnectEvent;
            ChatManager.Instance.DisconnectEvent += OnDisconnectEvent;
        }

        void OnDisconnectEvent()
        {
            connectStatus.color = Color.red;
        }

        void OnConnectEvent()
        {
            connectStatus.color = Color.green;
        }

        void OnNoticeReceiveEvent( string message )
        {
            if( message == _prevNotice )
            {
                sendStatus.color = Color.green;
            }
            else
            {
                sendStatus.color = Color.red;
            }
        }
        
        void Update()
        {
            ChatManager.Instance.Update();
        }

        void OnApplicationQuit()
        {
            ChatManager.Instance.Disconnect( true );
        }

        public void OnNoticeSend()
        {
            // The text is kept before the field is cleared so that the next NoticeReceiveEvent can
            // be compared with it.
            _prevNotice = noticeInputField.text;

            ChatManager.Instance.SendNotice( noticeInputField.text, "administrator" );

            noticeInputField.text = string.Empty;
        }
    }
}
