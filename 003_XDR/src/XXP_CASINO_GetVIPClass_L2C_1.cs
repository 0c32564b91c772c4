/*
 * Carries a userNo and an Int32 vipClass, framed like the other messages with an optional
 * big-endian id header. Save writes userNo before vipClass, and Load reads them back in that
 * order.
 */
using System;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetVIPClass_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 147500458;

    public System.Int64 userNo;
    /// <summary>
    /// An Int32 here, unlike the SByte vipClass in XXP_CASINO_GetProfile_L2C_2, so it is saved
    /// through SaveInt rather than SaveSByte.
    /// </summary>
    public System.Int32 vipClass;

    private bool bSubMessageFlag;
    public XXP_CASINO_GetVIPClass_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetVIPClass_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetIntLength(vipClass);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveInt(stream, vipClass);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // The local nMsgID above hides the constant, so the class name is used to compare
            // against it; any other leading int aborts the load with XDRException.
            if (nMsgID != XXP_CASINO_GetVIPClass_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetVIPClass_L2C_1.Load() - Invalid message identifier");
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        vipClass = XDR.Translator.Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
