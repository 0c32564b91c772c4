/*
 * Carries a mail number and a sender user number, and converts them to and from bytes. Save writes
 * an optional ID header and then mailNo and senderUserNo as longs. Load reads them in that order,
 * and GetLength counts the same items so a buffer can be sized before Save.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_TakeAttachFromReceivedMail_C2L_1  : IMessage
{
    /// <summary>
    /// When true, all three methods skip the header. Writer and reader must agree on this setting.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 113267994;
    public long mailNo;		/* 우편물번호 */
    public long senderUserNo;		/* 보낸이사용자번호 */

    public XXP_CASINO_TakeAttachFromReceivedMail_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_TakeAttachFromReceivedMail_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetLongLength( mailNo );
        nLength += Serializer.GetLongLength( senderUserNo );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveLong( stream, mailNo );
        Serializer.SaveLong( stream, senderUserNo );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // Raised before mailNo is read, so both fields keep their earlier values.
                throw new XDRException("XXP_CASINO_TakeAttachFromReceivedMail_C2L_1.Load() - Invalid message identifier");
            }
        }

         mailNo = Serializer.LoadLong(stream);
         senderUserNo = Serializer.LoadLong(stream);
    }

    public override void  SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool  GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
    
}
