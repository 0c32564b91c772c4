using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pooled balloon over a betting side telling why a bet was refused; it hides itself after a while
/// so the pool can hand it out again.
/// </summary>
public class BetErrorBalloon : MonoBehaviour
{
	public Text errorText;
	public Vector3[] sidePositions;
	public float activeTime = 2f;

	void OnDisable()
	{
		CancelInvoke();
	}

	public void SetErrorMsg(int side, string text)
	{
		gameObject.SetActive(true);
		if (errorText != null)
			errorText.text = text;

		if (sidePositions != null && side >= 0 && side < sidePositions.Length)
			transform.localPosition = sidePositions[side];
		else
			DebugLog.Error("[BetErrorBalloon] Side Number Error : " + side);

		// A newer message keeps the balloon up for its own full time.
		CancelInvoke("Hide");
		Invoke("Hide", activeTime);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
