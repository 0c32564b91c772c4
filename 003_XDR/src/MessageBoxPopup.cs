/*
 * Keeps unread-mail counts on two badges, both zeroed on wake. Showing selects the first tab,
 * closing asks the lobby for fresh counts, and each count reply updates one badge.
 */
using UnityEngine;
using XDR;

public class MessageBoxPopup : PopupBase
{
	public enum TabType
	{
		INBOX,
		INBOX_ADMIN,
		SENT
	}

	public enum INBOXTYPE
	{
		none,
		user,
		admin
	}

	[SerializeField] private UIBadge _newInboxBadge;
	[SerializeField] private UIBadge _newInboxAdminBadge;
	
	private void Awake()
	{
		_newInboxBadge.count = 0f;
		_newInboxAdminBadge.count = 0f;
	}
	
	public override void Show()
	{
		base.Show();
		SelectToggle(0);
	}
	
	public override void OnClose()
	{
		LobbyPacketHandler.Send(LobbyPacket.MakeMessage_NewMailCount1());
		base.OnClose();
	}

	public void XXP_CASINO_GetNewMailCount_L2C_2(IMessage message)
	{
		var msg = (XXP_CASINO_GetNewMailCount_L2C_2)message;
		// Any contentType other than user, none included, goes to the admin badge.
		if (msg.contentType == (int)INBOXTYPE.user)
		{
			_newInboxBadge.count = msg.newMailCount;
		}
		else
		{
			_newInboxAdminBadge.count = msg.newMailCount;
		}
	}
}
