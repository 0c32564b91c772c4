using System.Collections.Generic;
using WELRIFEN;

namespace XLO.Client
{
    /// <summary>
    /// Receive results of the locking sockets (TCPSocket), one queue for all of them, guarded by a
    /// lock: enqueued by the socket I/O threads, drained by the lobby client's network thread, which
    /// hands each result to its socket's OnReceived.
    /// </summary>
    internal class ReceiveResultQueue
    {
        internal class ReceiveResult
        {
            public TCPSocket tcpSocket;
            public int errorCode;
            public int socketErrorCode;
            public string errorMessage;
            public int bytes;
            public byte[] buffer;
        }

        public void Enqueue(ReceiveResult result)
        {
            lock (queue_)
            {
                queue_.Enqueue(result);
            }
        }

        public bool TryDequeue(out ReceiveResult result)
        {
            lock (queue_)
            {
                if (queue_.Count == 0)
                {
                    result = null;
                    return false;
                }
                result = queue_.Dequeue();
                return true;
            }
        }

        private readonly Queue<ReceiveResult> queue_ = new Queue<ReceiveResult>();
    }
}
