/*
 * Carries a userNo (Int64) and an unsigned count (UInt32) with the same id-header framing as the
 * other messages here. Save writes the optional header, then userNo, then count, and Load must
 * read them back in that exact order.
 */
using System;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetFriendCount_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 162962538;

    public System.Int64 userNo;
    public System.UInt32 count;

    private bool bSubMessageFlag;
    public XXP_CASINO_GetFriendCount_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetFriendCount_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetUIntLength(count);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, count);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // This local shadows the constant, which is why the comparison below names the class
            // to reach nMsgID.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_GetFriendCount_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetFriendCount_L2C_1.Load() - Invalid message identifier");
        }

        // Reads in the order Save writes; swapping these two lines would pair each value with the
        // other's bytes.
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        count = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
