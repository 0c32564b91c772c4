/*
 * Carries a UInt32 result and an Int64 buyIn, encoded and decoded in that fixed order. GetLength,
 * Save and Load all branch on bSubMessageFlag: only when it is false do they count, write, or read
 * and check the big-endian message ID ahead of the fields. The writer and the reader must
 * therefore agree on the flag.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_BuyIn_R2C_1 : IMessage
{
	public const int nMsgID = 76737978;
	
	private bool bSubMessageFlag;
	
	public UInt32  result;
	public Int64   buyIn;
	
	public XXP_POKER_BuyIn_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_BuyIn_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetUIntLength( result );
		len += Serializer.GetLongLength( buyIn );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveUInt( stream, result );
		Serializer.SaveLong( stream, buyIn );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			// The ID is converted from network to host order before the comparison, mirroring
			// HostToNetworkOrder in Save; a different ID throws XDRException.
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_BuyIn_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		result = Serializer.LoadUInt( stream );
		buyIn = Serializer.LoadLong( stream );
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
