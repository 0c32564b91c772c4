/*
 * Sends outgoing lobby messages and routes incoming ones to callbacks registered by message ID.
 * Two static tables hold the callbacks: one for handlers that take a single message, and one for
 * handlers that take a whole XRO batch, keyed by the ID of the batch's first message. OnRelayLobby
 * uses NetController.IsXROMessage to pick the table; an ID with no usable callback falls through
 * to the attached packetHandler, if there is one. All of this state is static and shared by every
 * caller, and ClearLobbyCallbacks empties both tables but leaves packetHandler attached.
 */
using System;
using System.Collections.Generic;
using XDR;

public static class LobbyPacketHandler
{
    /// <summary>
    /// A value may be a multicast delegate holding several handlers for one ID.
    /// </summary>
    public static Dictionary<Int32, Action<XDR.IMessage>> _callbacks = new Dictionary<Int32, Action<XDR.IMessage>>();
    public static Dictionary<Int32, Action<XDR.IMessage[]>> _xrocallbacks = new Dictionary<Int32, Action<XDR.IMessage[]>>();

    /// <summary>
    /// The fallback is used only for messages with no registered callback; while it is null, such
    /// messages are dropped without a log.
    /// </summary>
    public static IPacketHandler packetHandler = null;

    public static void MakeLog( params IMessage[] messages )
    {
        // For messages named A and B this logs "IMessage : A B " with a trailing space.
        string messageLog = string.Empty;
        for( int i = 0; i < messages.Length; ++i )
        {
            messageLog += messages[i].GetName( ) + " ";
        }

        UnityEngine.DebugLog.Print( "IMessage : " + messageLog );
    }
    
    public static void AttachPacketHandler(IPacketHandler ph)
    {
        // Only one fallback handler is kept; attaching a new one replaces the old.
        packetHandler = ph;
    }

    public static void DetachPacketHandler()
    {
        packetHandler = null;
    }

    public static void AddCallback(Int32 msgID, System.Action<XDR.IMessage> callback)
    {
        if(_callbacks.ContainsKey(msgID))
        {
            // Removing before adding means registering the same delegate twice still leaves one
            // copy, so it runs once per message; an entry holding null simply ends up with this
            // callback.
            _callbacks[msgID] -= callback;
            _callbacks[msgID] += callback;
        }
        else
            _callbacks.Add(msgID, callback);
    }
    public static void AddCallback(Int32 msgID, System.Action<XDR.IMessage[]> callback)
    {
        if(_xrocallbacks.ContainsKey(msgID))
        {
            _xrocallbacks[msgID] -= callback;
            _xrocallbacks[msgID] += callback;
        }
        else
            _xrocallbacks.Add(msgID, callback);
    }
    
    public static void ReplaceCallback(Int32 msgID, System.Action<XDR.IMessage> callback)
    {
        if(_callbacks.ContainsKey(msgID))
        {
            // Drops every delegate already registered for the ID; passing null leaves the key
            // holding null, which OnRelayLobby treats as no callback and sends to packetHandler.
            _callbacks[msgID] = callback;
        }
        else
        {
            _callbacks.Add(msgID, callback);
        }
    }
    
    public static void ReplaceCallback(Int32 msgID, System.Action<XDR.IMessage[]> callback)
    {
        if(_xrocallbacks.ContainsKey(msgID))
        {
            _xrocallbacks[msgID] = callback;
        }
        else
        {
            _xrocallbacks.Add(msgID, callback);
        }
    }
    
    public static void RemoveCallback(Int32 msgID, System.Action<XDR.IMessage> callback)
    {
        if(_callbacks.ContainsKey(msgID))
        {
            if(_callbacks[msgID] != null)
            {
                // When the last delegate is removed the key is deleted, so later messages with
                // this ID go to packetHandler.
                _callbacks[msgID] -= callback;
            
                if(_callbacks[msgID] == null)
                    _callbacks.Remove(msgID);
            }
            else
            {
                // An entry holding null is removed whichever callback was passed.
                _callbacks.Remove(msgID);
            }
        }
    }
    
    public static void RemoveCallback(Int32 msgID, System.Action<XDR.IMessage[]> callback)
    {
        if(_xrocallbacks.ContainsKey(msgID))
        {
            if(_xrocallbacks[msgID] != null)
            {
                _xrocallbacks[msgID] -= callback;
            
                if(_xrocallbacks[msgID] == null)
                    _xrocallbacks.Remove(msgID);
            }
            else
            {
                _xrocallbacks.Remove(msgID);
            }
        }
    }

    public static void ClearLobbyCallbacks()
    {
        _callbacks.Clear();
        _xrocallbacks.Clear();
    }

    public static void OnRelayLobby(XDR.IMessage[] messages)
    {
        // An XRO batch is dispatched as one unit by its first message's ID; any other array is
        // dispatched message by message.
        bool isXRO = NetController.IsXROMessage(messages);
        if(isXRO)
        {
            Action<XDR.IMessage[]> action = null;
            XDR.IMessage message = messages[0];
            if (_xrocallbacks.TryGetValue(message.GetID(), out action) && action != null)
            {
                // Walking the invocation list lets each delegate be checked and called on its own.
                Delegate[] delegates = action.GetInvocationList();
                for (int i = 0; i < delegates.Length; ++i)
                {
                    Action<XDR.IMessage[]> realDelegate = delegates[i] as Action<XDR.IMessage[]>;
                    if (realDelegate == null)
                    {
                        string logString = string.Empty;
                        for (int j = 0; j < messages.Length; ++j)
                        {
                            logString += " " + messages[j].GetName();
                        }
                        UnityEngine.DebugLog.Error("invokation is null in xropacket :" + logString);
                    }
                    else
                        realDelegate(messages);
                }
            }
            else if (packetHandler != null)
            {
                // The fallback gets the whole batch, not only its first message.
                packetHandler.OnMessage(messages);
            }
        }
        else
        {
            // Each message is looked up separately, so in a batch of three, one may reach a
            // callback while the others go to packetHandler.
            for (int i = 0; i < messages.Length; ++i)
            {
                Action<XDR.IMessage> action = null;
                var oneMessage = messages[i];
                if (_callbacks.TryGetValue(oneMessage.GetID(), out action) && action != null)
                {
                    // Only messages with a registered callback are class-logged here.
                    Utility.MakeClassLog(oneMessage);
                    Delegate[] delegates = action.GetInvocationList();
                    for (int j = 0; j < delegates.Length; ++j)
                    {
                        Action<XDR.IMessage> realDelegate = delegates[j] as Action<XDR.IMessage>;
                        if (realDelegate == null)
                        {
                            string logString2 = string.Empty;
                            for (int k = 0; k < messages.Length; ++k)
                            {
                                logString2 += " " + messages[k].GetName();
                            }
                            UnityEngine.DebugLog.Error("invokation is null currnet : " + oneMessage.GetName() + " total :" + logString2);
                        }
                        else
                            realDelegate(oneMessage);
                    }
                }
                else if (packetHandler != null)
                {
                    packetHandler.OnMessage(oneMessage);
                }
            }
        }
    }

    public static void Send(params XDR.IMessage[] messages)
    {
        foreach(var message in messages)
        {
            Utility.MakeClassLog(message);
        }
        // All messages go to NetController in one call, in the order given.
        NetController.Instance.Send(messages);
    }

    public static void Send( XDR.IMessage[] messages, XDR.IMessage[] testMessages )
    {
        // When disconnected, testMessages are dispatched locally through PopupManager and messages
        // are not sent; when connected, testMessages are ignored.
        if(!NetController.IsConnected)
        {
            PopupManager.instance.Dispatch(testMessages);
        }
        else
            NetController.Instance.Send(messages);
    }

    public static void Send(XDR.IMessage message, XDR.IMessage testMessage)
    {
        // A null testMessage falls through to a network send even while disconnected.
        if(!NetController.IsConnected && testMessage != null)
        {
            PopupManager.instance.Dispatch(new XDR.IMessage[] { testMessage });
        }
        else
            NetController.Instance.Send(new XDR.IMessage[] { message });
    }
}
