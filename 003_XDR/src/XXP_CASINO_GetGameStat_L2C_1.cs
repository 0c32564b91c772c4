/*
 * Packs a userNo, two UInt16 values type and subType, and two string-keyed maps into an
 * id-prefixed stream and back: intStats holds Int64 values and strStats holds string values. Each
 * map goes out as a 4-byte big-endian entry count followed by its key/value pairs in the
 * dictionary's enumeration order, with keys and string values in UTF-8. GetLength must add the
 * same pieces Save writes, and Load reads them back in the same order, rebuilding both maps from
 * scratch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetGameStat_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 46417578;

    public System.Int64 userNo;
    public System.UInt16 type;
    public System.UInt16 subType;
    public System.Collections.Generic.Dictionary<System.String, System.Int64> intStats = new System.Collections.Generic.Dictionary<System.String, System.Int64>();
    public System.Collections.Generic.Dictionary<System.String, System.String> strStats = new System.Collections.Generic.Dictionary<System.String, System.String>();

    private bool bSubMessageFlag;
    public XXP_CASINO_GetGameStat_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetGameStat_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetUShortLength(type);
        nLength += XDR.Translator.Serializer.GetUShortLength(subType);
        // Room for the 4-byte entry count Save writes ahead of intStats; with an empty map this
        // prefix is still counted.
        nLength += sizeof(int);

        foreach (KeyValuePair<System.String, System.Int64> elem in intStats)
        {
            nLength += XDR.Translator.Serializer.GetStringLength(elem.Key, "utf-8");
            nLength += XDR.Translator.Serializer.GetLongLength(elem.Value);
        }

        // Same 4-byte count prefix, this time for strStats.
        nLength += sizeof(int);

        foreach (KeyValuePair<System.String, System.String> elem in strStats)
        {
            nLength += XDR.Translator.Serializer.GetStringLength(elem.Key, "utf-8");
            nLength += XDR.Translator.Serializer.GetStringLength(elem.Value, "utf-8");
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUShort(stream, type);
        XDR.Translator.Serializer.SaveUShort(stream, subType);
        // The count is converted to network order before the 4-byte write, so on a little-endian
        // host a map of 3 entries goes out as bytes 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(intStats.Count));
        foreach (KeyValuePair<System.String, System.Int64> elem in intStats)
        {
            XDR.Translator.Serializer.SaveString(stream, elem.Key, "utf-8");
            XDR.Translator.Serializer.SaveLong(stream, elem.Value);
        }

        stream.Write(IPAddress.HostToNetworkOrder(strStats.Count));
        foreach (KeyValuePair<System.String, System.String> elem in strStats)
        {
            XDR.Translator.Serializer.SaveString(stream, elem.Key, "utf-8");
            XDR.Translator.Serializer.SaveString(stream, elem.Value, "utf-8");
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_GetGameStat_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetGameStat_L2C_1.Load() - Invalid message identifier");
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        type = XDR.Translator.Serializer.LoadUShort(stream);
        subType = XDR.Translator.Serializer.LoadUShort(stream);
        // Clearing first keeps entries from an earlier Load on this same instance from mixing into
        // the result.
        intStats.Clear();
        // A zero or negative count skips the loop and leaves the map empty.
        int intStatsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < intStatsCount; i++)
        {
            System.String kKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            System.Int64 fValue = XDR.Translator.Serializer.LoadLong(stream);
            // Add throws on a key that is already present, so a stream carrying a repeated key
            // fails mid-load with the fields above already overwritten.
            intStats.Add(kKey, fValue);
        }

        strStats.Clear();
        // Read only after every intStats pair has been consumed, since the two maps sit back to
        // back in the stream.
        int strStatsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < strStatsCount; i++)
        {
            System.String kKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            System.String fValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            strStats.Add(kKey, fValue);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
