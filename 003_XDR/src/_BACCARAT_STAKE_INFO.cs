/*
 * Serializes an int type, three longs (minChip, minBet and maxBet) and a variable-length list of
 * longs called betChips, after an optional big-endian identifier header. The list travels as a
 * 4-byte big-endian count followed by each element. GetLength, Save and Load follow the same
 * order. Load reads the fixed fields first and only then clears and refills betChips, so the list
 * reflects only what the stream holds.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_STAKE_INFO : XDR.IMessage
{
    public const int nMsgID = 143592570;
    private bool bSubMessageFlag;
    public int type;
    public long minChip;
    public long minBet;
    public long maxBet;
    /// <summary>
    /// Initialized so that Load can Clear it and GetLength and Save can enumerate it without a
    /// prior assignment.
    /// </summary>
    public List<long> betChips = new List<long>();

    public _BACCARAT_STAKE_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_STAKE_INFO";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        nSize += Serializer.GetIntLength(type);

        nSize += Serializer.GetLongLength(minChip);

        nSize += Serializer.GetLongLength(minBet);

        nSize += Serializer.GetLongLength(maxBet);

        // The count prefix is a 4-byte int written by stream.Write; for example, five chips cost 4
        // plus five GetLongLength terms.
        nSize += 4;
        foreach (long _betChips in betChips)
        {
            nSize += Serializer.GetLongLength(_betChips);

        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, type);
        Serializer.SaveLong(stream, minChip);
        Serializer.SaveLong(stream, minBet);
        Serializer.SaveLong(stream, maxBet);
        // The count is written as a raw big-endian int rather than through Serializer.SaveInt, and
        // Load reads it back the same raw way, so these two must stay matched.
        stream.Write(IPAddress.HostToNetworkOrder(betChips.Count));

        foreach (long _betChips in betChips)
        {
            Serializer.SaveLong(stream, _betChips);

        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_STAKE_INFO.Load() - Invalid message identifier");
            }
        }
        type = Serializer.LoadInt(stream);
        minChip = Serializer.LoadLong(stream);
        minBet = Serializer.LoadLong(stream);
        maxBet = Serializer.LoadLong(stream);
        // Clearing happens only after the fixed fields have been read; if reading them throws, the
        // old list stays untouched.
        betChips.Clear();

        // A count of zero or less skips the loop and leaves betChips empty.
        int _betChipsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int betChipsIndex = 0; betChipsIndex < _betChipsCount; betChipsIndex++)
        {
            long _betChips = Serializer.LoadLong(stream);

            betChips.Add(_betChips);
        }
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
