/*
 * Serializes the same request shape as the first GetRankingListAround message (factor, period,
 * past flag, up and down) by the same scheme, under a different ID. Save writes the optional ID
 * header and then the fields, and Load reads them in that order. GetLength must count exactly what
 * Save writes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRankingListAround_C2L_2  : IMessage
{
    /// <summary>
    /// When set to true, the ID header is neither counted, written nor checked, so the bytes of the
    /// two versions can't be told apart.
    /// </summary>
    private bool bSubMessageFlag = false;
    /// <summary>
    /// This ID is the only thing that separates this message from GetRankingListAround_C2L_1 on the
    /// wire. A stream that starts with 210869994 makes Load throw here.
    /// </summary>
    public const int nMsgID = 261204650;
    public int factor;		/* Factor */
    public sbyte period;		/* Term */
    public bool past;		/* 이전 기간 */
    public int up;		/* up */
    public int down;		/* down */

    public XXP_CASINO_GetRankingListAround_C2L_2()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetRankingListAround_C2L_2";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength( factor );
        nLength += Serializer.GetSByteLength( period );
        nLength += Serializer.GetBooleanLength( past );
        nLength += Serializer.GetIntLength( up );
        nLength += Serializer.GetIntLength( down );

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        
        Serializer.SaveInt( stream, factor );
        Serializer.SaveSByte( stream, period );
        Serializer.SaveBoolean( stream, past );
        Serializer.SaveInt( stream, up );
        Serializer.SaveInt( stream, down );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDFromStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDFromStream != nMsgID)
            {
                // Raised before any field is assigned, which leaves the object as it was.
                throw new XDRException("XXP_CASINO_GetRankingListAround_C2L_2.Load() - Invalid message identifier");
            }
        }

         factor = Serializer.LoadInt(stream);
         period = Serializer.LoadSByte(stream);
         past = Serializer.LoadBoolean(stream);
         up = Serializer.LoadInt(stream);
         down = Serializer.LoadInt(stream);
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
