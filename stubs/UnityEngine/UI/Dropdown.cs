// Stand-in for the game engine's scripting API (UnityEngine.UI): Dropdown, holding its options and the chosen index,
// raising onValueChanged when it changes. See README.md.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			string m_Text;
			public OptionData(string text) { m_Text = text; }
			public string text { get { return m_Text; } set { m_Text = value; } }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		int m_Value;
		List<OptionData> m_Options = new List<OptionData>();
		DropdownEvent m_OnValueChanged = new DropdownEvent();

		public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }

		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		// An index into the options; with no options it stays as it is.
		public int value
		{
			get { return m_Value; }
			set
			{
				if (value == m_Value || m_Options.Count == 0) return;
				m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
				m_OnValueChanged.Invoke(m_Value);
			}
		}

		public void AddOptions(List<string> options)
		{
			foreach (string s in options) m_Options.Add(new OptionData(s));
		}

		public void ClearOptions()
		{
			m_Options.Clear();
			m_Value = 0;
		}
	}
}
