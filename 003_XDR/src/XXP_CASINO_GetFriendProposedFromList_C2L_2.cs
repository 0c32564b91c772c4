/*
 * Carries an unsigned offset and count in a message that can be measured, written and read. Save
 * puts out an optional big-endian 32-bit message ID, then offset and count through Serializer.
 * Load consumes them in the same order, and GetLength sums the same parts. The private sub message
 * flag controls the ID header in all three, so it must be set before they are called and must
 * agree between writer and reader.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetFriendProposedFromList_C2L_2 : IMessage
{
    public const int nMsgID = 43743130;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    /// <summary>
    /// Precedes count on the wire; Save and Load must keep that order or the two values trade
    /// places.
    /// </summary>
    public uint offset;
    public uint count;

    public XXP_CASINO_GetFriendProposedFromList_C2L_2()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFriendProposedFromList_C2L_2";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // Counted only when Save will write the header.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // offset
        length += Serializer.GetUIntLength(this.offset);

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
            // Big-endian conversion here pairs with NetworkToHostOrder in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_GetFriendProposedFromList_C2L_2.nMsgID));
        }
        Serializer.SaveUInt(stream, (uint)this.offset);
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
            // On a mismatch XDRException is thrown after four bytes are read; offset and count
            // stay unchanged.
            if (nTestMsgID != (int)XXP_CASINO_GetFriendProposedFromList_C2L_2.nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetFriendProposedFromList_C2L_2.Load() - Invalid message identifier");
            }
        }
        this.offset = Serializer.LoadUInt(stream);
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
