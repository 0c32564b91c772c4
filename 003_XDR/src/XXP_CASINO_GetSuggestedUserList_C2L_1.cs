/*
 * Carries a single unsigned count in a message that can be measured, written and read. The wire
 * layout is an optional 32-bit message ID in network byte order, followed by count through
 * Serializer. GetLength, Save and Load follow that order. The private sub message flag, shared by
 * the three, decides whether the ID header is present, so writer and reader must use the same
 * setting.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetSuggestedUserList_C2L_1 : IMessage
{
    public const int nMsgID = 190066522;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    public uint count;

    public XXP_CASINO_GetSuggestedUserList_C2L_1()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetSuggestedUserList_C2L_1";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // Added only when Save will emit the header, so the length matches the output.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // count
        length += Serializer.GetUIntLength(this.count);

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
            // Network byte order here pairs with NetworkToHostOrder in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_GetSuggestedUserList_C2L_1.nMsgID));
        }
        Serializer.SaveUInt(stream, (uint)this.count);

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
            // On a mismatch XDRException is thrown after four bytes are consumed, and count is
            // left as it was.
            if (nTestMsgID != (int)XXP_CASINO_GetSuggestedUserList_C2L_1.nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetSuggestedUserList_C2L_1.Load() - Invalid message identifier");
            }
        }
        this.count = Serializer.LoadUInt(stream);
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
