/*
 * Runs the lobby client as one process-wide instance whose background thread, started by Init,
 * loops about every 2 ms under sync_. Each pass drains socket connect and receive results, runs
 * actions posted by the transport, and ticks every lobby. Results for the game are queued as
 * EventMsg objects and run only when the game calls PollEventMsg and DispatchMsg on its own
 * thread; debug lines wait in output_ the same way. lobbies_ is the network thread's working set,
 * while myLobbies_ (what GetMyLobbyList reports) changes when join and end events are dispatched,
 * and in Replace and Release. Release stops the thread, drops every lobby and replaces the queues,
 * so Init can start again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using WELRIFEN;

namespace XLO.Client
{
    /// <summary>
    /// The lobby client. Its network thread is the transport's main loop: it drains the sockets'
    /// connect and receive queues (which run the transport's handlers), runs what the transport
    /// reported, and keeps the lobbies alive. What the game must hear becomes an EventMsg that waits
    /// until the game polls and dispatches it on its own thread.
    /// </summary>
    internal sealed class XLOClient : IXLOClient, ILobbyManager
    {
        /// <summary>
        /// Created on first request; GetInstance locks instanceLock_ so two first callers cannot
        /// each build their own client.
        /// </summary>
        private static XLOClient instance_ = null;
        private static readonly object instanceLock_ = new object();

        internal static XLOClient GetInstance()
        {
            lock (instanceLock_)
            {
                if (instance_ == null)
                {
                    instance_ = new XLOClient();
                }
                return instance_;
            }
        }

        /// <summary>
        /// A client with its queues and no network thread; Init starts the thread. The transport's
        /// tests may use one directly and drain the queues with PumpNetwork.
        /// </summary>
        internal XLOClient()
        {
            // Log output is routed through Output, so those lines also reach the debug callback
            // only when PollEventMsg or Release flushes them.
            singleton_ = new Common.SingletonManager();
            singleton_.xloClient_ = this;
            singleton_.log_.SetOutput(Output);
            // The comparison ignores case; an unset or any other value leaves the default XTCP.
            if ("ws".Equals(Environment.GetEnvironmentVariable("XLO_TRANSPORT"), StringComparison.OrdinalIgnoreCase))
            {
                transportType_ = TransportType.XWS;
            }
            // Queues exist from construction so sockets and Post have somewhere to enqueue before
            // Init, which replaces them again.
            ResetQueues();
        }

        #region -Members the sockets call-
        internal bool noLock_ = false;

        internal bool NoLock()
        {
            return noLock_;
        }

        internal ConnectResultQueue GetConnectResultQueue()
        {
            return connectResultQueue_;
        }

        internal ReceiveResultQueue GetReceiveResultQueue()
        {
            return receiveResultQueue_;
        }

        /// <summary>
        /// PumpNetwork drains each queue in this collection after the shared receive queue, so
        /// results arrive whichever kind of queue a socket uses.
        /// </summary>
        internal ReceiveResultQueueCollection recvQueueCollection_;
        #endregion

        /// <summary>
        /// Which transport new lobbies connect with: TCP, or the websocket when the environment
        /// variable XLO_TRANSPORT is "ws" (how the running program picks it).
        /// </summary>
        internal TransportType transportType_ = TransportType.XTCP;

        internal readonly Common.SingletonManager singleton_;

        /// <summary>
        /// The lock of the network thread; the lobbies' Req_ calls take it too.
        /// </summary>
        internal object SyncRoot
        {
            get { return sync_; }
        }

        #region -IXLOClient-
        public int Init(bool secure)
        {
            // A non-null thread_ is what marks the client as initialised, so a second Init returns
            // ALREADY_INITED and changes nothing, not even secure_.
            lock (sync_)
            {
                if (thread_ != null)
                {
                    return XLOError.ALREADY_INITED;
                }
                secure_ = secure;
                ResetQueues();
                // running_ is set before Start so Run's loop is entered; the background flag keeps
                // this thread from holding the process open.
                running_ = true;
                thread_ = new Thread(Run);
                thread_.IsBackground = true;
                thread_.Name = "XLOClient";
                thread_.Start();
            }
            return XLOError.NO_ERROR;
        }

        public void SetDebugOutputCallback(DebugOutputCallback output, DebugOutputCallback errorOutput)
        {
            debugOutput_ = output;
            errorOutput_ = errorOutput;
        }

        public ILobbyManager GetLobbyManager()
        {
            return this;
        }

        public EventMsg PollEventMsg()
        {
            // Flushing first hands debug lines queued by the network thread to the callbacks on
            // the polling thread; each call returns at most one event.
            FlushOutput();
            EventMsg eventMsg;
            return events_.TryDequeue(out eventMsg) ? eventMsg : null;
        }

        public void DispatchMsg(EventMsg eventMsg)
        {
            if (eventMsg != null)
            {
                eventMsg.Dispatch();
            }
        }

        public void Release()
        {
            Thread thread;
            // Clearing thread_ and running_ under the lock makes Run's re-check break out, and
            // wake_ cuts short its 2 ms wait.
            lock (sync_)
            {
                thread = thread_;
                thread_ = null;
                running_ = false;
            }
            wake_.Set();
            // Joining from the network thread itself would wait forever, so that case skips the
            // join.
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }

            // Replacing the queues after dropping the lobbies discards any event still waiting,
            // including any raised during Drop.
            lock (sync_)
            {
                foreach (Lobby lobby in lobbies_.ToArray())
                {
                    lobby.Drop(XLOError.NO_ERROR);
                }
                lobbies_.Clear();
                myLobbies_.Clear();
                ResetQueues();
            }
            FlushOutput();
        }
        #endregion

        #region -ILobbyManager-
        public void SetCallback(ILobbyManagerCallback callback)
        {
            callback_ = callback;
        }

        public int Req_JoinLobbyTicket(ulong memberNo, byte[] ticket, int ticketSize, ILobbyInfo lobbyInfo,
                                       byte[] payload, int payloadSize, object context)
        {
            return Join(false, memberNo, ticket, ticketSize, lobbyInfo, payload, payloadSize, context);
        }

        public int Req_RestoreLobbyTicket(ulong memberNo, byte[] ticket, int ticketSize, ILobbyInfo lobbyInfo,
                                          byte[] payload, int payloadSize, object context)
        {
            return Join(true, memberNo, ticket, ticketSize, lobbyInfo, payload, payloadSize, context);
        }

        public ILobbyList GetMyLobbyList()
        {
            lock (myLobbies_)
            {
                return new LobbyList(myLobbies_.ToArray());
            }
        }
        #endregion

        private int Join(bool restore, ulong memberNo, byte[] ticket, int ticketSize, ILobbyInfo lobbyInfo,
                         byte[] payload, int payloadSize, object context)
        {
            // A null array is accepted only with size 0. For example, a 3-byte ticket with
            // ticketSize 5 returns INVALID_PARAM before any lobby is made.
            if (lobbyInfo == null || ticketSize < 0 || payloadSize < 0
                || ticketSize > (ticket == null ? 0 : ticket.Length) || payloadSize > (payload == null ? 0 : payload.Length))
            {
                return XLOError.INVALID_PARAM;
            }

            lock (sync_)
            {
                // thread_ is null both before Init and after Release.
                if (thread_ == null)
                {
                    return XLOError.NOT_INITED;
                }

                // The buffers are copied so the caller may reuse them once this returns; the ulong
                // cast keeps all 64 bits, so a member number above long.MaxValue becomes negative
                // in the default unchecked context.
                Lobby lobby = new Lobby(this, restore, (long)memberNo, Copy(ticket, ticketSize), Copy(payload, payloadSize), context);
                int result = lobby.Connect(lobbyInfo.GetIp(), lobbyInfo.GetPort(), secure_);
                // Only a lobby whose Connect returned 0 is kept for ticking; on failure the error
                // is returned directly.
                if (result == XLOError.NO_ERROR)
                {
                    lobbies_.Add(lobby);
                }
                return result;
            }
        }

        internal static byte[] Copy(byte[] data, int size)
        {
            // With size 0 data is never read, so a null array with size 0 gives an empty copy.
            byte[] copy = new byte[size];
            if (size > 0)
            {
                Array.Copy(data, copy, size);
            }
            return copy;
        }

        #region -Network thread-
        private void Run()
        {
            while (running_)
            {
                lock (sync_)
                {
                    // Release may have cleared running_ while this thread waited for the lock.
                    if (!running_)
                    {
                        break;
                    }
                    try
                    {
                        // Socket handlers may post actions, so those run right after; the second
                        // RunNetEvents runs anything posted during the ticks in this pass rather
                        // than the next.
                        PumpNetwork();
                        RunNetEvents();
                        long now = Now();
                        // A snapshot, so a lobby removed from lobbies_ during the loop does not
                        // break the enumeration; all lobbies share one timestamp.
                        foreach (Lobby lobby in lobbies_.ToArray())
                        {
                            lobby.Tick(now);
                        }
                        RunNetEvents();
                    }
                    catch (Exception ex)
                    {
                        // The catch keeps the loop alive; that pass's remaining work is skipped.
                        Error("[XLOClient] network loop: " + ex);
                    }
                }
                // Waits up to 2 ms; Post and Release set wake_ to end the wait early.
                wake_.WaitOne(2);
            }
        }

        /// <summary>
        /// Hands every queued socket result to its socket: connect results to the handler stored in
        /// them, receive results to the socket's OnReceived.
        /// </summary>
        internal void PumpNetwork()
        {
            ITCPSocket.ConnectResult connectResult;
            // Connect results are handled before receive results, and each handler runs through
            // Guard so one exception does not stop the drain.
            while (connectResultQueue_.TryDequeue(out connectResult))
            {
                Guard(() => connectResult.onConnectedCallback(connectResult.socket_, connectResult.errorCode,
                                                              connectResult.socketErrorCode, connectResult.errorMessage, connectResult.stackTrace));
            }

            ReceiveResultQueue.ReceiveResult receiveResult;
            while (receiveResultQueue_.TryDequeue(out receiveResult))
            {
                Guard(() => receiveResult.tcpSocket.OnReceived(receiveResult.buffer, receiveResult.bytes, receiveResult.errorCode,
                                                               receiveResult.socketErrorCode, receiveResult.errorMessage));
            }

            foreach (ReceiveResultQueue_NoLock queue in recvQueueCollection_.ToArray())
            {
                ReceiveResultQueue_NoLock.ReceiveResult result;
                while (queue.TryDequeue(out result))
                {
                    Guard(() => result.tcpSocket.OnReceived(result.buffer, result.bytes, result.errorCode,
                                                            result.socketErrorCode, result.errorMessage));
                }
            }
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The exception is only logged to the error output, and the caller continues with
                // its next item.
                Error("[XLOClient] " + ex);
            }
        }

        /// <summary>
        /// Runs what the transport reported (from any thread) on the network thread, in order.
        /// </summary>
        internal void Post(Action action)
        {
            // Safe from any thread; setting wake_ makes the loop run the action soon instead of
            // after its wait.
            netEvents_.Enqueue(action);
            wake_.Set();
        }

        private void RunNetEvents()
        {
            Action action;
            while (netEvents_.TryDequeue(out action))
            {
                Guard(action);
            }
        }

        internal static long Now()
        {
            // Converts Stopwatch ticks to milliseconds, multiplying first to keep precision: a
            // timestamp of 25,000,000 at a frequency of 10,000,000 gives 2500.
            return System.Diagnostics.Stopwatch.GetTimestamp() * 1000 / System.Diagnostics.Stopwatch.Frequency;
        }

        internal void Forget(Lobby lobby)
        {
            // lobbies_ is otherwise touched under sync_, and this method takes no lock itself.
            lobbies_.Remove(lobby);
        }

        /// <summary>
        /// A restored lobby takes the place of the member's other lobbies: they are closed and
        /// leave the lobby list without a word to the game.
        /// </summary>
        internal void Replace(Lobby restored)
        {
            foreach (Lobby lobby in lobbies_.ToArray())
            {
                if (lobby != restored && lobby.MemberNo == restored.MemberNo)
                {
                    Output("[XLO] the restored lobby replaces an earlier one of member " + lobby.MemberNo);
                    lobby.Drop(XLOError.NO_ERROR);
                    lock (myLobbies_)
                    {
                        // The replaced lobby leaves myLobbies_ at once, not at dispatch, because
                        // no event is raised for it.
                        myLobbies_.Remove(lobby);
                    }
                }
            }
        }
        #endregion

        #region -Events-
        internal void Raise(string name, Action dispatch)
        {
            // Only queues the event; dispatch runs later on whichever thread calls DispatchMsg.
            events_.Enqueue(new EventMsg(name, dispatch));
        }

        internal void RaiseJoin(Lobby lobby, bool restore, int errorCode, byte[] payload, object context)
        {
            Raise(restore ? "Ans_RestoreLobby" : "Ans_JoinLobby", () =>
            {
                // The lobby joins the list at dispatch, so GetMyLobbyList matches what the game
                // has been told, and it is added even when no callback is set.
                if (errorCode == XLOError.NO_ERROR)
                {
                    lock (myLobbies_)
                    {
                        myLobbies_.Add(lobby);
                    }
                }
                // callback_ is read once so a concurrent SetCallback cannot change it between the
                // null check and the call.
                ILobbyManagerCallback callback = callback_;
                if (callback == null)
                {
                    return;
                }
                ILobby result = errorCode == XLOError.NO_ERROR ? lobby : null;
                if (restore)
                {
                    // Restores pass null for the room ticket list.
                    callback.Ans_RestoreLobby(this, errorCode, result, null, payload, payload.Length, context);
                }
                else
                {
                    callback.Ans_JoinLobby(this, errorCode, result, payload, payload.Length, context);
                }
            });
        }

        /// <summary>
        /// An event that ends a joined lobby: it leaves the lobby list when it is dispatched.
        /// </summary>
        internal void RaiseEnd(Lobby lobby, string name, Action<ILobbyCallback> dispatch)
        {
            Raise(name, () =>
            {
                // The lobby leaves the list at dispatch even when it has no callback.
                lock (myLobbies_)
                {
                    myLobbies_.Remove(lobby);
                }
                ILobbyCallback callback = lobby.GetCallback();
                if (callback != null)
                {
                    dispatch(callback);
                }
            });
        }
        #endregion

        #region -Debug output-
        internal void Output(string message)
        {
            if (debugOutput_ == null)
            {
                return;
            }
            // A line is dropped when no callback is set at enqueue time; FlushOutput reads the
            // callback again and drops the line if it has since been cleared.
            output_.Enqueue(new KeyValuePair<bool, string>(false, message));
        }

        internal void Error(string message)
        {
            if (errorOutput_ == null)
            {
                return;
            }
            output_.Enqueue(new KeyValuePair<bool, string>(true, message));
        }

        private void FlushOutput()
        {
            KeyValuePair<bool, string> line;
            while (output_.TryDequeue(out line))
            {
                // Key true marks an error line.
                DebugOutputCallback callback = line.Key ? errorOutput_ : debugOutput_;
                if (callback != null)
                {
                    callback(line.Value);
                }
            }
        }
        #endregion

        /// <summary>
        /// New queues for a new session; results of sockets from before go to the old ones, which
        /// nobody drains.
        /// </summary>
        private void ResetQueues()
        {
            // output_ is not replaced, so pending debug lines survive Init and Release.
            connectResultQueue_ = new ConnectResultQueue();
            receiveResultQueue_ = new ReceiveResultQueue();
            recvQueueCollection_ = new ReceiveResultQueueCollection();
            netEvents_ = new ConcurrentQueue<Action>();
            events_ = new ConcurrentQueue<EventMsg>();
        }

        private sealed class LobbyList : ILobbyList
        {
            private readonly ILobby[] lobbies_;

            public LobbyList(ILobby[] lobbies)
            {
                // A snapshot taken by GetMyLobbyList; later joins or ends do not change it, and At
                // throws for an index outside the array.
                lobbies_ = lobbies;
            }

            public int GetCount()
            {
                return lobbies_.Length;
            }

            public ILobby At(int index)
            {
                return lobbies_[index];
            }
        }

        private readonly object sync_ = new object();
        private readonly AutoResetEvent wake_ = new AutoResetEvent(false);
        private Thread thread_ = null;
        /// <summary>
        /// Volatile because Run reads it outside the lock on each loop test.
        /// </summary>
        private volatile bool running_ = false;
        private bool secure_ = false;

        private ConnectResultQueue connectResultQueue_;
        private ReceiveResultQueue receiveResultQueue_;
        private ConcurrentQueue<Action> netEvents_;
        private ConcurrentQueue<EventMsg> events_;
        private readonly ConcurrentQueue<KeyValuePair<bool, string>> output_ = new ConcurrentQueue<KeyValuePair<bool, string>>();

        /// <summary>
        /// lobbies_ is guarded by sync_; myLobbies_ is locked on itself because the game thread
        /// changes it during dispatch and GetMyLobbyList.
        /// </summary>
        private readonly List<Lobby> lobbies_ = new List<Lobby>();
        private readonly List<Lobby> myLobbies_ = new List<Lobby>();

        /// <summary>
        /// Volatile so the network and game threads see the latest callbacks without taking a lock.
        /// </summary>
        private volatile ILobbyManagerCallback callback_ = null;
        private volatile DebugOutputCallback debugOutput_ = null;
        private volatile DebugOutputCallback errorOutput_ = null;
    }
}
