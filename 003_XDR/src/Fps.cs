using UnityEngine;
using UnityEngine.UI;

public class Fps : MonoBehaviour {

	public Text m_text;

	private float m_start;//経過時間開始
	private int m_count;//カウンタ

	// Use this for initialization
	void Start () {
		
		m_text.text = "FPS:0";
		// The counter is kept across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {

		// Frames are counted over windows of at least 0.3 s. For example, 18 frames in 0.3 s shows
		// "FPS:60".
		float nowTime = Time.time - m_start;//経過時間
		
		if(0.3f > nowTime)
		{
			m_count ++;

		}else{
			m_text.text = "FPS:" + (int)(m_count / nowTime);
			m_count = 0;
			m_start = Time.time;//開始時間を現在時刻に更新
		}
		
	}

	void OnApplicationQuit()
	{
		Destroy(gameObject);
	}


}
