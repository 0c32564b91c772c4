using System.Net.Sockets;

namespace WELRIFEN
{
	/**
	TCPソケットの抽象基底クラス

	操作の成否はboolのtrue/falseで返す。<br>
	*/
	public abstract class ITCPSocket
	{
		/**
		コネクトコールバックの型定義
		
		@param s Socket型
		@param erorCode エラーコード(ConnectError)
		@param socketErrorCode ソケットエラーコード
		@param msg エラーメッセージ
		@param stackTrace スタックトレース
		*/
		public delegate void OnConnectCallback(Socket s, int erorCode, int socketErrorCode, string msg, string stackTrace);

		/**
		コネクトコールバックの結果を格納するクラス

		このクラスのインスタンスの初期値は以下のとおり...<br>

		onConnectedCallback: null<br>
		errorCode: ConnectError_Ok<br>
		socketErrorCode: 0<br>
		errorMessage: null<br>
		stackTrace: null<br>
		socket_: null<br>
		*/
		public class ConnectResult
		{
			/// <summary>
			/// Set by TCPSocket.OnAsyncConnected to the socket's private OnConnected handler, so
			/// the main loop can deliver the result back to the owning TCPSocket.
			/// </summary>
			public OnConnectCallback onConnectedCallback = null;   //!< コールバックデリゲートが格納される
			/// <summary>
			/// Only ConnectError_Ok means the socket is connected; every other value leaves the
			/// owning TCPSocket in the Disconnected state.
			/// </summary>
			public int errorCode = (int)ConnectError.ConnectError_Ok;  //!< Connect処理のエラーコードが格納される(ConnectError)
			public int socketErrorCode = (int)SocketError.Success;  //!< SocketExceptionのエラーコードが格納される
			public string errorMessage;  //!< エラーメッセージが格納される
			public string stackTrace;  //!< 例外発生時のスタックトレースが格納される
			/// <summary>
			/// The socket that BeginConnect ran on, which the receiver compares with its current
			/// socket to drop results from a superseded connect.
			/// </summary>
			public Socket socket_ = null;   //!< 操作対象となったSocketインスタンスが格納される
		}
		/// <summary>
		/// Values are passed as int through ConnectResult.errorCode and the connect handler's error
		/// argument, so reordering members changes what callers see.
		/// </summary>
		internal enum ConnectError
		{
			ConnectError_Ok,
			ConnectError_NotConnected,
			ConnectError_SocketException,
			ConnectError_Exception,
			/// <summary>
			/// Reported only to the connect handler, after the connection itself succeeded but the
			/// first BeginReceive threw.
			/// </summary>
			ConnectError_ReceivePendingFailed,
			ConnectError_Success = ConnectError_Ok,
			ConnectError_IncompleteSocketOperation = ConnectError_NotConnected
		}
		// Close reasons of the sockets (TCPSocket passes the same numbers).
		internal enum DisconnectReason
		{
			InternalFatalExceptionEntry = -1,
			DisconnectReason_SendFailed = 1130250,
			DisconnectReason_Recv_ReadStreamClosed = 1130251,
			DisconnectReason_Recv_InvalidOperation = 1130252
		}

		/**
		OnReceivedイベント時に呼び出されるコールバック型の宣言
		@param tcpSocket 本クラスのインスタンス
		@param context SetOnXXX()で指定されたコンテキスト
		*/
		public delegate void TCPSocketEventHandler(ITCPSocket tcpSocket, object context);

		/**
		OnConnectedイベント時に呼び出されるコールバック型の宣言
		@param tcpSocket 本クラスのインスタンス
		@param context SetOnConnected()で指定されたコンテキスト
		@param error ConnectErrorの値(0=エラーなし)
		*/
		public delegate void TCPSocketConnectEventHandler(ITCPSocket tcpSocket, object context, int error);

		/**
		OnCloseイベント時に呼び出されるコールバック型の宣言
		@param tcpSocket 本クラスのインスタンス
		@param disconnectReason クローズした理由
		@param context SetOnCloseで指定されたコンテキスト
		*/
		public delegate void TCPSocketCloseEventHandler(ITCPSocket tcpSocket, int disconnectReason, object context);

		/**
		Connectイベント呼出処理を登録する

		Connect処理が完了した時点で呼び出されるコールバックを登録する。<br>

		@param callback 登録するコールバック（使わない場合はNULLを指定）
		@param context コールバックに渡されるコンテキスト（使わない場合はNULLを指定）

		@see Connect(string ip, int port)
		*/
		public abstract void SetOnConnected(TCPSocketConnectEventHandler callback, object context);

		/**
		Receiveイベント呼出処理を登録する

		サーバーからデータを受信した際に呼び出されるコールバックを登録する。<br>
		受信データはGetReadStream()で取得する。<br>
		@param callback 登録するコールバック（使わない場合はNULLを指定）
		@param context コールバックに渡されるコンテキスト（使わない場合はNULLを指定）
		*/
		public abstract void SetOnReceived(TCPSocketEventHandler callback, object context);

		/**
		Closeイベント呼出処理を登録する

		ソケットがクローズされた際に呼び出されるコールバックを登録する。<br>
		コールバックにはクローズした理由が渡される。<br>

		@param callback 登録するコールバック（使わない場合はNULLを指定）
		@param context コールバックに渡されるコンテキスト（使わない場合はNULLを指定）
		*/
		public abstract void SetOnClose(TCPSocketCloseEventHandler callback, object context);

		//ソケットのローカルエンドポイントを取得する
		public abstract string GetLocalEndPoint();

		//ソケットのリモートエンドポイントを取得する
		public abstract string GetRemoteEndPoint();

		/**
		サーバとのTCP/IPソケット接続を確立する(非同期処理)

		パラメータipで指定されたサーバに対し、Connectを開始する。<br>
		Connectメソッドが戻り値を返した時点でConnect処理が完了しているとは限らないので、
		処理の完了はOnConnectedイベント呼出処理で渡されるerrorコードで判別すること。<br>

		@param ip 相手IPアドレス
		@param port ポート番号

		@retval true Connect開始に成功<br>
		@retval false Connect開始に失敗<br>
		*/
		public abstract bool Connect(string ip, int port);

		/**
		ソケットを切断する

		@param disconnectReason クローズした理由(OnCloseイベントに渡される)
		@retval true 常にtrue<br>
		*/
		public abstract bool Close(int disconnectReason);

		//送信する
		public abstract bool Send(byte[] byteArray, uint offset, uint length);

		//カスタムデータ
		public abstract void SetData(object data);
		/// <summary>
		/// Returns whatever was last passed to SetData, or null if SetData was never called.
		/// </summary>
		public abstract object GetData();

		//読み取り用ストリーム
		public abstract WELRIFENStream GetReadStream();
	}
}
