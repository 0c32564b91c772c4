/*
 * Holds the fourth version of the received-mail page request, which adds a contentType short to
 * pageNo and pageSize. Save writes the optional ID header, then contentType, then pageNo and
 * pageSize. Load reads in that same order, and GetLength counts the same items.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetReceivedMails_C2L_4  : IMessage
{
    /// <summary>
    /// When true, all three methods skip the ID header, so both ends must agree on it.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 45508858;
    public int pageNo;		/* 조회할 페이지 */
    public int pageSize;		/* 한 페이지에 출력할 데이터 수 */
    /// <summary>
    /// Declared last, but GetLength, Save and Load all place it first on the wire. The field
    /// declarations may be reordered freely, but the serializer calls may not.
    /// </summary>
    public short contentType;		/* 우편물 컨텐츠 종류 */

    public XXP_CASINO_GetReceivedMails_C2L_4()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetReceivedMails_C2L_4";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetShortLength( contentType );
        nLength += Serializer.GetIntLength( pageNo );
        nLength += Serializer.GetIntLength( pageSize );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveShort( stream, contentType );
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
                // Thrown before contentType or the page fields are read, so they keep their
                // previous values.
                throw new XDRException("XXP_CASINO_GetReceivedMails_C2L_4.Load() - Invalid message identifier");
            }
        }

         contentType = Serializer.LoadShort(stream);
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
