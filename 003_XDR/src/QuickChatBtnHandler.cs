/*
 * Reads the label of its child Text once in Start, and on click hands that label to the
 * QuickChatPanel on its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickChatBtnHandler : MonoBehaviour {
	QuickChatPanel _quickChatPanel;
	string _txt;
	// Use this for initialization
	void Start () {
		_quickChatPanel = transform.parent.GetComponent<QuickChatPanel> ();
		_txt = base.transform.GetComponentInChildren<Text> ().text;
	}

	public void OnClickQuickChat(){
		_quickChatPanel.OnClickChatPanelButton(_txt);

	}
}
