using System.Collections.Generic;
using WELRIFEN;

namespace XLO.Client
{
    /// <summary>
    /// Connect results of the sockets: enqueued by the socket I/O threads, drained by the lobby
    /// client's network thread, which runs the handler stored in each result.
    /// </summary>
    internal class ConnectResultQueue
    {
        public void Enqueue(ITCPSocket.ConnectResult result)
        {
            lock (queue_)
            {
                queue_.Enqueue(result);
            }
        }

        public bool TryDequeue(out ITCPSocket.ConnectResult result)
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

        private readonly Queue<ITCPSocket.ConnectResult> queue_ = new Queue<ITCPSocket.ConnectResult>();
    }
}
