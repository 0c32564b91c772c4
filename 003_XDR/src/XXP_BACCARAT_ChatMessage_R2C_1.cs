/*
 * Carries a chat entry (sender and receiver as longs, type and index as ints, text as a UTF-8
 * string) to and from a binary stream. The three serialization methods share one field order after
 * an optional message-ID header, which exists only while the sub-message flag is false. Changing
 * the order in one method without the others misaligns every later field.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_BACCARAT_ChatMessage_R2C_1 : IMessage
{
	public const int nMsgID = 83650602;
	
	bool bSubMessageFlag;
	public long sender;
	public long receiver;
	public int type;
	public int index;
	public string text;
	public XXP_BACCARAT_ChatMessage_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BACCARAT_ChatMessage_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetLongLength( sender );
		nLength += Serializer.GetLongLength( receiver );
		nLength += Serializer.GetIntLength( type );
		nLength += Serializer.GetIntLength( index );
		// The size is computed with the same "utf-8" encoding name that Save and Load pass, which
		// keeps the counted size and the written size in step.
		nLength += Serializer.GetStringLength( text, "utf-8" );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, sender );
		Serializer.SaveLong( stream, receiver );
		Serializer.SaveInt( stream, type );
		Serializer.SaveInt( stream, index );
		Serializer.SaveString( stream, text, "utf-8" );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// On a wrong ID the exception is thrown before any field is read, so every field keeps
			// its previous value.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BACCARAT_ChatMessage_R2C_1.Load() - Invalid message identifier");
			}
		}
		sender = Serializer.LoadLong( stream );
		receiver = Serializer.LoadLong( stream );
		type = Serializer.LoadInt( stream );
		index = Serializer.LoadInt( stream );
		text = Serializer.LoadString( stream, "utf-8" );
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
