/*
 * Encodes and decodes a message whose payload is just a count-prefixed list of XXP_CASINO_Person_1
 * elements. GetLength, Save and Load handle the optional identifier first, then the 32-bit element
 * count, then each element through Translator.Serializer's message routines. The sub-message flag
 * removes only the identifier, so the count prefix is present even for an empty list.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetSuggestedUserList_L2C_1 : IMessage
{
    public const int nMsgID = 16097930;

    public System.Collections.Generic.List<XXP_CASINO_Person_1> users = new System.Collections.Generic.List<XXP_CASINO_Person_1>();

    private bool     bSubMessageFlag;


    public XXP_CASINO_GetSuggestedUserList_L2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetSuggestedUserList_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        // Matches the four bytes BinaryWriter.Write(int) emits for users.Count; an empty list as a
        // sub-message has a length of exactly 4.
        nLength += 4; // array length for variable users
        foreach (IMessage msg in users)
            nLength += Translator.Serializer.GetMessageLength(msg);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        // The count is written big-endian, so three users are prefixed with 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(users.Count));
        foreach (IMessage msg in users)
            Translator.Serializer.SaveMessage(stream, msg);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nID_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nID_ != nMsgID)
                throw new XDRException("XXP_CASINO_GetSuggestedUserList_L2C_1.Load() - Invalid message identifier");
        }

        // Clearing first keeps a reused instance from holding elements left over from an earlier
        // Load.
        users.Clear();
        // Counts down from the decoded count; zero or a negative value reads no elements.
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            // A new element per pass, so each list entry is a separate object.
            XXP_CASINO_Person_1 msg = new XXP_CASINO_Person_1();
            Translator.Serializer.LoadMessage(stream, msg);
            users.Add(msg);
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
