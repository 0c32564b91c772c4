/*
 * Finds rich-text tags in a string and keeps only recognized names whose opening and closing tags
 * nest properly. Each kept tag becomes a Token holding its inclusive character span in the
 * original string. Strip clears the old state, scans for '<'...'>' spans, drops unmatched pairs,
 * and builds the plain text from the characters outside every token. IsVisible and NextClosingTag
 * let a caller walking the original string skip tag characters and collect leftover tags. A static
 * buffer is shared by all instances and by Token.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

public class TagStripper
{
    /// <summary>
    /// None marks an unrecognized tag; FindTag sets it, and such tokens are never kept.
    /// </summary>
    public enum TagPair
    {
		None,
		Open,
		Close,
    }

	public class Token
	{
		public TagPair pair;

		/// <summary>
		/// Bounds are inclusive indices into str of the '&lt;' and the '&gt;'.
		/// </summary>
		public Token(int left, int right, string str)
		{
			leftBound = left;
			rightBound = right;
			target = str;
		}

		public int leftBound
		{ get; private set; }

		public int rightBound
		{ get; private set; }

		public string target
		{ get; private set; }

		public string plainTag
		{ get; private set; }

		/// <summary>
		/// E.g. "&lt;b&gt;" at 0..2 in "&lt;b&gt;x&lt;/b&gt;" gives Substring(0, 3).
		/// </summary>
		public string tag
		{
			get
			{
				return target.Substring(leftBound, rightBound - leftBound + 1);
			}
		}

		public bool Contains(int index)
		{
			return leftBound <= index && index <= rightBound;
		}

		/// <summary>
		/// Reads the letters after '&lt;' or "&lt;/" up to the first non-letter, so
		/// "&lt;size=20&gt;" gives "size" and "&lt;/color&gt;" gives "color" as Close; returns
		/// whether that name is in tags, ignoring case.
		/// </summary>
		public bool FindTag()
		{
			var target = this.target;
			
			_buffer.Length = 0;
			
			var i = leftBound + 1;
			
			if( target[i] == '/' )
			{
				++i;
				pair = TagPair.Close;
			}
			else
			{
				pair = TagPair.Open;
			}
			
			for(var j = i; j < rightBound; ++j)
			{
				if(char.IsLetter(target[j]))
					_buffer.Append(target[j]);
				else
					break;
			}
		
			plainTag = _buffer.ToString();

			if(IsTag(plainTag))
			{
				return true;
			}
			else
			{
				pair = TagPair.None;
				return false;
			}
		}
	}

	private List<Token> _tokens = new List<Token>();
	private string _plainText = string.Empty;
	private string _fullText = string.Empty;
	/// <summary>
	/// Static, so shared by every stripper and by Token.FindTag; each user clears it before use.
	/// </summary>
	private static StringBuilder _buffer = new StringBuilder();
	private static readonly string[] tags = {
		"b", "i", "size", "color", "material", "quad"
	};

	public List<Token> tokens
	{ get { return _tokens; } }

	public string plainText
	{ get { return _plainText; } }

	public string fullText
	{ get { return _fullText; } }

	public void Clear()
	{
		_buffer.Length = 0;
		_plainText = _fullText = string.Empty;
		_tokens.Clear();
	}
		
	/// <summary>
	/// The regex removes every lazily matched &lt;...&gt; span, newlines included, whatever its
	/// name, while Strip keeps unknown or unpaired tags as text.
	/// </summary>
	public static string StripTags(string text)
	{
		string strippedText = Regex.Replace(text, @"<(.|\n)*?>", string.Empty);
		return strippedText;
	}

	/// <summary>
	/// Null or empty input comes back unchanged with no tokens.
	/// </summary>
	public string Strip(string str)
	{
		Clear();

		if(string.IsNullOrEmpty(str))
			return str;

        _fullText = str;

		for(var i = 0; i < str.Length; ++i)
			ForEachCharacter( ref i );

		FindInvalidPair();

		_plainText = SavePlainText();

		return _plainText;
	}

	/// <summary>
	/// Linear scan over the tokens: false when index falls inside a kept tag.
	/// </summary>
	public bool IsVisible(int index)
	{
		foreach(var token in _tokens)
		{
			if(token.Contains(index))
				return false;
		}
		return true;
	}

	public bool IsVisible(int index, out Token target)
	{
		// Indexes past the end count as not visible with no token, which ends the loop in
		// NextClosingTag.
		if(fullText.Length <= index)
		{
			target = null;
			return false;
		}

		foreach(var token in _tokens)
		{
			if(token.Contains(index))
			{
				target = token;
				return false;
			}
		}
		target = null;
		return true;
	}

	private string SavePlainText()
	{
		var text = _fullText;
		
		_buffer.Length = 0;
        
        for(var i = 0; i < text.Length; ++i)
        {
            if (IsTag(i) == false)
                _buffer.Append(text[i]);
            else
                continue;
        }
		
        return _buffer.ToString();
	}

    private bool IsTag(int i)
    {
        foreach(var token in _tokens)
        {
            if(token.Contains(i))
                return true;
        }
        return false;
    }

	/// <summary>
	/// On '&lt;', looks for a '&gt;' before any other '&lt;'; without one the character stays text.
	/// Otherwise index jumps to the '&gt;', so the caller's ++ resumes after the span even when the
	/// name is not recognized.
	/// </summary>
	private void ForEachCharacter(ref int index)
	{
		var str = _fullText;
		Token token = null;
		
		if( str[index] == '<' )
		{
			var rightBound = FindTagRightBound(index + 1, str);
			
			if( rightBound == -1 )
				return;
			
			token = new Token(index, rightBound, str);
			
			if(token.FindTag())
				_tokens.Add(token);
			
			index = rightBound;
		}
		else
		{
			return;
		}
	}

	/// <summary>
	/// Matches each close to the latest open with a stack; a mismatch drops both, and a close with
	/// nothing open is dropped. E.g. "&lt;b&gt;&lt;i&gt;&lt;/b&gt;&lt;/i&gt;" loses all four
	/// tokens. Opens still on the stack at the end are kept.
	/// </summary>
	void FindInvalidPair()
	{
		var invalidTokens = new List<Token>();
		var openList = new Stack<Token>();

		for(var i = 0; i < _tokens.Count; ++i)
		{
			var token = _tokens[i];
			
			if(token.pair == TagPair.Open)
			{
				openList.Push(token);
			}
			else if(token.pair == TagPair.Close)
			{
				if(openList.Count == 0)
				{
					invalidTokens.Add(token);
				}
				else
				{
					var lastOpen = openList.Pop();
					
					if(lastOpen.plainTag != token.plainTag || lastOpen.pair != TagPair.Open)
					{
						invalidTokens.Add(lastOpen);
						invalidTokens.Add(token);
					}
				}
			}
			else
			{
				invalidTokens.Add(token);
			}
		}
		
		foreach(var invalidToken in invalidTokens)
		{
			_tokens.Remove(invalidToken);
		}
	}
	
	/// <summary>
	/// Walks back from index to a '&lt;', giving up at a '&gt;' or the start.
	/// </summary>
	static int FindTagLeftBound(int index, string str)
	{
		if(index < 0)
			return -1;
			
		for(var i = index; i >= 0; --i)
		{
			if( str[i] == '<' )
			{
				return i;
			}
			else if( str[i] == '>' )
			{
				break;
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Stops at another '&lt;', so in "a&lt;b&lt;i&gt;" only the second '&lt;' gets a bound.
	/// </summary>
	static int FindTagRightBound(int index, string str)
	{
		if( index >= str.Length )
			return -1;
			
		for(var i = index; i < str.Length; ++i)
		{
			if( str[i] == '>' )
			{
				return i;
			}
			else if( str[i] == '<' )
			{
				break;
			}
		}
		
		return -1;
	}	
	
	static bool IsTag(string str)
	{
		foreach(var tag in tags)
		{
			if(string.Compare(str, tag, true) == 0)
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns the token holding the first tag character at or after i, open or close, or null once
	/// i passes the end.
	/// </summary>
	internal Token NextClosingTag(int i)
	{
		Token token;
        
		while(IsVisible(i++, out token))
			;
		return token;
	}
}
