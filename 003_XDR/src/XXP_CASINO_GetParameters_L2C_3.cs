/*
 * Moves two string-keyed parameter maps, intParams with Int64 values and strParams with string
 * values, with no other fields besides the optional id header. Each map is written as a 4-byte
 * big-endian entry count followed by UTF-8 keys and their values in enumeration order. Load clears
 * each map and refills it from the stream in that order, so intParams must precede strParams on
 * both sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetParameters_L2C_3 : XDR.IMessage
{
    public const int nMsgID = 188556858;

    public System.Collections.Generic.Dictionary<System.String, System.Int64> intParams = new System.Collections.Generic.Dictionary<System.String, System.Int64>();
    public System.Collections.Generic.Dictionary<System.String, System.String> strParams = new System.Collections.Generic.Dictionary<System.String, System.String>();

    private bool bSubMessageFlag;
    public XXP_CASINO_GetParameters_L2C_3() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetParameters_L2C_3"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Count prefix for intParams; with two empty maps and no header, the total is just 8, two
        // counts of 4 bytes.
        nLength += sizeof(int);

        foreach (KeyValuePair<System.String, System.Int64> elem in intParams)
        {
            nLength += XDR.Translator.Serializer.GetStringLength(elem.Key, "utf-8");
            nLength += XDR.Translator.Serializer.GetLongLength(elem.Value);
        }

        nLength += sizeof(int);

        foreach (KeyValuePair<System.String, System.String> elem in strParams)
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

        // The entry count is written before any pair so Load knows how many key/value reads to
        // make.
        stream.Write(IPAddress.HostToNetworkOrder(intParams.Count));
        foreach (KeyValuePair<System.String, System.Int64> elem in intParams)
        {
            XDR.Translator.Serializer.SaveString(stream, elem.Key, "utf-8");
            XDR.Translator.Serializer.SaveLong(stream, elem.Value);
        }

        stream.Write(IPAddress.HostToNetworkOrder(strParams.Count));
        foreach (KeyValuePair<System.String, System.String> elem in strParams)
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

            // The local nMsgID read above hides the constant, hence the class-qualified name on
            // the right.
            if (nMsgID != XXP_CASINO_GetParameters_L2C_3.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetParameters_L2C_3.Load() - Invalid message identifier");
        }

        intParams.Clear();
        // The cast is a no-op on an int; a count of zero or less leaves intParams empty.
        int intParamsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < intParamsCount; i++)
        {
            System.String kKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            System.Int64 fValue = XDR.Translator.Serializer.LoadLong(stream);
            // A duplicate key in the stream makes Add throw, leaving intParams partly filled.
            intParams.Add(kKey, fValue);
        }

        strParams.Clear();
        // strParams is read only after all intParams entries, matching the write order in Save.
        int strParamsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < strParamsCount; i++)
        {
            System.String kKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            System.String fValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            strParams.Add(kKey, fValue);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
