/*
 * Wraps a TextMesh's text so no line reaches a width limit and the line count stays within a
 * maximum. Widths are measured glyph by glyph from the font, with optional word wrap and a
 * trailing ellipsis. Rich-text tags are found by a TagStripper, copied through without width, and
 * any tags after a cut are re-appended. Start runs once, guarded by a flag, and is also called
 * from the Text accessors so the mesh and font exist first. Every assignment goes through Measure,
 * which keeps the unwrapped input in _fullText and writes the wrapped result to the mesh. A static
 * list tracks live instances, and CalcSize or CalcRendererSize store corners that the bounds
 * property reads back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

[RequireComponent(typeof(TextMesh))]
[ExecuteInEditMode]
public class DynamicText : MonoBehaviour
{
	/// <summary>
	/// Set on the first Start run; Start is also called from the Text accessors, so this flag keeps
	/// initialization to one pass whichever caller comes first.
	/// </summary>
	private bool m_bStarted=false;

	[SerializeField]
	protected TextMesh _textMesh;

	/// <summary>
	/// Holds the last unwrapped input given to Measure; WrapText re-measures from it, e.g. after
	/// _maxWidth changes.
	/// </summary>
	[SerializeField, HideInInspector]
	protected string _fullText;
	
	/// <summary>
	/// Tag-free copy of the text, refreshed by Measure only when the mesh has rich text enabled.
	/// </summary>
	[SerializeField]
	protected string _plainText;

	protected Font _font;

	/// <summary>
	/// Width limit in the same units as GetWidth; zero or less turns width wrapping off entirely.
	/// </summary>
	public float _maxWidth;

	/// <summary>
	/// Line limit checked by CanFeedLine; zero or less means unlimited.
	/// </summary>
	[SerializeField]
	protected int _maxLine;

	[SerializeField]
	protected bool _canEllipsis;

	[SerializeField]
	protected bool _wordWrap;

	public string _languageKey;
	
	/// <summary>
	/// Output being built by Measure, WordWrap and Ellipsis; cleared at the start of each Measure.
	/// </summary>
	private readonly StringBuilder _buffer = new StringBuilder();
	private TagStripper _tagStripper = new TagStripper();

	/// <summary>
	/// Corners written by CalcSize and CalcRendererSize and read back by bounds; both stay zero
	/// until one of those runs.
	/// </summary>
	[System.NonSerialized]
	public Vector2 UnclippedTopLeft;

	[System.NonSerialized]
	public Vector2 UnclippedBottomRight;


	public TextMesh mesh
	{
		get { return _textMesh; }
	}

	public string fullText
	{
		get { return _fullText; }
		set { _fullText = value; }
	}

	public Color color
	{
		get { return _textMesh.color; }
	}

	public void WrapText()
	{
		_textMesh.text = Measure(_fullText);
	}

	protected void Awake()
	{
		_instances.Add(this);
	}

	protected void OnDestroy()
	{
		_instances.Remove(this);
	}

	/// <summary>
	/// Shared by every DynamicText; Awake adds each instance and OnDestroy removes it.
	/// </summary>
	protected static List<DynamicText> _instances = new List<DynamicText>();


	/// <summary>
	/// Initialization
	/// </summary>
	protected virtual void Start()
	{
		if(m_bStarted)
			return;
		
		m_bStarted=true;
				
		// With no mesh assigned, uses the sibling TextMesh or adds one with character size 10,
		// which makes GetWidth return glyph advances unscaled.
		if(!_textMesh)
		{
			_textMesh = GetComponent<TextMesh>();
			
			if(!_textMesh)
			{
				_textMesh = gameObject.AddComponent<TextMesh>();
				
                _textMesh.fontSize = 10;
				_textMesh.characterSize = 10;
			}
		}
		
		if(!_font && _textMesh)
		{
			_font = _textMesh.font;
		}
		
		//Editor may not work properly.
		if(!Application.isEditor)
			_textMesh.text = Measure(_textMesh.text);

		// Localized text only replaces the mesh text in play mode, after the measuring above.
		if( Application.isPlaying )
			SetMultiLingualText();
	}

	public static List<DynamicText> instances
	{
		get { return _instances; }
	}
		
	/// <summary>
	/// Overwrites the text only when a key is set and the lookup gives a non-empty string; it goes
	/// through Text, so the result is wrapped like any other assignment.
	/// </summary>
	public void SetMultiLingualText()
	{
		if(string.IsNullOrEmpty(_languageKey))
			return;
		
		var text = LanguagePack.GetMultiLingualText(_languageKey);
		
		if(!string.IsNullOrEmpty(text))
			Text = text;
	}

	/// <summary>
	/// Both accessors call Start first so the mesh and font are resolved even before Unity runs
	/// Start; the getter returns the wrapped text, not _fullText.
	/// </summary>
	public string Text
	{
		get
		{
			Start();
			return _textMesh.text;
		}

		set
		{
			Start();
			this._textMesh.text = Measure(value);
		}
	}
	
	/// <summary>
	/// Counts are newlines fed so far: with _maxLine 3 the counts 1 and 2 pass and 3 fails, so at
	/// most three lines are shown.
	/// </summary>
	protected bool CanFeedLine(int count)
	{
		return count < _maxLine || _maxLine <= 0;
	}

	/// <summary>
	/// Returns the text with newlines inserted so that no line reaches _maxWidth and no more than
	/// _maxLine lines remain, storing the input in _fullText; with no font on the mesh it returns
	/// an empty string.
	/// </summary>
	protected string Measure(string text)
	{
		_font = _textMesh.font;
        
		if (!_font)
			return string.Empty;

		_buffer.Length = 0;
		_fullText = text;
		float currentWidth = 0;
		int line = 0;
		
		// With rich text off the stripper is emptied, so every character counts as visible and
		// PostProcess finds no tags to append.
		if(_textMesh.richText)
		{
			_plainText = _tagStripper.Strip(text);
		}
		else
		{
			_tagStripper.Clear();
		}

        for (var i = 0; i < text.Length; i++)
        {
            var ch = text[i];
			// Tag characters are copied through without width, so markup never causes a wrap.
			if( _tagStripper.IsVisible(i) == false )
			{
				_buffer.Append(ch);
				continue;
			}

            var charWidth = GetWidth(ch);

			// A newline adds no width; it resets currentWidth below instead.
			currentWidth += ch == '\n' ? 0 : charWidth;
            

			// The test is strict: with _maxWidth 10 and glyphs 2 wide, the fifth glyph brings the
			// width to 10 and goes to the overflow branch, so four fit per line.
			if (_maxWidth > currentWidth || _maxWidth <= 0)
            {
                _buffer.Append(ch);
				
                if (ch == '\n')
                {
					
                    line++;
                    currentWidth = 0;

                    // Reaching the line limit on an explicit newline drops that newline and stops,
                    // e.g. "ab\ncd\nef" with _maxLine 2 becomes "ab\ncd".
                    if (!CanFeedLine(line))
                    {
                        _buffer.Remove(_buffer.Length - 1, 1);
                        PostProcess(currentWidth, i, text.Length);
                        break;
                    }
                }
            }
            else
            {
                // Overflow starts a new line; if the limit forbids it, the overflowing character
                // is not kept and the text ends here.
                line++;
                
                if (!CanFeedLine(line))
                {
                    PostProcess(currentWidth, i, text.Length);
                    break;
                }

                // Without word wrap, or with nothing buffered yet, the character starts the new
                // line alone and its width becomes the line width.
                if (_wordWrap && _buffer.Length > 0)
                    WordWrap(ch, ref currentWidth, charWidth);
                else
                {
                    _buffer.Append('\n').Append(ch);
                    currentWidth = charWidth;

                }
            }
        }
       
        return _buffer.ToString();
	}
    
    /// <summary>
    /// Called on overflow with the overflowing character's width; it moves the partial word after
    /// the last space onto a new line and sets lineWidth to that line's width.
    /// </summary>
    private void WordWrap(char ch, ref float lineWidth, float charWidth)
	{
        // Whitespace that overflows is where the line breaks: the break takes its place and the
        // new line starts empty.
        if(char.IsWhiteSpace(ch))
        {
            _buffer.Append('\n');
            lineWidth = 0;
            return;
        }

        // Scans back to the last whitespace or separator in the buffer, stopping at index 0.
        var lastSpacing = _buffer.Length - 1;
        for(; lastSpacing > 0 && !IsSpace(_buffer[lastSpacing]); --lastSpacing)
		    ;

        // With no break point after the buffer's start, the character is appended to the current
        // line without a newline.
        if(lastSpacing == 0)
        {
            if(char.IsWhiteSpace(ch) == false)
            {
                _buffer.Append(ch);
                lineWidth = charWidth;
            }
			return;
        }
            
        // The new line's width is the space and the word after it plus the overflowing character;
        // e.g. "hello wor" with 'l' overflowing becomes "hello\n worl", with the width of " worl".
        for(var i = lastSpacing; i < _buffer.Length; ++i)
            charWidth += GetWidth(_buffer[i]);

        // Skips the insert when the space already follows a newline, so no empty line is made.
        if(lastSpacing > 0 && _buffer[lastSpacing - 1] != '\n')
            _buffer.Insert(lastSpacing, '\n');

        if(char.IsWhiteSpace(ch) == false)
        {
            _buffer.Append(ch);
            lineWidth = charWidth;
        }
	}

    /// <summary>
    /// Separators are included so Unicode space, line and paragraph separators also count as break
    /// points.
    /// </summary>
    private static bool IsSpace(char ch)
    {
        return char.IsWhiteSpace(ch) || char.IsSeparator(ch);
    }
    
	/// <summary>
	/// Runs when Measure stops early at index i; it adds the ellipsis, then appends the text of
	/// each tag token from i onward in order, including closing tags for tags opened in the kept
	/// part.
	/// </summary>
	void PostProcess(float width, int i, int length)
	{
        if(_canEllipsis && i <= length - 1)
			Ellipsis(_buffer, width);

		while( i < _fullText.Length )
		{
			// NextClosingTag returns the first tag token at or after i, open or close; the loop
			// resumes just past its right bound.
			var token = _tagStripper.NextClosingTag(i);

			if(token == null)
				break;

			_buffer.Append( token.tag );

			i = token.rightBound + 1;
		}
	}

	/// <summary>
	/// Treats "..." as three dot widths; if that fits after width it is appended, else up to two
	/// trailing characters are removed until the freed width exceeds it. E.g. 3 for the dots and
	/// trailing glyphs 2 wide: the first removal leaves 1, the second leaves -1 and stops.
	/// </summary>
	public void Ellipsis(StringBuilder buffer, float width)
	{
		const string ellipsis = "...";
		float ellipsisWidth = 0;
		
        ellipsisWidth = GetWidth(ellipsis[0]) * ellipsis.Length;
        
		if( width + ellipsisWidth <= _maxWidth )
        {
			buffer.Append(ellipsis);
            return;
		}
		
		for(var j = 0; j < 2; ++j)
		{
			if( buffer.Length <= 0 )
                break;
			
			char ch = buffer[buffer.Length - 1];
            
            ellipsisWidth -= GetWidth(ch);
            
			buffer.Remove(buffer.Length - 1, 1);
			
            if(ellipsisWidth < 0)
                break;
		}

		buffer.Append(ellipsis);

	}
	
	public float fontSize
	{
		get { return _textMesh.fontSize; }
		// Setting truncates to a whole font size.
		set { _textMesh.fontSize = (int)value; }
	}
	
	public float charSize
	{
		get { return _textMesh.characterSize; }
	}
	
	public FontStyle fontStyle
	{
		get { return _textMesh.fontStyle; }
	}

    /// <summary>
    /// Truncates the glyph advance to an integer and scales it by character size / 10; an advance
    /// of 12 gives 12 at character size 10 and 6 at character size 5.
    /// </summary>
    private float GetWidth(char ch)
    {
        CharacterInfo info;
        
        GetInfo(ch, out info);
        
        return (int)info.advance * charSize * 0.1f;
    }
    
    /// <summary>
    /// If the glyph is not yet in the font texture at this size and style, it is requested and
    /// queried again.
    /// </summary>
    private void GetInfo(char ch, out CharacterInfo info)
    {
        if(_font.GetCharacterInfo(ch, out info, (int)fontSize, fontStyle) == false)
        {
            _font.RequestCharactersInTexture(ch.ToString(), (int)fontSize, fontStyle);
            _font.GetCharacterInfo(ch, out info, (int)fontSize, fontStyle);
        }
    }

	/// <summary>
	/// Built from the stored unclipped corners, with top-right and bottom-left taken from their
	/// mixed coordinates; z is 0.
	/// </summary>
	public Rect3D bounds
	{
		get { return new Rect3D( UnclippedTopLeft, new Vector3(UnclippedBottomRight.x, UnclippedTopLeft.y), new Vector3(UnclippedTopLeft.x, UnclippedBottomRight.y)); }
	}

	public static Rect3D CalcSize(TextMesh textMesh, string text)
	{
		return CalcSize(
			textMesh.font, textMesh.fontSize, textMesh.characterSize, textMesh.fontStyle, textMesh.anchor, textMesh.transform.position, text);
	}

	/// <summary>
	/// Returns corners in the order top-left, top-right, bottom-left, placed around position
	/// according to anchor: an upper anchor hangs the text below position, a lower one sets it above.
	/// </summary>
	public static Rect3D CalcSize(Font font, int fontSize, float charSize, FontStyle fontStyle, TextAnchor anchor, Vector3 position, string text)
	{
		GUIStyle _renderStyle = new GUIStyle();
		_renderStyle.font = font;
		// Maps the mesh size to a GUI font size: font size 10 gives 10 at character size 10 and 5
		// at character size 5.
		_renderStyle.fontSize = (int)(fontSize * charSize / 10);
		_renderStyle.fontStyle = fontStyle;
		
		// Width and height of the text as GUIStyle lays it out; y grows upward below, so the top
		// corners get the larger y.
		Vector2 size = _renderStyle.CalcSize(new GUIContent(text));
		
		switch(anchor)
		{
		case TextAnchor.LowerCenter:
			return new Rect3D
				(
					new Vector3(position.x - size.x * 0.5f, position.y + size.y),
					new Vector3(position.x + size.x * 0.5f, position.y + size.y),
					new Vector3(position.x - size.x * 0.5f, position.y)
				);
			
		case TextAnchor.LowerLeft:
			return new Rect3D
				(
					new Vector3(position.x, position.y + size.y),
					new Vector3(position.x + size.x, position.y + size.y),
					new Vector3(position.x, position.y)
				);
			
		case TextAnchor.LowerRight:
			return new Rect3D
				(
				new Vector3(position.x - size.x, position.y + size.y),
				new Vector3(position.x, position.y + size.y),
				new Vector3(position.x - size.x, position.y)
				);
			
		case TextAnchor.MiddleCenter:
			return new Rect3D
				(
					new Vector3(position.x - size.x * 0.5f, position.y + size.y * 0.5f),
					new Vector3(position.x + size.x * 0.5f, position.y + size.y * 0.5f),
					new Vector3(position.x - size.x * 0.5f, position.y - size.y * 0.5f)
				);
			
		case TextAnchor.MiddleLeft:
			return new Rect3D
				(
					new Vector3(position.x, position.y + size.y * 0.5f),
					new Vector3(position.x + size.x, position.y + size.y * 0.5f),
					new Vector3(position.x, position.y - size.y * 0.5f)
				);
			
		case TextAnchor.MiddleRight:
			return new Rect3D
				(
					new Vector3(position.x - size.x, position.y + size.y * 0.5f),
					new Vector3(position.x, position.y + size.y * 0.5f),
					new Vector3(position.x - size.x, position.y - size.y * 0.5f)
				);
			
		case TextAnchor.UpperCenter:
			return new Rect3D
				(
					new Vector3(position.x - size.x * 0.5f, position.y),
					new Vector3(position.x + size.x * 0.5f, position.y),
					new Vector3(position.x - size.x * 0.5f, position.y - size.y)
				);
			
		case TextAnchor.UpperLeft:
			return new Rect3D
				(
					new Vector3(position.x, position.y),
					new Vector3(position.x + size.x, position.y),
					new Vector3(position.x, position.y - size.y)
				);
			
		case TextAnchor.UpperRight:
			return new Rect3D
				(
					new Vector3(position.x - size.x, position.y),
					new Vector3(position.x, position.y),
					new Vector3(position.x - size.x, position.y - size.y)
				);
		}
		
		return new Rect3D();
	}

	/// <summary>
	/// Measures the already wrapped mesh text at the transform's world position and stores the
	/// corners for bounds; with no mesh it returns an empty rect and leaves them unchanged.
	/// </summary>
	public Rect3D CalcSize()
	{
		if(!_textMesh)
			return new Rect3D();
			
		Rect3D rect = CalcSize(_textMesh, _textMesh.text);
		
		UnclippedTopLeft = rect.topLeft;
		UnclippedBottomRight =  rect.bottomRight;
		
		return rect;
	}
	
	/// <summary>
	/// Takes the corners from the renderer's world-space bounding box at its near z and stores them
	/// for bounds, instead of estimating from GUI metrics as CalcSize does.
	/// </summary>
	public Rect3D CalcRendererSize()
	{
		
		Vector3 minPoint = GetComponent<Renderer>().bounds.min;
		Vector3 maxPoint = GetComponent<Renderer>().bounds.max;
		
		//////////////////////////////////////////////////////////////////////////////
		// 텍스트는 기본적으로 UpperLeft로 출력된다
		Vector3 topLeft = new Vector3(minPoint.x, maxPoint.y, minPoint.z);
		Vector3 topRight = new Vector3(maxPoint.x, maxPoint.y, minPoint.z);
		Vector3 bottomLeft = new Vector3(minPoint.x, minPoint.y, minPoint.z);
		Vector3 bottomRight = new Vector3(maxPoint.x, minPoint.y, minPoint.z);
		
		UnclippedTopLeft = topLeft;
		UnclippedBottomRight = bottomRight;
		
		return new Rect3D(topLeft, topRight, bottomLeft);
	}

	/// <summary>
	/// Set only by the ClippingRect setter and cleared by Unclip, which keeps the last rect.
	/// </summary>
	public bool clipped
	{
		get;
		private set;
	}

	Rect3D _clippingRect;
	public Rect3D ClippingRect
	{
		get { return _clippingRect; }

		set
		{
			clipped = true;
			_clippingRect = value;
		}
	}
	
	public void Unclip()
	{
		clipped = false;
	}
	
	//************************** Appearance control ***********************
	public void Hide(bool tf)
	{
		// Hiding disables the renderer only; the text and stored corners stay.
		GetComponent<Renderer>().enabled = !tf;
	}
	
	public bool IsHidden()
	{
		return !GetComponent<Renderer>().enabled;
	}

	public void SetColor(Color color)
	{
		_textMesh.color = color;
	}

    public enum Language
    {
        English,
        Korean,
    }

}
