// Another chat user in this process, for sessions that need one: the Photon Chat stand-in's hub is in-process, so a
// second user is a second ChatClient here, sending the game's chat messages (ChatMessage) and printing what it gets.
//   chat <id> connect [<nick>]        connect as user <id>
//   chat <id> join <channel>          subscribe to a channel, e.g. Global:0 (country:number) or goldensand-notice
//   chat <id> say <channel> <text>    publish to a channel
//   chat <id> tell <userId> <text>    send a private message
//   chat <id> leave                   disconnect
using System;
using System.Collections.Generic;
using System.IO;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.Chat;
using UnityEngine;

namespace Player
{
	public sealed class ChatPeer : IChatClientListener
	{
		static readonly Dictionary<string, ChatPeer> s_Peers = new Dictionary<string, ChatPeer>();
		static GameObject s_Runner;

		readonly ChatClient _client;
		readonly string _id;
		string _nick;
		TextWriter _out;

		ChatPeer(string id)
		{
			_id = id;
			_client = new ChatClient(this, ConnectionProtocol.Udp);
		}

		public static void Command(string text, TextWriter output)
		{
			string[] w = text.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length < 2) throw new ArgumentException("chat <id> connect [<nick>] | join <channel> | say <channel> <text> | tell <userId> <text> | leave");
			if (!s_Peers.TryGetValue(w[0], out ChatPeer peer)) s_Peers[w[0]] = peer = new ChatPeer(w[0]);
			peer._out = output;
			string arg = w.Length > 2 ? w[2] : "";
			int space = arg.IndexOf(' ');
			string first = space < 0 ? arg : arg.Substring(0, space), rest = space < 0 ? "" : arg.Substring(space + 1);
			bool ok;
			switch (w[1])
			{
				case "connect":
					peer._nick = arg.Length > 0 ? arg : w[0];
					ok = peer._client.Connect("stand-in", "1.0.0", new AuthenticationValues(w[0]));
					if (s_Runner == null)
					{
						s_Runner = new GameObject("[chat peers]") { hideFlags = HideFlags.HideAndDontSave };
						UnityEngine.Object.DontDestroyOnLoad(s_Runner);
						s_Runner.AddComponent<ChatPeerRunner>();
					}
					break;
				case "join": ok = peer._client.Subscribe(new[] { arg }, 0); break;
				case "say": ok = peer._client.PublishMessage(first, ChatMessage.Serialize(peer._id, peer._nick, rest)); break;
				case "tell": ok = peer._client.SendPrivateMessage(first, ChatMessage.Serialize(peer._id, peer._nick, rest)); break;
				case "leave": peer._client.Disconnect(); ok = true; break;
				default: throw new ArgumentException("chat <id>: connect, join, say, tell or leave");
			}
			output.WriteLine("[chat " + w[0] + "] " + w[1] + (ok ? " ok" : " refused"));
		}

		internal static void ServiceAll()
		{
			foreach (ChatPeer p in new List<ChatPeer>(s_Peers.Values)) p._client.Service();
		}

		void Print(string what) { _out?.WriteLine("[chat " + _id + "] " + what); }

		public void OnGetMessages(string channelName, string[] senders, object[] messages)
		{
			for (int i = 0; i < messages.Length; i++) Print("got on " + channelName + ": " + ChatMessage.Deserialize(messages[i]));
		}

		public void OnPrivateMessage(string sender, object message, string channelName)
		{
			if (sender != _id) Print("got private from " + sender + ": " + ChatMessage.Deserialize(message));
		}

		public void OnConnected() { Print("connected"); }
		public void OnDisconnected() { Print("disconnected"); }
		public void OnSubscribed(string[] channels, bool[] results) { Print("joined " + string.Join(", ", channels)); }
		public void OnUnsubscribed(string[] channels) { }
		public void OnChatStateChange(ChatState state) { }
		public void OnStatusUpdate(string user, int status, bool gotMessage, object message) { }
		public void DebugReturn(DebugLevel level, string message) { }
	}

	// Delivers the peers' chat events on the player loop, as the game's ChatController does for its own client.
	public sealed class ChatPeerRunner : MonoBehaviour
	{
		void Update() { ChatPeer.ServiceAll(); }
	}
}
