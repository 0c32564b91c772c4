// Stand-in for ootii Messages (com.ootii.Messages): a real dispatcher; listeners added for a message type receive
// every message sent with that type. The game imports the namespace only. See README.md.
using System.Collections.Generic;

namespace com.ootii.Messages
{
	public static class MessageDispatcher
	{
		public delegate void Listener(string messageType, object data);

		static readonly Dictionary<string, List<Listener>> listeners = new Dictionary<string, List<Listener>>();

		public static void AddListener(string messageType, Listener handler)
		{
			List<Listener> list;
			if (!listeners.TryGetValue(messageType, out list)) listeners[messageType] = list = new List<Listener>();
			list.Add(handler);
		}

		public static void RemoveListener(string messageType, Listener handler)
		{
			List<Listener> list;
			if (listeners.TryGetValue(messageType, out list)) list.Remove(handler);
		}

		public static void SendMessage(string messageType, object data)
		{
			List<Listener> list;
			if (!listeners.TryGetValue(messageType, out list)) return;
			foreach (Listener handler in list.ToArray()) handler(messageType, data);
		}
	}
}
