// Stand-in for the game engine's scripting API (UnityEngine.UI): InputField, holding what the user typed and raising
// onValueChanged when it changes. See README.md.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		string m_Text = "";
		OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value) return;
				m_Text = value;
				m_OnValueChanged.Invoke(m_Text);
			}
		}
	}
}
