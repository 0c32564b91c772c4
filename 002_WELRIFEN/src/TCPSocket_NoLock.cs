/*
 * Wraps a TCP socket with an asynchronous connect and a self-renewing asynchronous receive loop.
 * The completion callbacks OnAsyncConnected and OnAsyncReceived change no socket fields; they pack
 * each outcome into a result record and enqueue it. Connect makes a fresh socket and queues its
 * result on the client's connect queue, with OnConnected as the callback. OnConnected marks the
 * socket Connected, registers receiveResultQueue_ with the client and starts the first receive.
 * OnReceived handles each queued receive result: data goes through readStream_ to onReceived_,
 * while a close or an error calls Close. Close unregisters and replaces the queue, shuts the
 * socket and fires onClose_.
 */
using System;
using System.Net.Sockets;
using System.Net;
using Net = System.Net;
using Common;
using XLO.Client;

namespace WELRIFEN
{
	/// <summary>
	/// TCPSocket_NoLock
	/// </summary>
	public class TCPSocket_NoLock : ITCPSocket
	{
		#region -Types-
		/// <summary>
		/// Values stored as int in ReceiveResult.errorCode; OnReceived treats 0 (Ok) as data,
		/// ReadStreamClosed as the peer closing, and any other value as an error that closes a
		/// connected socket.
		/// </summary>
		internal enum ReceiveError
		{
			ReceiveError_Ok = 0,
			ReceiveError_ReadStreamClosed,
			ReceiveError_Disconnected,
			ReceiveError_ArgumentNullException,
			ReceiveError_ArgumentOutOfRangeException,
			ReceiveError_ArgumentException,
			ReceiveError_ObjectDisposedException,
			ReceiveError_InvalidOperationException,
			ReceiveError_SocketException,
			ReceiveError_Exception,
			ReceiveError_InvalidReceiveBytes,
		}
		/// <summary>
		/// Send refuses Disconnected, and Close only tears down when IsConnected reports a state
		/// other than Disconnected.
		/// </summary>
		private enum SocketState
		{
			Connected,
			Disconnected,
		}
		/// <summary>
		/// State passed through BeginConnect to OnAsyncConnected; resultCallback is copied into the
		/// queued ConnectResult so the queued result can be routed back to this instance's
		/// OnConnected.
		/// </summary>
		internal class AsyncConnectContext
		{
			public Socket s_;
			public ConnectResultQueue connectResultQueue_;
			public OnConnectCallback resultCallback;
		}
		/// <summary>
		/// Per-receive state; every new instance allocates its own 1024-byte buffer, so a buffer
		/// already handed to the queue is not overwritten by the next receive, except the first
		/// receive, which OnConnected points at readBuffer_.
		/// </summary>
		internal class AsyncReceiveContext_NoLock
		{
			public TCPSocket_NoLock tcpSocket_;
			public Socket s_;
			public ReceiveResultQueue_NoLock receiveResultQueue_;
			public const int BufferSize = 1024;
			public byte[] buffer = new byte[BufferSize];
		}
		#endregion
		private const string NOT_CONNECTED = "NotConnected";

		private SocketState state_ = SocketState.Disconnected;
		/// <summary>
		/// Before Connect this socket only serves the constructor's ReceiveBufferSize read; Connect
		/// replaces it with a socket built for the endpoint.
		/// </summary>
		private Socket client_ = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		/// <summary>
		/// Used only as the buffer of the first receive after a connect; later receives get fresh
		/// 1024-byte buffers.
		/// </summary>
		private byte[] readBuffer_;
		/// <summary>
		/// Receives each data chunk in OnReceived and is exposed to the onReceived_ handler through
		/// GetReadStream.
		/// </summary>
		private WELRIFENStream readStream_ = new WELRIFENStream();

		private ITCPSocket.TCPSocketConnectEventHandler onConnected_ = null;
		private object onConnectedContext_ = null;
		private ITCPSocket.TCPSocketEventHandler onReceived_ = null;
		private object onReceivedContext_ = null;
		private ITCPSocket.TCPSocketCloseEventHandler onClose_ = null;
		private object onCloseContext_ = null;
		/// <summary>
		/// Invoked by both OnNetworkError and OnSecuityError.
		/// </summary>
		private ITCPSocket.TCPSocketEventHandler onNetworkError_ = null;
		private object onNetworkErrorContext_ = null;

		private object data_ = null;

		/// <summary>
		/// Both endpoint strings appear only in log lines; OnConnected sets them to empty strings
		/// on success.
		/// </summary>
		private String strLocalEndPoint_ = NOT_CONNECTED;
		private String strRemoteEndPoint_ = NOT_CONNECTED;

		// for logger
		private Common.SingletonManager singletonInstance_ = null;

		/// <summary>
		/// Registered with xloClient_.recvQueueCollection_ on connect; Close removes it and
		/// installs a new one, and late results from the old receive chain, which hold the old
		/// reference, land in the unregistered queue.
		/// </summary>
		internal ReceiveResultQueue_NoLock receiveResultQueue_ = new ReceiveResultQueue_NoLock();

		internal TCPSocket_NoLock(Common.SingletonManager singletonInstance)
		{
			singletonInstance_ = singletonInstance;

			// If ReceiveBufferSize cannot be read, 1024 bytes is used, the same size as
			// AsyncReceiveContext_NoLock.BufferSize.
			try
			{
				readBuffer_ = new byte[client_.ReceiveBufferSize];
			}
			catch (Exception)
			{
				readBuffer_ = new byte[1024];
			}
		}

		/// <summary>
		/// Completion of BeginConnect; the finally block enqueues exactly one ConnectResult whether
		/// EndConnect succeeds, reports not connected, or throws.
		/// </summary>
		static internal void OnAsyncConnected(IAsyncResult result)
		{
			AsyncConnectContext context = (AsyncConnectContext)result.AsyncState;
			ITCPSocket.ConnectResult connectResult = new ITCPSocket.ConnectResult();

			connectResult.onConnectedCallback = context.resultCallback;
			connectResult.socket_ = context.s_;

			try
			{
				context.s_.EndConnect(result);

				// EndConnect returned without throwing, yet the socket is not connected: reported
				// as IncompleteSocketOperation.
				if (context.s_.Connected == false)
				{
					connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_IncompleteSocketOperation;
					connectResult.socketErrorCode = 0;
					connectResult.errorMessage = string.Empty;
					connectResult.stackTrace = string.Empty;
				}
				else
				{
					connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_Success;
					connectResult.socketErrorCode = 0;
					connectResult.errorMessage = string.Empty;
					connectResult.stackTrace = string.Empty;
				}
			}
			catch (SocketException e)
			{
				// Only the socket error code and stack trace are kept here; errorMessage stays
				// empty, unlike the general case.
				connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_SocketException;
				connectResult.socketErrorCode = e.ErrorCode;
				connectResult.errorMessage = string.Empty;
				connectResult.stackTrace = e.StackTrace;
			}
			catch (Exception e)
			{
				connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_Exception;
				connectResult.socketErrorCode = 0;
				connectResult.errorMessage = e.Message;
				connectResult.stackTrace = e.StackTrace;
			}
			finally
			{
				context.connectResultQueue_.Enqueue(connectResult);
			}
		}

		/// <summary>
		/// Completion of each BeginReceive: classifies the outcome, enqueues one result, and only
		/// on Ok starts the next receive, so the chain ends at the first result that is not Ok.
		/// </summary>
		static internal void OnAsyncReceived(IAsyncResult result)
		{
			AsyncReceiveContext_NoLock context = (AsyncReceiveContext_NoLock)result.AsyncState;
			ReceiveResultQueue_NoLock.ReceiveResult receiveResult = new ReceiveResultQueue_NoLock.ReceiveResult();

			receiveResult.tcpSocket = context.tcpSocket_;
			receiveResult.errorCode = (int)ReceiveError.ReceiveError_Ok;
			receiveResult.socketErrorCode = 0;
			receiveResult.errorMessage = string.Empty;
			receiveResult.bytes = 0;
			receiveResult.buffer = null;

			int bytesReceived = 0;

			// ArgumentNullException must be caught before ArgumentException and
			// ObjectDisposedException before InvalidOperationException, since each derives from
			// the later one.
			try
			{
				// EndReceive returns 0 when the peer has shut down its side, which becomes
				// ReadStreamClosed; the negative check guards any other invalid count.
				bytesReceived = context.s_.EndReceive(result);
				receiveResult.bytes = bytesReceived;
				// The buffer is handed over by reference; the next receive uses a new context with
				// its own array, so this one is not reused.
				receiveResult.buffer = context.buffer;

				if (bytesReceived == 0)
				{
					receiveResult.errorCode = (int)ReceiveError.ReceiveError_ReadStreamClosed;
				}
				else if (bytesReceived < 0)
				{
					receiveResult.errorCode = (int)ReceiveError.ReceiveError_InvalidReceiveBytes;
				}
			}
			catch (SocketException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_SocketException;
				receiveResult.socketErrorCode = e.ErrorCode;
				receiveResult.errorMessage = e.Message;
			}
			catch (ArgumentNullException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentNullException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
			}
			catch (ArgumentException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
			}
			catch (ObjectDisposedException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ObjectDisposedException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
			}
			catch (InvalidOperationException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_InvalidOperationException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
			}
			catch (Exception e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_Exception;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
			}
			finally
			{
				context.receiveResultQueue_.Enqueue(receiveResult);
			}

			// No new receive is started after any error, so exactly one failing result closes the
			// chain.
			if (receiveResult.errorCode != (int)ReceiveError.ReceiveError_Ok)
			{
				return;
			}

			// A fresh context means a fresh 1024-byte buffer for the next chunk.
			AsyncReceiveContext_NoLock readContext = new AsyncReceiveContext_NoLock();

			readContext.s_ = context.s_;
			readContext.tcpSocket_ = context.tcpSocket_;
			readContext.receiveResultQueue_ = context.receiveResultQueue_;
			try
			{
				readContext.s_.BeginReceive(readContext.buffer, 0, readContext.buffer.Length, 0, new AsyncCallback(OnAsyncReceived), readContext);
			}
			catch (Exception e)
			{
				// A BeginReceive that throws is also enqueued, so OnReceived sees a failure result
				// and closes the connected socket; errorCode starts at Ok and is overwritten by
				// the type test.
				ReceiveResultQueue_NoLock.ReceiveResult readResult = new ReceiveResultQueue_NoLock.ReceiveResult();
				readResult.tcpSocket = readContext.tcpSocket_;
				readResult.errorCode = (int)ReceiveError.ReceiveError_Ok;
				readResult.socketErrorCode = 0;
				readResult.errorMessage = string.Empty;
				readResult.bytes = 0;
				readResult.buffer = null;

				if (e is ArgumentNullException)
				{
					readResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentNullException;
					readResult.socketErrorCode = 0;
					readResult.errorMessage = e.Message;
				}
				else if (e is ObjectDisposedException)
				{
					readResult.errorCode = (int)ReceiveError.ReceiveError_ObjectDisposedException;
					readResult.socketErrorCode = 0;
					readResult.errorMessage = e.Message;
				}
				else if (e is ArgumentOutOfRangeException)
				{
					readResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentOutOfRangeException;
					readResult.socketErrorCode = 0;
					readResult.errorMessage = e.Message;
				}
				else if (e is SocketException)
				{
					readResult.errorCode = (int)ReceiveError.ReceiveError_SocketException;
					readResult.socketErrorCode = 0;
					readResult.errorMessage = e.Message;
				}
				else
				{
					readResult.errorCode = (int)ReceiveError.ReceiveError_Exception;
					readResult.socketErrorCode = 0;
					readResult.errorMessage = e.Message;
				}

				readContext.receiveResultQueue_.Enqueue(readResult);
			}
		}

		#region -Connect, Send, Close Method-
		/// <summary>
		/// TCPSocket Connect
		/// </summary>
		public override bool Connect(String ip, int port)
		{
			// Built outside the try, so an exception from CreateEndPointByAddress reaches the
			// caller instead of returning false.
			IPEndPoint endPoint = SocketUtilities.CreateEndPointByAddress(ip, port);

			singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state("
				+ state_ + "), connect to " + endPoint.ToString());

			try
			{
				// Replacing client_ makes OnConnected ignore a result from any earlier Connect,
				// whose socket no longer matches.
				client_ = SocketUtilities.CreateSocketByIPEndPoint(endPoint);

				AsyncConnectContext context = new AsyncConnectContext();
				context.s_ = client_;
				context.resultCallback = new ITCPSocket.OnConnectCallback(this.OnConnected);
				// The connect result goes to the client's shared connect queue, not to this
				// socket's receive queue.
				context.connectResultQueue_ = singletonInstance_.xloClient_.GetConnectResultQueue();

				// True only means the connect was started; the outcome arrives later through
				// OnConnected and onConnected_.
				client_.BeginConnect(endPoint, new AsyncCallback(OnAsyncConnected), context);
			}
			catch (ArgumentNullException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_
					+ "), " + e.ToString());

				UnityEngine.DebugLog.Error("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());

				return false;
			}
			catch (ArgumentOutOfRangeException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_
					+ "), " + e.ToString());

				UnityEngine.DebugLog.Error("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());

				return false;
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket() state(" + state_
					+ "), SocketError(" + e.ErrorCode + ")]");

				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);

				// Only the SocketException path also raises the network-error callback.
				OnNetworkError();

				UnityEngine.DebugLog.Error("[Connect TCPSocket() state(" + state_
					+ "), SocketError(" + e.ErrorCode + ")]");

				UnityEngine.DebugLog.Error(e.StackTrace);

				return false;
			}
			catch (ObjectDisposedException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_
					+ "), " + e.ToString());

				UnityEngine.DebugLog.Error("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());

				return false;
			}

			return true;
		}

		/// <summary>
		/// TCPSocket Send
		/// </summary>
		public override bool Send(byte[] byteArray, uint offset, uint length)
		{
			// Only Disconnected is refused; the call then returns false without closing anything.
			if (state_ == SocketState.Disconnected)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket()] state("
					+ state_ + "), Error : Write on disconnected socket");
				return false;
			}

			try
			{
				// Blocking send; offset and length are cast from uint to int, so values above
				// int.MaxValue turn negative and the resulting exception is handled by the general
				// catch, which closes.
				int bytesSent = client_.Send(byteArray, (int)offset, (int)length, 0);

				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Send("
					+ bytesSent + "[" + length + "])] state(" + state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);
				singletonInstance_.log_.DebugLog_WelrifenTcp_Pakcket(byteArray, offset, (uint)bytesSent);

				// A partial send returns false but leaves the socket open: length 100 with
				// bytesSent 60 gives false.
				return (bytesSent == length);
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket() : SocketError(" + e.ErrorCode + ")] state("
					+ state_ + "), "
					+ e.Message);
				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);

				// Any send exception closes with SendFailed and then falls through to return
				// false.
				Close((int)ITCPSocket.DisconnectReason.DisconnectReason_SendFailed);
			}
			catch (Exception e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket()] state("
					+ state_ + "), " + e.Message);
				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);

				Close((int)ITCPSocket.DisconnectReason.DisconnectReason_SendFailed);
			}

			return false;
		}

		/// <summary>
		/// Sends the whole stream content from offset 0 to GetLength.
		/// </summary>
		public bool SendStream(WELRIFENStream Stream)
		{
			return this.Send(Stream.GetByteArray(), 0, Stream.GetLength());
		}
		#endregion

		#region -Public Method-

		public override void SetData(object data)
		{
			data_ = data;
		}

		public override object GetData()
		{
			return data_;
		}

		public override String GetLocalEndPoint()
		{
			return strLocalEndPoint_;
		}

		public override String GetRemoteEndPoint()
		{
			return strRemoteEndPoint_;
		}

		public override WELRIFENStream GetReadStream()
		{
			return readStream_;
		}

		public override void SetOnConnected(ITCPSocket.TCPSocketConnectEventHandler callback, object context)
		{
			onConnected_ = callback;
			onConnectedContext_ = context;
		}
		public override void SetOnReceived(ITCPSocket.TCPSocketEventHandler callback, object context)
		{
			onReceived_ = callback;
			onReceivedContext_ = context;
		}
		public override void SetOnClose(ITCPSocket.TCPSocketCloseEventHandler callback, object context)
		{
			onClose_ = callback;
			onCloseContext_ = context;
		}

		#endregion

		/// <summary>
		/// Handles one queued ReceiveResult: errorCode 0 means data, ReadStreamClosed means the
		/// peer closed, anything else is an error.
		/// </summary>
		public void OnReceived(byte[] buffer, int bytesReceived, int errorCode, int socketError, string errorMsg)
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnReceived] bytes(" + bytesReceived
				+ "), error(" + errorCode + "), socketError(" + socketError
				+ "), state(" + state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

			if (errorCode == 0)
			{
				// Each chunk is written, delivered to onReceived_ and then reset: what the handler
				// read is dropped, and an incomplete frame stays for the next receive.
				readStream_.Write(buffer, bytesReceived);

				singletonInstance_.log_.DebugLog_WelrifenTcp_Packet(readStream_, buffer, bytesReceived, bytesReceived);

				if (onReceived_ != null)
				{
					onReceived_(this, onReceivedContext_);
				}

				readStream_.Reset();
			}
			else if (errorCode == (int)ReceiveError.ReceiveError_ReadStreamClosed)
			{
				// After Close, state_ is Disconnected, so further close or error results are
				// ignored here.
				if (state_ == SocketState.Connected)
				{
					Close((int)ITCPSocket.DisconnectReason.DisconnectReason_Recv_ReadStreamClosed);
				}
				else
				{
					// nothing to do.
				}
			}
			else
			{
				if (state_ == SocketState.Connected)
				{
					int disconnectingReason = 0;

					// ObjectDisposedException maps to Recv_InvalidOperation; every other error
					// code maps to InternalFatalExceptionEntry.
					if (errorCode == (int)ReceiveError.ReceiveError_ObjectDisposedException)
					{
						disconnectingReason = (int)ITCPSocket.DisconnectReason.DisconnectReason_Recv_InvalidOperation;
					}
					else
					{
						disconnectingReason = (int)ITCPSocket.DisconnectReason.InternalFatalExceptionEntry;
					}

					Close(disconnectingReason);
				}
			}
		}

		#region -Event Handler-
		/// <summary>
		/// OnConnected.
		/// </summary>
		private void OnConnected(Socket s, int errorCode, int socketError, String errorMsg, String stackTrace)
		{
			// A result for a socket that Connect has since replaced is dropped.
			if (s != client_)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] An OnConnected event arrived,"
					+ " but socket does not match. The event is ignored.");
				return;
			}

			if (errorCode == (int)ITCPSocket.ConnectError.ConnectError_Success)
			{
				try
				{
					strLocalEndPoint_ = string.Empty;
					strRemoteEndPoint_ = string.Empty;
				}
				catch (SocketException e)
				{
					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] failed to get endpoint. socketError("
						+ e.ErrorCode + ")");

					onConnected_((ITCPSocket)this, onConnectedContext_, (int)ITCPSocket.ConnectError.ConnectError_SocketException);
				}
				catch (Exception e)
				{
					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] failed to get endpoint. ("
						+ e.ToString() + ")");

					onConnected_((ITCPSocket)this, onConnectedContext_, (int)ITCPSocket.ConnectError.ConnectError_Exception);
				}

				// Set before the receive starts and before onConnected_ runs, so the handler can
				// Send at once.
				state_ = SocketState.Connected;

				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state("
					+ state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

				AsyncReceiveContext_NoLock readContext = new AsyncReceiveContext_NoLock();
				readContext.s_ = client_;
				readContext.tcpSocket_ = this;
				readContext.receiveResultQueue_ = receiveResultQueue_;
				// The first receive uses readBuffer_, sized to ReceiveBufferSize, instead of the
				// context's 1024-byte default.
				readContext.buffer = readBuffer_;

				int connectError = (int)ITCPSocket.ConnectError.ConnectError_Success;

				try
				{
					// The queue is registered before BeginReceive so its results are collected; if
					// BeginReceive throws it is removed again and the handler gets
					// ReceivePendingFailed.
					singletonInstance_.xloClient_.recvQueueCollection_.Add(receiveResultQueue_);

					client_.BeginReceive(readContext.buffer, 0, readContext.buffer.Length, 0, new AsyncCallback(OnAsyncReceived), readContext);
				}
				catch (Exception e)
				{
					singletonInstance_.xloClient_.recvQueueCollection_.Remove(receiveResultQueue_);

					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state(" + state_
						+ "), ReceivePendingFailed ("
						+ e.Message + ") : " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

					connectError = (int)ITCPSocket.ConnectError.ConnectError_ReceivePendingFailed;
				}

				if (onConnected_ != null)
				{
					onConnected_((ITCPSocket)this, onConnectedContext_, connectError);
				}
			}
			else
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state("
					+ state_ + "), " + "errorCode(" + errorCode + "), socketError("
					+ socketError + "), errorMsg("
					+ errorMsg + ")");

				// Failure path passes the original connect error code through to the handler.
				onConnected_((ITCPSocket)this, onConnectedContext_, errorCode);
			}
		}
		#endregion

		private bool IsConnected(SocketState state)
		{
			return (state != SocketState.Disconnected);
		}

		/// <summary>
		/// Close
		/// </summary>
		public override bool Close(int disconnectReason)
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Close] : state(" + state_
				+ "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

			singletonInstance_.xloClient_.recvQueueCollection_.Remove(receiveResultQueue_);
			receiveResultQueue_ = new ReceiveResultQueue_NoLock();

			if (!IsConnected(state_))
			{
				return true;
			}

			// 'state_' change
			state_ = SocketState.Disconnected;

			try
			{
				// A failed Shutdown is only logged; the socket is still closed and onClose_ still
				// fires.
				client_.Shutdown(SocketShutdown.Send);
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] : state(" + state_ + "), + SocketException(" + e.ErrorCode
					+ "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);
			}

			client_.Close();

			if (onClose_ != null)
			{
				onClose_((ITCPSocket)this, disconnectReason, onCloseContext_);
			}

			return true;
		}

		/// <summary>
		/// Logs the event, then calls onNetworkError_ if it is set.
		/// </summary>
		private void OnNetworkError()
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] state(" + state_ + "), OnNetworkError");

			if (onNetworkError_ != null)
			{
				onNetworkError_((ITCPSocket)this, onNetworkErrorContext_);
			}
		}

		/// <summary>
		/// Reports through the same onNetworkError_ handler as OnNetworkError.
		/// </summary>
		private void OnSecuityError()
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] state(" + state_ + "), OnSecurityError");

			if (onNetworkError_ != null)
			{
				onNetworkError_((ITCPSocket)this, onNetworkErrorContext_);
			}
		}
	}
}
