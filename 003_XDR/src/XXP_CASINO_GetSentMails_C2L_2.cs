/*
 * Holds the second version of the sent-mail page request, with the same pageNo and pageSize layout
 * as GetSentMails_C2L_1; only the ID differs. Save writes the optional ID header and the two ints,
 * and Load reads them in that order. GetLength totals the same items.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetSentMails_C2L_2  : IMessage
{
    /// <summary>
    /// With this set, neither the header nor the ID check is used, so the two sent-mail versions
    /// can't be told apart from their bytes.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 114349610;
    public int pageNo;		/* 페이지번호 */
    public int pageSize;		/* 한페이지크기 */

    public XXP_CASINO_GetSentMails_C2L_2()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetSentMails_C2L_2";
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
            // For example, a stream headed by 114312746 fails this comparison, and Load throws
            // without reading any field.
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetSentMails_C2L_2.Load() - Invalid message identifier");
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
