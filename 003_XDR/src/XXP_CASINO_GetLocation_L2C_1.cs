/*
 * Sends a userNo, an isOnLine flag and a list of XXP_CASINO_Location_1 entries, each entry
 * serialized as its own message through the serializer's message helpers. The list is framed by a
 * 4-byte big-endian count. GetLength adds each entry's own length so the total matches what Save
 * writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetLocation_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 111567322;

    public System.Int64 userNo;
    public System.Boolean isOnLine;
    public System.Collections.Generic.List<XXP_CASINO_Location_1> locations = new System.Collections.Generic.List<XXP_CASINO_Location_1>();

    private bool bSubMessageFlag;
    public XXP_CASINO_GetLocation_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetLocation_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isOnLine);
        // The 4-byte count prefix for locations; it is present even when the list is empty.
        nLength += sizeof(int);

        // Each element contributes its own computed length, so the total grows with the nested
        // content rather than by a fixed size per entry.
        foreach (XXP_CASINO_Location_1 elem in locations)
            nLength += XDR.Translator.Serializer.GetMessageLength(elem);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveBoolean(stream, isOnLine);
        stream.Write(IPAddress.HostToNetworkOrder(locations.Count));
        foreach (XXP_CASINO_Location_1 elem in locations)
            XDR.Translator.Serializer.SaveMessage(stream, elem);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_GetLocation_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetLocation_L2C_1.Load() - Invalid message identifier");
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        isOnLine = XDR.Translator.Serializer.LoadBoolean(stream);
        // Clearing discards entries from a previous Load before the new ones are appended.
        locations.Clear();
        int locationsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < locationsCount; i++)
        {
            // A fresh instance per element, so every list entry is a distinct object filled by
            // LoadMessage.
            XXP_CASINO_Location_1 elemLocations = new XXP_CASINO_Location_1();
            XDR.Translator.Serializer.LoadMessage(stream, elemLocations);
            locations.Add(elemLocations);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
