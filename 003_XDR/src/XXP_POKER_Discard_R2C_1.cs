/*
 * Transfers a variable-length list of _CARD values as a 4-byte big-endian count followed by each
 * card serialized as a nested message, optionally preceded by the message ID. Load rebuilds the
 * list from scratch rather than appending to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_Discard_R2C_1 : IMessage
{
	public const int nMsgID = 89104106;
	
	private bool bSubMessageFlag;
	
	public List<_CARD> cards = new List<_CARD>();
	
	public XXP_POKER_Discard_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Discard_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		// Four bytes for the Int32 count that Save writes directly with BinaryWriter; for example,
		// two cards give the header plus 4 plus the two card lengths.
		len += 4;
		foreach( IMessage item in cards )
		{
			len += Serializer.GetMessageLength( item );
		}
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		stream.Write( IPAddress.HostToNetworkOrder( cards.Count ) );
		foreach( IMessage item in cards )
		{
			Serializer.SaveMessage( stream, item );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_Discard_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		// Clearing first means that reloading a reused instance replaces the previous cards; a
		// zero or negative count leaves the list empty because the loop body never runs.
		cards.Clear();
		int count_cards = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0 ; i < count_cards ; ++i )
		{
			_CARD to_add = new _CARD();
			Serializer.LoadMessage( stream, to_add );
			cards.Add( to_add );
		}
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
