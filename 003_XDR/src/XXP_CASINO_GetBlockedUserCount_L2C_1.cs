/*
 * Encodes and decodes a message carrying one unsigned 32-bit count. GetLength, Save and Load agree
 * on the layout: an optional big-endian identifier, then count through Translator.Serializer's
 * unsigned-int routines. The sub-message flag removes the identifier from all three, so the same
 * setting must apply when writing and when reading.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetBlockedUserCount_L2C_1 : IMessage
{
    public const int nMsgID = 243290;

    public UInt32 count;

    private bool     bSubMessageFlag;


    public XXP_CASINO_GetBlockedUserCount_L2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetBlockedUserCount_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        // Sizing goes through GetUIntLength so that it stays in step with SaveUInt in Save,
        // instead of assuming a fixed width.
        nLength += Translator.Serializer.GetUIntLength(count);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        Translator.Serializer.SaveUInt(stream, count);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nID_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before count is read, so an earlier count survives a failed Load.
            if (nID_ != nMsgID)
                throw new XDRException("XXP_CASINO_GetBlockedUserCount_L2C_1.Load() - Invalid message identifier");
        }

        count = Translator.Serializer.LoadUInt(stream);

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
