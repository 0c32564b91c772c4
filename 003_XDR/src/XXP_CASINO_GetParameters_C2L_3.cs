/*
 * Sends a list of UTF-8 strings, query, as a count followed by each string, after an optional
 * message-ID header. GetLength adds four bytes for the count plus each string's encoded length,
 * matching what Save writes. Load clears the list and reads back exactly the count it finds.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetParameters_C2L_3 : IMessage
{
	public const int nMsgID = 104591706;
	
	bool bSubMessageFlag;
	public List<string> query = new List<string>();
	public XXP_CASINO_GetParameters_C2L_3()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetParameters_C2L_3";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// For example, for query ["a","b"] the result is the header (if present) plus 4 plus the
		// two string lengths that Serializer reports.
		nLength += 4; // query length
		foreach( string listQuery in query )
		{
			nLength += Serializer.GetStringLength( listQuery, "utf-8" );
		}
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		stream.Write( IPAddress.HostToNetworkOrder( query.Count ) );
		foreach( string listQuery in query )
		{
			Serializer.SaveString( stream, listQuery, "utf-8" );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetParameters_C2L_3.Load() - Invalid message identifier");
			}
		}
		// Without the Clear, a reused object would keep the strings from the previous load. A
		// count of zero, or a negative count, leaves the list empty.
		query.Clear();
		int queryLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int queryIndex = 0; queryIndex < queryLength; queryIndex++ )
		{
			string listQuery = Serializer.LoadString( stream, "utf-8" );
			query.Add( listQuery );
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
