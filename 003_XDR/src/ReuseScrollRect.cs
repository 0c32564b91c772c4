using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scroll list that keeps only the rows in view: callers give the row count and a callback that
/// fills a row for a data index; when the view scrolls, the rows are reused for the indices now in
/// view and the callback fills them again. Sits beside the ScrollRect it follows.
/// </summary>
public class ReuseScrollRect : MonoBehaviour
{
	[SerializeField] private ReuseScrollRectItem _itemPrefab;

	/// <summary>
	/// Rows that fit in the view; one more row is kept for the one coming in while scrolling.
	/// </summary>
	[SerializeField] private int _visibleCount = 8;

	[SerializeField] private float _moveSpeed = 3f;

	private ScrollRect _scrollRect;
	private readonly List<ReuseScrollRectItem> _items = new List<ReuseScrollRectItem>();
	private Action<ReuseScrollRectItem, int> _onUpdateItem;
	private int _count = 0;
	private int _startIdx = 0;
	private bool _moving = false;
	private float _moveTarget = 0f;
	private float _movePos = 0f;
	private bool _settingPosition = false;

	public int count { get { return _count; } }

	void Awake()
	{
		_scrollRect = GetComponent<ScrollRect>();
		if (_scrollRect != null)
			_scrollRect.onValueChanged.AddListener(OnScrolled);
	}

	void OnDestroy()
	{
		if (_scrollRect != null)
			_scrollRect.onValueChanged.RemoveListener(OnScrolled);
	}

	/// <summary>
	/// Starts the list over with count rows at the top; onUpdateItem fills each row in view.
	/// </summary>
	public void Init(int count, Action<ReuseScrollRectItem, int> onUpdateItem)
	{
		_onUpdateItem = onUpdateItem;
		_count = Mathf.Max(0, count);
		_startIdx = 0;
		_moving = false;
		SetPosition(0);
		Refresh();
	}

	public void Clear()
	{
		_count = 0;
		_startIdx = 0;
		_moving = false;
		foreach (ReuseScrollRectItem item in _items)
		{
			if (item != null)
				item.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// One more row at the end; with update the rows in view are filled again at once, else the
	/// caller calls UpdateItem after adding several.
	/// </summary>
	public void AddItem(bool update)
	{
		_count++;
		if (update)
			Refresh();
	}

	/// <summary>
	/// Fills the rows in view again from the data.
	/// </summary>
	public void UpdateItem()
	{
		Refresh();
	}

	/// <summary>
	/// Scrolls so that the row of index is the first in view: at once, or over a few frames.
	/// </summary>
	public void MoveTo(int index, bool immediately)
	{
		int target = Mathf.Clamp(index, 0, MaxStart());
		if (immediately)
		{
			_moving = false;
			_startIdx = target;
			SetPosition(target);
			Refresh();
		}
		else
		{
			_moveTarget = target;
			_movePos = _startIdx;
			_moving = true;
		}
	}

	public int getStartIdx()
	{
		return _startIdx;
	}

	void Update()
	{
		if (!_moving)
			return;

		_movePos = Mathf.MoveTowards(_movePos, _moveTarget, Mathf.Max(1f, _moveSpeed * _visibleCount * Time.deltaTime));
		int idx = Mathf.RoundToInt(_movePos);
		if (idx == (int)_moveTarget)
			_moving = false;
		if (idx != _startIdx)
		{
			_startIdx = idx;
			SetPosition(idx);
			Refresh();
		}
	}

	int MaxStart()
	{
		return Mathf.Max(0, _count - _visibleCount);
	}

	bool IsVertical()
	{
		return _scrollRect == null || _scrollRect.vertical || !_scrollRect.horizontal;
	}

	void SetPosition(int startIdx)
	{
		if (_scrollRect == null)
			return;

		int max = MaxStart();
		float t = max == 0 ? 0f : (float)startIdx / max;
		_settingPosition = true;
		if (IsVertical())
			_scrollRect.verticalNormalizedPosition = 1f - t;
		else
			_scrollRect.horizontalNormalizedPosition = t;
		_settingPosition = false;
	}

	void OnScrolled(Vector2 position)
	{
		if (_settingPosition)
			return;

		float t = IsVertical() ? 1f - _scrollRect.verticalNormalizedPosition : _scrollRect.horizontalNormalizedPosition;
		int idx = Mathf.Clamp(Mathf.RoundToInt(Mathf.Clamp01(t) * MaxStart()), 0, MaxStart());
		if (idx != _startIdx)
		{
			_moving = false;
			_startIdx = idx;
			Refresh();
		}
	}

	void Refresh()
	{
		_startIdx = Mathf.Clamp(_startIdx, 0, MaxStart());
		int rows = Mathf.Min(_visibleCount + 1, _count - _startIdx);

		for (int i = 0; i < rows; i++)
		{
			ReuseScrollRectItem item = GetItem(i);
			if (item == null)
				break;

			int index = _startIdx + i;
			item.gameObject.SetActive(true);
			item.Index = index;
			item.Item = item.gameObject;
			if (_onUpdateItem != null)
				_onUpdateItem(item, index);
		}

		for (int i = Mathf.Max(0, rows); i < _items.Count; i++)
		{
			if (_items[i] != null)
				_items[i].gameObject.SetActive(false);
		}
	}

	ReuseScrollRectItem GetItem(int slot)
	{
		while (_items.Count <= slot)
		{
			if (_itemPrefab == null)
			{
				DebugLog.Error("[ReuseScrollRect] no item prefab : " + name);
				return null;
			}

			ReuseScrollRectItem item = Instantiate(_itemPrefab);
			Transform parent = (_scrollRect != null && _scrollRect.content != null) ? _scrollRect.content : transform;
			item.transform.SetParent(parent, false);
			item.name = _itemPrefab.name + _items.Count;
			_items.Add(item);
		}
		return _items[slot];
	}
}
