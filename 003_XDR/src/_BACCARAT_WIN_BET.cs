/*
 * Serializes three values (an int side, a long money and an int potNo) after a big-endian
 * identifier header that the sub-message flag can remove. Save, Load and GetLength process the
 * header and fields in the same order. This type is also nested inside _BACCARAT_PLAYERINFO, which
 * relies on this layout.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_WIN_BET : XDR.IMessage
{
    public const int nMsgID = 8919866;
    private bool bSubMessageFlag;
    public int side;
    public long money;
    public int potNo;

    public _BACCARAT_WIN_BET()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_WIN_BET";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // One term per field, matching the writes in Save, so the reported size equals the bytes
        // produced.
        nSize += Serializer.GetIntLength(side);

        nSize += Serializer.GetLongLength(money);

        nSize += Serializer.GetIntLength(potNo);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // side and potNo are both ints with money between them. Keeping this order identical in
        // Load stops the two ints from being read into each other.
        Serializer.SaveInt(stream, side);
        Serializer.SaveLong(stream, money);
        Serializer.SaveInt(stream, potNo);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A different identifier throws XDRException before side, money or potNo is touched.
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_WIN_BET.Load() - Invalid message identifier");
            }
        }
        side = Serializer.LoadInt(stream);
        money = Serializer.LoadLong(stream);
        potNo = Serializer.LoadInt(stream);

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
