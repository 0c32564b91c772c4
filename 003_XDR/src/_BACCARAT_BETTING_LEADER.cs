/*
 * Serializes a ulong sno, two UTF-8 strings (nick and photoUrl) and a single byte (ratio), after a
 * big-endian identifier unless the sub-message flag is set. GetLength, Save and Load walk these
 * fields in the same order. That shared order is the only thing that tells the two strings apart
 * on the wire.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_BETTING_LEADER : XDR.IMessage
{
    public const int nMsgID = 246188970;
    private bool bSubMessageFlag;
    public ulong sno;
    public string nick;
    public string photoUrl;
    /// <summary>
    /// A byte, so only values 0 through 255 can be stored or transmitted.
    /// </summary>
    public byte ratio;

    public _BACCARAT_BETTING_LEADER()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_BETTING_LEADER";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        nSize += Serializer.GetULongLength(sno);
        // The "utf-8" name passed here must match the one in Save and Load for the counted length
        // to equal the bytes written.
        nSize += Serializer.GetStringLength(nick, "utf-8");

        nSize += Serializer.GetStringLength(photoUrl, "utf-8");

        nSize += Serializer.GetByteLength(ratio);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveULong(stream, sno);
        // nick is written before photoUrl; since both are strings, swapping the order in one
        // method alone would silently exchange their values.
        Serializer.SaveString(stream, nick, "utf-8");
        Serializer.SaveString(stream, photoUrl, "utf-8");
        Serializer.SaveByte(stream, ratio);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_BETTING_LEADER.Load() - Invalid message identifier");
            }
        }
        // Read order is sno, nick, photoUrl, ratio, exactly as Save wrote them.
        sno = Serializer.LoadULong(stream);
        nick = Serializer.LoadString(stream, "utf-8");
        photoUrl = Serializer.LoadString(stream, "utf-8");
        ratio = Serializer.LoadByte(stream);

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
