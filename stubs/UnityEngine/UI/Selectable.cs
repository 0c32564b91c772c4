// Stand-in for the game engine's scripting API (UnityEngine.UI): Selectable, the base of the controls (interactable,
// target graphic, colour tints), and its ColorBlock. See README.md.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color disabledColor { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		bool m_Interactable = true;
		Graphic m_TargetGraphic;
		ColorBlock m_Colors = new ColorBlock
		{
			normalColor = new Color(1f, 1f, 1f, 1f),
			highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
			pressedColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 1f),
			disabledColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 0.5f),
		};

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		// Unassigned, it is the graphic on the control's own object (a blank Image when there is none), as a control
		// made in the editor gets.
		public Graphic targetGraphic
		{
			get
			{
				if (m_TargetGraphic == null)
					m_TargetGraphic = GetComponent<Graphic>() ?? gameObject.AddComponent<Image>();
				return m_TargetGraphic;
			}
			set { m_TargetGraphic = value; }
		}

		public Image image { get { return targetGraphic as Image; } set { m_TargetGraphic = value; } }

		public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }

		public virtual bool IsInteractable() { return m_Interactable; }
	}
}
