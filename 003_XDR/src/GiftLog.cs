/*
 * Records, for each hand, which user numbers were sent a carat gift or a nice, with each number
 * held at most once per list. Setting handNo to a new value clears both lists before storing it.
 * ToJSON writes the hand number and both lists, and FromJSON clears the log and reads them back.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Who was sent a carat gift or a nice in the current hand; one of each per player and hand.
/// A new hand number starts an empty log. Kept across a table rejoin as JSON.
/// </summary>
public class GiftLog
{
	private long _handNo = 0;
	private readonly List<ulong> _caratRecipients = new List<ulong>();
	private readonly List<ulong> _niceRecipients = new List<ulong>();

	public long handNo
	{
		get { return _handNo; }
		set
		{
			// Assigning the same hand number keeps both lists, so repeated updates within one hand
			// drop no recipients.
			if (_handNo != value)
			{
				Clear();
				_handNo = value;
			}
		}
	}

	public int caratRecipients { get { return _caratRecipients.Count; } }

	public bool isEmpty { get { return _caratRecipients.Count == 0 && _niceRecipients.Count == 0; } }

	public bool IsCaratRecipient(ulong userNo) { return _caratRecipients.Contains(userNo); }

	public void AddCaratRecipient(ulong userNo)
	{
		if (!_caratRecipients.Contains(userNo))
			_caratRecipients.Add(userNo);
	}

	public bool IsNiceRecipient(ulong userNo) { return _niceRecipients.Contains(userNo); }

	public void AddNiceRecipient(ulong userNo)
	{
		if (!_niceRecipients.Contains(userNo))
			_niceRecipients.Add(userNo);
	}

	public void Clear()
	{
		_caratRecipients.Clear();
		_niceRecipients.Clear();
	}

	public string ToJSON()
	{
		var dic = new Dictionary<string, object>();
		dic["handNo"] = _handNo;
		dic["carat"] = _caratRecipients.ConvertAll(o => (object)o.ToString());
		dic["nice"] = _niceRecipients.ConvertAll(o => (object)o.ToString());
		return MiniJSON.Json.Serialize(dic);
	}

	public void FromJSON(string json)
	{
		Clear();
		var dic = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
		if (dic == null)
			return;

		object value;
		// The field is set directly, and Clear leaves it alone, so a missing key keeps the
		// previous hand number.
		if (dic.TryGetValue("handNo", out value))
			_handNo = Convert.ToInt64(value);
		Read(dic, "carat", _caratRecipients);
		Read(dic, "nice", _niceRecipients);
	}

	static void Read(Dictionary<string, object> dic, string key, List<ulong> list)
	{
		object value;
		// A missing key or a non-list value leaves that list empty; null, non-numeric or repeated
		// entries are skipped, so ["7","x","7"] gives [7].
		if (!dic.TryGetValue(key, out value) || !(value is List<object>))
			return;
		foreach (object o in (List<object>)value)
		{
			ulong userNo;
			if (o != null && ulong.TryParse(o.ToString(), out userNo) && !list.Contains(userNo))
				list.Add(userNo);
		}
	}
}
