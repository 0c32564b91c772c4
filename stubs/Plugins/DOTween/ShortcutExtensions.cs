// Stand-in for the DOTween SDK (DG.Tweening): the shortcut tweens the game calls on transforms and UI graphics. See README.md.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float p) { return a + (b - a) * p; }

		static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }

		static Vector3 Lerp(Vector3 a, Vector3 b, float p, bool snapping = false)
		{
			return new Vector3(Snap(Lerp(a.x, b.x, p), snapping), Snap(Lerp(a.y, b.y, p), snapping), Snap(Lerp(a.z, b.z, p), snapping));
		}

		static Color Lerp(Color a, Color b, float p)
		{
			return new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p));
		}

		static Tweener Make(object target, float duration, Func<Action<float>> begin)
		{
			return new Tweener(target, duration, begin);
		}

		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

		// Transform: position

		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () => { Vector3 from = t.position; return p => t.position = Lerp(from, endValue, p, snapping); });
		}

		public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () =>
			{
				float from = t.position.x;
				return p => { Vector3 v = t.position; t.position = new Vector3(Snap(Lerp(from, endValue, p), snapping), v.y, v.z); };
			});
		}

		public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () =>
			{
				float from = t.position.y;
				return p => { Vector3 v = t.position; t.position = new Vector3(v.x, Snap(Lerp(from, endValue, p), snapping), v.z); };
			});
		}

		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () => { Vector3 from = t.localPosition; return p => t.localPosition = Lerp(from, endValue, p, snapping); });
		}

		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () =>
			{
				float from = t.localPosition.x;
				return p => { Vector3 v = t.localPosition; t.localPosition = new Vector3(Snap(Lerp(from, endValue, p), snapping), v.y, v.z); };
			});
		}

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () =>
			{
				float from = t.localPosition.y;
				return p => { Vector3 v = t.localPosition; t.localPosition = new Vector3(v.x, Snap(Lerp(from, endValue, p), snapping), v.z); };
			});
		}

		// Shakes the local position along punch, swinging back (by elasticity) and ending where it started.
		public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			// The in-between positions follow a sine that fades linearly to zero over the
			// duration, run through the tween's ease. DOTween builds a punch from its own
			// keyframed path instead, so only the start and end positions match it.
			return Make(t, duration, () =>
			{
				Vector3 from = t.localPosition;
				return p =>
				{
					float s = (float)Math.Sin(p * Math.Max(1, vibrato) * Math.PI);
					if (s < 0f) s *= elasticity;
					s *= 1f - p;
					t.localPosition = new Vector3(Snap(from.x + punch.x * s, snapping), Snap(from.y + punch.y * s, snapping), Snap(from.z + punch.z * s, snapping));
				};
			});
		}

		// Transform: rotation and scale

		static Vector3 RotationEnd(Vector3 from, Vector3 to, RotateMode mode)
		{
			if (mode == RotateMode.FastBeyond360) return to;
			return new Vector3(from.x + Shortest(from.x, to.x), from.y + Shortest(from.y, to.y), from.z + Shortest(from.z, to.z));
		}

		static float Shortest(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Make(t, duration, () =>
			{
				Vector3 from = t.eulerAngles, to = RotationEnd(from, endValue, mode);
				return p => t.eulerAngles = p >= 1f ? endValue : Lerp(from, to, p);
			});
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Make(t, duration, () =>
			{
				Vector3 from = t.localEulerAngles, to = RotationEnd(from, endValue, mode);
				return p => t.localEulerAngles = p >= 1f ? endValue : Lerp(from, to, p);
			});
		}

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
		{
			return Make(t, duration, () => { Vector3 from = t.localScale; return p => t.localScale = Lerp(from, endValue, p); });
		}

		public static Tweener DOScale(this Transform t, float endValue, float duration)
		{
			return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		// RectTransform

		public static Tweener DOAnchorPos3D(this RectTransform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () => { Vector3 from = t.anchoredPosition3D; return p => t.anchoredPosition3D = Lerp(from, endValue, p, snapping); });
		}

		public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
		{
			return Make(t, duration, () =>
			{
				Vector2 from = t.sizeDelta;
				return p => t.sizeDelta = new Vector2(Snap(Lerp(from.x, endValue.x, p), snapping), Snap(Lerp(from.y, endValue.y, p), snapping));
			});
		}

		// UI graphics (Image, Text and the game's text types)

		public static Tweener DOColor(this Graphic g, Color endValue, float duration)
		{
			return Make(g, duration, () => { Color from = g.color; return p => g.color = Lerp(from, endValue, p); });
		}

		public static Tweener DOFade(this Graphic g, float endValue, float duration)
		{
			return Make(g, duration, () =>
			{
				float from = g.color.a;
				return p => { Color c = g.color; g.color = new Color(c.r, c.g, c.b, Lerp(from, endValue, p)); };
			});
		}
	}
}
