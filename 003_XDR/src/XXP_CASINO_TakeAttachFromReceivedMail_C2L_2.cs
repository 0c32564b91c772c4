/*
 * Holds the second version of the take-attachment request, which adds a contentType short ahead of
 * mailNo and senderUserNo. Save writes the optional ID header and then contentType, mailNo and
 * senderUserNo. Load reads them in that order, and GetLength counts the same items.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_TakeAttachFromReceivedMail_C2L_2  : IMessage
{
    /// <summary>
    /// When true, no ID header is counted, written or checked.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 94720874;
    public short contentType;		/* 우편물 컨텐츠 종류 */
    public long mailNo;		/* 우편물번호 */
    public long senderUserNo;		/* 보낸이사용자번호 */

    public XXP_CASINO_TakeAttachFromReceivedMail_C2L_2()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_TakeAttachFromReceivedMail_C2L_2";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetShortLength( contentType );
        nLength += Serializer.GetLongLength( mailNo );
        nLength += Serializer.GetLongLength( senderUserNo );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveShort( stream, contentType );
        Serializer.SaveLong( stream, mailNo );
        Serializer.SaveLong( stream, senderUserNo );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A stream headed by 113267994, the ID of TakeAttachFromReceivedMail_C2L_1, fails this
            // check, and Load throws before reading contentType.
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                throw new XDRException("XXP_CASINO_TakeAttachFromReceivedMail_C2L_2.Load() - Invalid message identifier");
            }
        }

         // contentType must be read first because Save writes it first. Reading in any other order
         // would misalign every field after it.
         contentType = Serializer.LoadShort(stream);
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
