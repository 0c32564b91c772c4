/*
 * Carries a long userNo and two ushort selectors, type and subType, to and from a binary stream
 * after an optional message-ID header. GetLength sums the same fields that Save writes, so a field
 * added to one method must be added to all three.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetGameStat_C2L_1 : IMessage
{
	public const int nMsgID = 55358602;
	
	bool bSubMessageFlag;
	public long userNo;
	public ushort type;
	public ushort subType;
	public XXP_CASINO_GetGameStat_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetGameStat_C2L_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetUShortLength( type );
		nLength += Serializer.GetUShortLength( subType );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveUShort( stream, type );
		// type is written before subType and Load reads them in that order. Because both are
		// ushort, a swap would not fail; it would exchange the two values.
		Serializer.SaveUShort( stream, subType );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetGameStat_C2L_1.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong( stream );
		type = Serializer.LoadUShort( stream );
		subType = Serializer.LoadUShort( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
