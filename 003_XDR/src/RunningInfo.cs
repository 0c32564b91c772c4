/*
 * Shows a version string and the screen resolution in a 150 by 120 box at the top left, and keeps
 * itself alive across scene loads.
 */
using UnityEngine;

public class RunningInfo : MonoBehaviour {

    public string version;


	void Awake()
	{
		DontDestroyOnLoad(this);
	}

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, 150, 120));
        GUILayout.Label("ver : " + version);

        GUILayout.Label(Screen.width + " x " + Screen.height);
        GUILayout.EndArea();
    }

}
