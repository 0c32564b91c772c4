using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using XDR;

/// <summary>
/// Runs a table's steps one after another: AddProc queues a coroutine method of the table by name
/// with its message; a step is done when it calls DoneProc or its coroutine ends, and the next one
/// starts. A step that is stopped gets its "&lt;step&gt;_Stopped" method called, if the table has one.
/// </summary>
public class ProcScript : MonoBehaviour
{
	private MonoBehaviour _target;

	class Proc
	{
		public string name;
		public IMessage message;
	}

	private readonly List<Proc> _queue = new List<Proc>();
	private Proc _current;
	private Coroutine _running;

	/// <summary>
	/// The script that owns the steps: the first one on this object or above it (else on the scene
	/// root) that has the step.
	/// </summary>
	MonoBehaviour Target(string procName)
	{
		if (_target != null && FindProc(_target, procName) != null)
			return _target;

		foreach (MonoBehaviour mb in GetComponentsInParent<MonoBehaviour>(true))
		{
			if (mb != this && FindProc(mb, procName) != null)
				return _target = mb;
		}

		GameObject root = GameObject.FindGameObjectWithTag("SceneRoot");
		if (root != null)
		{
			foreach (MonoBehaviour mb in root.GetComponents<MonoBehaviour>())
			{
				if (FindProc(mb, procName) != null)
					return _target = mb;
			}
		}
		return null;
	}

	static MethodInfo FindProc(MonoBehaviour mb, string procName)
	{
		return mb.GetType().GetMethod(procName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	public void AddProc(string procName, IMessage message)
	{
		_queue.Add(new Proc { name = procName, message = message });
		if (_current == null)
			RunNext();
	}

	/// <summary>
	/// The current step has finished: the next queued one starts.
	/// </summary>
	public void DoneProc()
	{
		_current = null;
		_running = null;
		RunNext();
	}

	public string CurrentProcName()
	{
		return _current != null ? _current.name : string.Empty;
	}

	/// <summary>
	/// True when a step of this name waits in the queue.
	/// </summary>
	public bool IsProcPending(string procName)
	{
		return _queue.Exists(p => p.name == procName);
	}

	public void StopCurrentProc()
	{
		if (_running != null && _target != null)
			_target.StopCoroutine(_running);
		_running = null;

		// The step's stop method puts back what the step left half done.
		MethodInfo stopped = _current != null && _target != null ? FindProc(_target, _current.name + "_Stopped") : null;
		if (stopped != null && stopped.GetParameters().Length == 0)
			stopped.Invoke(_target, null);
	}

	/// <summary>
	/// The queue is emptied first, so a stop method that calls DoneProc starts none of the dropped steps.
	/// </summary>
	public void DeleteAllProc()
	{
		_queue.Clear();
		StopCurrentProc();
		_current = null;
	}

	/// <summary>
	/// Runs a step's coroutine; when it ends while still the current step (it did not call DoneProc),
	/// the next step starts.
	/// </summary>
	IEnumerator Step(Proc proc, IEnumerator routine)
	{
		while (routine.MoveNext())
			yield return routine.Current;
		if (_current == proc)
			DoneProc();
	}

	void RunNext()
	{
		while (_current == null && _queue.Count > 0)
		{
			Proc proc = _queue[0];
			_queue.RemoveAt(0);

			MonoBehaviour target = Target(proc.name);
			MethodInfo method = target != null ? FindProc(target, proc.name) : null;
			if (method == null)
			{
				DebugLog.Error("[ProcScript] no proc : " + proc.name);
				continue;
			}

			_current = proc;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { proc.message };
			IEnumerator routine = method.Invoke(target, args) as IEnumerator;
			if (routine == null)
			{
				// A plain method is done when it returns.
				_current = null;
				continue;
			}
			// A step may finish within its first frame and start the next one before this returns.
			Coroutine running = target.StartCoroutine(Step(proc, routine));
			if (_current == proc)
				_running = running;
		}
	}
}
