using UnityEngine;

/// <summary>
/// Lower panel of a poker table: holds the action controls, and sends the quick chat and
/// emoticons picked there to its table.
/// </summary>
public class LowerControls : MonoBehaviour
{
	[SerializeField] private ActionControl _action;

	private PokerTable _table;

	public ActionControl action { get { return _action; } }

	PokerTable table
	{
		get
		{
			if (!_table)
				_table = PokerTable.GetOwnTable(transform);
			return _table;
		}
	}

	void Start()
	{
		if (_action != null)
			_action.OnLowerControls(gameObject);
	}

	void OnTable(PokerTable table)
	{
		_table = table;
	}

	public void SendChat(string text)
	{
		if (table != null)
			table.SendChat(text);
	}

	public void SendEmoticon(int index)
	{
		if (table != null)
			table.SendEmoticon(index);
	}
}
