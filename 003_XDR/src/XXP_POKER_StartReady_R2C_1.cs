/*
 * Transfers the list of players as _USERINFO entries: an Int32 element count in network byte
 * order, then each player as a nested message, all after the optional message ID. Load checks the
 * ID when one is expected, clears players, and appends one freshly constructed _USERINFO for each
 * counted entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_StartReady_R2C_1 : IMessage
{
	public const int nMsgID = 81875482;
	
	private bool bSubMessageFlag;
	
	public List<_USERINFO> players = new List<_USERINFO>();
	
	public XXP_POKER_StartReady_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_StartReady_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		// The 4 matches the Int32 count written by Save; with three players, the length is the
		// header size plus 4 plus the three player lengths.
		len += 4;
		foreach( IMessage item in players )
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
		
		stream.Write( IPAddress.HostToNetworkOrder( players.Count ) );
		foreach( IMessage item in players )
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
				throw new XDR.XDRException("XXP_POKER_StartReady_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		players.Clear();
		// A count of zero or less leaves the players list empty, since the loop never iterates.
		int count_players = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0 ; i < count_players ; ++i )
		{
			_USERINFO to_add = new _USERINFO();
			Serializer.LoadMessage( stream, to_add );
			players.Add( to_add );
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
