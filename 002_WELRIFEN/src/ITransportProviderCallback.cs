namespace WELRIFEN
{
    /// <summary>
    /// What a transport provider reports. error and reason are XPNTP_ERROR values, or the error
    /// code of the handshake answer.
    /// </summary>
    internal interface ITransportProviderCallback
    {
        void OnInitCompleted(TransportProviderParams p, bool success);
        void OnUninitCompleted(TransportProviderParams p);
        void OnConnected(ILink link, int error, object context);
        void OnDisconnected(ILink link, int reason);
        void OnRecved(ILink link, int error, byte[] data, int len);
    }
}
