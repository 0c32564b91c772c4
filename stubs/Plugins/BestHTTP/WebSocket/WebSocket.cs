// Stand-in for the BestHTTP SDK's WebSocket (BestHTTP.WebSocket): a websocket client doing the real work on
// System.Net.WebSockets.ClientWebSocket. Open connects in the background. The events (OnOpen, OnBinary,
// OnMessage, OnClosed, OnError with OnErrorDesc) are raised one at a time, in order, from the socket's own
// background loop; the project's WsTransportProvider passes them to the lobby client, which takes them on
// any thread. Send and Close are queued and go out in call order. See README.md.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.WebSocket
{
	public class WebSocket
	{
		public Action<WebSocket> OnOpen;
		public Action<WebSocket, byte[]> OnBinary;
		public Action<WebSocket, string> OnMessage;
		public Action<WebSocket, ushort, string> OnClosed;
		public Action<WebSocket, Exception> OnError;
		public Action<WebSocket, string> OnErrorDesc;

		readonly Uri uri;
		readonly ClientWebSocket socket = new ClientWebSocket();
		readonly object gate = new object();
		Task outgoing = Task.CompletedTask;
		bool opened;

		public WebSocket(Uri uri)
		{
			this.uri = uri;
		}

		public void Open()
		{
			lock (gate)
			{
				if (opened) return;
				opened = true;
			}
			Task.Run(Run);
		}

		// Sends count bytes from offset as one binary message (copied now).
		public void Send(byte[] buffer, ulong offset, ulong count)
		{
			byte[] data = new byte[count];
			Array.Copy(buffer, (long)offset, data, 0, (long)count);
			Queue(() => socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None));
		}

		// Starts the closing handshake; OnClosed follows when the server answers it.
		public void Close()
		{
			if (socket.State == WebSocketState.Connecting) { socket.Abort(); return; }
			Queue(() => socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None));
		}

		void Queue(Func<Task> operation)
		{
			lock (gate)
			{
				outgoing = After(outgoing, operation);
			}
		}

		async Task After(Task previous, Func<Task> operation)
		{
			await previous;
			if (socket.State != WebSocketState.Open) return;
			// A failed send shows as a failed receive too, which the loop reports.
			try { await operation(); }
			catch (Exception) { }
		}

		async Task Run()
		{
			try
			{
				await socket.ConnectAsync(uri, CancellationToken.None);
			}
			catch (Exception e)
			{
				RaiseError(e);
				return;
			}
			Raise(() => OnOpen?.Invoke(this));

			byte[] buffer = new byte[16 * 1024];
			MemoryStream message = new MemoryStream();
			try
			{
				while (true)
				{
					WebSocketReceiveResult r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						ushort code = (ushort)(r.CloseStatus ?? WebSocketCloseStatus.Empty);
						string reason = r.CloseStatusDescription ?? string.Empty;
						if (socket.State == WebSocketState.CloseReceived)
						{
							Task last;
							lock (gate) last = outgoing;
							await last;
							try { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None); }
							catch (Exception) { }
						}
						Raise(() => OnClosed?.Invoke(this, code, reason));
						return;
					}
					message.Write(buffer, 0, r.Count);
					if (!r.EndOfMessage) continue;
					byte[] data = message.ToArray();
					message.SetLength(0);
					if (r.MessageType == WebSocketMessageType.Binary)
						Raise(() => OnBinary?.Invoke(this, data));
					else
						Raise(() => OnMessage?.Invoke(this, Encoding.UTF8.GetString(data)));
				}
			}
			catch (Exception e)
			{
				RaiseError(e);
			}
			finally
			{
				socket.Dispose();
			}
		}

		void RaiseError(Exception e)
		{
			Raise(() => OnError?.Invoke(this, e));
			Raise(() => OnErrorDesc?.Invoke(this, e.Message));
		}

		static void Raise(Action handler)
		{
			try { handler(); }
			catch (Exception e) { UnityEngine.Debug.LogError(e); }
		}
	}
}
