/*
 * Serializes a message whose only content is its identifier. Save writes the ID as a 4-byte
 * big-endian int, Load reads it back and checks it, and GetLength counts it. When the sub-message
 * flag is set, all three skip the ID, so the message then takes up no bytes at all. Writer and
 * reader must use the same flag value, or the reader will misread the stream.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_BACCARAT_BetReSet_C2R_1 : XDR.IMessage
{
    /// <summary>
    /// The identifier written as the header and compared on Load; data saved under one value cannot
    /// be loaded after it changes.
    /// </summary>
    public const int nMsgID = 266833018;
    private bool bSubMessageFlag;
    public XXP_BACCARAT_BetReSet_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_BACCARAT_BetReSet_C2R_1";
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
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 has already consumed four bytes by the time a mismatch throws
            // XDRException, so the stream position is not restored.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("XXP_BACCARAT_BetReSet_C2R_1.Load() - Invalid message identifier");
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
