using System.Collections.Generic;
using System.Text;

public class JsonHelper
{
	private const int INDENT_SIZE = 4;

	public static string FormatJson(string str)
	{
		// Empty pairs are escaped so that "{}" stays on one line instead of being split over
		// three.
		str = (str ?? string.Empty).Replace("{}", "\\{\\}").Replace("[]", "\\[\\]");	// Preserve empty arrays/objects

		// Each entry holds the character index, its type, and the spaces to add before and after
		// it.
		var indexes = new List<int[]>();	// char/index, type (-1: closing char, 0: separator char, 1: opening char), indent before, indent after
		var isString = false;
		var isEscaping = false;
		var indent = 0;

		for(int i = 0, length = str.Length; i < length; i++)
		{
			var ch = str[i];

			if(!isEscaping && !isString)	// Ignore anything inside a quoted string
			{
				switch(ch)
				{
					case '[':
					case '{':
						indexes.Add(new[] { i, 1, 0, INDENT_SIZE * ++indent });
						break;
					case ',':
						// A comma is marked as opening, so a newline and the current indent follow
						// it.
						indexes.Add(new[] { i, 1, 0, INDENT_SIZE * indent });
						break;

					case ']':
					case '}':
						// The indent drops before the closing bracket is written, so the bracket
						// lines up with its opener.
						indexes.Add(new[] { i, -1, (INDENT_SIZE * --indent), 0 });
						break;
						
					case ':':
						// Puts one space on each side of a colon, so "a":1 becomes "a" : 1.
						indexes.Add(new[] { i, 0, 1, 1 });
						break;
				}
			}

			// A quote toggles string mode only when it isn't escaped. A backslash escapes only the
			// next character.
			isString = (ch == '"' && !isEscaping) ? !isString : isString;
			isEscaping = ch == '\\' ? !isEscaping : false;
		}

		if(indexes.Count > 0)
		{
			var sb = new StringBuilder(str.Length * 2);
			var startIndex = 0;

			foreach(var cur in indexes)
			{
				var index = (int)cur[0];
				var indentBefore = (int)cur[2];
				var indentAfter = (int)cur[3];
				var isClosingChar = cur[1] == -1;
				var isOpeningChar = cur[1] == 1;

				sb.Append(str.Substring(startIndex, index - startIndex));	// Append any text before this index

				if(isClosingChar)
				{
					sb.AppendLine();
				}

				if(indentBefore > 0)
				{
					sb.Append(new string(' ', indentBefore));
				}

				sb.Append(str[index]);	// Append the indexed char

				if(isOpeningChar)
				{
					sb.AppendLine();
				}

				if(indentAfter > 0)
				{
					sb.Append(new string(' ', indentAfter));
				}

				startIndex = index + 1;
			}

			str = sb.ToString();	// Update the original json string
		}

		return str.Replace("\\{\\}", "{}").Replace("\\[\\]", "[]");	// Revert escaping
	}
}
