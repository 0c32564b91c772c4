// Stand-in for the game engine's scripting API (UnityEngine.UI): Text, a label holding its string, font and layout
// settings; its preferred size is a plain estimate from the characters and the font size. See README.md.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		static readonly Regex s_RichTag = new Regex(@"</?(b|i|color|size)(=[^>]*)?>", RegexOptions.IgnoreCase);

		string m_Text = "";
		[SerializeField] Font m_Font;
		int m_FontSize = 14;
		FontStyle m_FontStyle = FontStyle.Normal;
		TextAnchor m_Alignment = TextAnchor.UpperLeft;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public Font font { get { return m_Font; } set { m_Font = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }

		// Widest line: half the font size for a narrow character, the full size for a wide (CJK, full-width) one.
		public virtual float preferredWidth
		{
			get
			{
				float widest = 0f;
				foreach (string line in Lines()) widest = Mathf.Max(widest, LineWidth(line));
				return widest;
			}
		}

		// One font size per line, lines wrapped at the rect's width.
		public virtual float preferredHeight
		{
			get
			{
				RectTransform rt = rectTransform;
				float width = rt != null ? rt.rect.width : 0f;
				int lines = 0;
				foreach (string line in Lines())
				{
					float w = LineWidth(line);
					lines += width > 0f && w > width ? Mathf.CeilToInt(w / width) : 1;
				}
				return lines * m_FontSize;
			}
		}

		string[] Lines() { return s_RichTag.Replace(m_Text, "").Split('\n'); }

		float LineWidth(string line)
		{
			float w = 0f;
			foreach (char c in line) w += IsWide(c) ? m_FontSize : m_FontSize * 0.5f;
			return w;
		}

		static bool IsWide(char c)
		{
			return (c >= '\u1100' && c <= '\u11FF') || (c >= '\u2E80' && c <= '\uA4CF') || (c >= '\uAC00' && c <= '\uD7A3')
				|| (c >= '\uF900' && c <= '\uFAFF') || (c >= '\uFF00' && c <= '\uFF60') || (c >= '\uFFE0' && c <= '\uFFE6');
		}
	}
}
