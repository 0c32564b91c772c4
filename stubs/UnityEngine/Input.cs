// Stand-in for the game engine's scripting API (UnityEngine): input, screen and device. There is no keyboard, mouse
// or touch screen: no key is down, no touch is on the screen. The screen is 1280x720. See README.md.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13, Escape = 27, Comma = 44, Period = 46,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, I = 105, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, Z = 122,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264,
		RightArrow = 275, LeftArrow = 276, PageUp = 280, PageDown = 281,
	}

	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static string compositionString { get { return ""; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class SystemInfo
	{
		// stable for this machine and user, as a device's identifier is
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (var sha = System.Security.Cryptography.SHA1.Create())
					return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).Replace("-", "").ToLowerInvariant();
			}
		}
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public enum EventType { KeyDown = 4, KeyUp = 5 }

	// The event being processed by OnGUI; nothing is drawn, so there is none.
	public sealed class Event
	{
		public static Event current { get { return null; } }
		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
	}

	public sealed class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public sealed class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		// the size of the text with the font's plain estimate
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize <= 0 ? 14 : fontSize;
			string[] lines = (content?.text ?? "").Split('\n');
			float w = 0f;
			foreach (string line in lines)
			{
				float lw = 0f;
				foreach (char c in line) lw += Font.Advance(c, size);
				w = Math.Max(w, lw);
			}
			return new Vector2(w, lines.Length * size);
		}
	}

	// immediate-mode drawing, from OnGUI, which nothing calls: nothing is drawn
	public static class GUI
	{
		public static string GetNameOfFocusedControl() { return ""; }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Label(string text, params object[] options) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
