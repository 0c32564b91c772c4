namespace WELRIFEN
{
    /// <summary>
    /// A transport: connects to an address, frames messages, runs the connect handshake and reports
    /// through the callback of its TransportProviderParams.
    /// </summary>
    internal interface ITransportProvider
    {
        bool Init(TransportProviderParams p);
        bool Uninit();
        bool Connect(string addr, object context);
        bool Disconnect(ILink link, int reason);
        bool Send(ILink link, WELRIFENMemory msg, uint flags);
        string GetProviderName();
        TransportProviderParams GetParams();
        uint GetMaxHeaderSizeOfUserMsg();
    }
}
