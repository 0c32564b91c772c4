/*
 * Serializes and deserializes a message carrying an Int32 type, an Int64 chip amount and a nested
 * _USERINFO through BinaryWriter and BinaryReader. Save and Load visit the same fields in the same
 * order, and GetLength sums the size of each. When bSubMessageFlag is false, all three also
 * account for the leading message ID, which is written in network byte order.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_Betting_R2C_1 : IMessage
{
	public const int nMsgID = 80112746;
	
	private bool bSubMessageFlag;
	
	public Int32   type;
	public Int64 chip;
	/// <summary>
	/// Allocated up front because Load fills this same instance through Serializer.LoadMessage
	/// instead of replacing it.
	/// </summary>
	public _USERINFO  user = new _USERINFO();
	
	public XXP_POKER_Betting_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Betting_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetIntLength( type );
		len += Serializer.GetLongLength( chip );
		len += Serializer.GetMessageLength( user );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveInt( stream, type );
		Serializer.SaveLong( stream, chip );
		Serializer.SaveMessage( stream, user );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				// Thrown before any field is read, so a mismatched ID leaves type, chip and user
				// unchanged.
				throw new XDR.XDRException("XXP_POKER_Betting_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		type = Serializer.LoadInt( stream );
		chip = Serializer.LoadLong( stream );
		Serializer.LoadMessage( stream, user );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
