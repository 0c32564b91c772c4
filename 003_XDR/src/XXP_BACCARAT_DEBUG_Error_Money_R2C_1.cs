/*
 * Writes two signed long money values, clientmoney then servermoney, to a binary stream and reads
 * them back in that order. The message-ID header comes first unless the sub-message flag is set.
 * GetLength, Save and Load all test the same flag, so the counted size matches what is written.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_BACCARAT_DEBUG_Error_Money_R2C_1 : IMessage
{
	public const int nMsgID = 246328362;
	
	bool bSubMessageFlag;
	public long clientmoney;
	public long servermoney;
	public XXP_BACCARAT_DEBUG_Error_Money_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BACCARAT_DEBUG_Error_Money_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetLongLength( clientmoney );
		nLength += Serializer.GetLongLength( servermoney );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// HostToNetworkOrder puts the int ID in big-endian order, and Load reverses it with
			// NetworkToHostOrder before comparing.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, clientmoney );
		Serializer.SaveLong( stream, servermoney );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BACCARAT_DEBUG_Error_Money_R2C_1.Load() - Invalid message identifier");
			}
		}
		clientmoney = Serializer.LoadLong( stream );
		servermoney = Serializer.LoadLong( stream );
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
