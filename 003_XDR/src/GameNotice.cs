/*
 * Shows a text notice and hides it after a delay, or keeps it until HideNotice when the delay is
 * zero or less; disabling or destroying the object stops pending hide timers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameNotice : MonoBehaviour {
	public Text _notice;
  public void OnDisable()
  {
    StopAllCoroutines();
  }

  public void OnDestroy()
  {
    StopAllCoroutines();
  }

  public void ShowNotice(string message, float time = 3.0f)
  {
    gameObject.SetActive(true);
    _notice.text = message;
    if (time > 0) StartCoroutine("TimerHide", time);
  }

  public void HideNotice()
  {
    StopAllCoroutines();

    gameObject.SetActive(false);
  }

  IEnumerator TimerHide(float time)
  {
    yield return new WaitForSeconds(time);
    gameObject.SetActive(false);
  }
}
