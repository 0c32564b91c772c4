/*
 * Connects a Unity scene to a lobby server through the XLO client, and encodes and decodes the
 * messages sent through that connection. Awake builds a message-ID-to-type map from the selected
 * protocol strings and starts the client. The client then polls and dispatches events at a fixed
 * rate. Connect, restore, send and leave requests go to the lobby manager or the current lobby,
 * and the client's answers come back through the callback methods here. Those callbacks update
 * currentLobby and the list of pending connections, then pass decoded messages on to NetController
 * and PopupManager. Each message on the wire is a 4-byte length followed by a 4-byte message ID
 * and the message body.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using XLO.Client;
using XDR;
using System.Text;
using System.IO;
using XXPProtocol;
using System.Linq;

public class XLOController : MonoBehaviour, ILobbyCallback, ILobbyManagerCallback
{
	/// <summary>
	/// Describes the lobby being joined; only the address and port vary per instance, while the ID,
	/// names and counts are fixed, SetData is ignored and GetData always returns null.
	/// </summary>
	private class LobbyInfo : ILobbyInfo
	{
		private string _address;
		private uint _port;

		public LobbyInfo(string address, uint port)
		{
			_address = address;
			_port = port;
		}

		public uint GetLobbyID()
		{
			return 1;
		}
		public string GetLobbyName()
		{
			return "GoldenSand";
		}
		public long GetChannelGroupId()
		{
			return 0;
		}
		public string GetChannelGroupName()
		{
			return "GoldenSandChannelGroup";
		}
		public uint GetCurUserCount()
		{
			return 0;
		}
		public uint GetMaxUserCount()
		{
			return 0;
		}
		public string GetIp()
		{
			return _address;
		}
		public uint GetPort()
		{
			return _port;
		}

		public void SetData(object data) {}
		public object GetData() { return null; }
	}

	/// <summary>
	/// Passed to the client's Init in PrepareXLO, so changing it affects only later calls to
	/// PrepareXLO.
	/// </summary>
	public bool isSecureSocket = true;
	/// <summary>
	/// Applied to each lobby in Ans_JoinLobby on a successful join; Ans_RestoreLobby does not apply
	/// these values.
	/// </summary>
	public int aliveInterval = 3000;
	public int aliveTimeout = 6000;

    [HideInInspector]
    public List<string> _selectedProtocols = new List<string>();

    [SerializeField] public bool useLNCServerURL = true;

    public static XLOController instance = null;   

    /// <summary>
    /// Maps each message ID to its message type; LoadMessages creates only types found here, and
    /// frames with other IDs are skipped.
    /// </summary>
    private Dictionary<int, Type> _protocols = new Dictionary<int, Type>();

	private NetController _netController;

    public bool showXLOLog = false;

	/// <summary>
	/// Cleared by ReleaseXLO so that an UpdateXLO loop already running stops after the event that
	/// released the client.
	/// </summary>
	private bool bXLOInit = false;

    /// <summary>
    /// While set, UpdateXLO neither polls nor dispatches, so events queue in the client until
    /// FlushPendingMessage or SetPending(false).
    /// </summary>
    private bool bIsPendingMsg = false;
    public ILobby currentLobby = null;

    /// <summary>
    /// Holds the LobbyInfo of each join or restore request that has been accepted but not yet
    /// answered; ConnectLobbySafe reads it to avoid a second request to the same address.
    /// </summary>
    public List<ILobbyInfo> _connectingLobbyInfoList = new List<ILobbyInfo>();

    /// <summary>
    /// One-shot switch: Ans_JoinLobby resets it to false after every answer, so it must be set
    /// again before each join whose payload should not be dispatched.
    /// </summary>
    public bool dontDispatchPayload = false;
    /// <summary>
    /// Set only while Ans_JoinLobby runs, so the NetController handlers it calls can read the raw
    /// join payload; it is null again afterwards.
    /// </summary>
    public byte[] joinLobbyPayload = null;

	/// <summary>
	/// Reads through the singleton, so LoadMessages throws until Awake has set instance.
	/// </summary>
	public static Dictionary<int, Type> protocols { get { return instance._protocols; } }	

	public void AddProtocol(Type type)
	{
		// Types that do not derive from IMessage are ignored without an error.
		if(type.IsSubclassOf(typeof(IMessage)) == false)
			return;

		// Reads the type's public static nMsgID field by reflection; a later type with the same ID
		// replaces the earlier one.
		protocols[(int)type.InvokeMember("nMsgID", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, null, null, null)] = type;
	}

	private void BuildProtocolMap()
	{
        foreach (string protocol in _selectedProtocols)
        {
            // Example: "Ns.Msg, Asm, Culture=neutral" gives class "Ns.Msg" and suffix ",
            // Culture=neutral", so the first lookup tries "Ns.Msg, Assembly-CSharp-firstpass,
            // Culture=neutral".
            int index = protocol.IndexOf(',');
            string protocolclass = protocol.Substring(0, index);
            Type  type;

            int nIndex = protocol.IndexOf(',', index + 1);
            string temp = protocol.Substring(nIndex);

            type = Type.GetType(protocolclass + ", Assembly-CSharp-firstpass" + temp);
            if (type == null)
                type = Type.GetType(protocolclass + ", Assembly-CSharp" + temp);
            
             // Entries that resolve in neither assembly are skipped without logging.
             if (type == null)
				continue;

			AddProtocol(type);		
		}
	}

	void Awake()
	{
		// Enforces a single controller; a duplicate destroys its own GameObject before it
		// registers or starts anything.
		if (instance != null)
		{
			DebugLog.Warning("XLOController instance is not null");
			Destroy(this.gameObject);
			return;
		}
	
		instance = this;

		_netController = GetComponent<NetController>();

		if (_netController == null)
		{
			DebugLog.Error("NetController is null");
		}

        // The protocol map must be built before the client starts dispatching, because received
        // payloads are decoded through it.
        BuildProtocolMap();
		PrepareXLO();

        // Log output is switched here after PrepareXLO, so it replaces any value set in the
        // Inspector.
        if (Configuration.Zone == Configuration.Zones.release)
        {
            showXLOLog = false;
        }
        else
        {
            showXLOLog = true;
        }

    }

	public void PrepareXLO()
	{
		IXLOClient ixloClient = Creator.GetIXLOClient();
		ixloClient.Init(isSecureSocket);
		ixloClient.SetDebugOutputCallback(XLODebugOutput, XLODebugOutput);

		ILobbyManager lobbyMgr = ixloClient.GetLobbyManager();
		// Registers this object for manager answers such as Ans_JoinLobby; per-lobby callbacks are
		// registered when a lobby is joined or restored.
		lobbyMgr.SetCallback(this);

		// Polls the client 120 times per second; UpdateXLO is also called directly by
		// FlushPendingMessage.
		InvokeRepeating ("UpdateXLO", 0.0f, 1.0f/120.0f);
        bXLOInit = true;
        bIsPendingMsg = false;
    }

	/// <summary>
	/// Releases the client and stops polling; currentLobby and the pending-connection list are
	/// cleared because no answers for them can arrive after this.
	/// </summary>
	public void ReleaseXLO()
	{
		IXLOClient ixloClient = Creator.GetIXLOClient ();
		ixloClient.Release ();

		CancelInvoke ("UpdateXLO");
        currentLobby = null;
        _connectingLobbyInfoList.Clear();

        bXLOInit = false;
	}

	public void XLODebugOutput(string message)
	{
        if (showXLOLog)
        {
            DebugLog.Print("XLODebugOutput:" + message);
        }
	}

    void OnDestroy()
    {
		// Only the registered singleton releases the client, so a duplicate destroyed in Awake
		// leaves the active connection running.
		if (instance == this)
		{
			ReleaseXLO();
		}
		CancelInvoke();
    }

    public void SetPending(bool bPendingOn)
    {
        bIsPendingMsg = bPendingOn;
    }

    /// <summary>
    /// Clears the pause and drains queued events at once, without waiting for the next scheduled
    /// poll.
    /// </summary>
    public void FlushPendingMessage()
    {
        bIsPendingMsg = false;
        UpdateXLO();
    }

    /// <summary>
    /// Drains all queued events in one call; a handler can stop the loop after the current event by
    /// pausing or by releasing the client, and the remaining events stay queued.
    /// </summary>
    public void UpdateXLO()
	{
        if (bIsPendingMsg)
            return;

		IXLOClient ixloClient = Creator.GetIXLOClient();

        EventMsg eventMsg = ixloClient.PollEventMsg();
		while (eventMsg != null)
		{
			ixloClient.DispatchMsg(eventMsg);

            if (!bXLOInit || bIsPendingMsg)
            {
                break;
            }

            eventMsg = ixloClient.PollEventMsg();
		}
	}
		
	/// <summary>
	/// Builds the join payload as the encoded version and device login message followed by the
	/// caller's messages, then sends a ticket join request. The context is recorded as connecting
	/// only when the request returns 0, and Ans_JoinLobby removes the context it receives.
	/// </summary>
	public int ConnectLobby(long sno_, string ticket_, IMessage[] messages)
	{
        string addr = string.Empty;
        uint port = 0;
        
        GetAddressAndPort(out addr, out port);
        // Any server override in SelectServer replaces the configured or service-provided address.
        SelectServer(ref addr, ref port);

        ILobbyManager lobbyMgr = Creator.GetIXLOClient().GetLobbyManager();
		LobbyInfo context = new LobbyInfo(addr, port);
		string ticketString = ticket_;
		byte[] ticket = System.Text.Encoding.UTF8.GetBytes(ticketString);

        LobbyInfo lobbyInfo = new LobbyInfo(addr, port);
        DebugLog.Warning("sno = " + sno_ + " address = " + addr + " port = " + port);

        //for saying to cs about app version
        string appVersion = HSPCore.GetInstance().GetGameVersion();
        // Expects a version of at least three dot-separated numbers; for example "2.5.17" gives
        // major 2, minor 5 and build 17.
        string[] strBinaryType = appVersion.Split('.');

        XXP_LBBY_TicketLoginToS ticketLoginToS = new XXP_LBBY_TicketLoginToS();
        ticketLoginToS.nMajorVer = int.Parse(strBinaryType[0]);
        ticketLoginToS.nMinorVer = int.Parse(strBinaryType[1]);
        ticketLoginToS.nBuildNo = int.Parse(strBinaryType[2]);
        ticketLoginToS.llSessionNo = 0;

        ticketLoginToS.strOSName = SystemInfo.operatingSystem;
        ticketLoginToS.strDeviceId = SystemInfo.deviceUniqueIdentifier;

        DebugLog.Print("XLOController.ConnectLobby Os = " + ticketLoginToS.strOSName + ", DeviceId = " + ticketLoginToS.strDeviceId);;

        byte[] joinLobbyMessage = SaveMessages(new IMessage[] { ticketLoginToS });
        byte[] customMessage = SaveMessages(messages);
        // The two encoded buffers are joined back to back, so the server reads the login frame
        // first and the caller's frames after it.
        byte[] packageMessage = new byte[joinLobbyMessage.Length + customMessage.Length];

        System.Buffer.BlockCopy(joinLobbyMessage, 0, packageMessage, 0, joinLobbyMessage.Length);
        System.Buffer.BlockCopy(customMessage, 0, packageMessage, joinLobbyMessage.Length, customMessage.Length);

        int nRes = lobbyMgr.Req_JoinLobbyTicket((ulong)sno_,
												 ticket, ticket.Length,
                                                 lobbyInfo,
                                                 packageMessage, packageMessage.Length,
                                                 context);
		
		if (nRes == 0)
			_connectingLobbyInfoList.Add(context);

		return nRes;

	}

	/// <summary>
	/// Returns 0 without sending when a request to the same address and port is still pending or a
	/// lobby with that address is already joined; 0 is also the value a successful ConnectLobby
	/// returns.
	/// </summary>
	public int ConnectLobbySafe(long sno_, string ticket_, IMessage[] messages)
	{
        string addr = string.Empty;
        uint port = 0;
        GetAddressAndPort(out addr, out port);
        SelectServer(ref addr, ref port);

        foreach (ILobbyInfo lobbyInfo in _connectingLobbyInfoList)
        {
            if (lobbyInfo.GetIp() == addr && lobbyInfo.GetPort() == port)
            {
                DebugLog.Warning("XLOController alreay try connecting address = " + addr + " port = " + port + ". cancel connectSafe");
                return 0;
            }
        }

        ILobbyManager lobbyMgr = Creator.GetIXLOClient().GetLobbyManager();
        ILobbyList lobbyList = lobbyMgr.GetMyLobbyList();
        ILobby lobbyDest = null;
        ILobbyInfo lobbyInfo1 = null;

        // This compares against lobbies already joined, using the LobbyInfo stored on each lobby
        // by Ans_JoinLobby or Ans_RestoreLobby.
        for (int nIndex = 0; nIndex < lobbyList.GetCount(); nIndex++)
        {
            lobbyDest = lobbyList.At(nIndex);
            lobbyInfo1 = (ILobbyInfo)lobbyDest.GetData();

            if (lobbyInfo1.GetIp() == addr && lobbyInfo1.GetPort() == port)
            {
                DebugLog.Warning("XLOController already connected address = " + addr + " port = " + port + ". cancel connectSafe");
                return 0;
            }
        }
        
        return ConnectLobby(sno_, ticket_, messages);
	}

    public int RestoreLobby(IMessage[] messages)
    {
        string addr = string.Empty;
        uint port = 0;
        
        GetAddressAndPort(out addr, out port);
        SelectServer(ref addr, ref port);

        ILobbyManager lobbyMgr = Creator.GetIXLOClient().GetLobbyManager();
        // Like ConnectLobby, but the ticket comes from the service and the member number from
        // LobbyNetworkController instead of parameters.
        LobbyInfo context = new LobbyInfo(addr, port);
        string ticketString = HSPCore.GetInstance().GetTicket();
        byte[] ticket = System.Text.Encoding.UTF8.GetBytes(ticketString);
        LobbyInfo lobbyInfo = new LobbyInfo(addr, port);

        //for saying to cs about app version
        string appVersion = HSPCore.GetInstance().GetGameVersion();
        string[] strBinaryType = appVersion.Split('.');

        XXP_LBBY_TicketLoginToS ticketLoginToS = new XXP_LBBY_TicketLoginToS();
        ticketLoginToS.nMajorVer = int.Parse(strBinaryType[0]);
        ticketLoginToS.nMinorVer = int.Parse(strBinaryType[1]);
        ticketLoginToS.nBuildNo = int.Parse(strBinaryType[2]);
        ticketLoginToS.llSessionNo = 0;

        ticketLoginToS.strOSName = SystemInfo.operatingSystem;
        ticketLoginToS.strDeviceId = SystemInfo.deviceUniqueIdentifier;

        byte[] joinLobbyMessage = SaveMessages(new IMessage[] { ticketLoginToS });
        byte[] customMessage = SaveMessages(messages);
        byte[] packageMessage = new byte[joinLobbyMessage.Length + customMessage.Length];

        System.Buffer.BlockCopy(joinLobbyMessage, 0, packageMessage, 0, joinLobbyMessage.Length);
        System.Buffer.BlockCopy(customMessage, 0, packageMessage, joinLobbyMessage.Length, customMessage.Length);

        // Restore uses the ticket and member number from the other services rather than
        // parameters. The context is removed from the connecting list in Ans_RestoreLobby.
        int nRes = lobbyMgr.Req_RestoreLobbyTicket((ulong)LobbyNetworkController.GetMemberNo(),
                                                 ticket, ticket.Length,
                                                 lobbyInfo,
                                                 packageMessage, packageMessage.Length, context);
        if (nRes == 0)
            _connectingLobbyInfoList.Add(context);

        return nRes;
    }

	/// <summary>
	/// Returns 0 without sending when no lobby is current; otherwise returns the lobby's result.
	/// </summary>
	public int Send(IMessage[] messages)
	{
		int nRet = 0;
		if (currentLobby != null)
		{
			byte[] buffer = SaveMessages(messages);
			nRet = currentLobby.Req_SendToLobby(buffer, buffer.Length);
		}
        else
            DebugLog.Warning("lobby is not connected::XLOController::Send");

		return nRet;
	}

	public int LeaveLobby(IMessage[] messages)
	{
		int nRet = 0;
		if (currentLobby != null)
		{
			// A null message list sends a leave request with no payload instead of encoding an
			// empty one.
			if (messages != null)
			{
				byte[] buffer = SaveMessages(messages);
				nRet = currentLobby.Req_LeaveLobby(buffer, buffer.Length);
			}
            else
            {
                nRet = currentLobby.Req_LeaveLobby(null, 0);
            }
		}
        else
            DebugLog.Warning("lobby is not connected::XLOController::LeaveLobby");

		return nRet;
	}

	/// <summary>
	/// Drops payloads that contain no registered message. If any frame is a fail message, only the
	/// error path runs: with an XR_Req_Send_R2C_1 frame also present, the whole decoded list goes
	/// to XROServerError; otherwise the fail message alone goes to ServerError.
	/// </summary>
	public void OnReceiveFromLobby(ILobby lobby, byte[] payload, int payloadSize)
	{
		IMessage[] buffer = LoadMessages(payload);
		if (buffer == null)
			return;

		// LoadMessage scans the raw frames by ID, so it finds the fail message even when its type
		// is not in the protocol map.
		XXP_COMM_FailToC message = LoadMessage<XXP_COMM_FailToC>(payload);
		if (message != null)
        {
            XR_Req_Send_R2C_1 xr = LoadMessage<XR_Req_Send_R2C_1>(payload);
            if(xr == null)
                _netController.ServerError(message);
            else
                _netController.XROServerError(buffer);

            return;
		}

        // NetController receives the messages before PopupManager, and both get the same array.
        _netController.Dispatch(buffer);
        PopupManager.instance.Dispatch(buffer);
    }

	public void OnReceiveFromUser(ILobby lobby, ILobbyUser sender, byte[] payload, int payloadSize)
	{
	}

	public void OnInvite(ILobby lobby, ILobbyUser invitor, IRoomInfo roomInfo, string roomPassword, byte[] payload, int payloadSize)
	{
	}

	public void OnInviteFromOtherLobby(ILobby lobby, ILobbyUser invitor, uint lobbyId, uint lobbyType,
                                        long gameNo, long channelGroupId, IRoomInfo roomInfo, string roomPassword, 
                                        byte[] payload, int payloadSize)
	{
	}

	/// <summary>
	/// The lobby is cleared first. A failure is reported before any server fail message, and
	/// success is reported after it, so NetController sees them in different orders.
	/// </summary>
	public void Ans_LeaveLobby(ILobby lobby, int errorCode, byte[] payload, int payloadSize, object context)
	{
        currentLobby = null;
        if (errorCode != 0)
        {
            _netController.Ans_LeaveLobby(errorCode);
        }

        XXP_COMM_FailToC message = LoadMessage<XXP_COMM_FailToC>(payload);
		if (message != null)
        {
            _netController.ServerError(message);
        }

		if (errorCode == 0)
		{
			_netController.Ans_LeaveLobby(errorCode);
		}
	}

	public void Ans_GetTotalRoomInfoCount(ILobby lobby, int errorCode, int roomCount, object context)
	{
	}
	public void Ans_RealtimeRoomInfoList(ILobby lobby, int errorCode, IRoomInfoList roomInfoList, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetRoomInfoList(ILobby lobby, int errorCode, IRoomInfoList roomInfoList, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetTotalLobbyUserCount(ILobby lobby, int errorCode, uint userCount, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetLobbyUserList(ILobby lobby, int errorCode, ILobbyUserList lobbyUserList, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetRealtimeLobbyUserList(ILobby lobby, int errorCode, ILobbyUserList lobbyUserList, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetTicketToCreateRoom(ILobby lobby,	int errorCode, ICreateRoomTicket createRoomTicket, byte[] payload, int payloadSize,	object context)
	{
	}
	public void Ans_GetTicketToJoinRoom(ILobby lobby, int errorCode, IJoinRoomTicket joinRoomTicket, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_GetTicketToJoinRoomAuto(ILobby lobby, int errorCode, IJoinRoomTicket joinRoomTicket, bool matchMaking, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_CreateRoom(ILobby lobby, int errorCode, IJoinRoomTicket joinRoomTicket, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_JoinRoom(ILobby lobby, int errorCode, IRoom room, IRoomUserList userlist, byte[] payload, int payloadSize, object context)
	{
	}
	public void Ans_RestoreRoom(ILobby lobby, int errorCode, IRoom room, IRoomUserList userlist, byte[] payload, int payloadSize, object context)
	{
	}
	public void OnDisconnected(ILobby lobby)
	{
        currentLobby = null;
        _netController.OnDisconnected(lobby);
        DebugLog.Print("XLOController.OnDisconnected : Network disconnected reason = " + lobby.GetDisconnectReason().ToString("X"));
	}
	public void OnKicked(ILobby lobby, int reason, byte[] payload, int payloadSize)
	{
        currentLobby = null;
        _netController.OnKicked(reason);
    }
	public void OnNotice(ILobby lobby, string noticeMsg)
	{
	}
	public void OnAddRoomInfo(ILobby lobby, int errorCode, uint listId, uint position, IRoomInfo roomInfo, byte[] payload, int payloadSize)
	{
	}
	public void OnUpdateRoomInfo(ILobby lobby, int errorCode, uint listId, uint position, IRoomInfo roomInfo, byte[] payload, int payloadSize)
	{
	}
	public void OnRemoveRoomInfo(ILobby lobby, int errorCode, uint listId, IRoomInfo roomInfo, byte[] payload, int payloadSize)
	{
	}
	public void OnAddLobbyUser(ILobby lobby, int errorCode, uint listId, uint position, ILobbyUser lobbyUser, byte[] payload, int payloadSize)
	{
	}
	public void OnUpdateLobbyUser(ILobby lobby, int errorCode, uint listId, uint position, ILobbyUser lobbyUser, byte[] payload, int payloadSize)
	{
	}
	public void OnRemoveLobbyUser(ILobby lobby, int errorCode, uint listId, ILobbyUser lobbyUser, byte[] payload, int payloadSize)
	{
	}

	public void Ans_GetLobbyInfoList(ILobbyManager lobbyManager, int errorCode, ILobbyInfoList lobbyInfoList, object context)
	{
	}
		
	public void Ans_JoinLobbyAnonymous(ILobbyManager lobbyManager, int errorCode, ILobby lobby, byte[] payload, int payloadSize, object context)
	{
	}

	/// <summary>
	/// Removes the answered context from the pending list; LobbyInfo does not override Equals, so
	/// Remove matches the same object by reference.
	/// </summary>
	public void Ans_JoinLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, byte[] payload, int payloadSize, object context)
	{
        DebugLog.Print("Ans_JoinLobby errorCode = " + errorCode.ToString("X8"));

        _connectingLobbyInfoList.Remove((ILobbyInfo)context);

		joinLobbyPayload = payload;

		XXP_COMM_FailToC failToC = LoadMessage<XXP_COMM_FailToC>(payload);

		if(errorCode != 0)
        {
            if (failToC != null)
            {
                // With fail code 268435475, a failed join does not clear currentLobby and does not
                // report Ans_JoinLobby; the fail message still reaches ServerError below.
                if (failToC.nFailCode != 268435475)
                {
                    currentLobby = null;
                    _netController.Ans_JoinLobby(errorCode);
                }
            }
            else
            {
                currentLobby = null;
                _netController.Ans_JoinLobby(errorCode);
            }
		}

        if (failToC != null)
            _netController.ServerError(failToC);

		if(errorCode == 0)
		{
			// Alive settings are applied before the lobby is stored and used, so they take effect
			// on the joined lobby.
			lobby.SetAliveInterval(aliveInterval);
			lobby.SetAliveTimeout(aliveTimeout);
            currentLobby = lobby;
            currentLobby.SetCallback(this);
			// Storing the context as the lobby's data is what lets ConnectLobbySafe compare joined
			// lobbies by address and port.
			lobby.SetData (context);
			_netController.Ans_JoinLobby(errorCode);

            if (dontDispatchPayload == false)
            {
                // The payload is decoded twice, so each dispatcher gets its own array of message
                // objects.
                _netController.Dispatch(LoadMessages(payload));
                PopupManager.instance.Dispatch(LoadMessages(payload));
            }
        }

        dontDispatchPayload = false;
        joinLobbyPayload = null;
	}

    /// <summary>
    /// Unlike Ans_JoinLobby, a successful restore applies no alive settings. It reports through
    /// NetController.Ans_JoinLobby and dispatches the payload to NetController only, not to
    /// PopupManager.
    /// </summary>
    public void Ans_RestoreLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, IRestoreRoomTicketList restoreRoomTicketList, byte[] payload, int payloadSize, object context)
    {
        DebugLog.Print("Ans_RestoreLobby errorCode = " + errorCode.ToString("X8"));
        _connectingLobbyInfoList.Remove((ILobbyInfo)context);

        if (errorCode != 0)
        {
            _netController.Ans_RestoreLobby(errorCode);
        }

        XXP_COMM_FailToC message = LoadMessage<XXP_COMM_FailToC>(payload);
        if (message != null)
        {
            _netController.ServerError(message);
        }

        // Any server fail message has already been reported above, so a failed restore only clears
        // the lobby.
        if (errorCode != 0)
        {
            currentLobby = null;
            return;
        }

        currentLobby = lobby;
        currentLobby.SetCallback(this);
        lobby.SetData(context);
        _netController.Ans_JoinLobby(errorCode);
        _netController.Dispatch(LoadMessages(payload));
    }

	/// <summary>
	/// Wraps each inner array's text in brackets on its own line.
	/// </summary>
	public static string LogMessages(IEnumerable<IMessage[]> messages)
	{
		string result = string.Empty;

		foreach (var message in messages)
		{
			result += "[" + LogMessages(message) + "]\n";
		}
		return result;
	}

	/// <summary>
	/// Entries are joined with no separator, as "0 : A {x = 1,y = 2}1 : (null)". Public instance
	/// fields are listed as name = value, and a type with no fields gives "A {}".
	/// </summary>
	public static string LogMessages(IMessage[] messages)
	{
        string result = string.Empty;
 
        for (int i = 0; i < messages.Length; ++i)
        {
            result += i.ToString() + " : ";

			if (messages[i] == null)
			{
				result += "(null)";
			}
			else
			{
				var type = messages[i].GetType();
				FieldInfo[] finfos = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
				result += type.Name;
				result += " {";
				int j;
				// The loop stops one field short so that the last field is written without a
				// trailing comma; when there are no fields, the check below is false.
				for (j = 0; j < finfos.Length -1; ++j)
				{
					result += finfos[j].Name + " = " + finfos[j].GetValue(messages[i]) + ",";
				}
				if (j < finfos.Length)
				{
					result += finfos[j].Name + " = " + finfos[j].GetValue(messages[i]);
				}
				result += "}";
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the first frame whose ID matches TMessage's static nMsgID, and returns null for a
	/// null or empty buffer or when no frame matches. It does not use the protocol map.
	/// </summary>
	public static TMessage LoadMessage<TMessage>(byte[] buffer) where TMessage : XDR.IMessage, new()
	{
        if (buffer == null || buffer.Length <= 0)
			return null;

		int msgId = (int)typeof(TMessage).InvokeMember("nMsgID", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, null, null, null);

		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader br = new BinaryReader(ms);
        
        // A frame header needs 8 bytes, so a trailing remainder shorter than 8 bytes ends the
        // scan.
        while (ms.Position <= ms.Length - 8)
        {
	        int msgLength = XDR.Translator.Serializer.LoadInt(br);
	        int id = XDR.Translator.Serializer.LoadInt(br);
	        if (id == msgId)
	        {
		        TMessage message = new TMessage();
		        XDR.Translator.Serializer.LoadMessage(br, message);
		        return message;
	        }
	        else
	        {
		        // The length includes the 4-byte ID just read, so skipping length - 4 bytes lands
		        // on the next frame; for example, a length of 12 skips 8 bytes of body.
		        if (msgLength - 4 > 0)
			        ms.Seek(msgLength - 4, SeekOrigin.Current); 
	        }
        }

		return null;
	}

	/// <summary>
	/// Decodes every frame whose ID is registered and skips the rest. It returns null, not an empty
	/// array, for a null or empty buffer or when nothing was decoded, which callers use to drop a
	/// payload.
	/// </summary>
	public static IMessage[] LoadMessages(byte[] buffer)
	{
		
		if (buffer == null || buffer.Length <= 0)
			return null;

		System.Collections.Generic.List<IMessage> result = new System.Collections.Generic.List<IMessage>();

        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader br = new BinaryReader (ms);
        
        while (ms.Position <= ms.Length - 8)
        {
	        int msgLength = XDR.Translator.Serializer.LoadInt(br);
	        int msgId = XDR.Translator.Serializer.LoadInt(br);

			Type type = null;
	        if (protocols.TryGetValue (msgId, out type) == false)
			{
		        if (msgLength - 4 > 0)
			        ms.Seek(msgLength - 4, SeekOrigin.Current); 
			}
            else
            {
                // Creates the message through its public parameterless constructor.
                var message = (IMessage)type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance, 
                                                              null, null, null);

                XDR.Translator.Serializer.LoadMessage(br, message);
                // A message with ID 36998522 is decoded, logged as unsupported and left out of the
                // result.
                if (message.GetID() == 36998522)
                {
					DebugLog.Error("XXP_COMM_CompressMsgListToC is not supportted");
                }
                else
                {
                    result.Add(message);
                }
                
            }
        }

        return result.Count > 0 ? result.ToArray() : null;
    }

	/// <summary>
	/// Writes each message as its GetLength value followed by its own Save output, in the order
	/// given; an empty list gives an empty array.
	/// </summary>
	public static byte[] SaveMessages(params IMessage[] messages)
	{
		using (MemoryStream ms = new MemoryStream())
		{
			BinaryWriter bw = new BinaryWriter(ms);

			foreach (var message in messages)
			{
				XDR.Translator.Serializer.SaveInt(bw, message.GetLength());
				message.Save(bw);
			}

			// Closing the writer flushes it; the MemoryStream's ToArray still returns the written
			// bytes after it is closed.
			bw.Close();

			return ms.ToArray();
		}
	}

	/// <summary>
	/// Returns the first element of type T, or null when there is none.
	/// </summary>
	public static T GetMessage<T>(IEnumerable<XDR.IMessage> messages) where T : IMessage
	{
		var result = messages.FirstOrDefault((m) => m is T) as T;

		return result;
	}

    // A server type selected in TDontDestroyInfo overrides the default address; the default branch keeps it.
    private void SelectServer(ref string addr, ref uint port)
    {
        if (TDontDestroyInfo.Instance != null)
        {
            switch (TDontDestroyInfo.Instance.ServerType)
            {
                case TDontDestroyInfo.ConnectServerType.Drametorwss:
                    addr = "lobby-wss.example";
                    port = 10443;
                    break;
                case TDontDestroyInfo.ConnectServerType.AlphaServer:
                    addr = "lobby-alpha.example";
                    port = 10443;

                    break;
                case TDontDestroyInfo.ConnectServerType.LocalServer:
                    addr = "10.77.95.159";
                    port = 10443;
                    break;
                case TDontDestroyInfo.ConnectServerType.InputServer:
                    // Uses the address and port stored on TDontDestroyInfo as given, with no
                    // check.
                    addr = TDontDestroyInfo.Instance.ServerIP;
                    port = TDontDestroyInfo.Instance.ServerPort;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the service-provided game server address when it is enabled and not empty; otherwise
    /// returns the address and port from Configuration.
    /// </summary>
    private void GetAddressAndPort(out string addr, out uint port)
    {
        addr = string.Empty;
         port = 0;

        if (Configuration.Zone == Configuration.Zones.dev)
        {
            // Clearing the field is permanent for this object, so in the dev zone later calls also
            // skip the service address.
            useLNCServerURL = false;
        }

        if (useLNCServerURL)
        {
            HSPServiceProperties hspServiceProperties = HSPCore.GetInstance().GetServiceProperties();
            string strAddr = hspServiceProperties.GetServerAddress(HSPServiceProperties.HSPServerName.HSP_SERVERNAME_GAMESVR);

            DebugLog.Print("GameServer Address From HSP : " + strAddr);

            if (!string.IsNullOrEmpty(strAddr))
            {
                // Expects "host:port"; the part before the first colon becomes the address and the
                // second part is parsed as the port.
                string[] nodes = strAddr.Split(':');

                addr = nodes[0];
                port = uint.Parse(nodes[1]);

                DebugLog.Print("GameServer Address : " + addr);

                return;
            }
        }

        addr = Configuration.ServerAddress;
        port = Configuration.ServerPort;

        DebugLog.Print("GameServer Address : " + addr);
    }
}
