/*
 * Holds an unsigned sno and a signed amountMoney and moves them to and from a binary stream.
 * GetLength, Save and Load take the fields in the same order after an optional message-ID header.
 * The header is present only while the sub-message flag is false, so the writing side and the
 * reading side must agree on the flag.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_BACCARAT_Change_Amount_R2C_1 : IMessage
{
	public const int nMsgID = 137662682;
	
	bool bSubMessageFlag;
	public ulong sno;
	public long amountMoney;
	public XXP_BACCARAT_Change_Amount_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BACCARAT_Change_Amount_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetULongLength( sno );
		nLength += Serializer.GetLongLength( amountMoney );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// HostToNetworkOrder puts the int ID in big-endian order before it is written, and
			// Load reverses this with NetworkToHostOrder.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveULong( stream, sno );
		Serializer.SaveLong( stream, amountMoney );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// A mismatched header throws before any field is read, so sno and amountMoney keep
			// their previous values.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BACCARAT_Change_Amount_R2C_1.Load() - Invalid message identifier");
			}
		}
		sno = Serializer.LoadULong( stream );
		amountMoney = Serializer.LoadLong( stream );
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
