/*
 * Writes chip and carat amounts into optional Text labels, skipping any label left unassigned; the
 * isBold flags have no effect here.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusBox : MonoBehaviour {
	public Text chipTxt_t;
	public Text caratTxt_t;
	
	public virtual void Init()
	{
		SetChip(0);
		SetCarat(0);
	}
		
	public void SetChip(long chip, bool isBold = false)
	{
		if( chipTxt_t == null ) return;
		
		// Chips are shown in hundredths with integer division, so 12399 shows as "123" and 0 shows
		// as "0".
		chipTxt_t.text = string.Format("{0:#,0}",(chip/100));
	}
	
	public void SetCarat(long carat, bool isBold = false)
	{
		if( caratTxt_t == null ) return;

		caratTxt_t.text = string.Format("{0:#,0}",(carat));
	}
}
