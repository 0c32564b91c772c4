/*
 * Encodes and decodes a paged list reply: unsigned totalCount and offset, then a count-prefixed
 * sequence of XXP_CASINO_Person_2 elements. GetLength must add up exactly what Save writes, in the
 * same order, and Load reads the fields back in that order. The sub-message flag, false by
 * default, removes the leading identifier, and each element is delegated to
 * Translator.Serializer's message methods.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetFriendList_L2C_2 : IMessage
{
    public const int nMsgID = 131274890;

    public UInt32 totalCount;
    public UInt32 offset;
    public System.Collections.Generic.List<XXP_CASINO_Person_2> users = new System.Collections.Generic.List<XXP_CASINO_Person_2>();

    private bool     bSubMessageFlag;


    public XXP_CASINO_GetFriendList_L2C_2()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetFriendList_L2C_2"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        nLength += Translator.Serializer.GetUIntLength(totalCount);
        nLength += Translator.Serializer.GetUIntLength(offset);
        // Matches the four bytes for users.Count in Save; for example, three users each reporting
        // 10 bytes give 4 + 30 for this section.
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
        // HostToNetworkOrder makes the count big-endian, mirroring the NetworkToHostOrder call in
        // Load.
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
                throw new XDRException("XXP_CASINO_GetFriendList_L2C_2.Load() - Invalid message identifier");
        }

        totalCount = Translator.Serializer.LoadUInt(stream);
        offset = Translator.Serializer.LoadUInt(stream);
        // Emptying the list first makes Load replace the contents rather than append to them.
        users.Clear();
        // Counts down from the decoded count, reading one element per pass; zero or a negative
        // count leaves users empty.
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            // A new element on each pass keeps list entries independent of one another.
            XXP_CASINO_Person_2 msg = new XXP_CASINO_Person_2();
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
