/*
 * In Awake, when the camera is narrower than the default width, shifts some objects a fixed amount
 * toward x = 0 and scales the x position of others by the width ratio.
 */
using UnityEngine;

public class RelocationManager : MonoBehaviour {

	public GameObject[] relocationByDifference;
	public GameObject[] relocationByRatio;

	private float diff_;
	private float ratio_;

	void Awake () {
		diff_ = (CameraSize.instance.GetDefaultScreenWidth() - CameraSize.instance.m_width) * 0.5f;
		ratio_ = (CameraSize.instance.m_width / CameraSize.instance.GetDefaultScreenWidth());

		// A gap below 2 moves nothing, including the wider-than-default case where the gap is
		// negative.
		if (diff_ < 2)
			return;

		DebugLog.Print ("Difference  : " + diff_ + " Ratio : " + ratio_);
		foreach(GameObject go in relocationByDifference)
		{
			if(go.transform.position.x < 0)
			{
				go.transform.Translate(diff_ , 0, 0);
			}
			else
			{
				go.transform.Translate(diff_ * -1f, 0, 0);
			}
		}

		foreach(GameObject go in relocationByRatio)
		{
			// An object at x = 100 with a ratio of 0.8 moves by -20 to 80; the offset is measured
			// in world space but Translate applies it along the object's own axes.
			float x = go.transform.position.x * ratio_;
			float diff = x - go.transform.position.x;
			go.transform.Translate(diff , 0, 0);
		}
	}
}
