/*
 * Delivers a list of _CARD hands plus a nested _USERINFO. Save writes the optional message ID,
 * then hands.Count as a network-order Int32, each card and finally the user. Load reads the same
 * sequence and throws XDRException if the header ID differs. GetLength totals the same pieces,
 * with a literal 4 standing for the count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_HandCardsDelivery_R2C_1 : IMessage
{
	public const int nMsgID = 76059354;
	
	private bool bSubMessageFlag;
	
	public List<_CARD> hands = new List<_CARD>();
	public _USERINFO   user = new _USERINFO();
	
	public XXP_POKER_HandCardsDelivery_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_HandCardsDelivery_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += 4;
		foreach( IMessage item in hands )
		{
			len += Serializer.GetMessageLength( item );
		}
		// The user block follows the card list, so its position in the stream depends on how many
		// cards come before it.
		len += Serializer.GetMessageLength( user );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		stream.Write( IPAddress.HostToNetworkOrder( hands.Count ) );
		foreach( IMessage item in hands )
		{
			Serializer.SaveMessage( stream, item );
		}
		Serializer.SaveMessage( stream, user );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_HandCardsDelivery_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		// Existing cards are discarded before decoding, so the list ends with exactly count_hands
		// new _CARD objects, or none if the count is not positive.
		hands.Clear();
		int count_hands = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0 ; i < count_hands ; ++i )
		{
			_CARD to_add = new _CARD();
			Serializer.LoadMessage( stream, to_add );
			hands.Add( to_add );
		}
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
