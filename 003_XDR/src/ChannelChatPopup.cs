using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Chat;

/// <summary>
/// Channel chat popup: the lobby's public channel, or a one-to-one chat with a player. It keeps
/// the recent lines of each conversation, sends what is typed to the open one, and clears the
/// private badge of the player whose chat is open.
/// </summary>
public class ChannelChatPopup : PopupBase
{
	public const int MAX_LINES = 50;

	public Text titleText;
	public Text chatText;
	public InputField chatInput;

	private ChatController _controller;
	private bool _listening = false;
	private string _privateId = null;
	private string _privateNick = string.Empty;

	private readonly List<string> _publicLines = new List<string>();
	private readonly Dictionary<string, List<string>> _privateLines = new Dictionary<string, List<string>>();

	public bool isPrivate { get { return _privateId != null; } }

	/// <summary>
	/// Called by ChatController once it connects: from then on this popup gathers the lines.
	/// </summary>
	public void Initialize(ChatController controller)
	{
		_controller = controller;
		if (_listening)
			return;
		_listening = true;
		ChatManager.Instance.PublicReceiveEvent += OnPublicReceive;
		ChatManager.Instance.PrivateReceiveEvent += OnPrivateReceive;
		ChatManager.Instance.SubscribeEvent += OnSubscribe;
	}

	void OnDestroy()
	{
		if (!_listening)
			return;
		ChatManager.Instance.PublicReceiveEvent -= OnPublicReceive;
		ChatManager.Instance.PrivateReceiveEvent -= OnPrivateReceive;
		ChatManager.Instance.SubscribeEvent -= OnSubscribe;
	}

	public void SetPublic()
	{
		_privateId = null;
		_privateNick = string.Empty;
		ChatPrivateBadge.Instance.openedId = null;
		if (titleText != null)
			titleText.text = ChatManager.Instance.CurrentChannelCountry.ToString() + " " + (ChatManager.Instance.CurrentChannelNum + 1);
		Refresh();
	}

	public void SetPrivate(string userId, string nickName)
	{
		_privateId = userId;
		_privateNick = nickName ?? string.Empty;
		ChatPrivateBadge.Instance.openedId = userId;
		ChatPrivateBadge.Instance.Clear(userId);
		if (titleText != null)
			titleText.text = _privateNick;
		Refresh();
	}

	/// <summary>
	/// A line from the game itself, shown in the open conversation.
	/// </summary>
	public void AddChat(string msg)
	{
		AddLine(CurrentLines(), msg);
		Refresh();
	}

	public void OnClickSend()
	{
		if (chatInput == null)
			return;
		string msg = chatInput.text.Trim();
		if (msg.Length == 0)
			return;

		if (!ChatManager.Instance.CanChat)
		{
			DebugLog.Warning("[ChannelChatPopup] chat is not connected");
			if (_controller != null)
				_controller.Connect();
			return;
		}

		bool sent = isPrivate ? ChatManager.Instance.SendPrivate(_privateId, msg) : ChatManager.Instance.SendPublic(msg);
		if (sent)
			chatInput.text = string.Empty;
	}

	public void OnClickPublic()
	{
		SetPublic();
	}

	public override void OnClose()
	{
		ChatPrivateBadge.Instance.openedId = null;
		base.OnClose();
	}

	void OnSubscribe(string channelName, ChatCountry country, int channelNum)
	{
		_publicLines.Clear();
		if (!isPrivate)
			SetPublic();
	}

	void OnPublicReceive(string senderId, string senderNickname, string message)
	{
		AddLine(_publicLines, Format(senderNickname, message));
		if (!isPrivate)
			Refresh();
	}

	/// <summary>
	/// Private lines are kept under the other player, whether they or this user sent them.
	/// </summary>
	void OnPrivateReceive(string senderId, string senderNickname, string message)
	{
		string opposite = senderId;
		if (senderId == ChatManager.Instance.LocalUserId)
		{
			if (_privateId == null)
				return;
			opposite = _privateId;
		}

		List<string> lines;
		if (!_privateLines.TryGetValue(opposite, out lines))
		{
			lines = new List<string>();
			_privateLines.Add(opposite, lines);
		}
		AddLine(lines, Format(senderNickname, message));
		if (opposite == _privateId)
			Refresh();
	}

	List<string> CurrentLines()
	{
		if (!isPrivate)
			return _publicLines;
		List<string> lines;
		if (!_privateLines.TryGetValue(_privateId, out lines))
		{
			lines = new List<string>();
			_privateLines.Add(_privateId, lines);
		}
		return lines;
	}

	static string Format(string nick, string message)
	{
		return "<color=#efcc06>" + nick + "</color> : " + message;
	}

	static void AddLine(List<string> lines, string line)
	{
		lines.Add(line);
		if (lines.Count > MAX_LINES)
			lines.RemoveAt(0);
	}

	void Refresh()
	{
		if (chatText == null)
			return;
		StringBuilder sb = new StringBuilder();
		foreach (string line in CurrentLines())
		{
			if (sb.Length > 0) sb.Append('\n');
			sb.Append(line);
		}
		chatText.text = sb.ToString();
	}
}
