/*
 * Serializes one long value, money, after a big-endian identifier that is left out when the
 * sub-message flag is set. Save writes the header and then the value. Load checks the header and
 * then reads the value. GetLength adds up the same two parts, so the size it reports matches what
 * Save writes.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_BACCARAT_DEBUG_Check_Money_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 80397322;
    private bool bSubMessageFlag;
    public long money;

    public XXP_BACCARAT_DEBUG_Check_Money_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_BACCARAT_DEBUG_Check_Money_C2R_1";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // The only payload term; without the header, this is the whole size of the message.
        nSize += Serializer.GetLongLength(money);

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, money);

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The exception is raised before money is read, so on a wrong ID the field keeps
            // whatever value it had before the call.
            if (nMsg != nMsgID)
            {
                throw new XDRException("XXP_BACCARAT_DEBUG_Check_Money_C2R_1.Load() - Invalid message identifier");
            }
        }
        money = Serializer.LoadLong(stream);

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
