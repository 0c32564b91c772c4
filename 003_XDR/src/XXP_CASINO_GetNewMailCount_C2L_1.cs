/*
 * Defines a message with no payload fields. It is encoded as the 32-bit message ID in network
 * order when the private sub message flag is false, and as nothing when it is true. GetLength,
 * Save and Load share that flag, so all three agree on whether any bytes exist at all.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetNewMailCount_C2L_1 : IMessage
{
    public const int nMsgID = 45184794;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    public XXP_CASINO_GetNewMailCount_C2L_1()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetNewMailCount_C2L_1";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // The only possible contribution; otherwise the length is zero.
            length += Serializer.GetIntLength((int)nMsgID);
        }

        return length;
    }

    /// <summary>
    /// save message
    /// </summary>
    /// <param name="stream">input</param>
    /// <returns>none</returns>
    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            // HostToNetworkOrder makes the stored ID big-endian for the matching conversion in
            // Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_GetNewMailCount_C2L_1.nMsgID));
        }

    }

    /// <summary>
    /// read message
    /// </summary>
    /// <param name="stream">input</param>
    /// <returns>none</returns>
    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            int nTestMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID throws XDRException after four bytes have been consumed.
            if (nTestMsgID != (int)XXP_CASINO_GetNewMailCount_C2L_1.nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetNewMailCount_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}
