// Stand-in for Photon Chat (ExitGames.Client.Photon.Chat): a small in-process chat hub. Clients of this process
// connect under their user id; what one publishes reaches every client subscribed to that channel (history kept),
// private messages reach the named user; each client's events wait in its queue until its Service(). See README.md.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public enum ConnectionProtocol { Udp, Tcp }

	public enum DebugLevel { OFF, ERROR, WARNING, INFO, ALL }
}

namespace ExitGames.Client.Photon.Chat
{
	using ExitGames.Client.Photon;

	public enum ChatState { Uninitialized, ConnectingToFrontEnd, ConnectedToFrontEnd, Disconnected }

	public interface IChatClientListener
	{
		void DebugReturn(DebugLevel level, string message);
		void OnDisconnected();
		void OnConnected();
		void OnChatStateChange(ChatState state);
		void OnGetMessages(string channelName, string[] senders, object[] messages);
		void OnPrivateMessage(string sender, object message, string channelName);
		void OnSubscribed(string[] channels, bool[] results);
		void OnUnsubscribed(string[] channels);
		void OnStatusUpdate(string user, int status, bool gotMessage, object message);
	}

	public class AuthenticationValues
	{
		public string UserId { get; set; }

		public AuthenticationValues(string userId) { UserId = userId; }
	}

	public class ChatChannel
	{
		public readonly string Name;
		public readonly List<object> Messages = new List<object>();

		public ChatChannel(string name) { Name = name; }
	}

	public class ChatClient
	{
		readonly IChatClientListener listener;
		readonly Queue<Action> events = new Queue<Action>();
		readonly Dictionary<string, ChatChannel> privateChannels = new Dictionary<string, ChatChannel>();

		public readonly Dictionary<string, ChatChannel> PublicChannels = new Dictionary<string, ChatChannel>();
		public string UserId { get; private set; }
		public ChatState State { get; private set; }
		public bool CanChat { get { return State == ChatState.ConnectedToFrontEnd; } }

		public ChatClient(IChatClientListener listener, ConnectionProtocol protocol)
		{
			// The protocol is ignored and no connection is opened: clients reach each other only
			// inside this process through ChatHub, unlike Photon Chat, which connects to its
			// servers.
			this.listener = listener;
		}

		void Later(Action action)
		{
			lock (events) events.Enqueue(action);
		}

		void SetState(ChatState state)
		{
			State = state;
			listener.OnChatStateChange(state);
		}

		// Delivers the events queued for this client to its listener.
		public void Service()
		{
			while (true)
			{
				Action next;
				lock (events)
				{
					if (events.Count == 0) return;
					next = events.Dequeue();
				}
				next();
			}
		}

		public bool Connect(string appId, string appVersion, AuthenticationValues authValues)
		{
			if (State == ChatState.ConnectingToFrontEnd || State == ChatState.ConnectedToFrontEnd) return false;
			UserId = authValues != null && authValues.UserId != null ? authValues.UserId : Guid.NewGuid().ToString();
			State = ChatState.ConnectingToFrontEnd;
			// appId and appVersion are never checked here, so the connect always completes on the
			// next Service(), where Photon Chat fails the authentication for an unknown app id.
			ChatHub.Connect(this);
			Later(() =>
			{
				if (State != ChatState.ConnectingToFrontEnd) return;
				SetState(ChatState.ConnectedToFrontEnd);
				listener.OnConnected();
			});
			return true;
		}

		public void Disconnect()
		{
			if (State != ChatState.ConnectingToFrontEnd && State != ChatState.ConnectedToFrontEnd) return;
			ChatHub.Disconnect(this);
			State = ChatState.Disconnected;
			PublicChannels.Clear();
			Later(() =>
			{
				listener.OnChatStateChange(ChatState.Disconnected);
				listener.OnDisconnected();
			});
		}

		// messagesFromHistory: 0 none, -1 all kept, n the last n.
		public bool Subscribe(string[] channels, int messagesFromHistory)
		{
			if (!CanChat || channels == null || channels.Length == 0) return false;
			var results = new bool[channels.Length];
			var histories = new List<KeyValuePair<string, ChatHub.Line[]>>();
			for (int i = 0; i < channels.Length; i++)
			{
				histories.Add(new KeyValuePair<string, ChatHub.Line[]>(channels[i], ChatHub.Subscribe(this, channels[i], messagesFromHistory)));
				if (!PublicChannels.ContainsKey(channels[i])) PublicChannels[channels[i]] = new ChatChannel(channels[i]);
				// Every channel is reported as subscribed at once; there is no server answer to
				// wait for and no failed result.
				results[i] = true;
			}
			Later(() => listener.OnSubscribed(channels, results));
			foreach (KeyValuePair<string, ChatHub.Line[]> h in histories)
				if (h.Value.Length > 0) ReceivePublic(h.Key, h.Value);
			return true;
		}

		public bool Unsubscribe(string[] channels)
		{
			if (!CanChat || channels == null || channels.Length == 0) return false;
			foreach (string name in channels)
			{
				ChatHub.Unsubscribe(this, name);
				PublicChannels.Remove(name);
			}
			Later(() => listener.OnUnsubscribed(channels));
			return true;
		}

		public bool PublishMessage(string channelName, object message)
		{
			if (!CanChat || string.IsNullOrEmpty(channelName)) return false;
			ChatHub.Publish(this, channelName, message);
			return true;
		}

		public bool SendPrivateMessage(string target, object message)
		{
			if (!CanChat || string.IsNullOrEmpty(target)) return false;
			ChatHub.SendPrivate(this, target, message);
			ReceivePrivate(UserId, message, GetPrivateChannelNameByUser(target));
			return true;
		}

		public string GetPrivateChannelNameByUser(string userName)
		{
			return UserId + ":" + userName;
		}

		public bool TryGetChannel(string channelName, bool isPrivate, out ChatChannel channel)
		{
			return (isPrivate ? privateChannels : PublicChannels).TryGetValue(channelName, out channel);
		}

		internal void ReceivePublic(string channelName, ChatHub.Line[] lines)
		{
			Later(() =>
			{
				ChatChannel channel;
				if (!PublicChannels.TryGetValue(channelName, out channel)) return;
				var senders = new string[lines.Length];
				var messages = new object[lines.Length];
				for (int i = 0; i < lines.Length; i++)
				{
					senders[i] = lines[i].Sender;
					messages[i] = lines[i].Message;
					channel.Messages.Add(lines[i].Message);
				}
				listener.OnGetMessages(channelName, senders, messages);
			});
		}

		internal void ReceivePrivate(string sender, object message, string channelName)
		{
			Later(() =>
			{
				ChatChannel channel;
				if (!privateChannels.TryGetValue(channelName, out channel)) privateChannels[channelName] = channel = new ChatChannel(channelName);
				channel.Messages.Add(message);
				listener.OnPrivateMessage(sender, message, channelName);
			});
		}
	}

	// The chat server of this process: connected users and channels with their subscribers and history.
	internal static class ChatHub
	{
		internal struct Line
		{
			public string Sender;
			public object Message;
		}

		class Channel
		{
			public readonly List<ChatClient> Subscribers = new List<ChatClient>();
			public readonly List<Line> History = new List<Line>();
		}

		/// <summary>
		/// Publish drops the oldest line once a channel holds more than 100, so a later Subscribe
		/// with -1 gets at most 100 lines whatever the chat server would be set to keep.
		/// </summary>
		const int HistoryLimit = 100;
		static readonly object gate = new object();
		static readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>();
		static readonly List<ChatClient> clients = new List<ChatClient>();

		static Channel Get(string name)
		{
			Channel c;
			if (!channels.TryGetValue(name, out c)) channels[name] = c = new Channel();
			return c;
		}

		public static void Connect(ChatClient client)
		{
			lock (gate) if (!clients.Contains(client)) clients.Add(client);
		}

		public static void Disconnect(ChatClient client)
		{
			lock (gate)
			{
				clients.Remove(client);
				foreach (Channel c in channels.Values) c.Subscribers.Remove(client);
			}
		}

		public static Line[] Subscribe(ChatClient client, string name, int fromHistory)
		{
			lock (gate)
			{
				Channel c = Get(name);
				if (!c.Subscribers.Contains(client)) c.Subscribers.Add(client);
				int n = fromHistory < 0 ? c.History.Count : Math.Min(fromHistory, c.History.Count);
				return c.History.GetRange(c.History.Count - n, n).ToArray();
			}
		}

		public static void Unsubscribe(ChatClient client, string name)
		{
			lock (gate) Get(name).Subscribers.Remove(client);
		}

		public static void Publish(ChatClient from, string name, object message)
		{
			ChatClient[] to;
			var line = new Line { Sender = from.UserId, Message = message };
			lock (gate)
			{
				Channel c = Get(name);
				c.History.Add(line);
				if (c.History.Count > HistoryLimit) c.History.RemoveAt(0);
				to = c.Subscribers.ToArray();
			}
			foreach (ChatClient client in to) client.ReceivePublic(name, new[] { line });
		}

		public static void SendPrivate(ChatClient from, string target, object message)
		{
			ChatClient[] to;
			// A private message reaches only clients of this process that are connected under that
			// user id, every one of them if several share it.
			lock (gate) to = clients.FindAll(c => c != from && c.UserId == target).ToArray();
			foreach (ChatClient client in to) client.ReceivePrivate(from.UserId, message, client.GetPrivateChannelNameByUser(from.UserId));
		}
	}
}
