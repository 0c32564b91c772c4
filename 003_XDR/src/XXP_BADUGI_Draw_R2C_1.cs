/*
 * Carries one int, round, to and from a binary stream behind an optional message-ID header. The
 * header is written, read and counted only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_BADUGI_Draw_R2C_1 : IMessage
{
	public const int nMsgID = 219758346;
	
	bool bSubMessageFlag;
	public int round;
	public XXP_BADUGI_Draw_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BADUGI_Draw_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			// With the flag false, the total is the header size plus the size of round; with the
			// flag true, only round is counted.
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength( round );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, round );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// The ID is checked before round is read, so a stream holding another message throws
			// XDRException and round keeps its old value.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BADUGI_Draw_R2C_1.Load() - Invalid message identifier");
			}
		}
		round = Serializer.LoadInt( stream );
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
