/*
 * Encodes a chat entry made of two UInt64 ids (sender and receiver), two Int32 values and a UTF-8
 * text string. Save writes the optional big-endian message ID and then the fields, and Load reads
 * them back in the identical sequence. GetLength adds up the per-field sizes that Serializer
 * reports for the same values.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_ChatMessage_R2C_1 : IMessage
{
	public const int nMsgID = 117010458;
	
	private bool bSubMessageFlag;
	
	public UInt64 sender;
	public UInt64 receiver;
	public Int32  type;
	public Int32  index;
	public string text;
	
	public XXP_POKER_ChatMessage_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_ChatMessage_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetULongLength( sender );
		len += Serializer.GetULongLength( receiver );
		len += Serializer.GetIntLength( type );
		len += Serializer.GetIntLength( index );
		// The size is computed for the same "utf-8" encoding that Save and Load pass, so changing
		// the encoding name in one place but not the others would make the reported length
		// disagree with the bytes written.
		len += Serializer.GetStringLength( text, "utf-8" );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveULong( stream, sender );
		Serializer.SaveULong( stream, receiver );
		Serializer.SaveInt( stream, type );
		Serializer.SaveInt( stream, index );
		Serializer.SaveString( stream, text, "utf-8" );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_ChatMessage_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		// Fields must be read in exactly the order Save wrote them, because the stream carries no
		// per-field tags.
		sender = Serializer.LoadULong( stream );
		receiver = Serializer.LoadULong( stream );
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
		return bSubMessageFlag;
	}
}
