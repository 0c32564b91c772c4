/*
 * Provides the same framed protocol as the TCP provider over WebSocket connections. Each binary
 * message is appended to its link's own stream and parsed into header-prefixed frames, so one
 * frame may span several messages, or one message may hold several frames. Connect builds a wss or
 * ws URL from the address and keeps the caller's context until the socket opens. On open, a WsLink
 * is created, stored by socket in linkMap_, and used to send the connect request; the answer
 * completes the handshake and reports OnConnected, and later frames go to OnRecved. Close and
 * error events look the link up by socket, report, and then remove it from the map.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using BestHTTP;
using BestHTTP.WebSocket;
using WELRIFEN.Security;

namespace WELRIFEN
{
    /// <summary>
    /// Holds the per-connection state for one WebSocket: the receive buffer, the keys from a secure
    /// handshake, the handshake and secure flags, and 16-bit sequence counters for each direction.
    /// </summary>
    class WsLink :  ILink
    {
        /// <summary>
        /// Collects received binary messages until they hold whole frames; leftover bytes stay here
        /// for the next message.
        /// </summary>
        public WELRIFENStream packet_ = new WELRIFENStream();
        /// <summary>
        /// Set only by a successful secure answer; null otherwise.
        /// </summary>
        public CryptoManager cryptoManager_ = null;

        public WsLink(WebSocket webSocket)
        {
            socket_ = webSocket;
        }

        public void SetData(object linkContext)
        {
            linkContext_ = linkContext;
        }

        public object GetData()
        {
            return linkContext_;
        }

        public string GetLocalAddress()
        {
            return string.Empty;
        }

        public string GetRemoteAddress()
        {
            return string.Empty;
        }

        public void SetConnectContext(object context)
        {
            contextPerConnect_ = context;
        }

        public object GetConnectContext()
        {
            return contextPerConnect_;
        }

        public WebSocket GetWebSocket()
        {
            return socket_;
        }

        public void SetDisconnectReason(int reason)
        {
            disconnectReason_ = reason;
        }

        public int GetDisconnectReason()
        {
            return disconnectReason_;
        }

        public bool IsHandShaked()
        {
            return handshaked_;
        }

        public void SetHandShaked()
        {
            handshaked_ = true;
        }

        /// <summary>
        /// The key argument is unused; besides finishing the handshake, this marks the link secure,
        /// which Send and HandleUserPacket require before encrypting or decrypting.
        /// </summary>
        public void SetHandShaked(int key)
        {
            handshaked_ = true;
            security_ = true;
        }

        public bool IsSecure()
        {
            return security_;
        }

        /// <summary>
        /// Returns the current count and then advances it; the mask keeps the wire value in
        /// 0..65535, so after 65535 the next frame carries 0. Because 2^32 is a multiple of 2^16,
        /// the low bits stay in step when the uint itself wraps.
        /// </summary>
        public ushort SendSeq()
        {
            return (ushort)(sendSeq_++ & 0xffff);
        }

        /// <summary>
        /// Accepts only the expected number and then advances it modulo 65536 to match SendSeq's
        /// wrap, so after 65535 the next accepted value is 0.
        /// </summary>
        public bool recvSeq(uint recvSeq)
        {
            if (recvSeq == recvSeq_)
            {
                recvSeq_++;
                recvSeq_ &= 0xffff;
                return true;
            }

            return false;
        }




        private WebSocket socket_;

        private object linkContext_ = null;
        private object contextPerConnect_ = null;
        private int disconnectReason_ = 0;

        private uint sendSeq_ = 0;
        private uint recvSeq_ = 0;

        private bool security_ = false;
        private bool handshaked_ = false;
    }

    internal class WsTransportProvider : ITransportProvider
    {
        const int XPNTF_INTERNAL = 0x01;
        const int XPNTF_SECURE = 0x02;

        /// <summary>
        /// Upper bound on a frame's announced payload length; a larger value drops the link with
        /// RECV_FAILED.
        /// </summary>
        const uint XTCP_MAX_PACKET_SIZE = 2072576;


        internal WsTransportProvider(Common.SingletonManager singletonInstance)
        {
            singletonInstance_ = singletonInstance;
        }

        /// <summary>
        /// A second call before Uninit returns false and keeps the first parameters.
        /// </summary>
        public bool Init(TransportProviderParams p)
        {
            if (inited_)
            {
                return false;
            }

            if (params_ != null)
            {
                params_ = null;
            }
            params_ = p;

            inited_ = true;

            params_.callback.OnInitCompleted(params_, true);

            return true;
        }

        /// <summary>
        /// Closes every socket, then clears both maps so that events arriving later find no link or
        /// context. The keys are copied first so that a close handler which removes entries from
        /// linkMap_ cannot break the loop.
        /// </summary>
        public bool Uninit()
        {
            if (inited_)
            {
                inited_ = false;
            }

            foreach (WebSocket ws in new List<WebSocket>(linkMap_.Keys))
            {
                ws.Close();
            }
            linkMap_.Clear();
            connectContexts_.Clear();

            if (params_ != null)
            {
                params_.callback.OnUninitCompleted(params_);
                params_ = null;
            }

            return true;
        }

        /// <summary>
        /// Returns true once Open has been called; the outcome arrives through OnConnected or
        /// OnError.
        /// </summary>
        public bool Connect(string addr, object context)
        {
            WELRIFENAddress welrifenAddr = new WELRIFENAddress(addr);
            string ip = welrifenAddr.GetValue("ip");
            string portStr = welrifenAddr.GetValue("port");
            int port = System.Convert.ToInt32(portStr);

            string url = string.Empty;
            // Ports 10443 and 10445 select a TLS (wss) URL; every other port uses plain ws.
            if (port == 10443 || port == 10445)
            {
                url = "wss://" + ip + ":" + port;
            }
            else
            {
                url = "ws://" + ip + ":" + port;
            }

            WebSocket ws = new WebSocket(new Uri(url));

            ws.OnOpen += OnConnected;
            ws.OnBinary += OnReceived;
			ws.OnMessage += OnTextMessage;
            ws.OnClosed += OnDisconnected;
            ws.OnError += OnError;
            ws.OnErrorDesc += OnErrorDesc;

            // The context is stored before Open so that the open or error handler can find it by
            // socket; it is removed again if Open throws.
            connectContexts_[ws] = context;

            try
            {
                UnityEngine.DebugLog.Print("WsTransportProvider Connect");
                ws.Open();
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError(ex);
                connectContexts_.Remove(ws);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true for any non-null link; the result of the close shows up in OnDisconnected.
        /// </summary>
        public bool Disconnect(ILink link, int reason)
        {
            if (link == null)
            {
                return false;
            }

            UnityEngine.DebugLog.Print("WsTransportProvider.Disconnect - reason : " + reason);
            WsLink wsLink = (WsLink)link;
            wsLink.SetDisconnectReason(reason);
            // The close is asynchronous. The reason set above is read later in OnDisconnected,
            // where it is kept in place of the close code.
            wsLink.GetWebSocket().Close();

            return true;
        }

        /// <summary>
        /// Only a SECURED request on a link that has finished a secure handshake is encrypted.
        /// </summary>
        public bool Send(ILink link, WELRIFENMemory msg, uint flags)
        {
            WsLink wsLink = (WsLink)link;

            if ((flags & (uint)XPNTP_FLAG.SECURED) == (uint)XPNTP_FLAG.SECURED && wsLink.IsSecure() && wsLink.IsHandShaked())
            {
                return SendSecure(wsLink, msg, flags);
            }

            return SendUnSecure(wsLink, msg, flags);
        }

        public string GetProviderName()
        {
            return "XTCP";
        }

        public TransportProviderParams GetParams()
        {
            return params_;
        }

        private bool IsSecure()
        {
            return params_.security;
        }

        /// <summary>
        /// No socket data is set here, because the handlers look links up in linkMap_.
        /// </summary>
        private bool DoOnConnected(WsLink wsLink)
        {
            if (false == SendConnectRequest(wsLink))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cuts as many whole frames as possible from the link's buffer. Example: if a message
        /// brings a header and half its payload, nothing is loaded, payloadLength stays 0 and the
        /// method returns; the next message completes the frame and the loop parses it.
        /// </summary>
        private void DoOnReceived(WsLink wsLink, bool isConnector)
        {
            TcpTransportHeader transportHeader = new TcpTransportHeader();

            while (inited_)
            {
                transportHeader.payloadLength = 0;
                transportHeader.sequence = 0;
                transportHeader.flag = 0;

                if (GetTransportHeader(wsLink.packet_, transportHeader) == false)
                {
                    Disconnect(wsLink, (int)XPNTP_ERROR.RECV_FAILED);
                    return;
                }

                if (transportHeader.payloadLength == 0)
                {
                    return;
                }

                // A frame out of sequence closes the link with SEQ_INVALID.
                if (wsLink.recvSeq(transportHeader.sequence) == false)
                {
                    Disconnect(wsLink, (int)XPNTP_ERROR.SEQ_INVALID);
                    return;
                }

                if (wsLink.IsHandShaked())
                {
					byte[] byteArray = new byte[transportHeader.payloadLength];
                    wsLink.packet_.Read(byteArray, transportHeader.payloadLength);
                    HandleUserPacket(wsLink, transportHeader, byteArray, transportHeader.payloadLength);
                }
                else
                {
                    // Before the handshake, a non-internal frame means the peer skipped the
                    // connect exchange.
                    if ((transportHeader.flag & XPNTF_INTERNAL) != 0)
                    {
                        if (DispatchInternalPacket(wsLink, wsLink.packet_, isConnector) == false)
                        {
                            Disconnect(wsLink, (int)XPNTP_ERROR.OTHER_ERROR);
                            return;
                        }
                    }
                    else
                    {
                        Disconnect(wsLink, (int)XPNTP_ERROR.NEED_FIRST_CONNECTION);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a close into a single report: a failed OnConnected while still handshaking (unless
        /// the answer handler already reported it with BAD_LINK), or OnDisconnected afterwards.
        /// </summary>
        private void DoOnDisconnected(WsLink wsLink, bool connector)
        {
            if (wsLink.IsHandShaked() == false)
            {
                int reason = wsLink.GetDisconnectReason();
                if (reason != (int)XPNTP_ERROR.BAD_LINK)
                {
                    if (reason == (int)XPNTP_ERROR.NO_ERROR)
                    {
                        reason = (int)XPNTP_ERROR.OTHER_ERROR;
                    }

                    if (connector)
                    {
                        params_.callback.OnConnected(wsLink, reason, wsLink.GetConnectContext());
                    }
                }
            }
            else
            {
                params_.callback.OnDisconnected(wsLink, wsLink.GetDisconnectReason());
            }
        }

        /// <summary>
        /// The request goes out as an internal, unencrypted frame; with security on, it carries
        /// this side's public key components n and e.
        /// </summary>
        private bool SendConnectRequest(WsLink wsLink)
        {
            MemoryStream mStream = new MemoryStream();
            BinaryWriter bWriter = new BinaryWriter(mStream);

            if (IsSecure())
            {
                TCP_TP.ReqSecureConnect packet = new TCP_TP.ReqSecureConnect();
                CryptoManager.GetPublicKey(packet.n, packet.e);
                packet.Save(bWriter);
                bWriter.Flush();
            }
            else
            {
                TCP_TP.ReqConnect packet = new TCP_TP.ReqConnect();
                packet.Save(bWriter);
                bWriter.Flush();
            }

            // The stream Length, not the buffer size, bounds the bytes copied, since GetBuffer may
            // return spare capacity.
            return InternalSend(wsLink, mStream.GetBuffer(), (uint)mStream.Length);
        }

        /// <summary>
        /// Frames are decrypted only when the link is secure and the frame carries the secure flag.
        /// </summary>
        private void HandleUserPacket(WsLink wsLink, TcpTransportHeader header, byte[] byteArray, uint bufLen)
        {
            if (wsLink.IsSecure() && (header.flag & XPNTF_SECURE) == XPNTF_SECURE)
            {
                CryptoManager cryptoManager = wsLink.cryptoManager_;
                byteArray = cryptoManager.Decrypt(byteArray);

                params_.callback.OnRecved(wsLink, (int)XPNTP_ERROR.NO_ERROR, byteArray, (int)bufLen);
            }
            else
            {
                params_.callback.OnRecved(wsLink, (int)XPNTP_ERROR.NO_ERROR, byteArray, (int)bufLen);
            }
        }

        public uint GetMaxHeaderSizeOfUserMsg()
        {
            return TcpTransportHeader.GetHeaderSize();
        }

        /// <summary>
        /// Answers are accepted only on the connecting side, and unknown ids pass without effect.
        /// </summary>
        private bool DispatchInternalPacket(WsLink wsLink, WELRIFENStream stream, bool isConnector)
        {
            int packetId = stream.PeekInt();

            switch (packetId)
            {
                case (int)PACKET_DEFINE.PROTOCOL_ID_ANS_CONNECT:
                    {
                        if (isConnector == false)
                        {
                            return false;
                        }

                        HandleAnsConnect(wsLink, stream);
                    }
                    break;
                case (int)PACKET_DEFINE.PROTOCOL_ID_ANS_SECURE_CONNECT:
                    {
                        if (isConnector == false)
                        {
                            return false;
                        }

                        HandleAnsSecureConnect(wsLink, stream);
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        private void HandleAnsConnect(WsLink wsLink, WELRIFENStream stream)
        {
            TCP_TP.AnsConnect packet = new TCP_TP.AnsConnect();
            packet.Load(stream.GetBinaryReader());

            // On a nonzero code, the link is closed with BAD_LINK so that the close path does not
            // report again; the server's code is passed to OnConnected below either way.
            if (packet.errorCode != 0)
            {
                Disconnect(wsLink, (int)XPNTP_ERROR.BAD_LINK);
            }
            else
            {
                wsLink.SetHandShaked();
            }

            params_.callback.OnConnected(wsLink, (int)packet.errorCode, wsLink.GetConnectContext());
        }

        private void HandleAnsSecureConnect(WsLink wsLink, WELRIFENStream stream)
        {
            TCP_TP.AnsSecureConnect packet = new TCP_TP.AnsSecureConnect();
            packet.Load(stream.GetBinaryReader());

            if (packet.errorCode != 0)
            {
                Disconnect(wsLink, (int)XPNTP_ERROR.BAD_LINK);
            }
            else
            {
                // Keys are stored per link.
                wsLink.cryptoManager_ = new CryptoManager(packet.Key_Cipher.ToArray(), packet.IV.ToArray());

                wsLink.SetHandShaked(0);
            }

            params_.callback.OnConnected(wsLink, (int)packet.errorCode, wsLink.GetConnectContext());
        }

        /// <summary>
        /// The ciphertext overwrites the plaintext at the same offset, so it must not be longer;
        /// the written length and the header still use the original size.
        /// </summary>
        private bool SendSecure(WsLink wsLink, WELRIFENMemory packet, uint flags)
        {
            CryptoManager cryptoManager = wsLink.cryptoManager_;

            byte[] srcBuffer = new byte[packet.GetWrittenLength()];
            Array.Copy(packet.GetByteArray(), packet.GetPosition(), srcBuffer, 0, srcBuffer.Length);

            srcBuffer = cryptoManager.Encrypt(srcBuffer);

            Array.Copy(srcBuffer, 0, packet.GetByteArray(), packet.GetPosition(), srcBuffer.Length);

            return SendPacket(wsLink, packet, flags, false);
        }

        private bool SendUnSecure(WsLink wsLink, WELRIFENMemory packet, uint flags)
        {
            return SendPacket(wsLink, packet, flags, false);
        }

        private bool InternalSend(WsLink wsLink, byte[] internalMsg, uint bufLen)
        {
            WELRIFENMemory packet = new WELRIFENMemory(bufLen + TcpTransportHeader.GetHeaderSize());
            if (packet.Write(internalMsg, (uint)bufLen) == false)
            {
                return false;
            }

            return SendPacket(wsLink, packet, 0, true);
        }

        /// <summary>
        /// The return value reflects only whether the header could be written; the frame is then
        /// handed to the WebSocket.
        /// </summary>
        private bool SendPacket(WsLink wsLink, WELRIFENMemory packet, uint flags, bool internalPacket)
        {
            TcpTransportHeader header = new TcpTransportHeader();
            header.payloadLength = packet.GetWrittenLength();
            // The secure bit follows the caller's flags.
            header.flag |= (byte)((flags & (uint)XPNTP_FLAG.SECURED) == (uint)XPNTP_FLAG.SECURED ? XPNTF_SECURE : 0);
            if (internalPacket)
            {
                header.flag |= XPNTF_INTERNAL;
            }
            header.sequence = wsLink.SendSeq();

            if (header.Save(packet) == false)
            {
                return false;
            }

            wsLink.GetWebSocket().Send(packet.GetByteArray(), (ulong)packet.GetPosition(), (ulong)packet.GetWrittenLength());

            return true;
        }

        /// <summary>
        /// Returns false only when the announced length exceeds XTCP_MAX_PACKET_SIZE; a short
        /// buffer returns true without loading, which the caller reads as wait for more data.
        /// </summary>
        private bool GetTransportHeader(WELRIFENStream stream, TcpTransportHeader header)
        {
            uint availBytes = stream.GetAvailableBytes();
            if (availBytes < TcpTransportHeader.GetHeaderSize())
            {
                return true;
            }

            // The first header field is the payload length, and it is peeked so the stream stays
            // at the header start for Load.
            uint payloadLen = stream.PeekUInt();
            if (payloadLen > XTCP_MAX_PACKET_SIZE)
            {
                return false;
            }

            if (payloadLen > availBytes - TcpTransportHeader.GetHeaderSize())
            {
                return true;
            }

            BinaryReader buf = stream.GetBinaryReader();

            header.Load(buf);
            return true;
        }

        /// <summary>
        /// Creates the link and registers it in linkMap_ before the request goes out, so that the
        /// answer can be matched to it. If no context was stored, context stays null and the link
        /// gets none.
        /// </summary>
        private void OnConnected(WebSocket webSocket)
        {
            UnityEngine.DebugLog.Print("WsTransportProvider.OnConnected");
            WsLink wsLink = new WsLink(webSocket);

            // The connect context here is the context passed to Connect.
            object context;
            if (connectContexts_.TryGetValue(webSocket, out context))
            {
                connectContexts_.Remove(webSocket);
            }
            wsLink.SetConnectContext(context);
            linkMap_.Add(webSocket, wsLink);

            if (DoOnConnected(wsLink) == false)
            {
                UnityEngine.DebugLog.Print("WsTransportProvider.OnConnected - false == DoOnConnected(wsLink)");
                params_.callback.OnConnected(null, (int)XPNTP_ERROR.OTHER_ERROR, context);
                webSocket.Close();
            }
        }

        /// <summary>
        /// Data from a socket with no link is dropped and the socket is closed; otherwise the bytes
        /// are appended and parsed.
        /// </summary>
        private void OnReceived(WebSocket webSocket, byte[] packet)
        {
            WsLink wsLink;

            if (linkMap_.TryGetValue(webSocket, out wsLink) == false)
            {
                webSocket.Close();
                return;
            }

            wsLink.packet_.Write(packet, packet.Length);

            DoOnReceived(wsLink, true);
        }

        /// <summary>
        /// A socket with no link, because it never opened or was already handled by OnError, is
        /// ignored.
        /// </summary>
        private void OnDisconnected(WebSocket webSocket, ushort code, string message)
        {
            UnityEngine.DebugLog.Print("WsTransportProvider.OnDisconnected");
            WsLink wsLink;

            if (linkMap_.TryGetValue(webSocket, out wsLink) == false)
            {
                return;
            }

            // The WebSocket close code is used only when Disconnect set no reason.
            if (wsLink.GetDisconnectReason() == (int)XPNTP_ERROR.NO_ERROR)
            {
                wsLink.SetDisconnectReason((int)code);
            }
            DoOnDisconnected(wsLink, true);

            // Removing the link after reporting means a later error for this socket reports
            // nothing.
            linkMap_.Remove(webSocket);
        }

        /// <summary>
        /// For an open link, this follows the close path, using OTHER_ERROR when no reason was set.
        /// For a socket still opening, the stored context gets a failed OnConnected with no link,
        /// and removing the context keeps that to one report.
        /// </summary>
        private void OnError(WebSocket webSocket, System.Exception ex)
        {
            UnityEngine.DebugLog.Error(ex);

            WsLink wsLink;
            if (linkMap_.TryGetValue(webSocket, out wsLink))
            {
                if (wsLink.GetDisconnectReason() == (int)XPNTP_ERROR.NO_ERROR)
                {
                    wsLink.SetDisconnectReason((int)XPNTP_ERROR.OTHER_ERROR);
                }
                DoOnDisconnected(wsLink, true);
                linkMap_.Remove(webSocket);
                return;
            }

            object context;
            if (connectContexts_.TryGetValue(webSocket, out context))
            {
                connectContexts_.Remove(webSocket);
                params_.callback.OnConnected(null, (int)XPNTP_ERROR.OTHER_ERROR, context);
            }
        }

        private void OnErrorDesc(WebSocket webSocket, string desc)
        {
            UnityEngine.DebugLog.Error(desc);
        }

		/// <summary>
		/// Text messages are ignored; only binary messages carry frames.
		/// </summary>
		private void OnTextMessage(WebSocket webSocket, string msg)
		{
		}


		
        private bool inited_ = false;
        private TransportProviderParams params_ = null;
        private Common.SingletonManager singletonInstance_ = null;

        /// <summary>
        /// Maps open sockets to their links, from OnConnected until close, error or Uninit.
        /// </summary>
        private Dictionary<WebSocket, WsLink> linkMap_ = new Dictionary<WebSocket, WsLink>();
        /// <summary>
        /// Holds the contexts passed to Connect until the socket opens or fails.
        /// </summary>
        private Dictionary<WebSocket, object> connectContexts_ = new Dictionary<WebSocket, object>();
    }
}
