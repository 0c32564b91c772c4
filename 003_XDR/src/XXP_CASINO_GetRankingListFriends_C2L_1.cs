/*
 * Carries a request of factor, period, past flag, offset and count, and converts it to and from
 * bytes. Save writes the optional ID header followed by the fields. Load reads them in the
 * identical order, because nothing in the stream marks where one field ends. GetLength totals the
 * same items so a buffer can be sized before Save.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRankingListFriends_C2L_1  : IMessage
{
    /// <summary>
    /// This flag switches the ID header for all three methods. When true, GetLength leaves the
    /// header out of the count, Save does not write it, and Load neither reads nor checks it.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 104662042;
    public int factor;		/* Factor */
    public sbyte period;		/* Term */
    public bool past;		/* 이전 기간 */
    public int offset;		/* offset */
    public int count;		/* count */

    public XXP_CASINO_GetRankingListFriends_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetRankingListFriends_C2L_1";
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
        // The ID is byte-swapped to network order, so on a little-endian host BinaryWriter's
        // little-endian write yields big-endian bytes.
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
                // A wrong ID stops Load before any field is touched.
                throw new XDRException("XXP_CASINO_GetRankingListFriends_C2L_1.Load() - Invalid message identifier");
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
