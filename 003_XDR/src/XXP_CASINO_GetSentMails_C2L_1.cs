/*
 * Carries a paged request, a page number and a page size, and converts it to and from bytes. Save
 * writes an optional ID header and then pageNo and pageSize. Load reads them in that order, and
 * GetLength counts the same items so a buffer can be sized before Save.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetSentMails_C2L_1  : IMessage
{
    /// <summary>
    /// When true, the header is left out of all three methods. The reader must use the same setting
    /// as the writer.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 114312746;
    public int pageNo;		/* 페이지번호 */
    public int pageSize;		/* 한페이지크기 */

    public XXP_CASINO_GetSentMails_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetSentMails_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength( pageNo );
        nLength += Serializer.GetIntLength( pageSize );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveInt( stream, pageNo );
        Serializer.SaveInt( stream, pageSize );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // Raised before either page field is assigned.
                throw new XDRException("XXP_CASINO_GetSentMails_C2L_1.Load() - Invalid message identifier");
            }
        }

         pageNo = Serializer.LoadInt(stream);
         pageSize = Serializer.LoadInt(stream);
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
