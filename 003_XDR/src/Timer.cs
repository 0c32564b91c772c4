/*
 * Wraps a wait-then-callback loop in a coroutine enumerator that can repeat until Stop is called.
 */
using System.Collections;
using UnityEngine;

public class Timer
{
	public Timer(float duration, bool repeat, System.Action callback)
	{
		_stop = false;
		_repeat = repeat;
		_duration = duration;
		_callback = callback;
	}


	/// <summary>
	/// Each pass waits _duration seconds and then invokes the callback. Stop is checked only before
	/// a wait and after the callback, so a stop during a wait still lets that one callback fire.
	/// </summary>
	public IEnumerator Start()
	{
		do
		{
			if(!_stop)
			{
				yield return new WaitForSeconds(_duration);

				if(null != _callback)
				{
					_callback();
				}
			}
		}while(_repeat && !_stop);
	}

    public void Stop()
	{
		_stop = true;
	}


	/// <summary>
	/// These overloads build a Timer the caller never sees, so Stop cannot reach it. Nothing runs
	/// until the returned enumerator is driven, for example by StartCoroutine.
	/// </summary>
	public static IEnumerator Start(float duration, System.Action callback)
	{
		return Start(duration, false, callback);
	}

	public static IEnumerator Start(float duration, bool repeat, System.Action callback)
	{
		Timer timer = new Timer(duration, repeat, callback);
		return timer.Start();
	}


	public bool Repeat
	{
		get
		{
			return _repeat;
		}
	}


	private bool _repeat;
	private bool _stop;
	private float _duration;
	private System.Action _callback;
}
