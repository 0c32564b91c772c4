/*
 * Holds the third version of the received-mail page request, with pageNo and pageSize, and differs
 * from the first two only by its ID. Save writes an optional ID header and then the two ints. Load
 * reads them in the same order, and GetLength sums the same items so a buffer can be sized first.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetReceivedMails_C2L_3  : IMessage
{
    /// <summary>
    /// When true, no ID header is counted, written or checked. Writer and reader must agree, or
    /// Load reads the header as pageNo.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 137404794;
    public int pageNo;		/* 페이지번호 */
    public int pageSize;		/* 한페이지크기 */

    public XXP_CASINO_GetReceivedMails_C2L_3()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetReceivedMails_C2L_3";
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
            // NetworkToHostOrder reverses the swap that Save applied, so the comparison is made in
            // host order.
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                throw new XDRException("XXP_CASINO_GetReceivedMails_C2L_3.Load() - Invalid message identifier");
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
