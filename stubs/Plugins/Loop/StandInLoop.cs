// Stand-in support for the outside SDKs (no namespace, internal): runs their work on the engine's player loop.
// A hidden kept object's Update advances the tweens (DOTween) and runs the callbacks that the SDK stand-ins
// post (Facebook results, BestHTTP answers), on the main thread, one frame later at the earliest. See README.md.
using System;
using System.Collections.Concurrent;
using UnityEngine;

internal static class StandInLoop
{
	static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
	static StandInLoopRunner runner;

	// Per-frame work, given the frame's delta time (scaled).
	public static event Action<float> Frame;

	// Call from the main thread before posting work whose answer the game waits for.
	public static void Ensure()
	{
		if (runner != null) return;
		var go = new GameObject("[SDK stand-ins]");
		go.hideFlags = HideFlags.HideAndDontSave;
		UnityEngine.Object.DontDestroyOnLoad(go);
		runner = go.AddComponent<StandInLoopRunner>();
	}

	// Thread-safe: the action runs on the main thread in a later frame.
	public static void Post(Action action)
	{
		posted.Enqueue(action);
	}

	internal static void Tick(float deltaTime)
	{
		Action<float> frame = Frame;
		if (frame != null) frame(deltaTime);
		int n = posted.Count;
		Action action;
		for (int i = 0; i < n && posted.TryDequeue(out action); i++)
		{
			try { action(); }
			catch (Exception e) { Debug.LogError(e); }
		}
	}
}

internal class StandInLoopRunner : MonoBehaviour
{
	void Update()
	{
		StandInLoop.Tick(Time.deltaTime);
	}
}
