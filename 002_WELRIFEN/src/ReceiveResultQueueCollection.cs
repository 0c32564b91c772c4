using System.Collections.Generic;

namespace XLO.Client
{
    /// <summary>
    /// The receive queues of the connected TCPSocket_NoLock sockets. A socket adds its queue when it
    /// connects and removes it when it closes, from any thread; the drainer walks a copy (ToArray),
    /// so a socket may close while its results are handed out.
    /// </summary>
    internal class ReceiveResultQueueCollection
    {
        public void Add(ReceiveResultQueue_NoLock queue)
        {
            lock (queues_)
            {
                if (queues_.Contains(queue) == false)
                {
                    queues_.Add(queue);
                }
            }
        }

        public void Remove(ReceiveResultQueue_NoLock queue)
        {
            lock (queues_)
            {
                queues_.Remove(queue);
            }
        }

        public ReceiveResultQueue_NoLock[] ToArray()
        {
            lock (queues_)
            {
                return queues_.ToArray();
            }
        }

        private readonly List<ReceiveResultQueue_NoLock> queues_ = new List<ReceiveResultQueue_NoLock>();
    }
}
