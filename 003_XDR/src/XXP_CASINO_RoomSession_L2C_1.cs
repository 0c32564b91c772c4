/*
 * Carries a list of XXP_CASINO_RoomID_1 entries and nothing else beyond the optional id header.
 * Save writes a 4-byte big-endian count and then each room through the serializer's message
 * helper. Load clears the list and rebuilds one new XXP_CASINO_RoomID_1 per counted entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_RoomSession_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 244226346;

    public System.Collections.Generic.List<XXP_CASINO_RoomID_1> rooms = new System.Collections.Generic.List<XXP_CASINO_RoomID_1>();

    private bool bSubMessageFlag;
    public XXP_CASINO_RoomSession_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_RoomSession_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // The count prefix alone: an empty list with the flag set gives a length of 4.
        nLength += sizeof(int);

        foreach (XXP_CASINO_RoomID_1 elem in rooms)
            nLength += XDR.Translator.Serializer.GetMessageLength(elem);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // The count goes first, so Load knows how many entries follow.
        stream.Write(IPAddress.HostToNetworkOrder(rooms.Count));
        foreach (XXP_CASINO_RoomID_1 elem in rooms)
            XDR.Translator.Serializer.SaveMessage(stream, elem);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_RoomSession_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_RoomSession_L2C_1.Load() - Invalid message identifier");
        }

        rooms.Clear();
        // A count of zero or less skips the loop, leaving rooms empty.
        int roomsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < roomsCount; i++)
        {
            // A new object per entry, so rooms never holds the same instance twice after a Load.
            XXP_CASINO_RoomID_1 elemRooms = new XXP_CASINO_RoomID_1();
            XDR.Translator.Serializer.LoadMessage(stream, elemRooms);
            rooms.Add(elemRooms);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
