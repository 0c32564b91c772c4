/*
 * Holds a single UInt32 result, so the serialized form is just the optional big-endian message ID
 * followed by that value. GetLength, Save and Load each test bSubMessageFlag to decide whether the
 * ID header is counted, written, or read and checked.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_StandUp_R2C_1 : IMessage
{
	public const int nMsgID = 134797066;
	
	private bool bSubMessageFlag;
	
	public UInt32 result;
	
	public XXP_POKER_StandUp_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_StandUp_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetUIntLength( result );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// HostToNetworkOrder makes the ID big-endian whatever the machine's byte order, and
			// Load reverses it with NetworkToHostOrder.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveUInt( stream, result );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				// A mismatched ID throws before result is read, leaving result unchanged.
				throw new XDR.XDRException("XXP_POKER_StandUp_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		result = Serializer.LoadUInt( stream );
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
