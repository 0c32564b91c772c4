/*
 * Wraps a TCP socket whose connect and receive results come back through result queues instead of
 * calling this object directly. Connect creates a new socket and starts BeginConnect.
 * OnAsyncConnected packs the outcome into a ConnectResult and enqueues it on the client's connect
 * queue; that result names OnConnected, which later marks the socket connected and arms the first
 * receive. Each completed receive is enqueued by OnAsyncReceived, which then arms the next one
 * while the connection lasts. OnReceived turns a queued result into stream writes and receive
 * callbacks, or into Close with a disconnect reason. state_ gates Send and lets Close run its
 * shutdown and close callback once per connected period.
 */
using System;
using System.Net.Sockets;

namespace WELRIFEN
{
	public class TCPSocket : ITCPSocket
	{
		/// <summary>
		/// Supplies the debug log and, through xloClient_, the connect and receive result queues
		/// that the asynchronous handlers post to.
		/// </summary>
		private Common.SingletonManager singletonInstance_ = null;

		//インスタンスの状態
		private enum SocketState
		{
			Connected,		//!< ソケットは接続状態
			Disconnected	//!< ソケットは接続されていない
		}

		private const string NOT_CONNECTED = "NotConnected";

		/// <summary>
		/// Becomes Connected only in OnConnected after a successful connect, and Disconnected only
		/// in Close. While it is Disconnected, Send refuses to write and Close does nothing.
		/// </summary>
		private SocketState state_ = SocketState.Disconnected;	
		/// <summary>
		/// This initial socket only sizes readBuffer_ in the constructor. Connect replaces it with
		/// a new socket on every call, and OnConnected compares against this field to drop results
		/// from earlier attempts.
		/// </summary>
		private Socket client_ = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		/// <summary>
		/// Used as the buffer of the first BeginReceive only; later receives are armed in
		/// OnAsyncReceived with fresh 1024-byte context buffers.
		/// </summary>
		private byte[] readBuffer_ = null;
		/// <summary>
		/// Collects received bytes for the receive handler, which reads them through GetReadStream.
		/// OnReceived resets it after each handler call.
		/// </summary>
		private WELRIFENStream readStream_ = new WELRIFENStream();

		//コールバックとコンテキスト
		private TCPSocketConnectEventHandler onConnected_ = null;
		private object onConnectedContext_ = null;
		private TCPSocketEventHandler onReceived_ = null;
		private object onReceivedContext_ = null;
		private TCPSocketCloseEventHandler onClose_ = null;
		private object onCloseContext_ = null;
		private TCPSocketEventHandler onNetworkError_ = null;
		private object onNetworkErrorContext_ = null;

		/// <summary>
		/// Both endpoint strings stay NOT_CONNECTED until OnConnected handles a successful connect.
		/// </summary>
		private string strLocalEndPoint_ = NOT_CONNECTED;
		private string strRemoteEndPoint_ = NOT_CONNECTED;

		//このオブジェクトに紐付けられているデータ
		private object data_ = null;

		/// <summary>
		/// Sizes the first receive buffer from the socket's receive buffer size, falling back to
		/// 1024 bytes when reading that size throws.
		/// </summary>
		internal TCPSocket(Common.SingletonManager singletonInstance)
		{
			singletonInstance_ = singletonInstance;

			try
			{
				readBuffer_ = new byte[client_.ReceiveBufferSize];
			}
			catch
			{
				readBuffer_ = new byte[1024];
			}
		}

		//Connect非同期呼出結果を取得するためのデータ
		internal class AsyncConnectContext
		{
			public Socket s_ = null;
			public XLO.Client.ConnectResultQueue connectResultQueue_ = null;
			public ITCPSocket.OnConnectCallback resultCallback = null;
		}

		//SDKライブラリからの非同期呼出のイベントハンドラ
		internal static void OnAsyncConnected(System.IAsyncResult result)
		{
			//パラメータはAsyncConnectContextであること
			AsyncConnectContext connectContext = (AsyncConnectContext)result.AsyncState;
			// Runs as the BeginConnect completion callback and does not touch any TCPSocket state.
			// It records the outcome in a ConnectResult that carries the socket and the
			// OnConnected callback, and the finally block enqueues that result whichever branch
			// ran.
			ITCPSocket.ConnectResult connectResult = new ITCPSocket.ConnectResult();

			connectResult.onConnectedCallback = connectContext.resultCallback;
			connectResult.socket_ = connectContext.s_;

			try
			{
				connectContext.s_.EndConnect(result);

				//EndConnectが例外を投げずに接続されていない場合がある。明示的にチェックすること
				if (!connectContext.s_.Connected)
				{
					connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_NotConnected;
					connectResult.socketErrorCode = (int)SocketError.Success;
					connectResult.errorMessage = string.Empty;
					connectResult.stackTrace = string.Empty;
				}
				else
				{
					connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_Ok;
					connectResult.socketErrorCode = (int)SocketError.Success;
					connectResult.errorMessage = string.Empty;
					connectResult.stackTrace = string.Empty;
				}
			}
			catch (SocketException e)
			{
				// A SocketException keeps its native error code and stack trace but leaves
				// errorMessage empty. Any other exception is reported as ConnectError_Exception
				// together with its message.
				connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_SocketException;
				connectResult.socketErrorCode = e.ErrorCode;
				connectResult.errorMessage = string.Empty;
				connectResult.stackTrace = e.StackTrace;
			}
			catch (System.Exception e)
			{
				connectResult.errorCode = (int)ITCPSocket.ConnectError.ConnectError_Exception;
				connectResult.socketErrorCode = (int)SocketError.Success;
				connectResult.errorMessage = e.Message;
				connectResult.stackTrace = e.StackTrace;
			}
			finally
			{
				//結果を通知する
				connectContext.connectResultQueue_.Enqueue(connectResult);
			}
		}

		//Receive非同期呼出結果を取得するためのデータ
		internal class AsyncReceiveContext
		{
			/// <summary>
			/// Size of the buffer that each new receive context allocates, used for every receive
			/// after the first. Because each context owns its own buffer, bytes already queued are
			/// not overwritten by the next receive.
			/// </summary>
			public const int BufferSize = 1024;

			public TCPSocket tcpSocket_ = null;
			public Socket s_ = null;
			public byte[] buffer = new byte[BufferSize];
			public XLO.Client.ReceiveResultQueue receiveResultQueue_ = null;
		}

		/// <summary>
		/// Codes stored in ReceiveResult.errorCode. OnReceived treats Ok as data, ReadStreamClosed
		/// as an orderly close and ObjectDisposedException as a separate close reason; every other
		/// code closes with reason -1.
		/// </summary>
		internal enum ReceiveError
		{
			ReceiveError_Ok,
			ReceiveError_ReadStreamClosed,
			ReceiveError_Disconnected,
			ReceiveError_ArgumentNullException,
			ReceiveError_ArgumentOutOfRangeException,
			ReceiveError_ArgumentException,
			ReceiveError_ObjectDisposedException,
			ReceiveError_InvalidOperationException,
			ReceiveError_SocketException,
			ReceiveError_Exception,
			ReceiveError_InvalidReceiveBytes
		};


		//SDKライブラリからの非同期受信呼出のイベントハンドラ
		internal static void OnAsyncReceived(System.IAsyncResult result)
		{
			//パラメータはAsyncReceiveContextであること
			AsyncReceiveContext receiveContext = (AsyncReceiveContext)result.AsyncState;

			//結果をpushするデータ
			XLO.Client.ReceiveResultQueue.ReceiveResult receiveResult = new XLO.Client.ReceiveResultQueue.ReceiveResult();

			//待機データを初期化
			receiveResult.tcpSocket = receiveContext.tcpSocket_;
			receiveResult.errorCode = (int)ReceiveError.ReceiveError_Ok;
			receiveResult.socketErrorCode = 0;
			receiveResult.errorMessage = string.Empty;
			receiveResult.bytes = 0;
			receiveResult.buffer = null;

			// connectionActive decides, after the result is queued, whether a new receive is
			// armed. A zero-byte read or any exception clears it and ends the receive loop for
			// this socket.
			int bytesReceived = 0;
			bool connectionActive = true;

			try
			{
				// EndReceive returns the number of bytes written into this context's buffer, and
				// the queued result carries that same buffer.
				bytesReceived = receiveContext.s_.EndReceive(result);

				receiveResult.bytes = bytesReceived;
				receiveResult.buffer = receiveContext.buffer;

				// socket closed?
				if (bytesReceived == 0)
				{
					// Zero bytes means the peer finished sending. OnReceived turns this into
					// Close(1130251) if the socket is still Connected.
					receiveResult.errorCode = (int)ReceiveError.ReceiveError_ReadStreamClosed;
					connectionActive = false;
				}
				else if (bytesReceived < 0)
				{
					receiveResult.errorCode = (int)ReceiveError.ReceiveError_InvalidReceiveBytes;
					connectionActive = false;
				}
			}
			catch (SocketException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_SocketException;
				receiveResult.socketErrorCode = e.ErrorCode;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			catch (System.ArgumentNullException e)
			{
				// ArgumentNullException must be caught before ArgumentException, which it derives
				// from. ArgumentOutOfRangeException also derives from ArgumentException, so on
				// this path it is reported as ReceiveError_ArgumentException.
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentNullException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			catch (System.ArgumentException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ArgumentException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			catch (System.ObjectDisposedException e)
			{
				// ObjectDisposedException derives from InvalidOperationException, so it has to
				// precede that catch to get its own code. OnReceived maps that code to reason
				// 1130252.
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_ObjectDisposedException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			catch (System.InvalidOperationException e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_InvalidOperationException;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			catch (System.Exception e)
			{
				receiveResult.errorCode = (int)ReceiveError.ReceiveError_Exception;
				receiveResult.socketErrorCode = 0;
				receiveResult.errorMessage = e.Message;
				connectionActive = false;
			}
			finally
			{
				//結果を通知する
				receiveContext.receiveResultQueue_.Enqueue(receiveResult);
			}

			//受信待機
			if (connectionActive)
			{
				// Each re-armed receive gets a new context with the same socket, owner and queue,
				// but with its fresh 1024-byte buffer.
				AsyncReceiveContext newReceiveContext = new AsyncReceiveContext();

				newReceiveContext.s_ = receiveContext.s_;
				newReceiveContext.tcpSocket_ = receiveContext.tcpSocket_;
				newReceiveContext.receiveResultQueue_ = receiveContext.receiveResultQueue_;
				try
				{
					newReceiveContext.s_.BeginReceive(newReceiveContext.buffer, 0, newReceiveContext.buffer.Length,
													 0, new System.AsyncCallback(OnAsyncReceived), newReceiveContext);
				}
				catch (System.Exception e)
				{
					// If BeginReceive itself throws, no completion callback follows, so the
					// failure is queued here as a result of its own. On this path a
					// SocketException is recorded with socketErrorCode 0.
					XLO.Client.ReceiveResultQueue.ReceiveResult rr = new XLO.Client.ReceiveResultQueue.ReceiveResult();

					//待機データを初期化
					rr.tcpSocket = newReceiveContext.tcpSocket_;
					rr.errorCode = (int)ReceiveError.ReceiveError_Ok;
					rr.socketErrorCode = 0;
					rr.errorMessage = string.Empty;
					rr.bytes = 0;
					rr.buffer = null;

					// The checks run from specific to general like the catches above, but here
					// ArgumentOutOfRangeException gets its own code.
					if (e is System.ArgumentNullException)
					{
						rr.errorCode = (int)ReceiveError.ReceiveError_ArgumentNullException;
						rr.socketErrorCode = 0;
						rr.errorMessage = e.Message;
					}
					else if (e is System.ObjectDisposedException)
					{
						rr.errorCode = (int)ReceiveError.ReceiveError_ObjectDisposedException;
						rr.socketErrorCode = 0;
						rr.errorMessage = e.Message;
					}
					else if (e is System.ArgumentOutOfRangeException)
					{
						rr.errorCode = (int)ReceiveError.ReceiveError_ArgumentOutOfRangeException;
						rr.socketErrorCode = 0;
						rr.errorMessage = e.Message;
					}
					else if (e is System.Net.Sockets.SocketException)
					{
						rr.errorCode = (int)ReceiveError.ReceiveError_SocketException;
						rr.socketErrorCode = 0;
						rr.errorMessage = e.Message; 
					}
					else
					{
						rr.errorCode = (int)ReceiveError.ReceiveError_Exception;
						rr.socketErrorCode = 0;
						rr.errorMessage = e.Message;
					}

					newReceiveContext.receiveResultQueue_.Enqueue(rr);
				}
			}
		}


		/// <summary>
		/// Creates a fresh socket for the endpoint and starts BeginConnect. A true return only
		/// means the attempt began; state_ is left unchanged until OnConnected runs with the queued
		/// result.
		/// </summary>
		public override bool Connect(string ip, int port)
		{
			System.Net.IPEndPoint ep = SocketUtilities.CreateEndPointByAddress(ip, port);
			singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_ + "), connect to " + ep.ToString());

			try
			{

				//ソケット
				client_ = SocketUtilities.CreateSocketByIPEndPoint(ep);

				//Connectを呼出処理を呼ぶ
				AsyncConnectContext connectContext = new AsyncConnectContext();
				connectContext.s_ = this.client_;
				connectContext.resultCallback = OnConnected;
				connectContext.connectResultQueue_ = singletonInstance_.xloClient_.GetConnectResultQueue();

				//接続結果はOnAsyncConnected経由でConnectResultQueueに送られる
				client_.BeginConnect(ep, new System.AsyncCallback(OnAsyncConnected), connectContext);
			}
			catch (System.ArgumentNullException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());
				return false;
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());
				return false;
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket() state(" + state_ + "), SocketError(" + e.ErrorCode + ")]");
				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);
				// Only a SocketException from starting the connect also raises the network-error
				// handler; the other caught exceptions are just logged.
				OnNetworkError();
				return false;
			}
			catch (System.ObjectDisposedException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Connect TCPSocket()] state(" + state_ + "), " + e.ToString());
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends synchronously and returns true only when every requested byte went out. For
		/// example, length 100 with 60 bytes sent returns false and leaves the socket open, whereas
		/// any exception closes the socket with 1130250 (DisconnectReason_SendFailed).
		/// </summary>
		public override bool Send(byte[] byteArray, uint offset, uint length)
		{
			if (state_ == SocketState.Disconnected)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket()] state(" + state_ + "), Error : Write on disconnected socket");
				return false;
			}

			try
			{
				int bytesSent = client_.Send(byteArray, (int)offset, (int)length, SocketFlags.None);

				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Send(" + bytesSent + "[" + length + "])] state(" + state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);
				singletonInstance_.log_.DebugLog_WelrifenTcp_Pakcket(byteArray, offset, (uint)bytesSent);

				return bytesSent == length;
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket() : SocketError(" + e.ErrorCode + ")] state(" + state_ + "), " + e.Message);	
				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);
				Close(1130250);
				return false;
			}
			catch (System.Exception e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[Send TCPSocket()] state(" + state_ + "), " + e.Message);
				singletonInstance_.log_.DebugLog_WelrifenTcp(e.StackTrace);
				Close(1130250);
				return false;
			}
		}

		/// <summary>
		/// Sends the stream's bytes from offset 0 up to its length, with Send's return value and
		/// its close-on-exception behaviour.
		/// </summary>
		public bool SendStream(WELRIFENStream Stream)
		{
			return Send(Stream.GetByteArray(), 0, Stream.GetLength());
		}

		public override void SetData(object data)
		{
			data_ = data;
		}

		public override object GetData()
		{
			return data_;
		}

		public override string GetLocalEndPoint()
		{
			return strLocalEndPoint_;
		}

		public override string GetRemoteEndPoint()
		{
			return strRemoteEndPoint_;
		}


		public override WELRIFENStream GetReadStream()
		{
			return readStream_;
		}

		//コールバック登録系
		public override void SetOnConnected(TCPSocketConnectEventHandler callback, object context)
		{
			onConnected_ = callback;
			onConnectedContext_ = context;
		}

		public override void SetOnReceived(TCPSocketEventHandler callback, object context)
		{
			onReceived_ = callback;
			onReceivedContext_ = context;
		}

		public override void SetOnClose(TCPSocketCloseEventHandler callback, object context)
		{
			onClose_ = callback;
			onCloseContext_ = context;
		}

		/// <summary>
		/// Applies one queued receive result. Data is appended to readStream_ and handed to the
		/// receive handler. A closed stream or any other error closes the socket only while it is
		/// still Connected, so error results that arrive after Close are just logged.
		/// </summary>
		public void OnReceived(byte[] buffer, int bytesReceived, int errorCode, int socketError, string errorMsg)
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnReceived] "
							 + "bytes(" + bytesReceived + "), "
							 + "error(" + errorCode + "), "
							 + "socketError(" + socketError + "), "
							 + "state(" + this.state_ + "), " + this.strLocalEndPoint_ + "<->" + this.strRemoteEndPoint_);

			if (errorCode == (int)ReceiveError.ReceiveError_Ok)
			{
				readStream_.Write(buffer, bytesReceived);
				singletonInstance_.log_.DebugLog_WelrifenTcp_Packet(readStream_, buffer, bytesReceived, bytesReceived);
				if (onReceived_ != null)
				{
					onReceived_(this, onReceivedContext_);
				}
				// The stream is reset right after the handler returns: what the handler read is
				// dropped, and an incomplete frame stays for the next receive.
				readStream_.Reset();
			}
			else if (errorCode == (int)ReceiveError.ReceiveError_ReadStreamClosed)
			{
				if (state_ == SocketState.Connected)
				{
					Close(1130251);
				}
				else
				{
					//すでにdisconnectが呼ばれている。何もしない
				}
			}
			else
			{
				if (state_ == SocketState.Connected)
				{
					// ObjectDisposedException maps to 1130252
					// (DisconnectReason_Recv_InvalidOperation), and every other error maps to -1
					// (InternalFatalExceptionEntry).
					int reason = 0;
					if (errorCode == (int)ReceiveError.ReceiveError_ObjectDisposedException)
					{
						reason = 1130252;
					}
					else
					{
						reason = -1;
					}
					Close(reason);
				}
			}
		}

		/// <summary>
		/// Handles a connect result taken from the queue. A result for a socket other than the
		/// current client_ comes from a superseded Connect call and is dropped.
		/// </summary>
		private void OnConnected(Socket s, int errorCode, int socketError, string errorMsg, string stackTrace)
		{
			if (s != this.client_)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] An OnConnected event arrived, but socket does not match. The event is ignored.");
				return;
			}

			if (errorCode == (int)ITCPSocket.ConnectError.ConnectError_Ok)
			{
				try
				{
					strLocalEndPoint_ = string.Empty;
					strRemoteEndPoint_ = string.Empty;
				}
				catch (SocketException e)
				{
					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] failed to get endpoint. socketError(" + e.ErrorCode + ")");
					onConnected_(this, onConnectedContext_, (int)ITCPSocket.ConnectError.ConnectError_SocketException);
				}
				catch (System.Exception e)
				{
					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] failed to get endpoint. (" + e.ToString() + ")");
					onConnected_(this, onConnectedContext_, (int)ITCPSocket.ConnectError.ConnectError_Exception);
				}
				// The socket counts as connected before the receive is armed. Even when
				// BeginReceive fails and the handler gets ConnectError_ReceivePendingFailed,
				// state_ stays Connected, so a later Close still runs.
				state_ = SocketState.Connected;
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state(" + state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

				AsyncReceiveContext receiveContext = new AsyncReceiveContext();
				receiveContext.s_ = this.client_;
				receiveContext.tcpSocket_ = this;
				receiveContext.receiveResultQueue_ = singletonInstance_.xloClient_.GetReceiveResultQueue();
				// The first receive writes into readBuffer_ instead of the context's own 1024-byte
				// buffer; the following receives are armed by OnAsyncReceived.
				receiveContext.buffer = this.readBuffer_;

				int reason = (int)ITCPSocket.ConnectError.ConnectError_Ok;
				try
				{
					// 受信開始
					this.client_.BeginReceive(receiveContext.buffer, 0, receiveContext.buffer.Length,
											0, new System.AsyncCallback(OnAsyncReceived), receiveContext);
				}
				catch (System.Exception e)
				{
					singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state(" + state_ + "), ReceivePendingFailed (" + e.Message + ") : "
									 + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);
					reason = (int)ITCPSocket.ConnectError.ConnectError_ReceivePendingFailed;
				}

				//上位層へ通知
				if (onConnected_ != null)
				{
					onConnected_(this, onConnectedContext_, reason);
				}
			}
			else
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.OnConnected] state(" + state_ + "), errorCode(" + errorCode + "), " +
								"socketError(" + socketError + "), errorMsg(" + errorMsg + ")");

				//上位層へ通知
				if (onConnected_ != null)
				{
					// Failures reach the handler with their ConnectError code unchanged, and
					// state_ is not touched.
					onConnected_(this, onConnectedContext_, errorCode);
				}
			}
		}

		/// <summary>
		/// Connected is the only state other than Disconnected, so this is true exactly when state_
		/// is Connected.
		/// </summary>
		private bool IsConnected(SocketState state)
		{
			return state != SocketState.Disconnected;
		}


		/// <summary>
		/// Closes the socket and notifies the close handler once per connected period. The early
		/// return makes a repeated Close return true silently. Because state_ is cleared before
		/// shutdown, a Close reached again from inside the close handler also returns early.
		/// </summary>
		public override bool Close(int disconnectReason)
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Close] : state(" + state_ + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);

			if (!IsConnected(state_))
			{
				return true;
			}

			state_ = SocketState.Disconnected;

			//送信側を切断
			try
			{
				// Only the sending direction is shut down before Close releases the socket. A
				// SocketException from Shutdown is logged and does not stop the close.
				client_.Shutdown(SocketShutdown.Send);
			}
			catch (SocketException e)
			{
				singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] : state(" + state_ + "), "
									 + " + SocketException(" + e.ErrorCode + "), " + strLocalEndPoint_ + "<->" + strRemoteEndPoint_);
			}

			client_.Close();

			if (onClose_ != null)
			{
				// The handler runs after the socket is closed and receives the caller's reason
				// unchanged, e.g. 1130251 when the peer closed the stream.
				onClose_(this, disconnectReason, onCloseContext_);
			}

			return true;
		}

		/// <summary>
		/// Logs and calls the network-error handler with its context when one is set. Connect calls
		/// this when starting the connect throws a SocketException.
		/// </summary>
		private void OnNetworkError()
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] state(" + state_ + "), OnNetworkError");

			if (onNetworkError_ != null)
			{
				onNetworkError_(this, onNetworkErrorContext_);
			}
		}

		private void OnSecuityError()
		{
			singletonInstance_.log_.DebugLog_WelrifenTcp("[TCPSocket.Shutdown] state(" + state_ + "), OnSecurityError");

			if (onNetworkError_ != null)
			{
				onNetworkError_(this, onNetworkErrorContext_);
			}
		}

	}
}
