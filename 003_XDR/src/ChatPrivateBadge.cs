using System.Collections.Generic;
using Chat;

/// <summary>
/// Unread private chat messages, counted per sender; ChangeBadgeEvent tells the badges of a
/// change with the sender's count and the total.
/// </summary>
public class ChatPrivateBadge
{
	private static ChatPrivateBadge _instance;

	public static ChatPrivateBadge Instance
	{
		get
		{
			if (_instance == null)
				_instance = new ChatPrivateBadge();
			return _instance;
		}
	}

	public event OnChangeBadge ChangeBadgeEvent;

	private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();
	private readonly Dictionary<string, string> _nicks = new Dictionary<string, string>();

	/// <summary>
	/// The chat with this user is on screen, so their messages are read as they come.
	/// </summary>
	public string openedId { get; set; }

	protected ChatPrivateBadge()
	{
		ChatManager.Instance.PrivateReceiveEvent += OnPrivateReceive;
	}

	public int totalCount
	{
		get
		{
			int total = 0;
			foreach (int count in _counts.Values)
				total += count;
			return total;
		}
	}

	public int GetCount(string oppositeId)
	{
		int count;
		return _counts.TryGetValue(oppositeId, out count) ? count : 0;
	}

	void OnPrivateReceive(string senderId, string senderNickname, string message)
	{
		// Own messages come back on the private channel too.
		if (senderId == ChatManager.Instance.LocalUserId || senderId == openedId)
			return;

		_counts[senderId] = GetCount(senderId) + 1;
		_nicks[senderId] = senderNickname;
		Notify(senderId);
	}

	public void Clear(string oppositeId)
	{
		if (string.IsNullOrEmpty(oppositeId) || GetCount(oppositeId) == 0)
			return;
		_counts.Remove(oppositeId);
		Notify(oppositeId);
	}

	void Notify(string oppositeId)
	{
		string nick;
		_nicks.TryGetValue(oppositeId, out nick);
		if (ChangeBadgeEvent != null)
			ChangeBadgeEvent(oppositeId, nick, GetCount(oppositeId), totalCount);
	}
}
