/*
 * Serializes a chat record: two ulongs (sender and receiver), two ints (type and index) and a
 * UTF-8 string (text), preceded by a big-endian identifier unless the sub-message flag is set.
 * GetLength sums the same items Save writes, in the same order, and Load reads them back in that
 * order after validating the header. The bytes carry no field tags, so the order in all three
 * methods is the layout.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_BACCARAT_ChatMessage_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 162587066;
    private bool bSubMessageFlag;
    public ulong sender;
    public ulong receiver;
    public int type;
    public int index;
    public string text;

    public XXP_BACCARAT_ChatMessage_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_BACCARAT_ChatMessage_C2R_1";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // Each term mirrors one write in Save; adding a field to one method without the others
        // makes the computed length disagree with the written bytes.
        nSize += Serializer.GetULongLength(sender);

        nSize += Serializer.GetULongLength(receiver);

        nSize += Serializer.GetIntLength(type);

        nSize += Serializer.GetIntLength(index);

        // The encoding name must match the one Save and Load pass, so that the counted size equals
        // the bytes written.
        nSize += Serializer.GetStringLength(text, "utf-8");

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // This sequence is the wire layout; Load reads the same five fields in the same order, so
        // a change here must be repeated there.
        Serializer.SaveULong(stream, sender);
        Serializer.SaveULong(stream, receiver);
        Serializer.SaveInt(stream, type);
        Serializer.SaveInt(stream, index);
        Serializer.SaveString(stream, text, "utf-8");

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("XXP_BACCARAT_ChatMessage_C2R_1.Load() - Invalid message identifier");
            }
        }
        // Fields are read only after the header check, so a wrong ID throws before any field is
        // overwritten.
        sender = Serializer.LoadULong(stream);
        receiver = Serializer.LoadULong(stream);
        type = Serializer.LoadInt(stream);
        index = Serializer.LoadInt(stream);
        text = Serializer.LoadString(stream, "utf-8");

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
