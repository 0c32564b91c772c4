/*
 * Serializes a sit-down reply consisting of a nested _PLAYERINFO followed by a UInt32 result. The
 * nested user comes before the result in GetLength, Save and Load alike. The optional message ID
 * header precedes both when bSubMessageFlag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_SitDown_R2C_1 : IMessage
{
	public const int nMsgID = 181563562;
	
	private bool bSubMessageFlag;
	
	public _PLAYERINFO user = new _PLAYERINFO();
	public UInt32 result;
	public XXP_POKER_SitDown_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_SitDown_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetMessageLength( user );
		len += Serializer.GetUIntLength( result );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveMessage( stream, user );
		Serializer.SaveUInt( stream, result );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_SitDown_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		// user is filled in place before result is read, so if the nested load throws, result
		// keeps its previous value.
		Serializer.LoadMessage( stream, user );
		result = Serializer.LoadUInt( stream );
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
