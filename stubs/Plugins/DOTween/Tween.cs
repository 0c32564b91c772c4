// Stand-in for the DOTween SDK (DG.Tweening): tweens that run over their duration on the player loop,
// set their end value and fire their callbacks; kills, ids, delays, eases, playing backwards. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate void DOSetter<T>(T pNewValue);

	/// <summary>
	/// DOTween's RotateMode also has WorldAxisAdd and LocalAxisAdd, which this stub lacks.
	/// </summary>
	public enum RotateMode { Fast, FastBeyond360 }

	public abstract class Tween
	{
		public object target;
		internal object id;
		internal float duration, delay, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal bool started, backwards, active = true, playing = true, complete;
		internal TweenCallback onStart, onComplete, onKill, onRewind, onPause;

		internal abstract void Apply(float position);
		internal abstract void Begin();

		// Advances by dt seconds; false once the tween is dead.
		internal bool Step(float dt)
		{
			if (!active) return false;
			if (target is UnityEngine.Object host && host == null) { active = false; return false; }
			if (!playing) return true;
			if (!backwards && delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return true;
				dt = -delay;
				delay = 0f;
			}
			if (!started)
			{
				if (backwards) { Rewound(); return active; }
				started = true;
				Begin();
				Fire(onStart);
				if (!active) return false;
			}
			if (backwards)
			{
				elapsed -= dt;
				if (elapsed <= 0f) { elapsed = 0f; Apply(0f); Rewound(); return active; }
				Apply(Easing.Evaluate(ease, elapsed / duration));
				return true;
			}
			elapsed += dt;
			if (duration <= 0f || elapsed >= duration)
			{
				elapsed = duration;
				Apply(1f);
				Finish();
				return active;
			}
			Apply(Easing.Evaluate(ease, elapsed / duration));
			return true;
		}

		void Rewound()
		{
			playing = false;
			Fire(onRewind);
			if (active) Fire(onPause);
		}

		void Finish()
		{
			complete = true;
			playing = false;
			Fire(onComplete);
			if (active) KillNow();
		}

		internal void DoKill(bool completeFirst)
		{
			if (!active) return;
			if (completeFirst && !complete)
			{
				if (!started) { started = true; Begin(); }
				elapsed = duration;
				Apply(1f);
				complete = true;
				Fire(onComplete);
				if (!active) return;
			}
			KillNow();
		}

		void KillNow()
		{
			active = false;
			playing = false;
			Fire(onKill);
		}

		internal void DoPlayBackwards()
		{
			if (!active) return;
			backwards = true;
			playing = true;
		}

		static void Fire(TweenCallback callback)
		{
			if (callback != null) callback();
		}

		internal IEnumerator DoWaitForCompletion()
		{
			while (active && !complete) yield return null;
		}
	}

	public class Tweener : Tween
	{
		readonly Func<Action<float>> begin;
		Action<float> apply;

		internal Tweener(object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			DOTween.Add(this);
		}

		// The start value is read when the tween starts (after its delay), as the game expects.
		internal override void Begin() { apply = begin(); }

		internal override void Apply(float position)
		{
			if (apply != null) apply(position);
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static bool hooked;

		internal static void Add(Tween t)
		{
			if (!hooked)
			{
				hooked = true;
				StandInLoop.Frame += Update;
			}
			StandInLoop.Ensure();
			tweens.Add(t);
		}

		static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				bool alive;
				try { alive = t.Step(dt); }
				catch (Exception e) { UnityEngine.Debug.LogError(e); alive = false; t.active = false; }
				if (!alive) tweens.Remove(t);
			}
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return new Tweener(null, duration, () => p => setter(startValue + (endValue - startValue) * p));
		}

		public static int KillAll(bool complete = false)
		{
			Tween[] all = tweens.ToArray();
			foreach (Tween t in all) t.DoKill(complete);
			tweens.RemoveAll(t => !t.active);
			return all.Length;
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			Tween[] found = tweens.FindAll(t => t.active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))).ToArray();
			foreach (Tween t in found) t.DoKill(complete);
			return found.Length;
		}

		public static List<Tween> TweensById(object id, bool playingOnly = false)
		{
			if (id == null) return null;
			List<Tween> found = null;
			foreach (Tween t in tweens)
			{
				if (!t.active || !Equals(t.id, id) || (playingOnly && !t.playing)) continue;
				if (found == null) found = new List<Tween>();
				found.Add(t);
			}
			return found;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) { if (t != null) t.DoKill(complete); } // a null tween: nothing (logged only when verbose)

		/// <summary>
		/// A null tween throws a NullReferenceException here, while DOTween's PlayBackwards returns
		/// without doing anything for a null or killed tween.
		/// </summary>
		public static void PlayBackwards(this Tween t) { t.DoPlayBackwards(); }

		public static IEnumerator WaitForCompletion(this Tween t) { return t.DoWaitForCompletion(); }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		/// <summary>
		/// DOTween ignores a delay set after the tween has started. Here a later call pauses a
		/// forward-playing tween mid-way until that delay runs out, and a null tween throws.
		/// </summary>
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
		public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { t.onRewind = action; return t; }
		public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.onPause = action; return t; }
	}
}
