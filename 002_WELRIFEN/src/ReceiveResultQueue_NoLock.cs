using System.Collections.Concurrent;
using WELRIFEN;

namespace XLO.Client
{
    /// <summary>
    /// Receive results of one TCPSocket_NoLock, in a lock-free queue: the socket's I/O thread
    /// enqueues, the lobby client's network thread drains the queues registered in its
    /// recvQueueCollection_ and hands each result to the socket's OnReceived.
    /// </summary>
    internal class ReceiveResultQueue_NoLock
    {
        internal class ReceiveResult
        {
            public TCPSocket_NoLock tcpSocket;
            public int errorCode;
            public int socketErrorCode;
            public string errorMessage;
            public int bytes;
            public byte[] buffer;
        }

        public void Enqueue(ReceiveResult result)
        {
            queue_.Enqueue(result);
        }

        public bool TryDequeue(out ReceiveResult result)
        {
            return queue_.TryDequeue(out result);
        }

        private readonly ConcurrentQueue<ReceiveResult> queue_ = new ConcurrentQueue<ReceiveResult>();
    }
}
