/*
 * Holds the second version of the GetRanking request, with the same factor, period, past, offset
 * and count fields under its own ID. Save emits an optional ID header and then the fields. Load
 * consumes them in that exact order, and GetLength counts the same list for sizing a buffer.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRanking_C2L_2  : IMessage
{
    /// <summary>
    /// When true, the header is skipped everywhere. Load then accepts a C2L_1 payload as readily as
    /// its own, because the ID check is what would have rejected it.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 22382970;
    public int factor;		/* Factor */
    public sbyte period;		/* Term */
    public bool past;		/* 이전 기간 */
    public int offset;		/* offset */
    public int count;		/* count */

    public XXP_CASINO_GetRanking_C2L_2()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetRanking_C2L_2";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength( factor );
        nLength += Serializer.GetSByteLength( period );
        nLength += Serializer.GetBooleanLength( past );
        nLength += Serializer.GetIntLength( offset );
        nLength += Serializer.GetIntLength( count );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveInt( stream, factor );
        Serializer.SaveSByte( stream, period );
        Serializer.SaveBoolean( stream, past );
        Serializer.SaveInt( stream, offset );
        Serializer.SaveInt( stream, count );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // For example, a stream headed by 212022282, the ID of GetRanking_C2L_1, fails the
            // comparison below and Load throws.
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // No field has been assigned yet when this is thrown.
                throw new XDRException("XXP_CASINO_GetRanking_C2L_2.Load() - Invalid message identifier");
            }
        }

         // The reading order must match the order in which Save writes. Swapping two of these
         // lines would shift every later field.
         factor = Serializer.LoadInt(stream);
         period = Serializer.LoadSByte(stream);
         past = Serializer.LoadBoolean(stream);
         offset = Serializer.LoadInt(stream);
         count = Serializer.LoadInt(stream);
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
