// Stand-in for the game engine's scripting API (UnityEngine): coroutines and their yield instructions, and Invoke,
// run by the player loop. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Coroutine m_WaitFor;            // a nested coroutine
		internal int m_ResumeFrame;              // yield null and the like: the frame to go on in
		internal float m_ResumeTime = -1f;       // WaitForSeconds
		internal Func<bool> m_Until;             // WWW and async operations
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	static class Coroutines
	{
		static readonly List<Coroutine> s_Running = new List<Coroutine>();

		// Runs the routine at once up to its first yield, as the engine does.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) { Debug.LogError("routine is null"); return null; }
			if (owner.m_Destroyed || owner.m_Retired) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			s_Running.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.m_Done) return;
			co.m_WaitFor = null; co.m_Until = null; co.m_ResumeTime = -1f;
			bool more;
			try { more = co.m_Routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (co.m_Done) return;
			if (!more) { Finish(co); return; }
			object y = co.m_Routine.Current;
			int next = PlayerLoop.s_FrameCount + 1;
			switch (y)
			{
				case WaitForSeconds w:
					co.m_ResumeTime = PlayerLoop.s_Time + w.m_Seconds; co.m_ResumeFrame = next; break;
				case Coroutine c:
					if (c.m_Done) co.m_ResumeFrame = next; else co.m_WaitFor = c;
					break;
				case WWW www:
					co.m_Until = () => www.isDone; co.m_ResumeFrame = next; break;
				case AsyncOperation op:
					co.m_Until = () => op.isDone; co.m_ResumeFrame = next; break;
				case IEnumerator nested:
					Coroutine child = Start(co.m_Owner, nested, null);
					if (child == null || child.m_Done) co.m_ResumeFrame = next; else co.m_WaitFor = child;
					break;
				default:
					// Any other value waits one frame, YieldInstructions not matched above
					// included; Unity resumes WaitForEndOfFrame later in the same frame and
					// WaitForFixedUpdate after a physics step.
					co.m_ResumeFrame = next; break;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Running.Remove(co);
			foreach (Coroutine parent in s_Running.ToArray())
				if (parent.m_WaitFor == co && !parent.m_Done) Step(parent);
		}

		// after Update: yield null, WaitForSeconds, nested coroutines, WWW, async operations
		internal static void Run()
		{
			int frame = PlayerLoop.s_FrameCount;
			foreach (Coroutine co in s_Running.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_WaitFor != null) { if (co.m_WaitFor.m_Done) Step(co); continue; }
				if (co.m_ResumeFrame > frame) continue;
				if (co.m_ResumeTime >= 0f && PlayerLoop.s_Time < co.m_ResumeTime) continue;
				if (co.m_Until != null)
				{
					bool go;
					try { go = co.m_Until(); }
					catch (Exception e) { Debug.LogException(e); go = true; }
					if (!go) continue;
				}
				Step(co);
			}
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in s_Running.ToArray())
				if (co.m_Owner == (object)owner && which(co))
				{
					co.m_Done = true;
					s_Running.Remove(co);
				}
		}
	}

	static class Invokes
	{
		sealed class Entry { internal MonoBehaviour target; internal string name; internal float due, rate; }
		static readonly List<Entry> s_Entries = new List<Entry>();

		internal static void Add(MonoBehaviour target, string name, float time, float rate)
		{
			s_Entries.Add(new Entry { target = target, name = name, due = PlayerLoop.s_Time + Math.Max(0f, time), rate = rate });
		}
		internal static void Cancel(MonoBehaviour target, string name)
		{
			s_Entries.RemoveAll(e => e.target == (object)target && (name == null || e.name == name));
		}
		internal static bool Has(MonoBehaviour target, string name)
		{
			return s_Entries.Exists(e => e.target == (object)target && (name == null || e.name == name));
		}

		internal static void Run()
		{
			var due = s_Entries.FindAll(e => e.due <= PlayerLoop.s_Time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Entry e in due)
			{
				if (!s_Entries.Contains(e)) continue;
				if (e.rate > 0f) e.due += e.rate; else s_Entries.Remove(e);
				if (e.target.m_Destroyed) { s_Entries.Remove(e); continue; }
				MethodInfo m = null;
				foreach (MethodInfo x in Messages.Methods(e.target.GetType(), e.name))
					if (x.GetParameters().Length == 0) { m = x; break; }
				if (m == null) { Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.name + " couldn't be called."); continue; }
				PlayerLoop.Call(e.target, m, null, false);
			}
		}
	}
}
