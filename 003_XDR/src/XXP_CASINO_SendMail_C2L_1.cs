/*
 * Carries a recipient user number, a text message, and chip and carat amounts, and converts them
 * to and from bytes. Save writes an optional ID header and then recipientUserNo, message, chip and
 * carat. Load reads them in the same order, and GetLength counts the same items. The message is
 * the one variable-length field, so the total size depends on its content.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_SendMail_C2L_1  : IMessage
{
    /// <summary>
    /// When true, the ID header is left out of the count, the write and the read.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 79669946;
    public long recipientUserNo;		/* 수신자사용자번호 */
    public string message;		/* 메시지 */
    public long chip;		/* 칩 */
    public long carat;		/* 캐럿 */

    public XXP_CASINO_SendMail_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_SendMail_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetLongLength( recipientUserNo );
        // Uses the same utf-8 encoding as Save and Load, so the counted length matches the bytes
        // of the string actually written.
        nLength += Serializer.GetStringLength( message, "utf-8" );
        nLength += Serializer.GetLongLength( chip );
        nLength += Serializer.GetLongLength( carat );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveLong( stream, recipientUserNo );
        Serializer.SaveString( stream, message, "utf-8" );
        Serializer.SaveLong( stream, chip );
        Serializer.SaveLong( stream, carat );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // Thrown before any field is read, leaving the previous values in place.
                throw new XDRException("XXP_CASINO_SendMail_C2L_1.Load() - Invalid message identifier");
            }
        }

         recipientUserNo = Serializer.LoadLong(stream);
         // Where chip and carat start depends on how many bytes LoadString consumes, so the
         // encoding must match the writer's.
         message = Serializer.LoadString(stream, "utf-8");
         chip = Serializer.LoadLong(stream);
         carat = Serializer.LoadLong(stream);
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
