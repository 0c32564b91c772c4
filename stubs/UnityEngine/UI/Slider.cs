// Stand-in for the game engine's scripting API (UnityEngine.UI): Slider and Scrollbar, holding a value kept in range
// and raising onValueChanged when it changes. See README.md.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] RectTransform m_HandleRect;
		float m_MinValue = 0f;
		float m_MaxValue = 1f;
		float m_Value;
		SliderEvent m_OnValueChanged = new SliderEvent();

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }

		public float value
		{
			get { return m_Value; }
			set
			{
				// The range is fixed at 0 to 1 here, unlike Unity's Slider, whose minValue and
				// maxValue can be set.
				float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
				if (m_Value == v) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable]
		public class ScrollEvent : UnityEvent<float> { }

		float m_Value;
		ScrollEvent m_OnValueChanged = new ScrollEvent();

		public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (m_Value == v) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}
}
