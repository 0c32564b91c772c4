// Stand-in for the game server's transport side: one client connection of TransportServer. See README.md.
using System.IO;
using System.Net.Sockets;
using System.Threading;
using WELRIFEN;
using WELRIFEN.Security;

namespace GameServer.Transport
{
	public sealed class TransportConnection
	{
		static int lastId;

		public int Id { get; } = Interlocked.Increment(ref lastId);
		public bool IsWebSocket { get; }
		// True once the secure handshake is done: payloads both ways are encrypted.
		public bool IsSecure { get; internal set; }
		public string RemoteAddress { get; }
		// Free for the lobby side.
		public object Tag { get; set; }

		internal readonly Socket socket;
		internal readonly Stream stream;
		internal System.Net.WebSockets.WebSocket webSocket;
		internal readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
		internal readonly WELRIFENStream readStream = new WELRIFENStream();
		internal ushort sendSeq;
		internal uint recvSeq;
		internal volatile bool handshaked;
		internal CryptoManager crypto;
		internal int closing;

		internal TransportConnection(Socket socket, Stream stream, bool webSocket)
		{
			this.socket = socket;
			this.stream = stream;
			IsWebSocket = webSocket;
			RemoteAddress = socket.RemoteEndPoint?.ToString() ?? "?";
		}

		public override string ToString()
		{
			return "#" + Id + (IsWebSocket ? " ws" : " tcp") + (IsSecure ? " secure" : "") + " " + RemoteAddress;
		}
	}
}
