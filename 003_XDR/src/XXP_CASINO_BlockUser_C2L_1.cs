/*
 * Wraps one 64-bit user number in a message that can be measured, written and read back.
 * GetLength, Save and Load share one layout: an optional big-endian 32-bit message ID, then
 * opponentUserNo through Serializer. The private sub message flag decides in all three whether the
 * ID header is present. The sending and receiving instances need the same flag value, or the
 * reader is off by the header's four bytes.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_BlockUser_C2L_1 : IMessage
{
    public const int nMsgID = 102280218;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    public long opponentUserNo;

    public XXP_CASINO_BlockUser_C2L_1()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_BlockUser_C2L_1";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // The header counts toward the length only when Save would actually write it, that is,
            // when the flag is false.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // opponentUserNo
        length += Serializer.GetLongLength(this.opponentUserNo);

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
            // The ID is converted to network byte order here and back to host order in Load, so
            // both sides agree regardless of platform endianness.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_BlockUser_C2L_1.nMsgID));
        }
        Serializer.SaveLong(stream, (long)this.opponentUserNo);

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
            if (nTestMsgID != (int)XXP_CASINO_BlockUser_C2L_1.nMsgID)
            {
                // The ID bytes are already consumed when this throws, and opponentUserNo is not
                // assigned.
                throw new XDRException("XXP_CASINO_BlockUser_C2L_1.Load() - Invalid message identifier");
            }
        }
        this.opponentUserNo = Serializer.LoadLong(stream);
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
