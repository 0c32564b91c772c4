/*
 * One reel cell: it loads its symbol sprite from Resources by symbol id and records the data list
 * index and symbol id it shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotReelScrollItem : MonoBehaviour
{
	public Image sourceImage;

	public Text listIndexText;
	
	public Text symbolIndexText;

	private int _index;
	public int index
	{
		get { return _index; }
		// Setting either value also empties that value's label text.
		set { _index = value; listIndexText.text = string.Empty; }
	}
	
	private int _symbolIndex;
	public int symbolIndex
	{
		get { return _symbolIndex; }
		set { _symbolIndex = value; symbolIndexText.text = string.Empty; }
	}
	
	public void ClearItem()
	{
		sourceImage.sprite = null;
		index = 0;
		symbolIndex = 0;
	}

	public void SetItem(FortuneSlot.SlotItemData data)
	{
		// A missing sprite is logged but still assigned, so the cell shows no image.
		var sprite = Resources.Load<Sprite>("Images/FortuneSlot/Symbols/" + data.symbolIndex);
		
		if (sprite == null)
			DebugLog.Warning("Image is Null");
		
		sourceImage.sprite = sprite;
		index = data.listIndex;
		symbolIndex = data.symbolIndex;
	}
}
