/*
 * Encodes and decodes a paged list reply: two unsigned counters, totalCount and offset, followed
 * by a count-prefixed sequence of XXP_CASINO_Person_1 elements. GetLength, Save and Load handle
 * the fields in the same order, and GetLength must stay in step with Save so the computed size
 * equals the bytes written. The sub-message flag drops only this message's leading identifier, and
 * each element is sized, written and read through Translator.Serializer's message routines.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetBlockedUserList_L2C_1 : IMessage
{
    public const int nMsgID = 64180410;

    public UInt32 totalCount;
    public UInt32 offset;
    public System.Collections.Generic.List<XXP_CASINO_Person_1> users = new System.Collections.Generic.List<XXP_CASINO_Person_1>();

    private bool     bSubMessageFlag;


    public XXP_CASINO_GetBlockedUserList_L2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetBlockedUserList_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        nLength += Translator.Serializer.GetUIntLength(totalCount);
        nLength += Translator.Serializer.GetUIntLength(offset);
        // The literal matches the four bytes BinaryWriter.Write(int) emits for users.Count in
        // Save; for example, two users add these 4 plus each user's own message length.
        nLength += 4; // array length for variable users
        foreach (IMessage msg in users)
            nLength += Translator.Serializer.GetMessageLength(msg);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        Translator.Serializer.SaveUInt(stream, totalCount);
        Translator.Serializer.SaveUInt(stream, offset);
        // The count goes out big-endian, so a list of three users is prefixed with the bytes 00 00
        // 00 03.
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
                throw new XDRException("XXP_CASINO_GetBlockedUserList_L2C_1.Load() - Invalid message identifier");
        }

        totalCount = Translator.Serializer.LoadUInt(stream);
        offset = Translator.Serializer.LoadUInt(stream);
        // Clearing first means an instance reused for a second Load does not keep entries from the
        // first one.
        users.Clear();
        // The loop counts down from the decoded count: 3 runs three times, while zero or a
        // negative value leaves users empty.
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            // A fresh element is created on each pass, so no two list entries share one instance.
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
