/*
 * Serializes a game outcome: a nested _RESULT, a counted list of _USERRANK2 entries, a single
 * _USERRANK for myrank and a boolean isShowCard. The wire layout is the optional big-endian
 * message ID, then result, an Int32 count in network order, each rank, myrank and finally the
 * flag, and Load consumes exactly that sequence. GetLength mirrors the layout, adding a fixed 4
 * for the count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_GameResult_R2C_1 : IMessage
{
	public const int nMsgID = 21322010;
	
	private bool bSubMessageFlag;
	
	public _RESULT      result = new _RESULT();
	/// <summary>
	/// Replaced wholesale on Load: the list is cleared and refilled with freshly constructed
	/// _USERRANK2 objects, whereas result and myrank are loaded into their existing instances.
	/// </summary>
	public List<_USERRANK2>  ranks = new List<_USERRANK2>();
	public _USERRANK    myrank = new _USERRANK();
	public bool isShowCard;
	public XXP_POKER_GameResult_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GameResult_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetMessageLength( result );
		len += 4;
		foreach( IMessage item in ranks )
		{
			len += Serializer.GetMessageLength( item );
		}
		len += Serializer.GetMessageLength( myrank );
		len += Serializer.GetBooleanLength( isShowCard );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveMessage( stream, result );
		stream.Write( IPAddress.HostToNetworkOrder( ranks.Count ) );
		foreach( IMessage item in ranks )
		{
			Serializer.SaveMessage( stream, item );
		}
		Serializer.SaveMessage( stream, myrank );
		Serializer.SaveBoolean( stream, isShowCard );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_GameResult_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		Serializer.LoadMessage( stream, result );
		ranks.Clear();
		// The count is read only after result is loaded, matching Save; with a count of 3, the
		// loop reads three _USERRANK2 entries before myrank.
		int count_ranks = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0 ; i < count_ranks ; ++i )
		{
			_USERRANK2 to_add = new _USERRANK2();
			Serializer.LoadMessage( stream, to_add );
			ranks.Add( to_add );
		}
		Serializer.LoadMessage( stream, myrank );
		isShowCard = Serializer.LoadBoolean( stream );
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
