/*
 * Sends the given text to ChatSender's SendChat method, or does nothing if ChatSender is unset.
 */
using UnityEngine;

public class QuickChatPanel : MonoBehaviour {
	public GameObject ChatSender;


	public void OnClickChatPanelButton(string txt){
		if (ChatSender != null) {
			ChatSender.SendMessage("SendChat",txt);
		}
	}
}
