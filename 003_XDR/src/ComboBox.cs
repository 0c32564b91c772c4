using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Drop-down list: the header shows the selected entry, a click on it opens the panel of entries,
/// and picking an entry selects it, closes the panel and raises onSelectionChanged.
/// </summary>
public class ComboBox : MonoBehaviour
{
	public enum PanelState
	{
		Closed,
		Opening,
		Opened,
		Closing,
	}

	public ComboBoxItem header;
	[SerializeField] private ComboBoxItem _itemTemplate;
	[SerializeField] private GameObject _panel;

	public List<ComboBoxItem> items = new List<ComboBoxItem>();
	public UnityEvent onSelectionChanged = new UnityEvent();

	private ComboBoxItem _selected;
	private PanelState _state = PanelState.Closed;

	public ComboBoxItem selected { get { return _selected; } }

	/// <summary>
	/// Opening shows the entries and Closing hides them; each settles to Opened or Closed on the
	/// next frame.
	/// </summary>
	public PanelState state
	{
		get { return _state; }
		set
		{
			_state = value;
			if (_panel != null)
				_panel.SetActive(value == PanelState.Opening || value == PanelState.Opened);
		}
	}

	void Awake()
	{
		if (header != null && header.buttonComponent != null)
			header.buttonComponent.onClick.AddListener(OnClickHeader);
		if (_itemTemplate != null)
			_itemTemplate.gameObject.SetActive(false);
		state = PanelState.Closed;
	}

	void Update()
	{
		if (_state == PanelState.Opening)
			_state = PanelState.Opened;
		else if (_state == PanelState.Closing)
			_state = PanelState.Closed;
	}

	public void OnClickHeader()
	{
		state = (_state == PanelState.Opened || _state == PanelState.Opening) ? PanelState.Closing : PanelState.Opening;
	}

	public void AddItem(string text, int intData, object objectData = null)
	{
		ComboBoxItem item;
		if (_itemTemplate != null)
		{
			item = Instantiate(_itemTemplate);
			item.transform.SetParent(_panel != null ? _panel.transform : transform, false);
			item.gameObject.SetActive(true);
		}
		else
		{
			item = new GameObject("ComboBoxItem").AddComponent<ComboBoxItem>();
			item.transform.SetParent(_panel != null ? _panel.transform : transform, false);
		}

		item.intData = intData;
		item.objectData = objectData;
		if (item.textComponent != null)
			item.textComponent.text = text;
		if (item.buttonComponent != null)
			item.buttonComponent.onClick.AddListener(() => Select(item));

		items.Add(item);
	}

	public void ClearItemList()
	{
		foreach (ComboBoxItem item in items)
		{
			if (item != null)
				Destroy(item.gameObject);
		}
		items.Clear();
		_selected = null;
		if (header != null && header.textComponent != null)
			header.textComponent.text = string.Empty;
	}

	/// <summary>
	/// Selects the first entry holding intData; listeners hear of it when the selection changes.
	/// </summary>
	public void SetSelectedWhereData(int intData)
	{
		ComboBoxItem item = items.Find(o => o.intData == intData);
		if (item != null)
			Select(item);
	}

	void Select(ComboBoxItem item)
	{
		bool changed = _selected != item;
		_selected = item;
		if (header != null && header.textComponent != null && item.textComponent != null)
			header.textComponent.text = item.textComponent.text;

		state = PanelState.Closing;
		if (changed)
			onSelectionChanged.Invoke();
	}
}
