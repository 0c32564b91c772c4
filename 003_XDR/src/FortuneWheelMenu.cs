/*
 * Writes a chip count, divided by 100 and comma-grouped (123456 gives "1,234"), into a label.
 */
using UnityEngine;
using HSPClient;

public class FortuneWheelMenu : MonoBehaviour
{
	public GameObject btnPanel;
	public UnityEngine.UI.Text chipTxt;

	public void SetChip(long chip)
	{
		chipTxt.text = string.Format("{0:#,0}", chip /100);
	}

	public void OnClickRanking()
	{
	}

	public void OnClickPayTable()
	{
	}
}
