/*
 * Queues incoming messages and hands them out in arrival order from LateUpdate, passing each to
 * Unity's SendMessage as "OnMessage" on this GameObject. _pendingTime is a countdown that pauses
 * dispatch: while it is positive it only ticks down each frame. If handling a message sets it
 * again, the drain stops and the remaining messages wait.
 */
using UnityEngine;
using System.Collections.Generic;
using XDR;

public abstract class MessageHandler : MonoBehaviour
{
    [SerializeField]
    protected float _pendingTime;
    List<IMessage> _pendingMessages = (new List<IMessage>());
	
#region Public
	public void AddPendingMessage(IMessage message)
	{
		_pendingMessages.Add(message);
	}
	public void ClearPendingMessage()
	{
		_pendingMessages.Clear();
	}
	
	protected bool hasMessage
	{
		get{
			return _pendingMessages.Count > 0;
		}
	}
	
	public bool GetFirst(out IMessage msg)
	{
		if(_pendingMessages.Count == 0){
			msg = null;
			return false;
		}
		
		msg = _pendingMessages[0];
		_pendingMessages.RemoveAt(0);
		// A null entry is still dequeued but reported as false, which ends the LateUpdate drain
		// for that frame.
		return msg != null;
	}
	
	public float pendingTime
	{
		get{ return _pendingTime; }
		set{ _pendingTime = value; }
	}
	
	
	/// Set time to wait after SendMessage.
	public void SetPendingTime(float time)
	{
		_pendingTime = time;
	}
	/// Set time to wait after SendMessage.(default = 5.0f) 
	public virtual void SetPendingTime()
	{
		SetPendingTime(5.0f);
	}
#endregion

#region Private
	protected virtual void LateUpdate()
	{
		if(_pendingTime > 0){
			// Clamped at zero; e.g. 0.01 left with a 0.016 frame gives 0, so messages drain on the
			// following frame.
			_pendingTime = Mathf.Max(0.0f, _pendingTime - Time.deltaTime);
			return;
		}
		IMessage msg;
		while(GetFirst(out msg))
		{
			HandleMessage(msg);
			// A handler that starts a new wait stops this frame's drain, leaving later messages
			// queued.
			if(_pendingTime > 0f)break;
		}
	}
	
	protected virtual void HandleMessage(IMessage message)
	{
		try
		{
			SendMessage("OnMessage", message);
		}
		catch(System.MissingMethodException e){
			// The message type is logged before the exception so the unhandled type can be
			// identified.
			Debug.LogWarning(message.GetType());
			Debug.LogError(e);
		}
	}
#endregion

}
