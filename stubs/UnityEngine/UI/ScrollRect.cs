// Stand-in for the game engine's scripting API (UnityEngine.UI): ScrollRect, holding its content and normalized
// scroll position (no layout: the position is kept as set) and raising onValueChanged when it moves. See README.md.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content;
		bool m_Horizontal = true;
		bool m_Vertical = true;
		float m_ScrollSensitivity = 1f;
		ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }

		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }

		public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }

		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public float horizontalNormalizedPosition
		{
			get { return m_NormalizedPosition.x; }
			set { SetNormalizedPosition(new Vector2(value, m_NormalizedPosition.y)); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { SetNormalizedPosition(new Vector2(m_NormalizedPosition.x, value)); }
		}

		void SetNormalizedPosition(Vector2 p)
		{
			if (p == m_NormalizedPosition) return;
			m_NormalizedPosition = p;
			m_OnValueChanged.Invoke(p);
		}
	}
}
