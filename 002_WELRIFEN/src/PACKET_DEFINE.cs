namespace WELRIFEN
{
    /// <summary>
    /// Ids of the handshake packets: the leading message id of each TCP_TP message.
    /// </summary>
    internal enum PACKET_DEFINE
    {
        PROTOCOL_ID_ANS_CONNECT = TCP_TP.AnsConnect.nMsgID,
        PROTOCOL_ID_ANS_SECURE_CONNECT = TCP_TP.AnsSecureConnect.nMsgID,
    }
}
