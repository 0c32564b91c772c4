/*
 * Encodes an Int32 round number followed by a counted list of _POT entries. The count is written
 * as a raw big-endian Int32 through BinaryWriter rather than through Serializer, and GetLength
 * accounts for it with a constant 4. Load checks the header ID when one is expected, reads the
 * round, and then replaces the pots list with newly built _POT objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_NextRound_R2C_1 : IMessage
{
	public const int nMsgID = 161599914;
	
	private bool bSubMessageFlag;
	
	public Int32       round;
	public List<_POT>  pots = new List<_POT>();
	
	public XXP_POKER_NextRound_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_NextRound_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetIntLength( round );
		// This is the count prefix; with an empty pots list, the body contributes only the round
		// size and these 4 bytes.
		len += 4;
		foreach( IMessage item in pots )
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
		
		Serializer.SaveInt( stream, round );
		stream.Write( IPAddress.HostToNetworkOrder( pots.Count ) );
		foreach( IMessage item in pots )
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
				throw new XDR.XDRException("XXP_POKER_NextRound_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		round = Serializer.LoadInt( stream );
		pots.Clear();
		// NetworkToHostOrder undoes the HostToNetworkOrder that Save applied to pots.Count.
		int count_pots = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0 ; i < count_pots ; ++i )
		{
			_POT to_add = new _POT();
			Serializer.LoadMessage( stream, to_add );
			pots.Add( to_add );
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
