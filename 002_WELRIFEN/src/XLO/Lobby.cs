/*
 * Drives one lobby connection through Connecting, Joining, Joined, Leaving and Closed, with its
 * own transport provider and link. Transport callbacks may arrive on any thread and only post work
 * through client_.Post; the Handle methods, Tick, Fail, Drop and End then change state_, link_ and
 * the timestamps. Connect must run first, because Send and the handlers use the provider it
 * creates. Fail, Drop and End are the three ways to close: Fail closes the link and reports, Drop
 * closes it silently, and End finishes once the link is gone and uninits the provider only once.
 */
using System.Collections.Generic;
using WELRIFEN;

namespace XLO.Client
{
    /// <summary>
    /// One lobby connection: its own transport provider and link, the join, the messages, the
    /// keep-alive and the end. The transport's callbacks only post to the client's network thread,
    /// where everything else here runs (the Req_ calls too, under the client's lock).
    /// </summary>
    internal sealed class Lobby : ILobby, ITransportProviderCallback
    {
        /// <summary>
        /// Closed is final: each step forward (Joining, Joined, Leaving) is taken only from the
        /// state before it, so nothing leaves Closed.
        /// </summary>
        private enum State
        {
            Connecting,     // transport connect and handshake under way
            Joining,        // ReqJoinLobby sent
            Joined,
            Leaving,        // ReqLeaveLobby sent
            Closed
        }

        // Keep-alive before the game sets its own values.
        private const int DefaultAliveInterval = 3000;
        /// <summary>
        /// With these defaults a keep-alive goes out every 3000 ms while joined, and 6000 ms with
        /// nothing received ends the lobby with ALIVE_TIMEOUT in Tick.
        /// </summary>
        private const int DefaultAliveTimeout = 6000;

        /// <summary>
        /// Only stores the join arguments. HandleConnected adds ticket and payload into
        /// ReqJoinLobby with AddRange, which throws on null.
        /// </summary>
        internal Lobby(XLOClient client, bool restore, long memberNo, byte[] ticket, byte[] payload, object context)
        {
            client_ = client;
            restore_ = restore;
            memberNo_ = memberNo;
            ticket_ = ticket;
            joinPayload_ = payload;
            context_ = context;
        }

        /// <summary>
        /// Starts the transport connect; returns 0 or an error code.
        /// </summary>
        internal int Connect(string ip, uint port, bool secure)
        {
            // Each lobby gets its own provider of the client's transport type. Everything after
            // this uses provider_.
            provider_ = TransportProviderFactory.CreateTransportProvider(client_.transportType_, client_.singleton_);
            if (provider_ == null)
            {
                return XLOError.INVALID_PARAM;
            }

            secure_ = secure;
            TransportProviderParams p = new TransportProviderParams();
            p.callback = this;
            p.fullAddressUrl = "WELRIFEN:/ip=" + ip + ";port=" + port;
            p.userContext = this;
            p.security = secure;
            if (provider_.Init(p) == false)
            {
                return XLOError.CONNECT_FAILED;
            }

            // Set before connecting, so Tick's timeout also bounds the connect and handshake. With
            // the default 6000 ms, a connect that has not reported after that fails with
            // ALIVE_TIMEOUT.
            lastRecv_ = XLOClient.Now();
            if (provider_.Connect(p.fullAddressUrl, this) == false)
            {
                // Init succeeded, so the provider is released before the error is returned.
                provider_.Uninit();
                return XLOError.CONNECT_FAILED;
            }
            client_.Output("[XLO] connecting to " + p.fullAddressUrl + (secure ? " (secure)" : ""));
            return XLOError.NO_ERROR;
        }

        internal long MemberNo
        {
            get { return memberNo_; }
        }

        #region -ILobby-
        public int Req_SendToLobby(byte[] payload, int payloadSize)
        {
            // payloadSize must lie within payload, and a null payload allows only 0. A 10-byte
            // payload with payloadSize 12 gives INVALID_PARAM.
            if (payloadSize < 0 || payloadSize > (payload == null ? 0 : payload.Length))
            {
                return XLOError.INVALID_PARAM;
            }
            ReqSendToLobby message = new ReqSendToLobby();
            message.payload.AddRange(XLOClient.Copy(payload, payloadSize));
            // The state check and the send happen together under client_.SyncRoot, so only a lobby
            // seen as Joined sends.
            lock (client_.SyncRoot)
            {
                if (state_ != State.Joined)
                {
                    return XLOError.NOT_CONNECTED;
                }
                return Send(message) ? XLOError.NO_ERROR : XLOError.SEND_FAILED;
            }
        }

        public int Req_LeaveLobby(byte[] payload, int payloadSize)
        {
            if (payloadSize < 0 || payloadSize > (payload == null ? 0 : payload.Length))
            {
                return XLOError.INVALID_PARAM;
            }
            ReqLeaveLobby message = new ReqLeaveLobby();
            message.payload.AddRange(XLOClient.Copy(payload, payloadSize));
            lock (client_.SyncRoot)
            {
                if (state_ != State.Joined)
                {
                    return XLOError.NOT_CONNECTED;
                }
                if (Send(message) == false)
                {
                    return XLOError.SEND_FAILED;
                }
                // The state changes only after a successful send, so a failed send leaves the
                // lobby Joined. From Leaving, either AnsLeaveLobby ends it, or a drop or timeout
                // reports Ans_LeaveLobby with the error.
                state_ = State.Leaving;
                return XLOError.NO_ERROR;
            }
        }

        /// <summary>
        /// Tick reads this on every call, so a change takes effect on the next tick. A value of 0
        /// or less stops keep-alives.
        /// </summary>
        public void SetAliveInterval(int milliseconds)
        {
            aliveInterval_ = milliseconds;
        }

        /// <summary>
        /// A value of 0 or less turns the receive timeout off.
        /// </summary>
        public void SetAliveTimeout(int milliseconds)
        {
            aliveTimeout_ = milliseconds;
        }

        public void SetCallback(ILobbyCallback callback)
        {
            callback_ = callback;
        }

        internal ILobbyCallback GetCallback()
        {
            return callback_;
        }

        public void SetData(object data)
        {
            data_ = data;
        }

        public object GetData()
        {
            return data_;
        }

        public int GetDisconnectReason()
        {
            return disconnectReason_;
        }
        #endregion

        #region -ITransportProviderCallback (any thread)-
        public void OnInitCompleted(TransportProviderParams p, bool success)
        {
            if (!success)
            {
                client_.Error("[XLO] transport init failed: " + p.fullAddressUrl);
            }
        }

        public void OnUninitCompleted(TransportProviderParams p)
        {
        }

        public void OnConnected(ILink link, int error, object context)
        {
            // The context argument is ignored, because Connect passed this lobby as its context.
            client_.Post(() => HandleConnected(link, error));
        }

        public void OnDisconnected(ILink link, int reason)
        {
            client_.Post(() => HandleDisconnected(link, reason));
        }

        public void OnRecved(ILink link, int error, byte[] data, int size)
        {
            client_.Post(() => HandleRecved(link, error, data, size));
        }
        #endregion

        #region -Network thread-
        private void HandleConnected(ILink link, int error)
        {
            // A connect that arrives after the lobby gave up, for example after Tick's timeout, is
            // not used. A good link is kept in link_ only so it can be disconnected, and its later
            // disconnect reaches HandleDisconnected and End. A failed late connect has no link to
            // report, so End runs here.
            if (state_ != State.Connecting)
            {
                // The connect came after the lobby gave up on it: close it again.
                if (error == 0 && link != null && link_ == null)
                {
                    link_ = link;
                    provider_.Disconnect(link, XLOError.ALIVE_TIMEOUT);
                }
                else if (error != 0)
                {
                    End();
                }
                return;
            }
            if (error != 0)
            {
                client_.Output("[XLO] connect failed: " + error.ToString("X"));
                // End runs before RaiseJoin, so the lobby is already Closed when the game hears of
                // the failure.
                End();
                client_.RaiseJoin(this, restore_, error, new byte[0], context_);
                return;
            }

            // The link carries this lobby as its data. lastRecv_ is reset so the join answer gets
            // a full timeout, counted from now.
            link_ = link;
            link_.SetData(this);
            state_ = State.Joining;
            lastRecv_ = XLOClient.Now();

            ReqJoinLobby message = new ReqJoinLobby();
            message.memberNo = memberNo_;
            message.restore = restore_;
            message.ticket.AddRange(ticket_);
            message.payload.AddRange(joinPayload_);
            if (Send(message) == false)
            {
                // Drop closes the link and the game hears at once. The later disconnect finds the
                // lobby Closed and only ends it, without a second report.
                Drop(XLOError.SEND_FAILED);
                client_.RaiseJoin(this, restore_, XLOError.SEND_FAILED, new byte[0], context_);
            }
        }

        private void HandleRecved(ILink link, int error, byte[] data, int size)
        {
            // Drops anything from another link, anything after Closed, and anything that comes
            // before the join request. A receive error ends the lobby through Fail.
            if (link != link_ || state_ == State.Closed || state_ == State.Connecting)
            {
                return;
            }
            if (error != 0)
            {
                Fail(error);
                return;
            }
            // Every receive refreshes lastRecv_, whatever it contains, and this is how AnsAlive
            // keeps the lobby alive.
            lastRecv_ = XLOClient.Now();

            LobbyMessage message = LobbyMessage.Read(data, size);
            if (message == null)
            {
                client_.Error("[XLO] bad message from the lobby server, " + size + " bytes");
                Fail(XLOError.BAD_MESSAGE);
                return;
            }

            AnsJoinLobby ansJoin = message as AnsJoinLobby;
            NtfReceiveFromLobby receive = message as NtfReceiveFromLobby;
            AnsLeaveLobby ansLeave = message as AnsLeaveLobby;
            NtfKicked kicked = message as NtfKicked;

            // If the join succeeded, lastAliveSent_ is reset, so the first keep-alive follows one
            // interval later. If it failed, the server's error code becomes the reason passed to
            // Drop. RaiseJoin runs either way.
            if (ansJoin != null && state_ == State.Joining)
            {
                byte[] payload = ansJoin.payload.ToArray();
                if (ansJoin.errorCode == XLOError.NO_ERROR)
                {
                    state_ = State.Joined;
                    lastAliveSent_ = XLOClient.Now();
                    if (restore_)
                    {
                        client_.Replace(this);
                    }
                }
                else
                {
                    Drop(ansJoin.errorCode);
                }
                client_.Output("[XLO] " + message.GetName() + " error(" + ansJoin.errorCode.ToString("X") + ") payload " + payload.Length + " bytes");
                client_.RaiseJoin(this, restore_, ansJoin.errorCode, payload, context_);
            }
            else if (receive != null && (state_ == State.Joined || state_ == State.Leaving))
            {
                // Receives are still delivered while Leaving. The callback is read once into a
                // local, so a concurrent SetCallback(null) cannot clear it between the check and
                // the call.
                byte[] payload = receive.payload.ToArray();
                client_.Raise("OnReceiveFromLobby", () =>
                {
                    ILobbyCallback callback = callback_;
                    if (callback != null)
                    {
                        callback.OnReceiveFromLobby(this, payload, payload.Length);
                    }
                });
            }
            else if (ansLeave != null && state_ == State.Leaving)
            {
                // The error code is taken before Drop, which closes the link with NO_ERROR; the
                // server's code goes only to the game.
                byte[] payload = ansLeave.payload.ToArray();
                int errorCode = ansLeave.errorCode;
                Drop(XLOError.NO_ERROR);
                client_.Output("[XLO] left the lobby, error(" + errorCode.ToString("X") + ")");
                client_.RaiseEnd(this, "Ans_LeaveLobby", cb => cb.Ans_LeaveLobby(this, errorCode, payload, payload.Length, null));
            }
            else if (kicked != null && (state_ == State.Joined || state_ == State.Leaving))
            {
                byte[] payload = kicked.payload.ToArray();
                int reason = kicked.reason;
                Drop(XLOError.NO_ERROR);
                client_.Output("[XLO] kicked, reason(" + reason.ToString("X") + ")");
                client_.RaiseEnd(this, "OnKicked", cb => cb.OnKicked(this, reason, payload, payload.Length));
            }
            // AnsAlive, and anything that does not fit the state, only counts as a sign of life.
        }

        /// <summary>
        /// Accepts the lobby's own link, or any link while link_ is still null. The state is saved
        /// before End sets Closed, so lobbies that already reported (through Fail, an answer or a
        /// kick) are not reported twice.
        /// </summary>
        private void HandleDisconnected(ILink link, int reason)
        {
            if (link != link_ && link_ != null)
            {
                return;
            }
            State state = state_;
            End();
            if (state != State.Closed)
            {
                Report(state, reason);
            }
        }

        /// <summary>
        /// Tells the game that the lobby ended in the given state: a join that failed, a joined
        /// lobby that was disconnected, a leave that got no answer.
        /// </summary>
        private void Report(State state, int reason)
        {
            disconnectReason_ = reason;
            client_.Output("[XLO] disconnected, reason(" + reason.ToString("X") + ")");
            // A reason of 0 becomes NOT_CONNECTED in the join and leave results, while
            // disconnectReason_ keeps the raw value. For example, a clean disconnect while Joining
            // gives RaiseJoin with NOT_CONNECTED.
            int error = reason != 0 ? reason : XLOError.NOT_CONNECTED;
            switch (state)
            {
                case State.Connecting:
                case State.Joining:
                    client_.RaiseJoin(this, restore_, error, new byte[0], context_);
                    break;
                case State.Joined:
                    client_.RaiseEnd(this, "OnDisconnected", cb => cb.OnDisconnected(this));
                    break;
                case State.Leaving:
                    client_.RaiseEnd(this, "Ans_LeaveLobby", cb => cb.Ans_LeaveLobby(this, error, new byte[0], 0, null));
                    break;
            }
        }

        /// <summary>
        /// Sends keep-alives and ends a lobby that the server has left without word for longer than
        /// the alive timeout (the connect and the join answer are awaited as long).
        /// </summary>
        internal void Tick(long now)
        {
            if (state_ == State.Closed)
            {
                return;
            }
            // The timeout is checked first and needs more than the limit: with 6000, a gap of
            // exactly 6000 ms passes and 6001 ms fails. The keep-alive's send result is ignored,
            // so a lost link only shows through this timeout.
            int timeout = aliveTimeout_;
            if (timeout > 0 && now - lastRecv_ > timeout)
            {
                client_.Output("[XLO] no answer from the lobby server for " + (now - lastRecv_) + " ms");
                Fail(XLOError.ALIVE_TIMEOUT);
                return;
            }
            int interval = aliveInterval_;
            if ((state_ == State.Joined || state_ == State.Leaving) && interval > 0 && now - lastAliveSent_ >= interval)
            {
                lastAliveSent_ = now;
                Send(new ReqAlive());
            }
        }

        /// <summary>
        /// Ends the lobby for a reason of this client's and tells the game at once; the link is
        /// closed, and its provider is released when the transport reports it closed (a websocket
        /// that died without a close may never report).
        /// </summary>
        private void Fail(int reason)
        {
            // The state is captured before Drop sets Closed, so Report can choose the game
            // callback for the state the lobby was in.
            State state = state_;
            Drop(reason);
            Report(state, reason);
        }

        /// <summary>
        /// Closes the link without telling the game: the lobby has already ended by an answer, a
        /// kick or Release.
        /// </summary>
        internal void Drop(int reason)
        {
            // Disconnect runs only on the first close, so a second Drop does nothing to the link.
            // The provider is not uninited here; End does that once the transport reports the
            // disconnect.
            State state = state_;
            state_ = State.Closed;
            client_.Forget(this);
            if (link_ != null && state != State.Closed)
            {
                provider_.Disconnect(link_, reason);
            }
        }

        /// <summary>
        /// The link is gone: the lobby and its provider are done.
        /// </summary>
        private void End()
        {
            state_ = State.Closed;
            client_.Forget(this);
            // uninited_ keeps Uninit to a single call, however many times End runs.
            if (provider_ != null && !uninited_)
            {
                uninited_ = true;
                provider_.Uninit();
            }
        }

        private bool Send(LobbyMessage message)
        {
            byte[] bytes = message.ToBytes();
            // The buffer holds the message plus the provider's largest header, which leaves room
            // for its framing. On a secure lobby every message carries the SECURED flag.
            WELRIFENMemory memory = new WELRIFENMemory((uint)bytes.Length + provider_.GetMaxHeaderSizeOfUserMsg());
            if (memory.Write(bytes, (uint)bytes.Length) == false)
            {
                return false;
            }
            return provider_.Send(link_, memory, secure_ ? (uint)XPNTP_FLAG.SECURED : 0u);
        }
        #endregion

        private readonly XLOClient client_;
        private readonly bool restore_;
        private readonly long memberNo_;
        private readonly byte[] ticket_;
        private readonly byte[] joinPayload_;
        private readonly object context_;

        private ITransportProvider provider_ = null;
        private ILink link_ = null;
        private bool secure_ = false;
        private bool uninited_ = false;
        private State state_ = State.Connecting;

        private long lastRecv_ = 0;
        private long lastAliveSent_ = 0;
        private volatile int aliveInterval_ = DefaultAliveInterval;
        private volatile int aliveTimeout_ = DefaultAliveTimeout;
        private int disconnectReason_ = XLOError.NO_ERROR;

        private volatile ILobbyCallback callback_ = null;
        private volatile object data_ = null;
    }
}
