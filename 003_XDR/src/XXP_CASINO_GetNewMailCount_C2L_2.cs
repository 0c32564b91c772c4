/*
 * Carries one 16-bit contentType in a message that can be sized, written and read back. The layout
 * is an optional network-order 32-bit message ID, then contentType through Serializer. GetLength,
 * Save and Load use the same order. The private sub message flag, read by all three, decides
 * whether the ID header is included, so it must be set the same way on the writing and the reading
 * side.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetNewMailCount_C2L_2 : IMessage
{
    public const int nMsgID = 98213002;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    public short contentType;

    public XXP_CASINO_GetNewMailCount_C2L_2()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetNewMailCount_C2L_2";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // Counted only for a stand-alone message, matching Save and Load.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // contentType
        length += Serializer.GetShortLength(this.contentType);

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
            // The ID goes out big-endian so Load can restore and compare it.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_GetNewMailCount_C2L_2.nMsgID));
        }
        Serializer.SaveShort(stream, (short)this.contentType);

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
            // A wrong ID throws XDRException once four bytes are read, and contentType keeps its
            // previous value.
            if (nTestMsgID != (int)XXP_CASINO_GetNewMailCount_C2L_2.nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetNewMailCount_C2L_2.Load() - Invalid message identifier");
            }
        }
        this.contentType = Serializer.LoadShort(stream);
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
