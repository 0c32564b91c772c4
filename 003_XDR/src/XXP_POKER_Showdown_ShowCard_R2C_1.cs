/*
 * Carries a showdown update made of an isShowCard flag, an Int32 sitno and a nested _USERRANK.
 * Save emits the optional big-endian message ID and then these three fields in order. Load reads
 * them back the same way, loading rank into the instance created with the object.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_Showdown_ShowCard_R2C_1 : IMessage
{
	public const int nMsgID = 184765642;
	
	private bool bSubMessageFlag;
	
	public bool isShowCard;
	public Int32 sitno;
	public _USERRANK rank = new _USERRANK();
	
	public XXP_POKER_Showdown_ShowCard_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Showdown_ShowCard_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetBooleanLength( isShowCard );
		len += Serializer.GetIntLength( sitno );
		len += Serializer.GetMessageLength( rank );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveBoolean( stream, isShowCard );
		Serializer.SaveInt( stream, sitno );
		Serializer.SaveMessage( stream, rank );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				// Reached when the leading four bytes do not decode to nMsgID. This can happen
				// when data written with the flag set is read with the flag cleared, since the
				// first field's bytes are then taken as the ID.
				throw new XDR.XDRException("XXP_POKER_Showdown_ShowCard_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		isShowCard = Serializer.LoadBoolean( stream );
		sitno = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, rank );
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
