namespace WELRIFEN
{
    /// <summary>
    /// Flags a caller passes to ITransportProvider.Send. SECURED asks for an encrypted payload.
    /// </summary>
    internal enum XPNTP_FLAG : uint
    {
        SECURED = 0x01,
    }
}
