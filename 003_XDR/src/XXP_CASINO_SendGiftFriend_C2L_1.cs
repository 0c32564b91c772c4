using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries a 64-bit recipientUserNo and a text message as a message that can be sized, written and
/// read back. The layout is an optional network-order 32-bit message ID, then recipientUserNo, then
/// message as a utf-8 string, both through Serializer. GetLength, Save and Load follow that order,
/// and each tests the private sub message flag for the ID header. The encoding name must be the
/// same in all three places, or the computed length and the decoded text would not match the bytes
/// written.
/// </summary>
public sealed class XXP_CASINO_SendGiftFriend_C2L_1 : IMessage
{
    public const int nMsgID = 133089706;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    public long recipientUserNo;
    /// <summary>
    /// Its encoded size depends on its content, so GetLength must be called after message is set
    /// for the result to match what Save writes.
    /// </summary>
    public string message;

    public XXP_CASINO_SendGiftFriend_C2L_1()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_SendGiftFriend_C2L_1";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            // Counted only for a stand-alone message, as in Save and Load.
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // recipientUserNo
        length += Serializer.GetLongLength(this.recipientUserNo);

        // message
        length += Serializer.GetStringLength(this.message, "utf-8");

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
            // Big-endian ID written here is compared in Load after NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_SendGiftFriend_C2L_1.nMsgID));
        }
        Serializer.SaveLong(stream, (long)this.recipientUserNo);
        // The number goes out before the string, and Load reads them in that order.
        Serializer.SaveString(stream, (string)this.message, "utf-8");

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
            // A mismatch throws XDRException with four bytes consumed, before recipientUserNo or
            // message is assigned.
            if (nTestMsgID != (int)XXP_CASINO_SendGiftFriend_C2L_1.nMsgID)
            {
                throw new XDRException("XXP_CASINO_SendGiftFriend_C2L_1.Load() - Invalid message identifier");
            }
        }
        this.recipientUserNo = Serializer.LoadLong(stream);
        this.message = Serializer.LoadString(stream, "utf-8");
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
