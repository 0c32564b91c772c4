/*
 * Holds three Int64 values, chip, carat and betPoint, and turns them into bytes and back through
 * the XDR.IMessage contract. GetLength, Save and Load walk the same fields in the same order. Each
 * is preceded by a big-endian message id unless the sub-message flag is set, and a caller sizing a
 * buffer with GetLength relies on that match.
 */
using System;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetAccount_L2C_1 : XDR.IMessage
{
    /// <summary>
    /// Written first by Save and checked first by Load; a stream whose leading int differs from
    /// this is rejected.
    /// </summary>
    public const int nMsgID = 156909194;

    public System.Int64 chip;
    public System.Int64 carat;
    public System.Int64 betPoint;

    private bool bSubMessageFlag;
    public XXP_CASINO_GetAccount_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetAccount_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        // The header is counted only when this message stands alone, mirroring the same test in
        // Save and Load.
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(chip);
        nLength += XDR.Translator.Serializer.GetLongLength(carat);
        nLength += XDR.Translator.Serializer.GetLongLength(betPoint);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, chip);
        XDR.Translator.Serializer.SaveLong(stream, carat);
        XDR.Translator.Serializer.SaveLong(stream, betPoint);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_GetAccount_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetAccount_L2C_1.Load() - Invalid message identifier");
        }

        chip = XDR.Translator.Serializer.LoadLong(stream);
        carat = XDR.Translator.Serializer.LoadLong(stream);
        betPoint = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
