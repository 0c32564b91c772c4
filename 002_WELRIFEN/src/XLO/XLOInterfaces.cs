using System;

namespace XLO.Client
{
    /// <summary>
    /// Receives the client's debug lines. They are handed over on the caller's thread, from
    /// PollEventMsg, like the lobby events.
    /// </summary>
    public delegate void DebugOutputCallback(string message);

    /// <summary>
    /// Gives the one lobby client of the process. Release and Init may follow each other any number
    /// of times on it.
    /// </summary>
    public static class Creator
    {
        public static IXLOClient GetIXLOClient()
        {
            return XLOClient.GetInstance();
        }
    }

    public interface IXLOClient
    {
        /// <summary>
        /// Starts the network thread. secure asks every later connection for the secure handshake.
        /// Returns 0, or an XLOError code when the client is already initialised.
        /// </summary>
        int Init(bool secure);
        void SetDebugOutputCallback(DebugOutputCallback output, DebugOutputCallback errorOutput);
        ILobbyManager GetLobbyManager();
        /// <summary>
        /// The next queued event, or null when there is none. Events wait in the client until the
        /// caller polls and dispatches them on its own thread.
        /// </summary>
        EventMsg PollEventMsg();
        void DispatchMsg(EventMsg eventMsg);
        /// <summary>
        /// Drops every lobby without further events, stops the network thread and forgets the
        /// queued events.
        /// </summary>
        void Release();
    }

    /// <summary>
    /// One queued lobby event. DispatchMsg hands it to the callback that is set at that moment.
    /// </summary>
    public sealed class EventMsg
    {
        internal EventMsg(string name, Action dispatch)
        {
            name_ = name;
            dispatch_ = dispatch;
        }

        public string GetName()
        {
            return name_;
        }

        internal void Dispatch()
        {
            dispatch_();
        }

        private readonly string name_;
        private readonly Action dispatch_;
    }

    public interface ILobbyManager
    {
        void SetCallback(ILobbyManagerCallback callback);
        /// <summary>
        /// Connects to the lobby at lobbyInfo's address and joins it with the ticket, carrying the
        /// payload to the server. Returns 0 when the request is under way (Ans_JoinLobby follows),
        /// or an error code and no answer.
        /// </summary>
        int Req_JoinLobbyTicket(ulong memberNo, byte[] ticket, int ticketSize, ILobbyInfo lobbyInfo,
                                byte[] payload, int payloadSize, object context);
        /// <summary>
        /// Like Req_JoinLobbyTicket for a session that is restored after a pause; Ans_RestoreLobby
        /// follows. Once restored, the lobby takes the place of the member's other lobbies, which
        /// are closed without a word to the game.
        /// </summary>
        int Req_RestoreLobbyTicket(ulong memberNo, byte[] ticket, int ticketSize, ILobbyInfo lobbyInfo,
                                   byte[] payload, int payloadSize, object context);
        /// <summary>
        /// The lobbies whose join or restore answer has been dispatched and that are still joined.
        /// </summary>
        ILobbyList GetMyLobbyList();
    }

    public interface ILobbyList
    {
        int GetCount();
        ILobby At(int index);
    }

    public interface ILobby
    {
        /// <summary>
        /// Sends the payload to the lobby server. Returns 0, or an error code when the lobby is not
        /// joined or the send failed.
        /// </summary>
        int Req_SendToLobby(byte[] payload, int payloadSize);
        /// <summary>
        /// Asks to leave with the payload (null with size 0 sends none); Ans_LeaveLobby follows.
        /// </summary>
        int Req_LeaveLobby(byte[] payload, int payloadSize);
        /// <summary>
        /// Milliseconds between keep-alive requests; 0 sends none.
        /// </summary>
        void SetAliveInterval(int milliseconds);
        /// <summary>
        /// Milliseconds without anything from the server after which the lobby is disconnected; 0
        /// never times out.
        /// </summary>
        void SetAliveTimeout(int milliseconds);
        void SetCallback(ILobbyCallback callback);
        void SetData(object data);
        object GetData();
        /// <summary>
        /// Why the lobby was disconnected: the transport's reason, or XLOError.ALIVE_TIMEOUT.
        /// </summary>
        int GetDisconnectReason();
    }

    /// <summary>
    /// Where a lobby is. The game gives its own.
    /// </summary>
    public interface ILobbyInfo
    {
        string GetIp();
        uint GetPort();
    }

    public interface ILobbyManagerCallback
    {
        /// <summary>
        /// lobby is null when errorCode is not 0.
        /// </summary>
        void Ans_JoinLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, byte[] payload, int payloadSize, object context);
        /// <summary>
        /// restoreRoomTicketList is null: rooms travel inside the lobby payload, so no room ticket
        /// is restored apart from the lobby.
        /// </summary>
        void Ans_RestoreLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, IRestoreRoomTicketList restoreRoomTicketList,
                              byte[] payload, int payloadSize, object context);
    }

    public interface ILobbyCallback
    {
        void OnReceiveFromLobby(ILobby lobby, byte[] payload, int payloadSize);
        void Ans_LeaveLobby(ILobby lobby, int errorCode, byte[] payload, int payloadSize, object context);
        void OnDisconnected(ILobby lobby);
        void OnKicked(ILobby lobby, int reason, byte[] payload, int payloadSize);
    }

    // The types below are named by the callback signatures that the game implements. The lobby
    // protocol of this client carries no lobby lists, lobby users, rooms or room tickets (room
    // messages travel inside the lobby payload), so nothing fills them in.
    public interface ILobbyInfoList { }
    public interface ILobbyUser { }
    public interface ILobbyUserList { }
    public interface IRoom { }
    public interface IRoomInfo { }
    public interface IRoomInfoList { }
    public interface IRoomUserList { }
    public interface ICreateRoomTicket { }
    public interface IJoinRoomTicket { }
    public interface IRestoreRoomTicketList { }
}
