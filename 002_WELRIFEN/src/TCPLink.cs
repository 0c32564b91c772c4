namespace WELRIFEN
{
    /// <summary>
    /// Per-connection state of a TCP link: its socket, the handshake and security state, the
    /// 16-bit send and receive sequences and the reason it was closed.
    /// </summary>
    internal class TCPLink : ILink
    {
        public TCPLink(ITCPSocket tcpSocket)
        {
            socket_ = tcpSocket;
        }

        public ITCPSocket GetTCPSocket()
        {
            return socket_;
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
            return socket_.GetLocalEndPoint();
        }

        public string GetRemoteAddress()
        {
            return socket_.GetRemoteEndPoint();
        }

        public void SetConnectContext(object context)
        {
            contextPerConnect_ = context;
        }

        public object GetConnectContext()
        {
            return contextPerConnect_;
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
        /// Marks the link as handshaked and secure. The argument is not used.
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
        /// Sequences run 0 to 65535 and then wrap to 0.
        /// </summary>
        public ushort SendSeq()
        {
            return (ushort)(sendSeq_++ & 0xffff);
        }

        /// <summary>
        /// Accepts only the exact expected sequence, which wraps after 65535 like SendSeq.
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

        private ITCPSocket socket_;

        private object linkContext_ = null;
        private object contextPerConnect_ = null;
        private int disconnectReason_ = 0;

        private uint sendSeq_ = 0;
        private uint recvSeq_ = 0;

        private bool security_ = false;
        private bool handshaked_ = false;

        // The key and IV that the server gave this link at the handshake.
        public Security.CryptoManager cryptoManager_ = null;
    }
}
