namespace Common
{
    /// <summary>
    /// The shared objects of one lobby client, handed to its transport: the client itself, whose
    /// queues the sockets fill, and its log.
    /// </summary>
    internal class SingletonManager
    {
        internal XLO.Client.XLOClient xloClient_ = null;
        internal DebugLogger log_ = new DebugLogger();
    }
}
