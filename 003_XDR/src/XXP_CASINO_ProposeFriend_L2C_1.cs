/*
 * Encodes and decodes a message with one 64-bit opponentUserNo as its payload. GetLength, Save and
 * Load each handle the identifier first, written big-endian unless the sub-message flag is set,
 * and then the value through Translator.Serializer. The flag starts false and changes only through
 * SetSubMessageFlag, which must be called to the same setting on both ends.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_ProposeFriend_L2C_1 : IMessage
{
    public const int nMsgID = 54320762;

    public Int64 opponentUserNo;

    private bool     bSubMessageFlag;


    public XXP_CASINO_ProposeFriend_L2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_ProposeFriend_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        nLength += Translator.Serializer.GetLongLength(opponentUserNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        // Written last, in the same position where Load reads it and GetLength counts it.
        Translator.Serializer.SaveLong(stream, opponentUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nID_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before opponentUserNo is loaded, so the field keeps its previous
            // value.
            if (nID_ != nMsgID)
                throw new XDRException("XXP_CASINO_ProposeFriend_L2C_1.Load() - Invalid message identifier");
        }

        opponentUserNo = Translator.Serializer.LoadLong(stream);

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
