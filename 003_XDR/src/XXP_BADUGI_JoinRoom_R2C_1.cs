/*
 * Sends a list of _DISCARDINFO records as a count followed by each record, after an optional
 * message-ID header. GetLength mirrors Save, and Load rebuilds the list from the count it reads.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;


public sealed class XXP_BADUGI_JoinRoom_R2C_1 : IMessage
{
	public const int nMsgID = 135591674;
	
	bool bSubMessageFlag;
	public List<_DISCARDINFO> infos = new List<_DISCARDINFO>();
	public XXP_BADUGI_JoinRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BADUGI_JoinRoom_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// This matches the Int32 count that Save writes through BinaryWriter, which takes four
		// bytes. For example, two records give 4 plus both records' message lengths, plus the
		// header when present.
		nLength += 4; // infos length
		IMessage listInfos;
		foreach( _DISCARDINFO listInfos_loopVar in infos )
		{
		    listInfos = listInfos_loopVar;
			nLength += Serializer.GetMessageLength( listInfos );
		}
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		// The count is written directly through BinaryWriter in network byte order, not through
		// Serializer, and Load reads it back the same way.
		stream.Write( IPAddress.HostToNetworkOrder( infos.Count ) );
		IMessage listInfos;
		foreach( _DISCARDINFO listInfos_loopVar in infos )
		{
		    listInfos = listInfos_loopVar;
			Serializer.SaveMessage( stream, listInfos );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BADUGI_JoinRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Clearing first means that loading twice into one object replaces the list instead of
		// appending to it. A count of zero or below leaves the list empty.
		infos.Clear();
		int infosLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int infosIndex = 0; infosIndex < infosLength; infosIndex++ )
		{
		    _DISCARDINFO listInfos = new _DISCARDINFO();
			Serializer.LoadMessage( stream, listInfos );
			infos.Add( listInfos );
		}
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
