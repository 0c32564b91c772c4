/*
 * Serializes four single-byte fields (winner, pair, handRank and natural) after a big-endian
 * identifier that is skipped when the sub-message flag is set. GetLength counts the header and one
 * byte-length term per field. Save and Load process the fields in the same fixed order, because
 * the bytes carry no field names.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_RESULT : XDR.IMessage
{
    public const int nMsgID = 202926762;
    private bool bSubMessageFlag;
    /// <summary>
    /// Each field is an unsigned byte, limited to 0 through 255.
    /// </summary>
    public byte winner;
    public byte pair;
    public byte handRank;
    public byte natural;

    public _BACCARAT_RESULT()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_RESULT";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // One term per field, in the same order as Save, so that the total matches what Save
        // writes.
        nSize += Serializer.GetByteLength(winner);

        nSize += Serializer.GetByteLength(pair);

        nSize += Serializer.GetByteLength(handRank);

        nSize += Serializer.GetByteLength(natural);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Writing order is winner, pair, handRank, natural. All four are bytes, so reordering only
        // one method would silently shuffle the values on read.
        Serializer.SaveByte(stream, winner);
        Serializer.SaveByte(stream, pair);
        Serializer.SaveByte(stream, handRank);
        Serializer.SaveByte(stream, natural);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any of the four bytes are read, so the fields keep their
            // previous values.
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_RESULT.Load() - Invalid message identifier");
            }
        }
        winner = Serializer.LoadByte(stream);
        pair = Serializer.LoadByte(stream);
        handRank = Serializer.LoadByte(stream);
        natural = Serializer.LoadByte(stream);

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
