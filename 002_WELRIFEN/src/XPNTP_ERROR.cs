namespace WELRIFEN
{
    /// <summary>
    /// Error codes the providers report through their callback (OnConnected, OnDisconnected,
    /// OnRecved). NO_ERROR is 0, as the handshake answers' errorCode is passed on in the same place.
    /// </summary>
    internal enum XPNTP_ERROR
    {
        NO_ERROR = 0,
        OTHER_ERROR,
        BAD_LINK,
        RECV_FAILED,
        SEQ_INVALID,
        NEED_FIRST_CONNECTION,
    }
}
