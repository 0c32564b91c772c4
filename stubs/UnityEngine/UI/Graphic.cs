// Stand-in for the game engine's scripting API (UnityEngine.UI): Graphic and MaskableGraphic, the base of what the UI
// draws (colour, material, rect; nothing is rendered). See README.md.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		static Material s_DefaultUI;

		Material m_Material;
		Color m_Color = Color.white;

		public static Material defaultGraphicMaterial
		{
			get { return s_DefaultUI ?? (s_DefaultUI = new Material(new Shader { name = "UI/Default" }) { name = "Default UI Material" }); }
		}

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

		public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

		public virtual Material material
		{
			get { return m_Material != null ? m_Material : defaultMaterial; }
			set { m_Material = value; }
		}

		// No mask or effect modifies the material here, so what is rendered is the material itself.
		public virtual Material materialForRendering { get { return material; } }

		// Nothing is rendered, so there is no mesh to rebuild.
		public virtual void SetVerticesDirty() { }

		public virtual void SetNativeSize() { }
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
