/*
 * A pooled balloon that shows either text or an emoticon, sizes itself to its content and hides
 * itself after a delay through Invoke of HideChatBallon. Each show call cancels the earlier timer
 * first. OnEnable undoes the mirror flip, so a reused balloon starts unflipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatBalloon : MonoBehaviour {
	public RectTransform rect;
	public Image balloon; //default color
	public Text chat;
	public SpriteSetter emoticon;
	public float minWidth;     //일단 chat에만 사용
	public float maxWidth;
	public bool expandHeight;
	public float minHeight;
	public float maxHeight;

	Color defaultColor = new Color (1f, 0.8235294f, 0.29411766f);
	Color myColor = new Color (0.5294118f, 0.78431374f, 0.627451f);

	void OnEnable() {
		balloon.transform.localRotation = Quaternion.identity;
	}

	void OnDisable() {
		CancelInvoke();
	}

	void OnDestroy() {
		CancelInvoke();
	}

	public void SetBalloonColor(bool isMine){
		if (isMine) {
			balloon.color = myColor;
		} else {
			balloon.color = defaultColor;
		}
	}

	public void SetReverseBalloon()      // 180도 회전만
	{
		// The rotation adds to the current one, so a second call flips the balloon back. OnEnable
		// is what resets it.
		balloon.transform.Rotate (new Vector3 (0f, 180f, 0f));

		//좌우반전, 겹침 방지로 이미지 폭 만큼 뒤로 밀기
		transform.Translate (-rect.sizeDelta.x , 0f, 0f);
	}

	public void SetEmoticon(int frameInfo, float activeTime = 3f)
	{
		int index = frameInfo;

		gameObject.SetActive(true);  
		balloon.color = defaultColor;   //이모티콘은 기본 컬러 (my 가 아니라)

		chat.gameObject.SetActive (false);
		emoticon.gameObject.SetActive (true);
		emoticon.Set (index); //frame info   10, 11, 12
		// Emoticon balloons use a fixed 96 by 104 size instead of measuring content.
		rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, 96f);
		rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 104f);

		CancelInvoke ();
		// An activeTime of 0 leaves the balloon up with no hide scheduled.
		if (activeTime != 0) {
			Invoke ("HideChatBallon", activeTime);
		}
	}

	public void SetText(string text, float activeTime = 3f)
	{
		gameObject.SetActive(true);
		balloon.color = defaultColor;

		chat.gameObject.SetActive (true);
		emoticon.gameObject.SetActive (false);

		chat.text = text;

		// For example, a preferredWidth of 100 with min 60 and max 300 gives a 115 balloon and a
		// 100-wide text rect. Longer text is clamped to maxWidth.
		float ballonWidth = chat.preferredWidth + 15f;  //padding 15f
		if (ballonWidth > maxWidth) {
			ballonWidth = maxWidth;
		} else if (ballonWidth < minWidth) {
			ballonWidth = minWidth;
		}
		chat.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, ballonWidth - 15f);  //실제 chat폭이 text면적보다는 크게
		rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, ballonWidth);

		// Without expandHeight the text height stays at minHeight. With it, preferredHeight is
		// clamped into the range minHeight to maxHeight.
		float chatHeight = minHeight;
		if (expandHeight) {
			chatHeight = chat.preferredHeight;
			if (chat.preferredHeight > maxHeight)
				chatHeight = maxHeight;
			else if (chat.preferredHeight < minHeight)
				chatHeight = minHeight;
		}

		chat.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, chatHeight);
		rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,  chatHeight + 17f); //foot 바닥 넓이13, top넓이 roundcorner 4 => +17

		//off
		CancelInvoke ();
		if (activeTime != 0) {
			Invoke ("HideChatBallon", activeTime);
		}
	}

	void HideChatBallon ()
	{
		gameObject.SetActive(false);
	}
}
