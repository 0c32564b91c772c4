/*
 * Declares the chat country list and the delegate signatures for chat events: connecting,
 * disconnecting, users added or removed, messages, notices, unread badge counts and channel
 * subscription.
 */
using UnityEngine;
using System.Resources;

using NE.Chatting;
using NE.Chatting.TcpChat;

namespace Chat
{
	public enum ChatCountry
	{
		Global,
		Brazil,
		China,
		France,
		Germany,
		Indonesia,
		Japan,
		Malaysia,
		Romania,
		Russia,
		Turkey
	}
	
	public delegate void OnAddUser(ChatUser user);
	public delegate void OnChangeBadge(string oppositeId, string oppositeNick, int badgeCount, int badgeTotalCount);
	public delegate void OnConnect();
	public delegate void OnDisconnect();
	public delegate void OnNoticeReceive(string message);
	public delegate void OnReceive(string senderId, string senderNickname, string message);
	public delegate void OnRemoveUser(ChatUser user);
	public delegate void OnSubscribe(string channelName, ChatCountry country, int channelNum);
}
