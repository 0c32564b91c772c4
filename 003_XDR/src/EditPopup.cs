using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Profile sub-popup to change one's nickname and status message; each changed one is sent, and
/// ProfilePopup reads the new values back from here when the server accepts them.
/// </summary>
public class EditPopup : PopupBase
{
	public InputField nickNameInput;
	public InputField statusMessageInput;

	private string _nickName = string.Empty;
	private string _statusMessage = string.Empty;

	public void SetInfo(string nickName, string statusMessage)
	{
		_nickName = nickName ?? string.Empty;
		_statusMessage = statusMessage ?? string.Empty;
		if (nickNameInput != null)
			nickNameInput.text = _nickName;
		if (statusMessageInput != null)
			statusMessageInput.text = _statusMessage;
	}

	public string GetNickName()
	{
		return nickNameInput != null ? nickNameInput.text.Trim() : _nickName;
	}

	public string GetStatusMessage()
	{
		return statusMessageInput != null ? statusMessageInput.text : _statusMessage;
	}

	/// <summary>
	/// Sends what changed; an empty nickname is refused here.
	/// </summary>
	public void OnClickSave()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		string nickName = GetNickName();
		string statusMessage = GetStatusMessage();

		if (string.IsNullOrEmpty(nickName))
		{
			DebugLog.Warning("[EditPopup] empty nickname is not sent");
			return;
		}

		bool sent = false;
		if (nickName != _nickName)
		{
			LobbyPacketHandler.Send(LobbyPacket.MakeMessage_NickName(nickName));
			sent = true;
		}
		if (statusMessage != _statusMessage)
		{
			LobbyPacketHandler.Send(LobbyPacket.MakeMessage_StatusMessage(statusMessage));
			sent = true;
		}

		if (!sent)
			OnClose();
	}
}
