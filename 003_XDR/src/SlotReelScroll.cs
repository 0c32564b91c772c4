/*
 * Drives one slot reel made of a fixed set of item views that are recycled as the content scrolls.
 * SetSlotData lays the items out around the center and binds them to a circular data list. Update
 * then runs whenever the content's integer y changes: it moves any item that has dropped below the
 * view to just above the current top item and gives it the next data entry. MoveReelToSelectIndex
 * sorts the items by height and rebinds them so a chosen data index lands on the middle item. The
 * GetMiddle and GetDiffToCenter helpers find the item within half an item of the center.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlotReelScroll : MonoBehaviour
{
	public RectTransform content;
	public List<SlotReelScrollItem> itemList;
	
	private List<FortuneSlot.SlotItemData> _dataList = new List<FortuneSlot.SlotItemData>();
	private bool _isInit = false;
	private Vector2 _prevPosition = new Vector2();
	private SlotReelScrollItem _topItem;
	private FortuneSlot.SlotItemData _topItemData;
	private int _itemMovingLine;
	public int itemHeight;
	
	// Use this for initialization
	void Start ()
	{
		_prevPosition = Vector2.zero;
		content.anchoredPosition = Vector2.zero;
		// An item is recycled once its center is more than half the view height plus half an item
		// below the center; with a view of 300 and items of 100, that is 50 + 150 = 200.
		_itemMovingLine = itemHeight / 2 + (int)content.rect.height / 2;

		List<FortuneSlot.SlotItemData> itemList = new List<FortuneSlot.SlotItemData>();
		List<int> symbolList = new List<int>() {0, 2, 3, 4, 5, 2, 3, 4, 5, 1, 2, 1, 1};
		for (int i = 0 ; i < symbolList.Count ; i++)
		{
			FortuneSlot.SlotItemData data = new FortuneSlot.SlotItemData();
			data.symbolIndex = symbolList[i];
			data.listIndex = i;
			itemList.Add(data);
		}
			
		Clear();
	}

	public void Clear()
	{
		_prevPosition = Vector2.zero;
		content.anchoredPosition = Vector2.zero;
		// This is the number of items that fit below the center, plus one. With a content height
		// of 300 and items of 100, (150 - 50) / 100 + 1 = 2, so item 0 sits at -200, item 2 at 0
		// and item 3 at 100.
		int startIndex = ((int)content.rect.height / 2 - itemHeight / 2) / itemHeight + 1;
		
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].ClearItem();
			itemList[i].transform.localPosition = new Vector3(0, (i - startIndex) * itemHeight, 0);
		}
		_dataList.Clear();
		_isInit = false;
	}
	
	public void SetSlotData(List<FortuneSlot.SlotItemData> slotDataList)
	{
		Clear();
		_dataList = slotDataList;
		
		int startIndex = ((int)content.rect.height / 2 - itemHeight / 2) / itemHeight + 1;
		for (int i = 0; i < itemList.Count; i++)
		{
			// Item i gets data index i - startIndex, wrapped; with startIndex 2 the center item
			// gets entry 0 and the items below it get the last entries.
			itemList[i].SetItem(_dataList[GetFixedDataListIndex(i - startIndex)]);
		}
		
		// Recycling continues from these two values: the next moved item is placed above item 3
		// and gets the entry after _topItemData.
		_topItem = itemList[3];
		_topItemData = _dataList[2];
		_isInit = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isInit == false)
			return;

		// Only whole-unit changes in the content's y trigger a recycling pass.
		if ((int)content.anchoredPosition.y != (int)_prevPosition.y)
		{
			foreach (SlotReelScrollItem item in itemList)
			{
				// The item's position in the view is its local y plus the content offset; below
				// -_itemMovingLine it is out of view.
				if (item.transform.localPosition.y + content.anchoredPosition.y + _itemMovingLine < 0f)
				{
					MoveItemToTop(item);
				}
			}
			
			_prevPosition = content.anchoredPosition;
		}
	}

	private void MoveItemToTop(SlotReelScrollItem item)
	{
		// Placing the item one itemHeight above the current top keeps the spacing even.
		item.transform.localPosition = new Vector3(_topItem.transform.localPosition.x, _topItem.transform.localPosition.y + itemHeight, _topItem.transform.localPosition.z);

		var data = GetNextData(_topItemData);
		item.SetItem(data);
		_topItem = item;
		_topItemData = data;
	}

	private FortuneSlot.SlotItemData GetNextData(FortuneSlot.SlotItemData data)
	{
		// The last entry wraps back to the first, which makes the reel loop.
		if (data.listIndex == _dataList.Count - 1)
			return _dataList[0];
		else
			return _dataList[data.listIndex + 1];
	}

	/// <summary>
	/// dataList.index - startIndex 된 아이템부터 Top에서부터 순서대로 재배치
	/// </summary>
	private void ResetSlotItem(int startDataListIndex)
	{
		int itemListStartIndex = 0;
		for (itemListStartIndex = 0; itemListStartIndex < itemList.Count; itemListStartIndex++)
		{
			itemList[itemListStartIndex].SetItem(_dataList[GetFixedDataListIndex(startDataListIndex + itemListStartIndex)]);
		}

		// The top data is the entry bound to the last (highest) item, so recycling carries on from
		// it.
		_topItemData = _dataList[GetFixedDataListIndex(startDataListIndex + itemList.Count - 1)];
	}
	
	public int GetFixedDataListIndex(int index)
	{
		// The count is added until the index is non-negative, so -2 with 13 entries gives 11; the
		// modulo then wraps indices that are too large.
		while (index < 0)
		{
			index += _dataList.Count;
		}

		return _dataList.Count == 0 ? 0 : index % _dataList.Count;
	}

	/// <summary>
	/// ResultIndex를 인자로 받아서 슬롯을 멈춤
	/// </summary>
	public void MoveReelToSelectIndex(int dataIndex)
	{
		// Sorting by ascending y puts the list in screen order from bottom to top, so the last
		// item is the top one and consecutive items get consecutive data indices.
		itemList.Sort((a, b) => a.transform.localPosition.y.CompareTo(b.transform.localPosition.y));

		_topItem = itemList[itemList.Count - 1];
		int middleItemIndex = itemList.IndexOf(GetMiddleItem());
		// The start index is chosen so the middle item receives dataIndex; with the middle at
		// sorted position 2 and dataIndex 5, the items are bound to 3, 4, 5, 6 and so on.
		ResetSlotItem(dataIndex - middleItemIndex);
	}

	public SlotReelScrollItem GetMiddleItem()
	{
		foreach (var item in itemList)
		{
			// An item counts as centered when its offset from the content origin is within half an
			// item, using integer division.
			if (Mathf.Abs(item.transform.localPosition.y + content.anchoredPosition.y) < itemHeight / 2)
				return item;
				
		}

		return null;
	}

	public int GetMiddleItemIndex()
	{
		foreach (var item in itemList)
		{
			if (Mathf.Abs(item.transform.localPosition.y + content.anchoredPosition.y) < itemHeight / 2)
				return item.index;
				
		}

		return 0;
	}

	public float GetDiffToCenter()
	{
		foreach (var item in itemList)
		{
			if (Mathf.Abs(item.transform.localPosition.y + content.anchoredPosition.y) < itemHeight / 2)
				return -(item.transform.localPosition.y + content.anchoredPosition.y);
				
		}

		return 0;
	}
}
