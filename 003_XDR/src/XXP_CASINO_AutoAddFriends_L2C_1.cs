/*
 * Encodes and decodes a message with no payload, so its whole wire form is the message identifier
 * written big-endian. When the sub-message flag is set, GetLength returns zero, Save writes
 * nothing and Load reads nothing, and the message then takes no bytes at all.
 */
using System.Net;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_AutoAddFriends_L2C_1 : IMessage
{
    public const int nMsgID = 123943514;

    private bool     bSubMessageFlag;


    public XXP_CASINO_AutoAddFriends_L2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_AutoAddFriends_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += Translator.Serializer.GetIntLength(nMsgID);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 reads little-endian, so NetworkToHostOrder undoes the big-endian order
            // that Save used before the value is compared with nMsgID.
            int nID_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // With no fields to fill, this identifier check is the only validation the message
            // performs; a mismatch surfaces as XDRException.
            if (nID_ != nMsgID)
                throw new XDRException("XXP_CASINO_AutoAddFriends_L2C_1.Load() - Invalid message identifier");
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
