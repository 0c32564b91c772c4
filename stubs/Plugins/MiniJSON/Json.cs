// Stand-in for MiniJSON (namespace MiniJSON): Json.Serialize / Json.Deserialize doing the real work. See README.md.
// Deserialize gives Dictionary<string,object>, List<object>, string, long, double, bool or null
// (null for text that is no JSON); parsing hands on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// JSON with comments in it parses here, since System.Text.Json is told to skip them, while
		/// the MiniJSON parser meets the first '/' as an unknown token and gives null.
		/// </summary>
		static readonly JsonDocumentOptions Options = new JsonDocumentOptions
		{
			AllowTrailingCommas = true,
			CommentHandling = JsonCommentHandling.Skip
		};

		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json, Options))
					return ToObject(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					string raw = e.GetRawText();
					long l;
					if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
						return l;
					return double.Parse(raw, NumberStyles.Float, CultureInfo.InvariantCulture);
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null) { sb.Append("null"); return; }
			if (value is string s) { WriteString(sb, s); return; }
			if (value is bool b) { sb.Append(b ? "true" : "false"); return; }
			if (value is char c) { WriteString(sb, c.ToString()); return; }
			if (value is IDictionary dict)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in dict)
				{
					if (!first) sb.Append(',');
					WriteString(sb, entry.Key.ToString());
					sb.Append(':');
					Write(sb, entry.Value);
					first = false;
				}
				sb.Append('}');
				return;
			}
			if (value is IList list)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					Write(sb, list[i]);
				}
				sb.Append(']');
				return;
			}
			if (value is float f) { sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); return; }
			if (value is double d) { sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return; }
			if (value is decimal m) { sb.Append(m.ToString(CultureInfo.InvariantCulture)); return; }
			if (value is Enum) { sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture)); return; }
			if (value is IConvertible && value.GetType().IsPrimitive)
			{
				sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				return;
			}
			WriteString(sb, value.ToString());
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ' || c > '~') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}
