/*
 * Consists of the id header and nothing else; when the sub-message flag is set, GetLength returns
 * 0, Save writes nothing and Load reads nothing.
 */
using System.IO;
using System.Net;

public sealed class XXP_CASINO_SetStatusMessage_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 233725802;

    private bool bSubMessageFlag;
    public XXP_CASINO_SetStatusMessage_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_SetStatusMessage_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);


        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        // The id is byte-swapped to network order before the 4-byte write, the same form Load
        // converts back.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));


    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A mismatched leading int raises XDRException, and the four bytes already read stay
            // consumed from the stream.
            if (nMsgID != XXP_CASINO_SetStatusMessage_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_SetStatusMessage_L2C_1.Load() - Invalid message identifier");
        }


    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
