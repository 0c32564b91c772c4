/*
 * Shows one bonus amount in optional chip and carat labels; Deselect greys out both labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusNum : MonoBehaviour {
	public Text caratTxt;
	public Text chipTxt;
	
	void _SetChip(long chip)
	{
		if( chipTxt == null ) return;

		string strChip = Utility.MoneyToString(chip, true);
		// Stacks the formatted chip string vertically after an empty size tag. For example, "12"
		// becomes "<size=14></size>\n1\n2".
		string ret = "<size=14></size>";
		for(int i=0; i<strChip.Length; i++)
		{
			ret += "\n" + strChip.Substring (i, 1 );
		}
						
		chipTxt.text = ret;
	}
	
	void _SetCarat(long carat)
	{
		if( caratTxt == null ) return;
		
		caratTxt.text = string.Format("{0}",carat);
	}
	
	public void SetAmount(long amount)
	{
		// The same amount goes to both labels; the carat label shows it unformatted.
		_SetChip(amount);
		_SetCarat(amount);
	}
	
	public void Deselect()
	{
		if( caratTxt != null ) caratTxt.color = new Color(0.34f, 0.34f, 0.34f);
		if( chipTxt != null ) chipTxt.color = new Color(0.34f, 0.34f, 0.34f);
	}
}
