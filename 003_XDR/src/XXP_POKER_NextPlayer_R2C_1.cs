/*
 * Serializes a turn update: an Int32 type, two nested _PLAYERINFO blocks (next and user), a
 * bettingable flag, and two Int64 amounts, callable and raiseable. Every method walks the fields
 * in declaration order, and the message ID comes ahead of them only when bSubMessageFlag is false.
 * Because nothing in the stream labels the fields, GetLength, Save and Load must list them
 * identically.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_NextPlayer_R2C_1 : IMessage
{
	public const int nMsgID = 130490346;
	
	private bool bSubMessageFlag;
	
	public Int32 type;
	/// <summary>
	/// next and user share the _PLAYERINFO type, so only their position tells them apart on the
	/// wire; swapping the two calls in Save or in Load would silently swap the players.
	/// </summary>
	public _PLAYERINFO next = new _PLAYERINFO();
	public _PLAYERINFO user = new _PLAYERINFO();
	public bool bettingable;
	public Int64 callable;
	public Int64 raiseable;
	public XXP_POKER_NextPlayer_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_NextPlayer_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetIntLength( type );
		len += Serializer.GetMessageLength( next );
		len += Serializer.GetMessageLength( user );
		len += Serializer.GetBooleanLength( bettingable );
		len += Serializer.GetLongLength( callable );
		len += Serializer.GetLongLength( raiseable );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveInt( stream, type );
		Serializer.SaveMessage( stream, next );
		Serializer.SaveMessage( stream, user );
		Serializer.SaveBoolean( stream, bettingable );
		Serializer.SaveLong( stream, callable );
		Serializer.SaveLong( stream, raiseable );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_NextPlayer_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		type = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, next );
		Serializer.LoadMessage( stream, user );
		bettingable = Serializer.LoadBoolean( stream );
		// callable is read before raiseable, the same order in which Save writes them.
		callable = Serializer.LoadLong( stream );
		raiseable = Serializer.LoadLong( stream );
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
