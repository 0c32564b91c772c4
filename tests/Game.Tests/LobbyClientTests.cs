/*
 * Runs the XLO lobby client against an in-process LobbyServer on a TransportServer. The tests
 * cover joining with a login package, sending, leaving, server pushes, kicks, keep-alive timeouts,
 * loss of the server, restores and a join with nothing listening. Each test builds a Harness with
 * its own server and client. A Recorder implements both callback interfaces and keeps event names,
 * thread ids, error codes and payload copies. Tests drive the client through Harness.Pump, which
 * polls and dispatches events on the test thread until a condition holds. Payloads are framed by
 * Save and decoded by Load through MessageCatalog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GameServer.Lobby;
using GameServer.Transport;
using WELRIFEN;
using XDR;
using XLO.Client;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lobby client (XLO.Client) against the game server stand-in on 127.0.0.1, both in this
    /// process, over TCP and websocket, plain and secure.
    /// </summary>
    public class LobbyClientTests
    {
        /// <summary>
        /// This is Pump's default deadline in milliseconds; running past it fails the test with the
        /// events so far and the server's log.
        /// </summary>
        private const int Timeout = 5000;

        /// <summary>
        /// Points the client at the loopback address and at whichever port the harness's transport
        /// was given.
        /// </summary>
        private sealed class Info : ILobbyInfo
        {
            public uint port;
            public string GetIp() { return "127.0.0.1"; }
            public uint GetPort() { return port; }
        }

        /// <summary>
        /// Records what the client hands over, and on which thread.
        /// </summary>
        private sealed class Recorder : ILobbyManagerCallback, ILobbyCallback
        {
            /// <summary>
            /// Event names are kept in callback order, and each callback adds its managed thread id
            /// to the set.
            /// </summary>
            public readonly List<string> events = new List<string>();
            public readonly HashSet<int> threads = new HashSet<int>();
            /// <summary>
            /// The -1 here and in leaveError and kickReason means "not answered yet": Pump waits
            /// for a value of 0 or more, and 0 means success.
            /// </summary>
            public int joinError = -1;
            public ILobby lobby;
            public object context;
            public byte[] joinPayload;
            public bool restored;
            public readonly List<byte[]> received = new List<byte[]>();
            public int leaveError = -1;
            public int kickReason = -1;
            public ILobby disconnected;

            private void Saw(string name)
            {
                events.Add(name);
                threads.Add(Thread.CurrentThread.ManagedThreadId);
            }

            public void Ans_JoinLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, byte[] payload, int payloadSize, object context)
            {
                Saw("Ans_JoinLobby");
                joinError = errorCode;
                this.lobby = lobby;
                this.context = context;
                // Only the first payloadSize bytes are copied, so Load decodes exactly the answer
                // even if the buffer is longer.
                joinPayload = payload.Take(payloadSize).ToArray();
                // Registering as the lobby's callback sends its later receives, leave answer, kick
                // and disconnect here; on a failed join the lobby is null and nothing is
                // registered.
                if (lobby != null) lobby.SetCallback(this);
            }

            public void Ans_RestoreLobby(ILobbyManager lobbyManager, int errorCode, ILobby lobby, IRestoreRoomTicketList restoreRoomTicketList, byte[] payload, int payloadSize, object context)
            {
                Saw("Ans_RestoreLobby");
                // This flag is what tells a restore answer apart from a join answer, since both
                // write joinError, lobby and joinPayload.
                restored = true;
                joinError = errorCode;
                this.lobby = lobby;
                joinPayload = payload.Take(payloadSize).ToArray();
                if (lobby != null) lobby.SetCallback(this);
            }

            public void OnReceiveFromLobby(ILobby lobby, byte[] payload, int payloadSize)
            {
                Saw("OnReceiveFromLobby");
                received.Add(payload.Take(payloadSize).ToArray());
            }

            public void Ans_LeaveLobby(ILobby lobby, int errorCode, byte[] payload, int payloadSize, object context)
            {
                Saw("Ans_LeaveLobby");
                leaveError = errorCode;
            }

            public void OnDisconnected(ILobby lobby)
            {
                Saw("OnDisconnected");
                disconnected = lobby;
            }

            public void OnKicked(ILobby lobby, int reason, byte[] payload, int payloadSize)
            {
                Saw("OnKicked");
                kickReason = reason;
            }
        }

        /// <summary>
        /// A server stand-in on a free port and a lobby client of its own (not the process-wide one).
        /// </summary>
        private sealed class Harness : IDisposable
        {
            /// <summary>
            /// Port 0 leaves the choice of a free port to the system; Join reads the chosen port
            /// from transport.Port.
            /// </summary>
            public readonly TransportServer transport = new TransportServer(0);
            public readonly LobbyServer server;
            public readonly List<string> serverLines = new List<string>();
            public readonly XLOClient client = new XLOClient();
            public readonly Recorder recorder = new Recorder();

            public Harness(bool websocket, bool secure, bool noLock = false)
            {
                transport.Log = null;
                // Server lines are added under a lock because server threads write them while the
                // test thread reads them in ServerOutput.
                server = new LobbyServer(transport, line => { lock (serverLines) serverLines.Add(line); });
                transport.Start();
                // The transport type and noLock are set before Init, which takes the secure flag;
                // only a result of 0 is accepted.
                client.transportType_ = websocket ? TransportType.XWS : TransportType.XTCP;
                client.noLock_ = noLock;
                Assert.Equal(0, client.Init(secure));
                // The recorder must be the manager's callback before any join, or Ans_JoinLobby
                // and Ans_RestoreLobby would have nowhere to go.
                client.GetLobbyManager().SetCallback(recorder);
            }

            public string ServerOutput()
            {
                lock (serverLines) return string.Join("\n", serverLines);
            }

            public int Join(params IMessage[] package)
            {
                // The member number 1001 and this ticket text show up in the server's ReqJoinLobby
                // line, which JoinSendAndLeave asserts.
                byte[] ticket = Encoding.UTF8.GetBytes("test-ticket-1001");
                // All messages of the package travel as one payload with the join request; the
                // server answers each one.
                byte[] payload = Save(package);
                return client.GetLobbyManager().Req_JoinLobbyTicket(1001, ticket, ticket.Length, new Info { port = (uint)transport.Port },
                                                                    payload, payload.Length, "join-context");
            }

            public ILobby JoinWithLoginPackage()
            {
                // A return of 0 only means the request was accepted; the answer comes later,
                // through Pump, in Ans_JoinLobby.
                Assert.Equal(0, Join(Login(), new XXP_CASINO_GetProfile_C2L_2 { userNo = 1001 }));
                Pump(() => recorder.joinError >= 0);
                Assert.Equal(0, recorder.joinError);
                return recorder.lobby;
            }

            /// <summary>
            /// Polls and dispatches the client's events on this thread, as XLOController.UpdateXLO
            /// does, until the condition holds.
            /// </summary>
            public void Pump(Func<bool> until, int timeout = Timeout)
            {
                // The deadline is fixed once, and the check runs before each round of polling.
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
                while (!until())
                {
                    Assert.True(DateTime.UtcNow < end, "timed out; events: " + string.Join(",", recorder.events) + "\nserver:\n" + ServerOutput());
                    // All queued events are dispatched before the 5 ms sleep, so a burst of events
                    // is handled in one round.
                    EventMsg eventMsg = client.PollEventMsg();
                    while (eventMsg != null)
                    {
                        client.DispatchMsg(eventMsg);
                        eventMsg = client.PollEventMsg();
                    }
                    Thread.Sleep(5);
                }
            }

            public void Dispose()
            {
                // The client is released before the transport stops.
                client.Release();
                transport.Stop();
            }
        }

        // The framing of XLOController.SaveMessages: each message's GetLength, then the message.
        private static byte[] Save(params IMessage[] messages)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            // Each message is preceded by its length, so two messages come out as length 1,
            // message 1, length 2, message 2.
            foreach (IMessage message in messages)
            {
                XDR.Translator.Serializer.SaveInt(writer, message.GetLength());
                message.Save(writer);
            }
            writer.Flush();
            return ms.ToArray();
        }

        // As XLOController.ConnectLobby builds the login message.
        private static XXP_LBBY_TicketLoginToS Login()
        {
            return new XXP_LBBY_TicketLoginToS { nMajorVer = 1, nMinorVer = 4, nBuildNo = 27, llSessionNo = 0, strOSName = "TestOS", strDeviceId = "device-1" };
        }

        private static List<IMessage> Load(byte[] payload)
        {
            // Any type the catalog cannot decode lands in unknown and fails the test, so the
            // returned list is complete.
            List<int> unknown = new List<int>();
            List<IMessage> messages = MessageCatalog.Decode(payload, unknown);
            Assert.Empty(unknown);
            return messages;
        }

        /// <summary>
        /// The cases are TCP plain, TCP secure, TCP secure with noLock, websocket plain and
        /// websocket secure.
        /// </summary>
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(false, true, false)]
        [InlineData(false, true, true)]
        [InlineData(true, false, false)]
        [InlineData(true, true, false)]
        public void JoinSendAndLeave(bool websocket, bool secure, bool noLock)
        {
            using (Harness h = new Harness(websocket, secure, noLock))
            {
                // The queued profile answer carries name and chip only; the userNo asserts (1001
                // at join, 42 later) show the server takes it from each request.
                h.server.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":5000}");

                ILobby lobby = h.JoinWithLoginPackage();
                Assert.NotNull(lobby);
                Assert.Equal("join-context", h.recorder.context);
                // The join answer holds one message per message of the package, in order: the
                // login answer, then the profile.
                List<IMessage> answers = Load(h.recorder.joinPayload);
                Assert.Equal(2, answers.Count);
                Assert.IsType<XXP_LBBY_TicketLoginToC>(answers[0]);
                XXP_CASINO_GetProfile_L2C_2 profile = Assert.IsType<XXP_CASINO_GetProfile_L2C_2>(answers[1]);
                Assert.Equal(1001, profile.userNo);
                Assert.Equal("Tester", profile.nickName);
                Assert.Equal(5000, profile.chip);
                Assert.Equal(1, h.client.GetLobbyManager().GetMyLobbyList().GetCount());
                Assert.Same(lobby, h.client.GetLobbyManager().GetMyLobbyList().At(0));

                string output = h.ServerOutput();
                // Each message the server receives is logged with "<- ", its type name and its
                // fields as JSON.
                Assert.Contains("<- ReqJoinLobby {\"memberNo\":1001,\"restore\":false,\"ticket\":\"test-ticket-1001\"}", output);
                Assert.Contains("<- XXP_LBBY_TicketLoginToS {\"nMajorVer\":1,\"nMinorVer\":4,\"nBuildNo\":27,", output);
                Assert.Contains("<- XXP_CASINO_GetProfile_C2L_2 {\"userNo\":1001}", output);
                // The server's log names the transport the client used.
                Assert.Contains(websocket ? " ws" : " tcp", output);

                byte[] request = Save(new XXP_CASINO_GetProfile_C2L_2 { userNo = 42 });
                Assert.Equal(0, lobby.Req_SendToLobby(request, request.Length));
                h.Pump(() => h.recorder.received.Count == 1);
                XXP_CASINO_GetProfile_L2C_2 other = Assert.IsType<XXP_CASINO_GetProfile_L2C_2>(Assert.Single(Load(h.recorder.received[0])));
                Assert.Equal(42, other.userNo);
                Assert.Equal("Tester", other.nickName);

                // Leaving takes no payload. Afterwards the lobby is gone from the list, sending on
                // it fails, and leaving is not reported as a disconnect.
                Assert.Equal(0, lobby.Req_LeaveLobby(null, 0));
                h.Pump(() => h.recorder.leaveError >= 0);
                Assert.Equal(0, h.recorder.leaveError);
                Assert.Equal(0, h.client.GetLobbyManager().GetMyLobbyList().GetCount());
                Assert.NotEqual(0, lobby.Req_SendToLobby(request, request.Length));
                Assert.DoesNotContain("OnDisconnected", h.recorder.events);
                // Every callback ran on the thread that polled.
                Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, h.recorder.threads.ToArray());
            }
        }

        [Fact]
        public void RoomMessagesTravelInTheLobbyPayloadAndComeBackAsTheirPairs()
        {
            using (Harness h = new Harness(false, false))
            {
                ILobby lobby = h.JoinWithLoginPackage();
                lobby.SetCallback(h.recorder);

                XR_Req_Send_C2R_1 header = new XR_Req_Send_C2R_1();
                header.roomID.type = 5;
                header.roomID.subType = 1;
                header.roomID.roomNo = 77;
                // A room header followed by a bet goes to the lobby as one payload; the answer
                // pairs them as R2C messages, with the header's roomID and the bet's side and
                // money kept.
                byte[] bet = Save(header, new XXP_BACCARAT_Bet_C2R_1 { side = 2, money = 1000 });
                Assert.Equal(0, lobby.Req_SendToLobby(bet, bet.Length));
                XR_Req_JoinRoom_C2R_1 join = new XR_Req_JoinRoom_C2R_1();
                join.roomID.roomNo = 78;
                join.userInfo.nickName = "Tester";
                join.userInfo.photoURL = "";
                join.userInfo.countryCode = "JP";
                byte[] joinRoom = Save(join);
                Assert.Equal(0, lobby.Req_SendToLobby(joinRoom, joinRoom.Length));
                // The two sends come back as two separate receives, in the order they were sent.
                h.Pump(() => h.recorder.received.Count == 2);

                List<IMessage> answers = Load(h.recorder.received[0]);
                Assert.Equal(2, answers.Count);
                XR_Req_Send_R2C_1 head = Assert.IsType<XR_Req_Send_R2C_1>(answers[0]);
                Assert.Equal(77, head.roomID.roomNo);
                Assert.Equal(5, head.roomID.type);
                XXP_BACCARAT_Bet_R2C_1 betAnswer = Assert.IsType<XXP_BACCARAT_Bet_R2C_1>(answers[1]);
                Assert.Equal(2, betAnswer.side);
                Assert.Equal(1000, betAnswer.money);

                XR_Ans_JoinRoom_R2C_1 joined = Assert.IsType<XR_Ans_JoinRoom_R2C_1>(Assert.Single(Load(h.recorder.received[1])));
                Assert.Equal(78, joined.roomID.roomNo);
            }
        }

        [Fact]
        public void PushReachesTheJoinedClient()
        {
            using (Harness h = new Harness(false, true))
            {
                ILobby lobby = h.JoinWithLoginPackage();
                // Push returns 1 here, with one client joined; the pushed pair arrives through
                // OnReceiveFromLobby.
                Assert.Equal(1, h.server.Push("XR_Req_Send_R2C_1 {\"roomID\":{\"type\":5,\"subType\":1,\"roomNo\":9}} XXP_BACCARAT_Bet_R2C_1 {\"side\":1,\"money\":300}"));
                h.Pump(() => h.recorder.received.Count == 1);
                List<IMessage> messages = Load(h.recorder.received[0]);
                Assert.Equal(9, Assert.IsType<XR_Req_Send_R2C_1>(messages[0]).roomID.roomNo);
                Assert.Equal(300, Assert.IsType<XXP_BACCARAT_Bet_R2C_1>(messages[1]).money);
            }
        }

        [Fact]
        public void KickReachesOnKicked()
        {
            using (Harness h = new Harness(false, false))
            {
                ILobby lobby = h.JoinWithLoginPackage();
                // Kick(7) passes reason 7 to OnKicked and takes the lobby out of the manager's
                // list.
                Assert.Equal(1, h.server.Kick(7));
                h.Pump(() => h.recorder.kickReason >= 0);
                Assert.Equal(7, h.recorder.kickReason);
                Assert.Equal(0, h.client.GetLobbyManager().GetMyLobbyList().GetCount());
                Thread.Sleep(200);
                h.Pump(() => true);
                Assert.DoesNotContain("OnDisconnected", h.recorder.events);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AServerThatStopsAnsweringKeepAliveLeadsToOnDisconnected(bool websocket)
        {
            using (Harness h = new Harness(websocket, false))
            {
                ILobby lobby = h.JoinWithLoginPackage();
                // The client sends a keep-alive every 50 ms and gives up after 400 ms without an
                // answer. The 600 ms sleep is longer than that, yet while the server keeps
                // answering, no disconnect is recorded.
                lobby.SetAliveInterval(50);
                lobby.SetAliveTimeout(400);
                Thread.Sleep(600);
                h.Pump(() => true);
                Assert.Null(h.recorder.disconnected);

                // Once the server stops answering keep-alives, the client reports OnDisconnected
                // with ALIVE_TIMEOUT and drops the lobby from its list.
                h.server.AnswerKeepAlive = false;
                h.Pump(() => h.recorder.disconnected != null);
                Assert.Same(lobby, h.recorder.disconnected);
                Assert.Equal(XLOError.ALIVE_TIMEOUT, lobby.GetDisconnectReason());
                Assert.Equal(0, h.client.GetLobbyManager().GetMyLobbyList().GetCount());
            }
        }

        [Fact]
        public void AServerThatGoesAwayLeadsToOnDisconnectedWithTheTransportsReason()
        {
            using (Harness h = new Harness(false, false))
            {
                ILobby lobby = h.JoinWithLoginPackage();
                // Stopping the server's transport under a joined client gives a non-zero
                // disconnect reason that is not ALIVE_TIMEOUT.
                h.transport.Stop();
                h.Pump(() => h.recorder.disconnected != null);
                Assert.NotEqual(0, lobby.GetDisconnectReason());
                Assert.NotEqual(XLOError.ALIVE_TIMEOUT, lobby.GetDisconnectReason());
            }
        }

        [Fact]
        public void RestoreAnswersAnsRestoreLobby()
        {
            using (Harness h = new Harness(false, false))
            {
                byte[] ticket = Encoding.UTF8.GetBytes("test-ticket-1001");
                byte[] payload = Save(Login());
                // A restore with a login-only payload and a null context gets one login answer,
                // and the server logs "restore" as true.
                Assert.Equal(0, h.client.GetLobbyManager().Req_RestoreLobbyTicket(1001, ticket, ticket.Length, new Info { port = (uint)h.transport.Port },
                                                                                 payload, payload.Length, null));
                h.Pump(() => h.recorder.restored);
                Assert.Equal(0, h.recorder.joinError);
                Assert.IsType<XXP_LBBY_TicketLoginToC>(Assert.Single(Load(h.recorder.joinPayload)));
                Assert.Contains("\"restore\":true", h.ServerOutput());
            }
        }

        [Fact]
        public void AJoinWithNobodyListeningAnswersAnError()
        {
            using (Harness h = new Harness(false, false))
            {
                // A port that was just free is taken and released again, so nothing listens on it
                // when the join is sent.
                TransportServer other = new TransportServer(0);
                other.Log = null;
                other.Start();
                uint port = (uint)other.Port;
                other.Stop();

                byte[] ticket = Encoding.UTF8.GetBytes("t");
                // The request is still accepted with 0; the failure shows up later as a non-zero
                // joinError with a null lobby.
                Assert.Equal(0, h.client.GetLobbyManager().Req_JoinLobbyTicket(1, ticket, ticket.Length, new Info { port = port }, new byte[0], 0, null));
                h.Pump(() => h.recorder.joinError >= 0);
                Assert.NotEqual(0, h.recorder.joinError);
                Assert.Null(h.recorder.lobby);
            }
        }
    }
}
