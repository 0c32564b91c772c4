// Stand-in for the game server's transport side: listens on 127.0.0.1 and speaks the client's WELRIFEN
// transport (TcpTransportProvider, WsTransportProvider) with the project's own classes: frames with the
// TcpTransportHeader (length, sequence, flags), the plain (ReqConnect/AnsConnect) and the secure
// (ReqSecureConnect/AnsSecureConnect, CryptoManager) handshake, over TCP and over websocket on the same
// port (a connection that starts with an HTTP upgrade is a websocket). Keep-alive: TCP keep-alive on
// the sockets, pings on the websockets. See README.md.
//
// API for the lobby side (Program.cs, Lobby/*.cs):
//   var server = new TransportServer(port);        // port 0: a free one; read server.Port after Start()
//   server.OnConnected += conn => ...;             // the handshake is done (plain or secure)
//   server.OnPayload += (conn, payload) => ...;    // one user payload from the client, decrypted
//   server.OnClosed += conn => ...;                // once, for each connection that was connected
//   server.Start();  server.Send(conn, payload);  server.Close(conn);  server.Stop();
// The events of one connection come one at a time, in order, from its reader task; the events of
// different connections may run at the same time. Send may be called from any thread.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WELRIFEN;
using WELRIFEN.Security;
using WELRIFEN.TCP_TP;

namespace GameServer.Transport
{
	public sealed class TransportServer
	{
		const byte FlagInternal = 0x01;
		const byte FlagSecure = 0x02;
		const uint MaxPacketSize = 2072576;
		const uint ErrorRefused = 1;

		public event Action<TransportConnection> OnConnected;
		public event Action<TransportConnection, byte[]> OnPayload;
		public event Action<TransportConnection> OnClosed;
		// Where the transport's lines go (connects, handshakes, closes); null for none.
		public Action<string> Log = Console.WriteLine;

		public int Port { get; private set; }

		readonly ConcurrentDictionary<int, TransportConnection> connections = new ConcurrentDictionary<int, TransportConnection>();
		TcpListener listener;
		volatile bool running;

		public TransportServer(int port)
		{
			Port = port;
		}

		public void Start()
		{
			listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			running = true;
			Task.Run(AcceptLoop);
			Write("[transport] listening on 127.0.0.1:" + Port + " (tcp and websocket)");
		}

		public void Stop()
		{
			running = false;
			listener?.Stop();
			foreach (TransportConnection conn in connections.Values)
				Close(conn);
		}

		// Sends one payload (not empty), encrypted when the connection is secure. False when the
		// connection is not connected or the send failed.
		public bool Send(TransportConnection conn, byte[] payload)
		{
			if (!conn.handshaked || conn.closing != 0 || payload == null || payload.Length == 0)
				return false;
			byte flag = 0;
			if (conn.IsSecure)
			{
				payload = conn.crypto.Encrypt(payload);
				flag = FlagSecure;
			}
			return SendFrame(conn, payload, flag);
		}

		// Closes the connection (for a websocket: the closing handshake); OnClosed follows.
		public void Close(TransportConnection conn)
		{
			if (Interlocked.Exchange(ref conn.closing, 1) != 0)
				return;
			if (conn.webSocket != null)
			{
				conn.sendLock.Wait();
				try { conn.webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(2000); }
				catch (Exception) { }
				finally { conn.sendLock.Release(); }
				WebSocket ws = conn.webSocket;
				Task.Delay(5000).ContinueWith(_ => ws.Abort());
			}
			else
			{
				try { conn.socket.Shutdown(SocketShutdown.Both); }
				catch (Exception) { }
				conn.socket.Close();
			}
		}

		async Task AcceptLoop()
		{
			while (running)
			{
				Socket socket;
				try { socket = await listener.AcceptSocketAsync(); }
				catch (Exception) { if (running) continue; return; }
				socket.NoDelay = true;
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
				_ = Task.Run(() => Serve(socket));
			}
		}

		async Task Serve(Socket socket)
		{
			NetworkStream stream = new NetworkStream(socket, true);
			TransportConnection conn = null;
			try
			{
				byte[] buffer = new byte[16 * 1024];
				int n = await stream.ReadAsync(buffer, 0, buffer.Length);
				if (n == 0) return;
				if (buffer[0] == (byte)'G')
				{
					conn = new TransportConnection(socket, stream, true);
					connections[conn.Id] = conn;
					await ServeWebSocket(conn, buffer, n);
				}
				else
				{
					conn = new TransportConnection(socket, stream, false);
					connections[conn.Id] = conn;
					Write("[transport] " + conn + " accepted");
					while (n > 0 && Feed(conn, buffer, n))
						n = await stream.ReadAsync(buffer, 0, buffer.Length);
				}
			}
			catch (Exception e)
			{
				if (conn != null && conn.closing == 0) Write("[transport] " + conn + " " + e.Message);
			}
			finally
			{
				if (conn != null)
				{
					connections.TryRemove(conn.Id, out _);
					Interlocked.Exchange(ref conn.closing, 1);
					if (conn.handshaked)
					{
						Write("[transport] " + conn + " closed");
						Raise(() => OnClosed?.Invoke(conn));
					}
				}
				stream.Dispose();
			}
		}

		async Task ServeWebSocket(TransportConnection conn, byte[] buffer, int n)
		{
			MemoryStream head = new MemoryStream();
			head.Write(buffer, 0, n);
			while (Encoding.ASCII.GetString(head.GetBuffer(), 0, (int)head.Length).IndexOf("\r\n\r\n", StringComparison.Ordinal) < 0)
			{
				if (head.Length > 16 * 1024) return;
				n = await conn.stream.ReadAsync(buffer, 0, buffer.Length);
				if (n == 0) return;
				head.Write(buffer, 0, n);
			}
			string key = null;
			foreach (string line in Encoding.ASCII.GetString(head.ToArray()).Split("\r\n"))
			{
				int colon = line.IndexOf(':');
				if (colon > 0 && line.Substring(0, colon).Trim().Equals("Sec-WebSocket-Key", StringComparison.OrdinalIgnoreCase))
					key = line.Substring(colon + 1).Trim();
			}
			if (key == null)
			{
				byte[] bad = Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
				await conn.stream.WriteAsync(bad, 0, bad.Length);
				return;
			}
			string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
			await conn.stream.WriteAsync(answer, 0, answer.Length);
			conn.webSocket = WebSocket.CreateFromStream(conn.stream, new WebSocketCreationOptions { IsServer = true, KeepAliveInterval = TimeSpan.FromSeconds(20) });
			Write("[transport] " + conn + " accepted");

			while (true)
			{
				WebSocketReceiveResult r = await conn.webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				if (r.MessageType == WebSocketMessageType.Close)
				{
					if (conn.webSocket.State == WebSocketState.CloseReceived)
					{
						Interlocked.Exchange(ref conn.closing, 1);
						await conn.sendLock.WaitAsync();
						try { await conn.webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None); }
						catch (Exception) { }
						finally { conn.sendLock.Release(); }
					}
					return;
				}
				// Frames may span messages, so a message's parts are fed as they come.
				if (r.MessageType == WebSocketMessageType.Binary && conn.closing == 0)
					Feed(conn, buffer, r.Count);
			}
		}

		// Buffers what arrived and handles each complete frame. False when the connection must close.
		bool Feed(TransportConnection conn, byte[] data, int count)
		{
			WELRIFENStream rs = conn.readStream;
			rs.Write(data, count);
			uint headerSize = TcpTransportHeader.GetHeaderSize();
			while (rs.GetAvailableBytes() >= headerSize)
			{
				uint length = rs.PeekUInt();
				if (length > MaxPacketSize)
				{
					Write("[transport] " + conn + " declared length " + length + " is over the limit");
					Close(conn);
					return false;
				}
				if (length > rs.GetAvailableBytes() - headerSize)
					break;
				TcpTransportHeader header = new TcpTransportHeader();
				header.Load(rs.GetBinaryReader());
				byte[] payload = new byte[length];
				rs.Read(payload, length);
				if (!Handle(conn, header, payload))
				{
					Close(conn);
					return false;
				}
			}
			rs.Reset();
			return true;
		}

		bool Handle(TransportConnection conn, TcpTransportHeader header, byte[] payload)
		{
			if (header.sequence != conn.recvSeq)
			{
				Write("[transport] " + conn + " sequence " + header.sequence + ", expected " + conn.recvSeq);
				return false;
			}
			conn.recvSeq = (conn.recvSeq + 1) & 0xffff;

			if (!conn.handshaked)
				return (header.flag & FlagInternal) != 0 && Handshake(conn, payload);
			if ((header.flag & FlagInternal) != 0)
				return true;
			if (conn.IsSecure && (header.flag & FlagSecure) != 0)
				payload = conn.crypto.Decrypt(payload);
			Raise(() => OnPayload?.Invoke(conn, payload));
			return true;
		}

		bool Handshake(TransportConnection conn, byte[] packet)
		{
			if (packet.Length < 4)
				return false;
			int id = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(packet, 0));
			BinaryReader reader = new BinaryReader(new MemoryStream(packet));
			MemoryStream answer = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(answer);
			if (id == ReqConnect.nMsgID)
			{
				new ReqConnect().Load(reader);
				new AnsConnect { errorCode = 0 }.Save(writer);
			}
			else if (id == ReqSecureConnect.nMsgID)
			{
				ReqSecureConnect req = new ReqSecureConnect();
				req.Load(reader);
				AnsSecureConnect ans = new AnsSecureConnect();
				if (req.n.Count == 0 || req.e.Count == 0)
				{
					ans.errorCode = ErrorRefused;
					ans.Save(writer);
					SendFrame(conn, answer.ToArray(), FlagInternal);
					Write("[transport] " + conn + " secure connect without a public key: refused");
					return false;
				}
				byte[] key = RandomNumberGenerator.GetBytes(16);
				byte[] iv = RandomNumberGenerator.GetBytes(16);
				ans.Key_Cipher.AddRange(CryptoManager.EncryptSessionKey(req.n, req.e, key));
				ans.IV.AddRange(iv);
				ans.Key_SHA1.AddRange(SHA1.HashData(key));
				ans.errorCode = 0;
				ans.Save(writer);
				conn.crypto = CryptoManager.FromSessionKey(key, iv);
				conn.IsSecure = true;
			}
			else
			{
				Write("[transport] " + conn + " unknown handshake packet " + id);
				return false;
			}
			writer.Flush();
			if (!SendFrame(conn, answer.ToArray(), FlagInternal))
				return false;
			conn.handshaked = true;
			Write("[transport] " + conn + " connected");
			Raise(() => OnConnected?.Invoke(conn));
			return true;
		}

		bool SendFrame(TransportConnection conn, byte[] payload, byte flag)
		{
			conn.sendLock.Wait();
			try
			{
				WELRIFENMemory frame = new WELRIFENMemory((uint)payload.Length + TcpTransportHeader.GetHeaderSize());
				frame.Write(payload, (uint)payload.Length);
				TcpTransportHeader header = new TcpTransportHeader();
				header.payloadLength = (uint)payload.Length;
				header.sequence = conn.sendSeq++;
				header.flag = flag;
				header.Save(frame);
				ArraySegment<byte> bytes = new ArraySegment<byte>(frame.GetByteArray(), (int)frame.GetPosition(), (int)frame.GetWrittenLength());
				if (conn.webSocket != null)
					conn.webSocket.SendAsync(bytes, WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
				else
					conn.stream.Write(bytes.Array, bytes.Offset, bytes.Count);
				return true;
			}
			catch (Exception e)
			{
				Write("[transport] " + conn + " send failed: " + e.Message);
				return false;
			}
			finally
			{
				conn.sendLock.Release();
			}
		}

		void Raise(Action handler)
		{
			try { handler(); }
			catch (Exception e) { Write("[transport] handler failed: " + e); }
		}

		void Write(string line)
		{
			Log?.Invoke(line);
		}
	}
}
