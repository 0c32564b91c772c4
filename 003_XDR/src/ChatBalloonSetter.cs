/*
 * Places chat, emoticon and betting-error balloons and gift icons taken from object pools. Seat
 * numbers within sitPositions get a fixed spot, and seats 4 to 6 are mirrored. Any other number
 * gets a random spot at the left or right camera edge. The balloon colour marks the local player's
 * own messages by comparing seats through BaccaratTable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatBalloonSetter : MonoBehaviour {
	public ObjectPool balloonPool;
	public ObjectPool giftIconPool;
	public ObjectPool betErrorPool;

	//자리에 앉은 사람들의 말풍선 위치
	public Vector3[] sitPositions = new Vector3[] {
		new Vector3( -424f, -28f, 0f), new Vector3( -265f, -103f, 0f), new Vector3( -105f, -143f, 0f),
		new Vector3( -55f, -153f, 0f), new Vector3( 105f, -143f, 0f), new Vector3( 265f, -103f, 0f), new Vector3( 424f, -28f, 0f)
	};
	//기타 대화 말풍선 위치
	public Vector3[] sidePositions = new Vector3[] {
		new Vector3( 0f, 0f, 0f), new Vector3( -320f, 30f, 0f), new Vector3( 320f, 30f, 0f),
		new Vector3( -400f, 215f, 0f), new Vector3( 400f, 215f, 0f), new Vector3( 88f, -292f, 0f), new Vector3( 370f, -292f, 0f)
	};


	public void ClearAll() {
		ClearGiftIcons ();
	}

	public void ClearGiftIcons() {
		giftIconPool.ClearAllPooledObjects (false); //false - do not deactive active objects!!!!!!!!!!! only pool objects
	}

	public void OnChat(int sitNo, string text)
	{
		if (text.Length > 20)
			text = text.Substring (0, 20);  // 20 character cutoff

		// SetText must run before SetBalloonPosition. It resets the colour that SetBalloonPosition
		// then sets, and it sets the width that SetReverseBalloon uses for its shift.
		ChatBalloon chat = balloonPool.GetPooledObject ().GetComponent<ChatBalloon> ();
		chat.gameObject.SetActive (true);
		chat.SetText(text, 3f);
		SetBalloonPosition (chat, sitNo);
	}

	public void OnEmoticon(int sitNo, int index)
	{
		ChatBalloon chat = balloonPool.GetPooledObject ().GetComponent<ChatBalloon> ();
		chat.gameObject.SetActive (true);
		chat.SetEmoticon (index, 3f);
		SetBalloonPosition (chat, sitNo);
	}

	public void OnBettingError(int side, string text) {
		GameObject betError = betErrorPool.GetPooledObject ();
		betError.SetActive (true);
		BetErrorBalloon errorBalloon = betError.GetComponent<BetErrorBalloon> ();
		errorBalloon.SetErrorMsg (side, text);
	}
		
	public void OnBettingError(Vector3 p, string text)
	{
		ChatBalloon chat = balloonPool.GetPooledObject().GetComponent<ChatBalloon>();
		chat.gameObject.SetActive(true);
		chat.SetText (text, 2f);

		chat.transform.position = p;
		Utility.LocalZTo0 (chat.transform);
	}

	public void SetBalloonColor(bool isMine)
	{
		//chip set balloon

	}

	//Error
	void SetErrorBalloonPosition(ChatBalloon chat, int side)
	{
		// Sides outside sidePositions are logged and ignored, and sides 2 and 4 are mirrored.
		if (side >= sidePositions.Length || side < 0) {
			DebugLog.Error ("Side Number Error : " + side);
			return;
		}

		//localPosition으로. position 설정하면, canvas 크기에 따라 적합하지 않을수 있}
		chat.transform.localPosition = sidePositions [side];

		if (side == 2 || side == 4) {
			chat.SetReverseBalloon ();
		}
	}

	///////////////////
	void SetBalloonPosition(ChatBalloon chat, int sitNo)
	{
		chat.SetBalloonColor (IsMine (sitNo));

		if (IsSittingPlayer (sitNo)) {
			chat.transform.localPosition = sitPositions [sitNo];

			//inverse chat balloon - 우측 4,5,6은 반대로 표시
			if (sitNo > 3) {   
				chat.SetReverseBalloon ();
			}

		} else {
			//get random
			int rand = Random.Range (0, 10);     DebugLog.Print("Random : " + rand);
			// Half the rolls go to the left edge, and the local player's own balloon always goes
			// left. The y value is a multiple of 10 from 0 to 190.
			if (rand < 5 || IsMine (sitNo)) {
				// orthographicSize times aspect is half the camera's view width.
				float x = -(Camera.main.orthographicSize * Camera.main.aspect);
				chat.transform.localPosition = new Vector3 (x, Random.Range (0, 20) * 10, 0);
			} else {
				float x = Camera. main.orthographicSize * Camera.main.aspect;
				chat.transform.localPosition = new Vector3 (x, Random.Range (0, 20) * 10, 0);
				chat.SetReverseBalloon ();
			}
		}

		// Moving the balloon to the last sibling draws the newest one above the others.
		chat.transform.SetAsLastSibling ();
	}

	public bool IsSittingPlayer(int sitNo)
	{
		if (sitNo >= 0 && sitNo < sitPositions.Length)
			return true;
		return false;
	}

	bool IsMine(int sitNo)
	{
		//자신의 baccaratPlayer
		BaccaratPlayer p = BaccaratTable.Instance.GetMyBaccaratPlayer();
		// With no local BaccaratPlayer this returns false, so every balloon then gets the default
		// colour.
		if ( p == null)
			return false;
		return (p._myPlayerInfo.info.sitNo == sitNo);
	}


	//IconGift

	public void OnSendGift(int iconIndex, Vector3 from, Vector3 to)
	{
		// No end action is passed, so IconGift runs its own scale-up and hide after it arrives.
		IconGift chat =  giftIconPool.GetPooledActiveObject ().GetComponent<IconGift> ();
		chat.Translate(iconIndex, from, to, true);  //end action null
	}
}
