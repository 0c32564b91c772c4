/*
 * Carries two unsigned numbers, offset and count, and a boolean recentLoginFirst as a message that
 * can be sized, written and read back. The layout is an optional network-order 32-bit message ID,
 * then offset, count and recentLoginFirst in that order through Serializer. GetLength, Save and
 * Load all walk this sequence, and all three test the private sub message flag to decide whether
 * the ID header comes first. A field added to one method has to be added at the same place in the
 * other two.
 */
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetFriendList_C2L_2 : IMessage
{
    public const int nMsgID = 164008186;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    /// <summary>
    /// The field order offset, count, recentLoginFirst fixes the wire order; Load assigns them in
    /// exactly this sequence.
    /// </summary>
    public uint offset;
    public uint count;
    public bool recentLoginFirst;

    public XXP_CASINO_GetFriendList_C2L_2()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFriendList_C2L_2";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // Included only for a stand-alone message, so the sum equals what Save emits.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // offset
        length += Serializer.GetUIntLength(this.offset);

        // count
        length += Serializer.GetUIntLength(this.count);

        // recentLoginFirst
        length += Serializer.GetBooleanLength(this.recentLoginFirst);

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
            // Stored big-endian so Load's NetworkToHostOrder yields the same value for the check.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_GetFriendList_C2L_2.nMsgID));
        }
        Serializer.SaveUInt(stream, (uint)this.offset);
        Serializer.SaveUInt(stream, (uint)this.count);
        Serializer.SaveBoolean(stream, (bool)this.recentLoginFirst);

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
            // A wrong ID throws XDRException with four bytes consumed, before any of the three
            // fields is assigned.
            if (nTestMsgID != (int)XXP_CASINO_GetFriendList_C2L_2.nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetFriendList_C2L_2.Load() - Invalid message identifier");
            }
        }
        this.offset = Serializer.LoadUInt(stream);
        this.count = Serializer.LoadUInt(stream);
        this.recentLoginFirst = Serializer.LoadBoolean(stream);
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
