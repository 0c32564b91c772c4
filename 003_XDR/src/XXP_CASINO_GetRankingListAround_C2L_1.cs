/*
 * Carries one request made of factor, period, past flag and up and down counts, and converts it to
 * and from bytes. Save writes an optional ID header and then the five fields. Load reads them back
 * in the same order, and GetLength adds up the same items so a buffer can be sized before Save.
 * Changing the field list or order in one of these three methods means changing all of them.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRankingListAround_C2L_1  : IMessage
{
    /// <summary>
    /// When true, all three methods skip the ID header. Writer and reader must agree on it, or Load
    /// takes the header's bytes as factor.
    /// </summary>
    private bool bSubMessageFlag = false;
    public const int nMsgID = 210869994;
    public int factor;		/* Factor */
    public sbyte period;		/* Term */
    public bool past;		/* 이전 기간 */
    public int up;		/* up */
    public int down;		/* down */

    public XXP_CASINO_GetRankingListAround_C2L_1()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetRankingListAround_C2L_1";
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
        // On a little-endian host, HostToNetworkOrder makes BinaryWriter put the ID on the wire
        // big-endian. Load reverses the swap with NetworkToHostOrder.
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
                // Thrown before any field is read, so a rejected stream leaves the fields
                // unchanged.
                throw new XDRException("XXP_CASINO_GetRankingListAround_C2L_1.Load() - Invalid message identifier");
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
