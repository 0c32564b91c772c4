/*
 * Serializes a message with no payload. Save writes only the big-endian identifier, Load only
 * reads and validates it, and GetLength counts only it. When the sub-message flag is set, all
 * three do nothing and the message occupies zero bytes.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_BACCARAT_StandUp_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 156455034;
    private bool bSubMessageFlag;
    public XXP_BACCARAT_StandUp_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_BACCARAT_StandUp_C2R_1";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder stores the ID big-endian; Load undoes it with NetworkToHostOrder,
            // so the two conversions must stay paired.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Any other identifier throws XDRException, so bytes belonging to a different message
            // type are rejected here.
            if (nMsg != nMsgID)
            {
                throw new XDRException("XXP_BACCARAT_StandUp_C2R_1.Load() - Invalid message identifier");
            }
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
