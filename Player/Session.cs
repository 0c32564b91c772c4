// The engine's part of a session: loads the first scene, runs the player loop at a fixed step in real time, and
// carries out typed commands, one a line:
//   scene <name>                       load a scene
//   call <Component>.<Method> [args]   call a handler on the live component, as a button does
//   set <Component>.<member> <value>   what the user types or toggles (Text, InputField, Toggle, plain fields)
//   wait <seconds>                     run frames
//   show [<Component>]                 print the active objects with their texts: the screen
//   chat <id> <what> ...               another chat user in this process (see ChatPeer)
//   pause on|off                       the application goes to the background and back (OnApplicationPause)
//   quit
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Player
{
	public sealed class Session
	{
		public const float Step = 1f / 30f;
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		readonly TextWriter _out;
		readonly Stopwatch _clock = new Stopwatch();
		double _due;

		public Session(TextWriter output) { _out = output; }

		public string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

		public void Start(string scene = Scenes.First)
		{
			Scenes.Register(Path.Combine(AppContext.BaseDirectory, "Resources"));
			_clock.Start();
			Load(scene);
		}

		public void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
				if (!Execute(line)) return;
			Quit();
		}

		/// <summary>
		/// Carries out one command line; false after quit.
		/// </summary>
		public bool Execute(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return true;
			_out.WriteLine("> " + line);
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			try
			{
				switch (verb)
				{
					case "scene": Load(rest); break;
					case "call": Call(rest); break;
					case "set": Set(rest); break;
					case "wait": Wait(double.Parse(rest, CultureInfo.InvariantCulture)); break;
					case "show": Show(rest); break;
					case "chat": ChatPeer.Command(rest, _out); break;
					case "pause": PlayerLoop.Pause(rest == "on"); break;
					case "quit": Quit(); return false;
					default: _out.WriteLine("commands: scene <name> | call <Component>.<Method> [args] | set <Component>.<member> <value> | wait <seconds> | show [<Component>] | chat <id> ... | pause on|off | quit"); break;
				}
			}
			catch (Exception e)
			{
				_out.WriteLine(verb + ": " + e.Message);
			}
			return !PlayerLoop.HasQuit;
		}

		/// <summary>
		/// Loads a scene (at the end of a frame) and runs the frame after, in which its scripts start.
		/// </summary>
		public void Load(string scene)
		{
			SceneManager.LoadScene(scene);
			Frame();
			Frame();
		}

		/// <summary>
		/// Runs frames for the given time, at the pace of the clock.
		/// </summary>
		public void Wait(double seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Step));
			for (int i = 0; i < frames && !PlayerLoop.HasQuit; i++) Frame();
		}

		/// <summary>
		/// Runs frames until the condition holds or the time is up; whether it holds.
		/// </summary>
		public bool WaitUntil(Func<bool> condition, double seconds)
		{
			for (int i = (int)(seconds / Step); i > 0 && !PlayerLoop.HasQuit; i--)
			{
				if (condition()) return true;
				Frame();
			}
			return condition();
		}

		void Frame()
		{
			double wait = _due - _clock.Elapsed.TotalSeconds;
			if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
			_due = Math.Max(_due, _clock.Elapsed.TotalSeconds - Step) + Step;
			PlayerLoop.Frame(Step);
		}

		public void Quit()
		{
			if (!PlayerLoop.HasQuit) PlayerLoop.Quit();
		}

		// ---- the live components
		static IEnumerable<Component> Live()
		{
			foreach (GameObject root in PlayerLoop.Roots().ToArray())
				foreach (Component c in root.GetComponentsInChildren<Component>(true))
					yield return c;
		}

		static bool IsA(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
			return false;
		}

		/// <summary>
		/// The live component of that class (an active one first), or null; "Class#name" takes the one on the object of
		/// that name (a row of a list, one of several drop-downs), "Class#n" else the n-th one from 0 (one of the clones
		/// of a prefab, which share its name).
		/// </summary>
		public Component Find(string type)
		{
			Component found = null;
			int hash = type.IndexOf('#');
			string name = hash < 0 ? null : type.Substring(hash + 1);
			if (hash >= 0) type = type.Substring(0, hash);
			int nth = name != null && int.TryParse(name, out int n) && !Live().Any(c => IsA(c.GetType(), type) && c.gameObject.name == name) ? n : -1;
			foreach (Component c in Live())
			{
				if (!IsA(c.GetType(), type) || (name != null && c.gameObject.name != name && nth-- != 0)) continue;
				if (c.gameObject.activeInHierarchy) return c;
				if (found == null) found = c;
			}
			return found;
		}

		static void Split(string path, out string type, out string member)
		{
			int dot = path.LastIndexOf('.');
			if (dot <= 0) throw new ArgumentException("expected <Component>.<member>: " + path);
			type = path.Substring(0, dot);
			member = path.Substring(dot + 1);
		}

		/// <summary>
		/// The value of a live component's field or property ("Component.member").
		/// </summary>
		public object Get(string path)
		{
			Split(path, out string type, out string member);
			Component c = Find(type) ?? throw new ArgumentException("no live " + type);
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(c);
				PropertyInfo p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(c);
			}
			throw new ArgumentException(type + " has no " + member);
		}

		/// <summary>
		/// What a value shows: a Text's or InputField's text, a Toggle's state, else the value.
		/// </summary>
		public static string Shown(object value)
		{
			switch (value)
			{
				case null: return "null";
				case Text t: return t.text;
				case InputField i: return i.text;
				case Toggle g: return g.isOn.ToString();
				default: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		void Set(string text)
		{
			int space = text.IndexOf(' ');
			string path = space < 0 ? text : text.Substring(0, space);
			string value = Unquote(space < 0 ? "" : text.Substring(space + 1).Trim());
			Split(path, out string type, out string member);
			Component c = Find(type) ?? throw new ArgumentException("no live " + type);
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
				PropertyInfo p = f == null ? t.GetProperty(member, Members | BindingFlags.DeclaredOnly) : null;
				if (f == null && p == null) continue;
				Type mt = f != null ? f.FieldType : p.PropertyType;
				object current = f != null ? f.GetValue(c) : (p.CanRead ? p.GetValue(c) : null);
				switch (current)
				{
					case Text label: label.text = value; break;
					case InputField input: input.text = value; break;
					case Toggle toggle: toggle.isOn = bool.Parse(value); break;
					case Slider slider: slider.value = float.Parse(value, CultureInfo.InvariantCulture); break;
					case Dropdown dropdown: dropdown.value = int.Parse(value, CultureInfo.InvariantCulture); break;
					default:
						object v = Convert(value, mt);
						if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
						break;
				}
				_out.WriteLine(path + " = " + Shown(f != null ? f.GetValue(c) : p.GetValue(c)));
				return;
			}
			throw new ArgumentException(type + " has no " + member);
		}

		void Call(string text)
		{
			List<string> args = Words(text);
			if (args.Count == 0) throw new ArgumentException("call <Component>.<Method> [args]");
			Split(args[0], out string type, out string name);
			args.RemoveAt(0);
			Component c = Find(type);
			Type t = c != null ? c.GetType() : Scenes.Type(type) ?? throw new ArgumentException("no live " + type);
			// an overload taking the words as they are before one that looks them up as components (SendChat(string), SendChat(Text))
			MethodInfo m = t.GetMethods(Members).Where(x => x.Name == name && x.GetParameters().Count(q => !q.IsOptional) <= args.Count
				&& x.GetParameters().Length >= args.Count && (c != null || x.IsStatic))
				.OrderBy(x => x.GetParameters().Count(q => typeof(Component).IsAssignableFrom(q.ParameterType))).FirstOrDefault();
			if (m == null) throw new ArgumentException((c == null ? "no live " + type + " and no static " : type + " has no ") + name + " taking " + args.Count + " argument(s)");
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				values[i] = i < args.Count ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
			object result = null;
			try { result = m.Invoke(m.IsStatic ? null : c, values); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
			if (m.ReturnType != typeof(void)) _out.WriteLine("=> " + Shown(result));
		}

		static object Convert(string text, Type type)
		{
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			if (text == "null" && !t.IsValueType) return null;
			if (t == typeof(string) || t == typeof(object)) return text;
			if (t.IsEnum) return Enum.Parse(t, text, true);
			if (t == typeof(bool)) return bool.Parse(text);
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && t.IsPrimitive)
				return System.Convert.ChangeType(ulong.Parse(text.Substring(2), NumberStyles.HexNumber), t, CultureInfo.InvariantCulture);
			if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
			if (typeof(Component).IsAssignableFrom(t)) return new Session(TextWriter.Null).Find(text);
			throw new ArgumentException("cannot make a " + t.Name + " from '" + text + "'");
		}

		static string Unquote(string s)
		{
			return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
		}

		static List<string> Words(string text)
		{
			var words = new List<string>();
			int i = 0;
			while (i < text.Length)
			{
				if (char.IsWhiteSpace(text[i])) { i++; continue; }
				int start = i;
				if (text[i] == '"')
				{
					int end = text.IndexOf('"', i + 1);
					if (end < 0) end = text.Length;
					words.Add(text.Substring(i + 1, end - i - 1));
					i = end + 1;
					continue;
				}
				while (i < text.Length && !char.IsWhiteSpace(text[i])) i++;
				words.Add(text.Substring(start, i - start));
			}
			return words;
		}

		// ---- the screen
		public void Show(string type)
		{
			var sb = new StringBuilder();
			sb.AppendLine("scene " + ActiveScene);
			if (string.IsNullOrEmpty(type))
			{
				foreach (GameObject root in PlayerLoop.Roots().ToArray()) Print(root, 0, sb);
			}
			else
			{
				int n = 0;
				// "Class#name" or "Class#n": the one that Find picks
				IEnumerable<Component> shown = type.IndexOf('#') < 0 ? Live().Where(c => IsA(c.GetType(), type)) : new[] { Find(type) }.Where(c => c != null);
				foreach (Component c in shown.Where(c => c.gameObject.activeInHierarchy).ToArray())
				{
					Print(c.gameObject, 0, sb);
					n++;
				}
				if (n == 0) sb.AppendLine("(no active " + type + ")");
			}
			_out.Write(sb.ToString());
		}

		static void Print(GameObject go, int depth, StringBuilder sb)
		{
			if (!go.activeSelf || go.hideFlags != default(HideFlags)) return;
			sb.Append(' ', depth * 2).Append(go.name);
			var names = new List<string>();
			string shown = null;
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Transform) continue;
				names.Add(c.GetType().Name);
				if (c is Text || c is InputField || c is Toggle) shown = Shown(c);
			}
			if (names.Count > 0) sb.Append(" [").Append(string.Join(", ", names)).Append(']');
			if (shown != null) sb.Append(" \"").Append(shown).Append('"');
			sb.AppendLine();
			foreach (Transform child in go.transform) Print(child.gameObject, depth + 1, sb);
		}
	}
}
