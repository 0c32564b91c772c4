namespace WELRIFEN
{
    /// <summary>
    /// The transports a provider can be made for (TransportProviderFactory). XWS is the websocket
    /// transport (WsTransportProvider), which frames like XTCP.
    /// </summary>
    internal enum TransportType
    {
        XTCP,
        XUDP,
        XWS,
    }
}
