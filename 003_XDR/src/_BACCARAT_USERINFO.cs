/*
 * Serializes an int sitNo, a ulong sno, two UTF-8 strings (uid and nick), a long money and a
 * signed-byte state, after a big-endian identifier unless the sub-message flag is set. GetLength,
 * Save and Load list these six fields in one shared order. The same type is also embedded in
 * _BACCARAT_PLAYERINFO, which sizes, writes and reads it through the Serializer message helpers.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_USERINFO : XDR.IMessage
{
    public const int nMsgID = 26830042;
    private bool bSubMessageFlag;
    public int sitNo;
    public ulong sno;
    public string uid;
    public string nick;
    public long money;
    /// <summary>
    /// A signed byte, so state can only hold values from -128 to 127.
    /// </summary>
    public sbyte state;

    public _BACCARAT_USERINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_USERINFO";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        nSize += Serializer.GetIntLength(sitNo);

        nSize += Serializer.GetULongLength(sno);
        // The "utf-8" name must match Save and Load so that the counted string sizes equal the
        // written bytes.
        nSize += Serializer.GetStringLength(uid, "utf-8");

        nSize += Serializer.GetStringLength(nick, "utf-8");

        nSize += Serializer.GetLongLength(money);

        nSize += Serializer.GetSByteLength(state);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // This order is the layout Load expects. uid and nick are both strings, so swapping them
        // in only one method would exchange their values without any error.
        Serializer.SaveInt(stream, sitNo);
        Serializer.SaveULong(stream, sno);
        Serializer.SaveString(stream, uid, "utf-8");
        Serializer.SaveString(stream, nick, "utf-8");
        Serializer.SaveLong(stream, money);
        Serializer.SaveSByte(stream, state);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                // Thrown before any field is read, so a rejected message leaves the instance
                // unchanged.
                throw new XDRException("_BACCARAT_USERINFO.Load() - Invalid message identifier");
            }
        }
        sitNo = Serializer.LoadInt(stream);
        sno = Serializer.LoadULong(stream);
        uid = Serializer.LoadString(stream, "utf-8");
        nick = Serializer.LoadString(stream, "utf-8");
        money = Serializer.LoadLong(stream);
        state = Serializer.LoadSByte(stream);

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
