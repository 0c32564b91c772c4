using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paged scroll view: once the view stops moving it snaps to the nearest page (a child of the
/// content) and reports a page change through OnItemCentered.
/// </summary>
public class SnapScrollRect : MonoBehaviour
{
	public event Action<int> OnItemCentered;

	private ScrollRect _scrollRect;

	private int _currentPage = 0;
	private bool _moved = false;
	private bool _snapping = false;

	public int currentPage { get { return _currentPage; } }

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

	int PageCount()
	{
		if (_scrollRect == null || _scrollRect.content == null)
			return 0;
		return _scrollRect.content.childCount;
	}

	void OnScrolled(Vector2 position)
	{
		if (!_snapping)
			_moved = true;
	}

	/// <summary>
	/// Snaps one frame after the last move.
	/// </summary>
	void LateUpdate()
	{
		if (!_moved)
			return;
		_moved = false;

		int pages = PageCount();
		if (pages < 2)
			return;

		float pos = Mathf.Clamp01(_scrollRect.horizontalNormalizedPosition);
		CenterOn(Mathf.RoundToInt(pos * (pages - 1)));
	}

	public void CenterOn(int page)
	{
		int pages = PageCount();
		if (pages == 0)
			return;

		page = Mathf.Clamp(page, 0, pages - 1);
		_snapping = true;
		_scrollRect.horizontalNormalizedPosition = pages > 1 ? (float)page / (pages - 1) : 0f;
		_snapping = false;

		if (page != _currentPage)
		{
			_currentPage = page;
			if (OnItemCentered != null)
				OnItemCentered(page);
		}
	}
}
