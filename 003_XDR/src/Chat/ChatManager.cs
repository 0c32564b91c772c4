/*
 * Wraps a Photon Chat ChatClient to join per-country chat channels, send and receive public,
 * private and notice messages, and derive a list of online users from heartbeat messages. Connect
 * reads the remembered channel from ChatChannelManager and starts the connection. After that,
 * Update must keep calling Service so the client can dispatch its callbacks to the private
 * Listener. Listener raises the public events. When it is connected, Listener triggers the initial
 * subscribe, and when a public channel subscription succeeds, it saves that channel as the
 * default. When a disconnect was not requested, Listener reconnects automatically. Subscribe
 * always leaves the previous public and status channels before it joins new ones.
 * GetOnlineUserList reads the heartbeat history kept on the status channels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.Chat;

namespace Chat
{
    public class ChatManager
    {
        #region ChatClient.IChatClientListener

        /// <summary>
        /// Receives the ChatClient callbacks and turns them into the events that ChatManager
        /// exposes. It reads and drives ChatManager.Instance for reconnects and for saving the
        /// default channel.
        /// </summary>
        private class Listener : IChatClientListener
        {
            #region Events

            public event OnConnect          OnConnectEvent;
            public event OnDisconnect       OnDisconnectEvent;
            public event OnSubscribe        OnSubscribeEvent;
            public event OnReceive          PublicReceiveEvent;
            public event OnReceive          PrivateReceiveEvent;
            public event OnNoticeReceive    NoticeReceivedEvent;

            #endregion

            #region IChatClientListener interface members

            public void OnDisconnected()
            {
                // The flag is set by Disconnect before the client disconnects. Only a requested
                // disconnect is reported to listeners. Any other disconnect starts a reconnect
                // right away, without raising DisconnectEvent.
                if (ChatManager.Instance.IsExplicitDisconnect)
                {
                    if (this.OnDisconnectEvent != null)
                    {
                        this.OnDisconnectEvent();
                    }
                }
                else
                {
                    ChatManager.Instance.Reconnect();
                }
            }

            public void OnConnected()
            {
                if (this.OnConnectEvent != null)
                {
                    this.OnConnectEvent();
                }
            }

            public void OnChatStateChange(ChatState state)
            {
                // use OnConnected and OnDisconnected callbacks to handle just in time information about what to do
            }

            /// <summary>
            /// The senders and messages arrays are walked in parallel by index. Entries that do not
            /// deserialize are skipped.
            /// </summary>
            public void OnGetMessages(string channelName, string[] senders, object[] messages)
            {
                // Status channel traffic (the heartbeats) raises no event here. It is read later
                // from the channel history by GetOnlineUserList.
                if (ChatChannelManager.IsStatusChannel(channelName))
                    return;

                if (ChatChannelManager.IsNoticeChannel(channelName))
                {
                    // Notice messages are deserialized only when something is listening, and only
                    // the message text is passed on.
                    if(NoticeReceivedEvent != null)
                    {
                        for (int i = 0; i < senders.Length; i++)
                        {
                            ChatMessage msg = ChatMessage.Deserialize(messages[i]);
                            if (msg == null)
                                continue;

                            NoticeReceivedEvent(msg.Message);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < senders.Length; i++)
                    {
                        ChatMessage msg = ChatMessage.Deserialize(messages[i]);
                        if (msg == null)
                            continue;

                        if (this.PublicReceiveEvent != null)
                        {
                            this.PublicReceiveEvent(senders[i], msg.NickName, msg.Message);
                        }
                    }
                }
            }

            /// <summary>
            /// Private messages are deserialized the same way as public ones and passed on with the
            /// sender id, the nickname and the text.
            /// </summary>
            public void OnPrivateMessage(string sender, object message, string channelName)
            {
                ChatMessage msg = ChatMessage.Deserialize(message);
                if (msg == null)
                    return;

                if (this.PrivateReceiveEvent != null)
                {
                    this.PrivateReceiveEvent(sender, msg.NickName, msg.Message);
                }
            }

            /// <summary>
            /// The results array is parallel to channels. Status and notice channels are skipped,
            /// so only public channels raise SubscribeEvent.
            /// </summary>
            public void OnSubscribed(string[] channels, bool[] results)
            {
                for (int i = 0; i < channels.Length; i++)
                {
                    if (ChatChannelManager.IsStatusChannel(channels[i]))
                        continue;

                    if (ChatChannelManager.IsNoticeChannel(channels[i]))
                        continue;

                    if (results[i] && this.OnSubscribeEvent != null)
                    {
                        ChatCountry channelCountry = ChatCountry.Global;
                        int channelNum = 0;
                        ChatChannelManager.GetChannelInfo(channels[i], out channelCountry, out channelNum);
                        
                        // Each successful public subscription becomes the stored default, so the
                        // next Connect rejoins this channel.
                        ChatChannelManager.Instance.SetDefaultChannel(channels[i]);

                        this.OnSubscribeEvent(channels[i], channelCountry, channelNum);
                    }
                }
            }

            public void OnUnsubscribed(string[] channels)
            {
            }

            /// <summary>
            /// user의 status 변경이 있을 시 callbacked함.
            /// _statusChannels를 구독하고 있을 때만 합니다. 
            /// </summary>
            /// <param name="user"></param>
            /// <param name="status"></param>
            /// <param name="gotMessage"></param>
            /// <param name="message"></param>
            public void OnStatusUpdate(string user, int status, bool gotMessage, object message)
            {
            }

            public void DebugReturn(DebugLevel level, string message)
            {
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Created once in the constructor and kept for the life of the singleton. It is reused for
        /// every Connect and Reconnect.
        /// </summary>
        private ChatClient _client;
        private Listener _listener;

        /// <summary>
        /// Holds the public channel currently joined. It stays null until the first Subscribe, and
        /// while it is null Subscribe skips the unsubscribe step.
        /// </summary>
        private string _publishChannel;
        /// <summary>
        /// Holds the six status channel names for the current channel. They are indexed by
        /// SendHeartbeat and walked by GetOnlineUserList, and they are null until the first
        /// Subscribe.
        /// </summary>
        private string[] _statusChannels;

        /// <summary>
        /// Holds the country and channel number that Subscribe last joined. They are first set from
        /// the saved default in Connect and reused by InitialSubscribe and ChangeChannelNum.
        /// </summary>
        private ChatCountry _currentCountry;
        private int _currentChannelNum;
        /// <summary>
        /// Kept from Connect so that Reconnect can authenticate as the same user.
        /// </summary>
        private string _userId;

        private static ChatManager _instance;
        protected ChatManager()
        {
            this._listener = new Listener();
            // The ChatClient is given the listener and set to use UDP.
            this._client = new ChatClient(this._listener, ConnectionProtocol.Udp);
            this.IsExplicitDisconnect = false;
        }


        #region Events

        /// <summary>
        /// These event accessors forward handlers to the listener's events, so adding or removing a
        /// handler here changes what the listener raises.
        /// </summary>
        public event OnConnect ConnectEvent
        {
            add { this._listener.OnConnectEvent += value; }
            remove { this._listener.OnConnectEvent -= value; }
        }

        public event OnDisconnect DisconnectEvent
        {
            add { this._listener.OnDisconnectEvent += value; }
            remove { this._listener.OnDisconnectEvent -= value; }
        }

        public event OnSubscribe SubscribeEvent
        {
            add { this._listener.OnSubscribeEvent += value; }
            remove { this._listener.OnSubscribeEvent -= value; }
        }

        public event OnReceive PublicReceiveEvent
        {
            add { this._listener.PublicReceiveEvent += value; }
            remove { this._listener.PublicReceiveEvent -= value; }
        }

        public event OnReceive PrivateReceiveEvent
        {
            add { this._listener.PrivateReceiveEvent += value; }
            remove { this._listener.PrivateReceiveEvent -= value; }
        }

        public event OnNoticeReceive NoticeReceiveEvent
        {
            add { this._listener.NoticeReceivedEvent += value; }
            remove { this._listener.NoticeReceivedEvent -= value; }
        }

        #endregion

        public static ChatManager Instance
        {
            get 
            {
                if(_instance == null)
                {
                    _instance = new ChatManager();
                } 
                return _instance; 
            }
        }

        public string LocalUserId { get { return this._client.UserId; } }

        public bool CanChat 
        {
            get
            {
                // Returns false instead of throwing if the client is missing. Otherwise it returns
                // the client's CanChat.
                if (this._client == null)
                    return false;

                return this._client.CanChat;
            }
        }

        /// <summary>
        /// False means the next OnDisconnected triggers a reconnect. Connect resets the flag to
        /// false, and Disconnect sets it to the value passed in.
        /// </summary>
        public bool IsExplicitDisconnect { get; private set; }

        public ChatCountry CurrentChannelCountry { get { return this._currentCountry; } }
        public int CurrentChannelNum { get { return this._currentChannelNum; } }

        /// <summary>
        /// 채팅 Connect시 초기 Subscribe
        /// </summary>
        private void InitialSubscribe()
        {
            // Rejoins whatever country and channel are current. After Connect, that is the pair
            // read from the saved default.
            this.Subscribe(this._currentCountry, this._currentChannelNum);
        }


        /// <summary>
        /// 채팅을 연결합니다.
        /// userId를 기준으로 OnConnectEvent발생 시 InitialSubscribe됩니다.
        /// </summary>
        /// <param name="userId"></param>
        public bool Connect(string userId)
        {
			#region // 자동 채팅방 연결에 필요한 데이터 get
			string defaultChannelName = ChatChannelManager.Instance.GetDefaultChannel();
            // For example, a saved value of "Malaysia:1" sets the current country to Malaysia and
            // the current channel number to 1 before the connection starts.
            ChatChannelManager.GetChannelInfo(defaultChannelName, out this._currentCountry, out this._currentChannelNum); // 기존에 있던 channel 정보를 셋팅 시켜줌.
            this._userId = userId;
            this.IsExplicitDisconnect = false;
			#endregion

			// Removing before adding keeps exactly one InitialSubscribe handler, however many
			// times Connect or Reconnect run.
			this._listener.OnConnectEvent -= this.InitialSubscribe;
            this._listener.OnConnectEvent += this.InitialSubscribe;

            // Returns whether the connect request was issued. The subscribe happens later, in the
            // connect callback.
            bool isSuccess = this._client.Connect(ChatConsts.GetAppId(), "1.0.0", new AuthenticationValues(userId));

			return isSuccess;
        }


        /// <summary>
        /// 채팅 서비스에 연결을 다시 시도합니다.
        /// </summary>
        public bool Reconnect()
        {
            // Uses the same remove-then-add step as Connect. The stored country and channel number
            // are not reread here, so the last joined channel is rejoined.
            this._listener.OnConnectEvent -= this.InitialSubscribe;
            this._listener.OnConnectEvent += this.InitialSubscribe;

            return this._client.Connect(ChatConsts.GetAppId(), "1.0.0", new AuthenticationValues(this._userId));
        }


        /// <summary>
        /// 채팅 lobby갱신.
        /// </summary>
        public void Update()
        {
            // Must be called repeatedly. Without Service, no callbacks run, so there are no
            // messages, no subscription results and no reconnects.
            if(this._client != null)
                this._client.Service();
        }


        /// <summary>
        /// 채팅 uninit.
        /// </summary>
        public void Disconnect(bool isExplicitDisconnect)
        {
            // Sets the flag before disconnecting so that OnDisconnected can read it. Passing false
            // makes the client reconnect after the disconnect.
            this.IsExplicitDisconnect = isExplicitDisconnect;
            this._client.Disconnect();
        }


        /// <summary>
        /// country, channelNum 기준 채팅 SUB. 채팅 SUB시 기존 SUB되있던 채팅은 UNSUB됩니다.
        /// 비속어 필터 체크를 하지 않음.
        /// </summary>
        /// <param name="country"></param>
        /// <param name="channelNum"></param>
        /// <param name="isReceiveHistroy">초기에 사용자한테 쌓였던 채팅을 받지 않으려면 false, 받을거면 true. </param>
        /// <returns>Subscribe 요청 성공 여부</returns>
        public bool Subscribe(ChatCountry country, int channelNum, bool isReceiveHistroy = false)
        {
            // Uses the old current country and number, which are only overwritten below.
            // Reordering these steps would unsubscribe the new channels instead of the old ones.
            if (!string.IsNullOrEmpty(this._publishChannel))
            {
				this._client.Unsubscribe(ChatChannelManager.Instance.GetSubscribeChannels(this._currentCountry,
                                                                                          this._currentChannelNum));
            }

			this._currentCountry = country;
            this._currentChannelNum = channelNum;

            this._publishChannel = ChatChannelManager.Instance[country, channelNum];
            this._statusChannels = ChatChannelManager.Instance.GetSubscribeStatusChannels(country, channelNum);

			// A history count of 0 requests no past messages, and -1 requests the history
			// available from the server.
			bool success = this._client.Subscribe(new string[] { this._publishChannel }, isReceiveHistroy ? -1 : 0);
			// Status channels always fetch history, so the heartbeats that are already stored can
			// be used by GetOnlineUserList.
			bool success2 = this._client.Subscribe(this._statusChannels, -1);

			ChatChannel noticeChannel;
            // The notice channel is subscribed only if the client does not know it yet, so it
            // stays joined across channel changes.
            if (!this._client.TryGetChannel(ChatChannelManager.NOTICE_CHANNEL, false, out noticeChannel))
            {
                this._client.Subscribe(new string[] { ChatChannelManager.NOTICE_CHANNEL }, -1);
            }

			// The result covers only the public and status subscribe requests, not the notice
			// subscribe request.
			return success && success2;
        }

        public bool ChangeChannelCountry(ChatCountry country, bool isReceiveHistroy = false)
        {
            // Switching country always resets to channel 0.
            return this.Subscribe(country, 0, isReceiveHistroy);
        }

        public bool ChangeChannelNum(int channelNum, bool isReceiveHistroy = false)
        {
            // Keeps the current country. Out-of-range numbers are clamped by the
            // ChatChannelManager indexers.
            return this.Subscribe(this._currentCountry, channelNum, isReceiveHistroy);
        }



        public List<object> GetCurrentChannelHistory()
        {
            ChatChannel channel;
            // Returns the message list of the current public channel. It returns an empty list and
            // logs a warning when the channel is not found.
            if (this._client.TryGetChannel( this._publishChannel, false, out channel))
            {
                return channel.Messages;
            }

			UnityEngine.DebugLog.Warning("Channel not found!!");
            return new List<object>();
        }

        public List<object> GetPrivateChannelHistory(string oppositeId)
        {
            ChatChannel channel;
            // Looks up the private channel for the given user. It returns an empty list when there
            // is none.
            if (this._client.TryGetChannel(this._client.GetPrivateChannelNameByUser(oppositeId), true, out channel))
            {
                return channel.Messages;
            }

            return new List<object>();
        }


        /// <summary>
        /// 현재 채널에 대화합니다.
        /// </summary>
        /// <param name="message"></param>
        public bool SendPublic(string message)
        {
			// The message is serialized with the local user id and the nickname and published to
			// the current public channel.
			return this._client.PublishMessage(this._publishChannel, ChatMessage.Serialize(this._client.UserId, GlobalData.Nick, message));
		}


        /// <summary>
        /// 유저 한테 1:1 대화합니다.
        /// </summary>
        /// <param name="toId"></param>
        /// <param name="message"></param>
        public bool SendPrivate(string toId, string message)
        {
            return this._client.SendPrivateMessage(toId, ChatMessage.Serialize(this._client.UserId, GlobalData.Nick, message));
        }

        /// <summary>
        /// 유저 status 확인용 Heartbeat.
        /// heartbeat 메시지를 자신의 채널에 뿌려 다른유저들에게 hearbeat를 보냅니다.
        /// </summary>
        public bool SendHeartbeat(int statusChannelNum)
        {
            // The index is not clamped, so it must be between 0 and 5, and Subscribe must have run
            // before this is called. The message body is the sender's own user id.
            return this._client.PublishMessage(this._statusChannels[statusChannelNum], ChatMessage.Serialize(this._client.UserId, GlobalData.Nick, this._client.UserId));
        }



        public bool SendNotice(string message, string administratorName = "administrator")
        {
            // The administrator name is used both as the sender id and as the nickname.
            return this._client.PublishMessage(ChatChannelManager.NOTICE_CHANNEL, ChatMessage.Serialize(administratorName, administratorName, message));
        }


        public List<ChatUser> GetOnlineUserList(double onlineStatusInterval)
        {
            List<ChatUser> userList = new List<ChatUser>();

            // Scans the message history of every status channel the client has joined. The result
            // is the users whose heartbeat is recent enough.
            for (int cn = 0; cn < this._statusChannels.Length; cn++)
            {
                ChatChannel channel;
                if (this._client.TryGetChannel(this._statusChannels[cn], false, out channel))
                {
                    // The history is read through PublicChannels with the same name that
                    // TryGetChannel just confirmed.
                    List<object> history = this._client.PublicChannels[this._statusChannels[cn]].Messages;
                    for (int i = 0; i < history.Count; i++)
                    {
                        ChatMessage msg = ChatMessage.Deserialize(history[i]);
                        
                        if (msg == null)
                            continue;

                        // 중복체크
                        if (userList.Find(user=> { return user.UserNo == msg.UserId; }) != null)
                            continue;

                        // Users already in the list are skipped first. A user counts as online
                        // when now minus the message time stamp is at most the interval. For
                        // example, with now = 1000, TimeStamp = 950 and interval = 60, the
                        // difference is 50, so the user is added.
                        if (DateTime.Now.ToUnixTime() - msg.TimeStamp <= onlineStatusInterval)
                        {
                            userList.Add(new ChatUser(msg.UserId, msg.NickName));
                        }
                    }
                }
            }

            return userList;
        }
    }
}
