/*
 * Serializes two ints, rank and suit, after a big-endian identifier header that the sub-message
 * flag can suppress. Save, Load and GetLength handle the header and then the two fields in the
 * same order. The reader must use the same flag value as the writer.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_CARD : XDR.IMessage
{
    public const int nMsgID = 126149962;
    private bool bSubMessageFlag;
    /// <summary>
    /// Plain ints with no range check in Save or Load; any value round-trips unchanged.
    /// </summary>
    public int rank;
    public int suit;

    public _BACCARAT_CARD()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_CARD";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        nSize += Serializer.GetIntLength(rank);

        nSize += Serializer.GetIntLength(suit);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // rank goes before suit. Both are ints, so reversing the order in only one method would
        // swap the two values on read without raising an error.
        Serializer.SaveInt(stream, rank);
        Serializer.SaveInt(stream, suit);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                // Thrown before rank or suit is read, so both keep their earlier values.
                throw new XDRException("_BACCARAT_CARD.Load() - Invalid message identifier");
            }
        }
        rank = Serializer.LoadInt(stream);
        suit = Serializer.LoadInt(stream);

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
