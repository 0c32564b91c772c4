/*
 * Carries framed messages over TCP sockets for the layer behind params_.callback. Init stores the
 * parameters. Connect creates a socket, wires its connect, receive and close events to this
 * provider, and connects to the "ip" and "port" taken from the address. Once the socket connects,
 * a TCPLink is attached to it and a connect request goes out as an internal frame;
 * params_.security decides whether that request is secure or plain. Incoming bytes are cut into
 * frames, each a header with payload length, flags and sequence number followed by the payload.
 * The answer to the request completes the handshake and reports OnConnected, and later payloads
 * reach OnRecved, decrypted when flagged secure.
 */
using System;
using System.Net.Sockets;
using System.IO;
using WELRIFEN.Security;

namespace WELRIFEN
{
    internal class TcpTransportProvider : ITransportProvider
    {
        /// <summary>
        /// Header flag bit for transport-level frames; before the handshake only frames with this
        /// bit are accepted.
        /// </summary>
        const int XPNTF_INTERNAL = 0x01;
        /// <summary>
        /// Header flag bit telling the receiver that the payload is encrypted with the link's keys.
        /// </summary>
        const int XPNTF_SECURE = 0x02;

        /// <summary>
        /// If a header announces a larger payload, GetTransportHeader fails and the link is dropped
        /// with RECV_FAILED.
        /// </summary>
        const uint XTCP_MAX_PACKET_SIZE = 2072576;


        internal TcpTransportProvider(Common.SingletonManager singletonInstance)
        {
            singletonInstance_ = singletonInstance;
        }

        /// <summary>
        /// If called again before Uninit, this returns false and keeps the first parameters;
        /// OnInitCompleted is raised before this returns true.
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
        /// Always returns true; OnUninitCompleted fires only while parameters are set, so a
        /// repeated call raises nothing.
        /// </summary>
        public bool Uninit()
        {
            if (inited_)
            {
                inited_ = false;
            }

            if (params_ != null)
            {
                params_.callback.OnUninitCompleted(params_);
                params_ = null;
            }

            return true;
        }

        /// <summary>
        /// A true result only means the socket accepted the connect call; success or failure is
        /// reported later from OnConnected through params_.callback.
        /// </summary>
        public bool Connect(string addr, object context)
        {
            ITCPSocket tcpSocket = null;

            try
            {
                // The client setting picks between the two socket types; a constructor exception
                // is logged and turns into a false return.
                if (singletonInstance_.xloClient_.NoLock())
                {
                    tcpSocket = new TCPSocket_NoLock(singletonInstance_);
                }
                else
                {
                    tcpSocket = new TCPSocket(singletonInstance_);
                }
            }
            catch (System.Exception ex)
            {
                singletonInstance_.log_.DebugLog("[TcpTransportProvider.Connect()] exception : " + ex.ToString());
                return false;
            }
            tcpSocket.SetOnConnected(OnConnected, this);
            tcpSocket.SetOnReceived(OnReceived, this);
            tcpSocket.SetOnClose(OnDisconnected, this);

            WELRIFENAddress welrifenAddr = new WELRIFENAddress(addr);
            string ip = welrifenAddr.GetValue("ip");
            string portStr = welrifenAddr.GetValue("port");
            // Convert.ToInt32 returns 0 for a missing (null) port and throws on text that is not a
            // number.
            int port = System.Convert.ToInt32(portStr);

            if (tcpSocket.Connect(ip, port) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The reason is stored on the link first, because DoOnDisconnected reads it when deciding
        /// what to report.
        /// </summary>
        public bool Disconnect(ILink link, int reason)
        {
            if (link == null)
            {
                return false;
            }

            TCPLink tcpLink = (TCPLink)link;
            tcpLink.SetDisconnectReason(reason);
            if (tcpLink.GetTCPSocket().Close(reason) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Encryption happens only when the caller asks for SECURED and the link has finished a
        /// secure handshake; otherwise the bytes go out as given.
        /// </summary>
        public bool Send(ILink link, WELRIFENMemory msg, uint flags)
        {
            TCPLink tcpLink = (TCPLink)link;

            if ((flags & (uint)XPNTP_FLAG.SECURED) == (uint)XPNTP_FLAG.SECURED && tcpLink.IsSecure() && tcpLink.IsHandShaked())
            {
                return SendSecure(tcpLink, msg, flags);
            }

            return SendUnSecure(tcpLink, msg, flags);
        }

        public string GetProviderName()
        {
            return "XTCP";
        }

        public TransportProviderParams GetParams()
        {
            return params_;
        }

        /// <summary>
        /// Provider-wide setting that picks which connect request is sent; whether a given link is
        /// secure is tracked on the TCPLink.
        /// </summary>
        private bool IsSecure()
        {
            return params_.security;
        }

        private bool DoOnConnected(TCPLink tcpLink)
        {
            ITCPSocket tcpSocket = tcpLink.GetTCPSocket();
            // The link must be attached to the socket before the request goes out, since the
            // receive and close handlers find the link through GetData.
            tcpSocket.SetData(tcpLink);

            if (false == SendConnectRequest(tcpLink))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses every complete frame the read stream holds, one per pass, and returns as soon as
        /// a whole frame is not yet buffered, leaving the rest for the next receive event.
        /// </summary>
        private void DoOnReceived(TCPLink tcpLink, bool isConnector)
        {
            ITCPSocket tcpSocket = tcpLink.GetTCPSocket();
            TcpTransportHeader transportHeader = new TcpTransportHeader();

            while (inited_)
            {
                // These fields are reset each pass because GetTransportHeader leaves the header
                // untouched when the frame is incomplete; a payloadLength of 0 then means wait for
                // more bytes.
                transportHeader.payloadLength = 0;
                transportHeader.sequence = 0;
                transportHeader.flag = 0;

                if (GetTransportHeader(tcpSocket.GetReadStream(), transportHeader) == false)
                {
                    Disconnect(tcpLink, (int)XPNTP_ERROR.RECV_FAILED);
                    return;
                }

                if (transportHeader.payloadLength == 0)
                {
                    return;
                }

                // Frames must arrive with consecutive sequence numbers as stamped by the peer's
                // SendSeq; a gap or a repeat drops the link.
                if (tcpLink.recvSeq(transportHeader.sequence) == false)
                {
                    Disconnect(tcpLink, (int)XPNTP_ERROR.SEQ_INVALID);
                    return;
                }

                if (tcpLink.IsHandShaked())
                {
                    byte[] byteArray = new byte[transportHeader.payloadLength];
                    tcpSocket.GetReadStream().Read(byteArray, transportHeader.payloadLength);
                    HandleUserPacket(tcpLink, transportHeader, byteArray, transportHeader.payloadLength);
                }
                else
                {
                    // Until the handshake ends, only internal frames are allowed; their body is
                    // read by the packet Load in the answer handler rather than here.
                    if ((transportHeader.flag & XPNTF_INTERNAL) != 0)
                    {
                        if (DispatchInternalPacket(tcpLink, tcpSocket.GetReadStream(), isConnector) == false)
                        {
                            Disconnect(tcpLink, (int)XPNTP_ERROR.OTHER_ERROR);
                            return;
                        }
                    }
                    else
                    {
                        Disconnect(tcpLink, (int)XPNTP_ERROR.NEED_FIRST_CONNECTION);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Before the handshake, a close is reported to the connecting side as a failed
        /// OnConnected, with NO_ERROR turned into OTHER_ERROR so it never looks like success.
        /// BAD_LINK is skipped because the answer handler has already reported the server's error
        /// code. After the handshake, the close becomes OnDisconnected with the stored reason.
        /// </summary>
        private void DoOnDisconnected(TCPLink tcpLink, bool connector)
        {
            if (tcpLink.IsHandShaked() == false)
            {
                int reason = tcpLink.GetDisconnectReason();
                if (reason != (int)XPNTP_ERROR.BAD_LINK)
                {
                    if (reason == (int)XPNTP_ERROR.NO_ERROR)
                    {
                        reason = (int)XPNTP_ERROR.OTHER_ERROR;
                    }

                    if (connector)
                    {
                        params_.callback.OnConnected(tcpLink, reason, tcpLink.GetConnectContext());
                    }
                }
            }
            else
            {
                params_.callback.OnDisconnected(tcpLink, tcpLink.GetDisconnectReason());
            }
        }

        private bool SendConnectRequest(TCPLink tcpLink)
        {
            MemoryStream mStream = new MemoryStream();
            BinaryWriter bWriter = new BinaryWriter(mStream);

            if (IsSecure())
            {
                TCP_TP.ReqSecureConnect packet = new TCP_TP.ReqSecureConnect();
                // The secure request carries this side's public key components n and e.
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

            // GetBuffer can return an array longer than the data, so the stream Length is what
            // limits the bytes sent.
            return InternalSend(tcpLink, mStream.GetBuffer(), (uint)mStream.Length);
        }

        private void HandleUserPacket(TCPLink tcpLink, TcpTransportHeader header, byte[] byteArray, uint bufLen)
        {
            // Decryption needs both a secure link and the secure flag on the frame; the length
            // passed on is the payload length from the header.
            if (tcpLink.IsSecure() && (header.flag & XPNTF_SECURE) == XPNTF_SECURE)
            {
                CryptoManager cryptoManager = tcpLink.cryptoManager_;
                byteArray = cryptoManager.Decrypt(byteArray);

                params_.callback.OnRecved(tcpLink, (int)XPNTP_ERROR.NO_ERROR, byteArray, (int)bufLen);
            }
            else
            {
                params_.callback.OnRecved(tcpLink, (int)XPNTP_ERROR.NO_ERROR, byteArray, (int)bufLen);
            }
        }

        /// <summary>
        /// Callers reserve this many bytes at the front of a WELRIFENMemory so that SendPacket can
        /// write the header into the same buffer.
        /// </summary>
        public uint GetMaxHeaderSizeOfUserMsg()
        {
            return TcpTransportHeader.GetHeaderSize();
        }

        private bool DispatchInternalPacket(TCPLink tcpLink, WELRIFENStream stream, bool isConnector)
        {
            // The id is peeked, not consumed, so the stream is still at the start of the packet
            // when its Load runs.
            int packetId = stream.PeekInt();

            // Only a connecting side may receive answers; an unknown id is ignored and returns
            // true, so it does not drop the link.
            switch (packetId)
            {
                case (int)PACKET_DEFINE.PROTOCOL_ID_ANS_CONNECT:
                    {
                        if (isConnector == false)
                        {
                            return false;
                        }

                        HandleAnsConnect(tcpLink, stream);
                    }
                    break;
                case (int)PACKET_DEFINE.PROTOCOL_ID_ANS_SECURE_CONNECT:
                    {
                        if (isConnector == false)
                        {
                            return false;
                        }

                        HandleAnsSecureConnect(tcpLink, stream);
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        private void HandleAnsConnect(TCPLink tcpLink, WELRIFENStream stream)
        {
            TCP_TP.AnsConnect packet = new TCP_TP.AnsConnect();
            packet.Load(stream.GetBinaryReader());

            // A nonzero code disconnects with BAD_LINK, which keeps DoOnDisconnected silent, so
            // the OnConnected below is the only report of the failure.
            if (packet.errorCode != 0)
            {
                Disconnect(tcpLink, (int)XPNTP_ERROR.BAD_LINK);
            }
            else
            {
                tcpLink.SetHandShaked();
            }

            params_.callback.OnConnected(tcpLink, (int)packet.errorCode, tcpLink.GetConnectContext());
        }

        private void HandleAnsSecureConnect(TCPLink tcpLink, WELRIFENStream stream)
        {
            TCP_TP.AnsSecureConnect packet = new TCP_TP.AnsSecureConnect();
            packet.Load(stream.GetBinaryReader());

            if (packet.errorCode != 0)
            {
                Disconnect(tcpLink, (int)XPNTP_ERROR.BAD_LINK);
            }
            else
            {
                // The key and IV from the server are kept per link, and are used for all later
                // secure traffic on that link.
                tcpLink.cryptoManager_ = new CryptoManager(packet.Key_Cipher.ToArray(), packet.IV.ToArray());

                // Marks the handshake as done, so DoOnReceived hands later frames to
                // HandleUserPacket.
                tcpLink.SetHandShaked(0);
            }

            params_.callback.OnConnected(tcpLink, (int)packet.errorCode, tcpLink.GetConnectContext());
        }

        /// <summary>
        /// Encrypts the written bytes in place: they are copied out from GetPosition, encrypted,
        /// and copied back at the same offset before the header is prepended. This requires the
        /// ciphertext to be no longer than the plaintext, since the written length stays unchanged
        /// and a longer result makes the copy back throw.
        /// </summary>
        private bool SendSecure(TCPLink tcpLink, WELRIFENMemory packet, uint flags)
        {
            CryptoManager cryptoManager = tcpLink.cryptoManager_;

            byte[] srcBuffer = new byte[packet.GetWrittenLength()];
            Array.Copy(packet.GetByteArray(), packet.GetPosition(), srcBuffer, 0, srcBuffer.Length);

            srcBuffer = cryptoManager.Encrypt(srcBuffer);

            Array.Copy(srcBuffer, 0, packet.GetByteArray(), packet.GetPosition(), srcBuffer.Length);

            return SendPacket(tcpLink, packet, flags, false);
        }

        private bool SendUnSecure(TCPLink tcpLink, WELRIFENMemory packet, uint flags)
        {
            return SendPacket(tcpLink, packet, flags, false);
        }

        /// <summary>
        /// Allocates room for the header as well, because WELRIFENMemory fills from the end and the
        /// header goes in front of the payload.
        /// </summary>
        private bool InternalSend(TCPLink tcpLink, byte[] internalMsg, uint bufLen)
        {
            WELRIFENMemory packet = new WELRIFENMemory(bufLen + TcpTransportHeader.GetHeaderSize());
            if (packet.Write(internalMsg, (uint)bufLen) == false)
            {
                return false;
            }

            // Flags of 0 keep handshake frames unencrypted, and true marks them as internal.
            return SendPacket(tcpLink, packet, 0, true);
        }

        /// <summary>
        /// payloadLength is taken before the header is saved, so it covers only the payload.
        /// Example: a 10-byte payload in a buffer sized 10 plus the header size starts at offset
        /// header size; Save fills the front, the position becomes 0, and the whole array is sent.
        /// </summary>
        private bool SendPacket(TCPLink tcpLink, WELRIFENMemory packet, uint flags, bool internalPacket)
        {
            TcpTransportHeader header = new TcpTransportHeader();
            header.payloadLength = packet.GetWrittenLength();
            header.flag |= (byte)((flags & (uint)XPNTP_FLAG.SECURED) == (uint)XPNTP_FLAG.SECURED ? XPNTF_SECURE : 0);
            if (internalPacket)
            {
                header.flag |= XPNTF_INTERNAL;
            }
            // Each frame takes the link's next number, which the peer checks with its recvSeq.
            header.sequence = tcpLink.SendSeq();

            if (header.Save(packet) == false)
            {
                return false;
            }

            return tcpLink.GetTCPSocket().Send(packet.GetByteArray(), packet.GetPosition(), packet.GetWrittenLength());
        }

        /// <summary>
        /// Returns false only for an oversized length. With too few bytes for the header or its
        /// payload, it returns true without loading and leaves payloadLength at 0. Example: with 5
        /// bytes buffered after a header that announces 8, it waits.
        /// </summary>
        private bool GetTransportHeader(WELRIFENStream stream, TcpTransportHeader header)
        {
            uint availBytes = stream.GetAvailableBytes();
            if (availBytes < TcpTransportHeader.GetHeaderSize())
            {
                return true;
            }

            uint payloadLen = stream.PeekUInt();
            if (payloadLen > XTCP_MAX_PACKET_SIZE)
            {
                return false;
            }

            // The check above keeps this subtraction from wrapping below zero.
            if (payloadLen > availBytes - TcpTransportHeader.GetHeaderSize())
            {
                return true;
            }

            BinaryReader buf = stream.GetBinaryReader();

            header.Load(buf);
            return true;
        }

        /// <summary>
        /// The context here is the one registered with SetOnConnected; a nonzero socket error
        /// becomes a failed OnConnected with no link.
        /// </summary>
        private void OnConnected(ITCPSocket tcpSocket, object context, int error)
        {
            if (error != 0)
            {
                params_.callback.OnConnected(null, (int)XPNTP_ERROR.OTHER_ERROR, context);
                return;
            }

            TCPLink tcpLink = new TCPLink(tcpSocket);
            tcpLink.SetConnectContext(context);

            if (DoOnConnected(tcpLink) == false)
            {
                params_.callback.OnConnected(null, (int)XPNTP_ERROR.OTHER_ERROR, context);
                // Without clearing the handler, the close would reach DoOnDisconnected, which
                // could raise a second failed OnConnected for the same attempt.
                tcpSocket.SetOnClose(null, null);// alone close socket, not calling OnClose on event.
                tcpSocket.Close(1130249);
            }
        }

        /// <summary>
        /// Every socket here comes from Connect, so this handler passes isConnector as true.
        /// </summary>
        private void OnReceived(ITCPSocket tcpSocket, object context)
        {
            TCPLink tcpLink = (TCPLink)tcpSocket.GetData();
            DoOnReceived(tcpLink, true);
        }

        /// <summary>
        /// The reason from the socket replaces any reason stored by Disconnect.
        /// </summary>
        private void OnDisconnected(ITCPSocket tcpSocket, int disconnectReason, object context)
        {
            TCPLink tcpLink = (TCPLink)tcpSocket.GetData();
            tcpLink.SetDisconnectReason((int)disconnectReason);
            DoOnDisconnected(tcpLink, true);
        }



        /// <summary>
        /// Cleared by Uninit, which stops DoOnReceived's parsing loop.
        /// </summary>
        private bool inited_ = false;
        /// <summary>
        /// Holds the callback that every event handler reports to; it is null after Uninit.
        /// </summary>
        private TransportProviderParams params_ = null;
        private Common.SingletonManager singletonInstance_ = null;
    }
}
