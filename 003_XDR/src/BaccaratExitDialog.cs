/*
 * Confirms leaving a baccarat room: the leave handler sends a room leave request paired with a
 * baccarat leave message, switches the music and loads the next scene, while cancel or back only
 * hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratExitDialog : MonoBehaviour
{
	[SerializeField] protected Text _message1;
	[SerializeField] protected Text _message2;

	private void OnEnable()
	{
		transform.localPosition = Vector3.zero;
		// Placed last among its siblings so it draws above them.
		transform.SetAsLastSibling();
	}

	public void OnClickLeave()
	{
		BaccaratTable table = BaccaratTable.Instance;

		var leaveReq = new XR_Req_LeaveRoom_C2R_1();
		leaveReq.roomID.type = (byte)E_RoomType.RT_BACCARAT;
		leaveReq.roomID.subType = (byte)E_SubGameType.STGT_VIP;
		leaveReq.roomID.roomNo = table.GetRoomNo();

		var leaveReqSub = new XXP_BACCARAT_LeaveRoom_C2R_1();

		NetController.Instance.Send(new XDR.IMessage[] { leaveReq, leaveReqSub });

		Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);

		if (GlobalData.IsBaccaratFromTableList)
		{
			SystemScript.LoadLevel(SceneType.Baccarat);
		}
		else
		{
			SystemScript.LoadLevel(SceneType.Lobby);
		}
	}

	public void OnClickCancel()
	{
		gameObject.SetActive(false);
	}

	void OnBack()
	{
		OnClickCancel();
	}
}
