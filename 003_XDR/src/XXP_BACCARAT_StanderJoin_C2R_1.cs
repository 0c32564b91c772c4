/*
 * Serializes an identifier-only message. Save writes the ID big-endian, Load reads it and compares
 * it, and GetLength reports its size. The sub-message flag turns all of this off, which leaves
 * nothing to write or read. The flag must be the same on the writing side and the reading side.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_BACCARAT_StanderJoin_C2R_1 : XDR.IMessage
{
    /// <summary>
    /// Serves both as the header value written by Save and as the value Load demands back.
    /// </summary>
    public const int nMsgID = 18624090;
    private bool bSubMessageFlag;
    public XXP_BACCARAT_StanderJoin_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_BACCARAT_StanderJoin_C2R_1";
    }

    public override int GetLength()
    {
        int nSize = 0;
        // With the flag set, nothing is added and the method returns zero.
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
            // Converting from network order before comparing is needed because Save stored the
            // value big-endian.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("XXP_BACCARAT_StanderJoin_C2R_1.Load() - Invalid message identifier");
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
