/*
 * Exercises the client transport end to end. Each Client asks the factory for a provider over its
 * own XLOClient and inits it with a Callback that records the connect error, the disconnect reason
 * and a copy of every received payload. Callbacks arrive only while PumpNetwork runs, so every
 * wait goes through Pump, which polls a condition until a deadline. The peer is either a
 * TransportServer that echoes or closes, or a raw TcpListener thread that answers the handshake
 * and then writes hand-built frames. Tests call the Client constructor (Init), then Connect, then
 * Send, Receive and Disconnect, in that order.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer.Transport;
using WELRIFEN;
using XLO.Client;
using Xunit;

namespace Game.Tests
{
	// The transport (part 2) against the server stand-in's TransportServer, or against a raw socket
	// that plays the server where a test needs frames that the stand-in never sends.
	public class TransportTests
	{
		/// <summary>
		/// Default Pump deadline in milliseconds, so 10 seconds per wait.
		/// </summary>
		const int Timeout = 10000;

		sealed class Callback : ITransportProviderCallback
		{
			public volatile ILink link;
			/// <summary>
			/// -1 means no result has arrived yet. Connect and the tests poll until the value is 0
			/// or more.
			/// </summary>
			public int connectError = -1;
			public int disconnectReason = -1;
			public readonly ConcurrentQueue<byte[]> received = new ConcurrentQueue<byte[]>();

			public void OnInitCompleted(TransportProviderParams p, bool success) { }
			public void OnUninitCompleted(TransportProviderParams p) { }
			public void OnConnected(ILink link, int error, object context)
			{
				this.link = link;
				// The link is stored before the error is published, so once Connect sees the
				// error, Send can use callback.link. Volatile pairs this write with the
				// Volatile.Read in the polling loops.
				Volatile.Write(ref connectError, error);
			}
			public void OnDisconnected(ILink link, int reason) { Volatile.Write(ref disconnectReason, reason); }
			public void OnRecved(ILink link, int error, byte[] data, int len)
			{
				// Only the first len bytes are payload. The copy keeps exactly those, so Receive
				// returns arrays that compare equal to what was sent.
				byte[] copy = new byte[len];
				Array.Copy(data, copy, len);
				received.Enqueue(copy);
			}
		}

		sealed class Client
		{
			public readonly XLOClient xlo = new XLOClient();
			public readonly Callback callback = new Callback();
			public ITransportProvider provider;
			public bool secure;

			public Client(TransportType type, bool secure, bool noLock)
			{
				xlo.noLock_ = noLock;
				this.secure = secure;
				provider = TransportProviderFactory.CreateTransportProvider(type, xlo.singleton_);
				// Security is chosen at Init. Send also passes the SECURED flag when secure is
				// set, so both places must agree.
				var p = new TransportProviderParams { callback = callback, security = secure };
				Assert.True(provider.Init(p));
			}

			public void Connect(int port)
			{
				Assert.True(provider.Connect("WELRIFEN:/ip=127.0.0.1;port=" + port, this));
				Assert.True(Pump(() => Volatile.Read(ref callback.connectError) >= 0), "no connect result");
				Assert.Equal((int)XPNTP_ERROR.NO_ERROR, callback.connectError);
			}

			public bool Send(string text)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(text);
				// The buffer holds the payload plus the provider's largest header, leaving room
				// for the header. For "hello table" that is 11 bytes plus that maximum.
				var memory = new WELRIFENMemory((uint)bytes.Length + provider.GetMaxHeaderSizeOfUserMsg());
				memory.Write(bytes, (uint)bytes.Length);
				return provider.Send(callback.link, memory, secure ? (uint)XPNTP_FLAG.SECURED : 0u);
			}

			public byte[] Receive()
			{
				byte[] data = null;
				Assert.True(Pump(() => callback.received.TryDequeue(out data)), "nothing received");
				return data;
			}

			// Hands the sockets' queued results to them (the lobby client's network thread does this).
			public bool Pump(Func<bool> until, int ms = Timeout)
			{
				var deadline = DateTime.UtcNow.AddMilliseconds(ms);
				while (DateTime.UtcNow < deadline)
				{
					// Polls about every 2 ms. On timeout it returns false instead of throwing, so
					// callers either assert on the result or use it as a fixed wait.
					xlo.PumpNetwork();
					if (until()) return true;
					Thread.Sleep(2);
				}
				return false;
			}
		}

		static TransportServer EchoServer(ConcurrentQueue<string> heard)
		{
			var server = new TransportServer(0) { Log = null };
			server.OnPayload += (conn, payload) =>
			{
				string text = Encoding.UTF8.GetString(payload);
				// The plain: or secure: prefix lets a test check that the server saw the same
				// security the client asked for.
				heard.Enqueue((conn.IsSecure ? "secure:" : "plain:") + text);
				server.Send(conn, Encoding.UTF8.GetBytes("echo " + text));
			};
			server.Start();
			return server;
		}

		/// <summary>
		/// XTCP runs all four secure and noLock pairs. XWS runs only with noLock false.
		/// </summary>
		[Theory]
		[InlineData(false, false, false)]
		[InlineData(false, true, false)]
		[InlineData(false, false, true)]
		[InlineData(false, true, true)]
		[InlineData(true, false, false)]
		[InlineData(true, true, false)]
		public void PayloadCrossesBothWays(bool websocket, bool secure, bool noLock)
		{
			TransportType type = websocket ? TransportType.XWS : TransportType.XTCP;
			var heard = new ConcurrentQueue<string>();
			var server = EchoServer(heard);
			try
			{
				var client = new Client(type, secure, noLock);
				client.Connect(server.Port);
				Assert.True(client.Send("hello table"));
				Assert.Equal("echo hello table", Encoding.UTF8.GetString(client.Receive()));
				Assert.True(heard.TryDequeue(out string first));
				Assert.Equal((secure ? "secure:" : "plain:") + "hello table", first);

				Assert.True(client.Send("second"));
				Assert.Equal("echo second", Encoding.UTF8.GetString(client.Receive()));

				// Reason 77 is passed, but the test only waits for any disconnect reason to
				// arrive.
				client.provider.Disconnect(client.callback.link, 77);
				Assert.True(client.Pump(() => Volatile.Read(ref client.callback.disconnectReason) >= 0), "no disconnect");
			}
			finally
			{
				server.Stop();
			}
		}

		[Theory]
		[InlineData(false, (int)ITCPSocket.DisconnectReason.DisconnectReason_Recv_ReadStreamClosed)]
		[InlineData(true, 1000)]
		public void ServerCloseReachesTheClient(bool websocket, int reason)
		{
			var server = new TransportServer(0) { Log = null };
			// Each link is closed as soon as it opens, so Connect still succeeds and then a
			// disconnect follows.
			server.OnConnected += conn => server.Close(conn);
			server.Start();
			try
			{
				var client = new Client(websocket ? TransportType.XWS : TransportType.XTCP, false, false);
				client.Connect(server.Port);
				Assert.True(client.Pump(() => Volatile.Read(ref client.callback.disconnectReason) >= 0), "no disconnect");
				Assert.Equal(reason, client.callback.disconnectReason);
			}
			finally
			{
				server.Stop();
			}
		}

		// A raw server that answers the plain handshake, then runs the test's script on the socket.
		static Thread RawServer(TcpListener listener, Action<NetworkStream> script)
		{
			var thread = new Thread(() =>
			{
				using (Socket socket = listener.AcceptSocket())
				using (var stream = new NetworkStream(socket))
				{
					// Reads the fixed-size header, then payloadLength bytes of the client's
					// connect request, which is not inspected. It then answers with an AnsConnect
					// of errorCode 0 framed with sequence 0 and flag 0x01.
					byte[] head = new byte[TcpTransportHeader.GetHeaderSize()];
					stream.ReadExactly(head);
					var header = new TcpTransportHeader();
					header.Load(new BinaryReader(new MemoryStream(head)));
					byte[] request = new byte[header.payloadLength];
					stream.ReadExactly(request);
					var ms = new MemoryStream();
					new WELRIFEN.TCP_TP.AnsConnect { errorCode = 0 }.Save(new BinaryWriter(ms));
					stream.Write(Frame(ms.ToArray(), 0, 0x01, (uint)ms.Length));
					script(stream);
					Thread.Sleep(5000); // holds the link open past the client's checks
				}
			});
			thread.IsBackground = true;
			thread.Start();
			return thread;
		}

		/// <summary>
		/// declaredLength is taken apart from payload.Length so a test can frame a length that the
		/// bytes do not match. The result is copied from the memory's current position for its
		/// written length.
		/// </summary>
		static byte[] Frame(byte[] payload, ushort sequence, byte flag, uint declaredLength)
		{
			var memory = new WELRIFENMemory((uint)payload.Length + TcpTransportHeader.GetHeaderSize());
			memory.Write(payload, (uint)payload.Length);
			new TcpTransportHeader { payloadLength = declaredLength, sequence = sequence, flag = flag }.Save(memory);
			byte[] bytes = new byte[memory.GetWrittenLength()];
			Array.Copy(memory.GetByteArray(), memory.GetPosition(), bytes, 0, bytes.Length);
			return bytes;
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void FrameInTwoReadsIsDeliveredOnceWhole(bool noLock)
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				byte[] payload = new byte[3000];
				new Random(5).NextBytes(payload);
				// A 3000-byte payload framed with sequence 1 and flag 0. It is sent as the first
				// 1000 bytes, a 300 ms pause, then the rest, so the client first holds a partial
				// frame.
				byte[] frame = Frame(payload, 1, 0, (uint)payload.Length);
				RawServer(listener, stream =>
				{
					stream.Write(frame, 0, 1000);
					stream.Flush();
					Thread.Sleep(300);
					stream.Write(frame, 1000, frame.Length - 1000);
				});
				var client = new Client(TransportType.XTCP, false, noLock);
				client.Connect(((IPEndPoint)listener.LocalEndpoint).Port);
				Assert.Equal(payload, client.Receive());
				// A condition that is never true turns Pump into a plain 300 ms wait. Afterwards
				// nothing else may be queued, and the reason still at -1 shows the link stayed up.
				client.Pump(() => false, 300);
				Assert.True(client.callback.received.IsEmpty);
				Assert.Equal(-1, client.callback.disconnectReason);
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void DeclaredLengthOverTheMaximumDropsTheLink()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				// The frame declares 2072577 bytes, one more than 2072576, while only 16 bytes
				// follow. The client is expected to drop the link with RECV_FAILED and deliver
				// nothing.
				RawServer(listener, stream => stream.Write(Frame(new byte[16], 1, 0, 2072576 + 1)));
				var client = new Client(TransportType.XTCP, false, false);
				client.Connect(((IPEndPoint)listener.LocalEndpoint).Port);
				Assert.True(client.Pump(() => Volatile.Read(ref client.callback.disconnectReason) >= 0), "link not dropped");
				Assert.Equal((int)XPNTP_ERROR.RECV_FAILED, client.callback.disconnectReason);
				Assert.True(client.callback.received.IsEmpty);
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
