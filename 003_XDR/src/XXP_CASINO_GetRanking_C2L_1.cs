/*
 * Carries a request with factor, period, past flag, offset and count, and turns it into bytes and
 * back. GetLength, Save and Load walk the same items in the same order: an optional ID header,
 * then factor, period, past, offset and count. The sub-message flag decides whether the header is
 * present. Besides the fields, it is the only state the methods share.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRanking_C2L_1  : IMessage
{
    private bool bSubMessageFlag = false;
    /// <summary>
    /// The field layout is identical to GetRanking_C2L_2, so this ID is what tells the two messages
    /// apart.
    /// </summary>
    public const int nMsgID = 212022282;
    public int factor;		/* Factor */
    public sbyte period;		/* Term */
    public bool past;		/* 이전 기간 */
    public int offset;		/* offset */
    public int count;		/* count */

    public XXP_CASINO_GetRanking_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetRanking_C2L_1";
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
        // On a little-endian host, the swap makes BinaryWriter emit the ID big-endian. Load swaps
        // it back with NetworkToHostOrder before comparing.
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
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // Thrown before the fields are loaded, so they keep any earlier values.
                throw new XDRException("XXP_CASINO_GetRanking_C2L_1.Load() - Invalid message identifier");
            }
        }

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
