/*
 * Destroys the listed objects when play starts, then removes this component.
 */
using UnityEngine;

public class PlayModeCleaner : MonoBehaviour {

	public GameObject[] _targets;

	void Start()
	{
		if(Application.isPlaying && _targets != null)
		{
			foreach(GameObject target in _targets)
			Destroy(target);
		}

		Destroy(this);
	}
}
