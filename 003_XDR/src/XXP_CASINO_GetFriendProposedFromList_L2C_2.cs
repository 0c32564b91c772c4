/*
 * Encodes and decodes a paged list reply: totalCount and offset as unsigned 32-bit values, then a
 * count-prefixed list of XXP_CASINO_Person_2 elements. All three serialization methods walk the
 * fields in the same order, and the optional identifier is controlled by the sub-message flag.
 * Translator.Serializer sizes, writes and reads each element, so GetLength stays correct only
 * while it mirrors Save step by step.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetFriendProposedFromList_L2C_2 : IMessage
{
    public const int nMsgID = 172701674;

    public UInt32 totalCount;
    public UInt32 offset;
    public System.Collections.Generic.List<XXP_CASINO_Person_2> users = new System.Collections.Generic.List<XXP_CASINO_Person_2>();

    private bool     bSubMessageFlag;


    public XXP_CASINO_GetFriendProposedFromList_L2C_2()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetFriendProposedFromList_L2C_2"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        nLength += Translator.Serializer.GetUIntLength(totalCount);
        nLength += Translator.Serializer.GetUIntLength(offset);
        // Accounts for the 32-bit element count that Save writes directly; one user adds these 4
        // bytes plus that user's message length.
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
        // Written big-endian before the elements, so that Load can size its loop; two users give
        // 00 00 00 02.
        stream.Write(IPAddress.HostToNetworkOrder(users.Count));
        foreach (IMessage msg in users)
            Translator.Serializer.SaveMessage(stream, msg);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nID_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throwing here leaves totalCount, offset and users as they were, since none has been
            // assigned yet.
            if (nID_ != nMsgID)
                throw new XDRException("XXP_CASINO_GetFriendProposedFromList_L2C_2.Load() - Invalid message identifier");
        }

        totalCount = Translator.Serializer.LoadUInt(stream);
        offset = Translator.Serializer.LoadUInt(stream);
        // Clearing makes Load replace the list, so a reused instance does not mix old and new
        // elements.
        users.Clear();
        // A count of 2 reads two elements; zero or any negative value skips the loop and leaves
        // the list empty.
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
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
