/*
 * Carries one UTF-8 string, nickName, to and from a binary stream after an optional message-ID
 * header. The header is present only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_SetNickName_C2L_1 : IMessage
{
	public const int nMsgID = 234853978;
	
	bool bSubMessageFlag;
	public string nickName;
	public XXP_CASINO_SetNickName_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_SetNickName_C2L_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// The length is computed with the same "utf-8" encoding name that Save and Load pass, so
		// the counted size and the written size come from one encoding.
		nLength += Serializer.GetStringLength( nickName, "utf-8" );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveString( stream, nickName, "utf-8" );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				// nickName is read only after this check passes, so a wrong ID leaves its previous
				// value unchanged.
				throw new XDRException("XXP_CASINO_SetNickName_C2L_1.Load() - Invalid message identifier");
			}
		}
		nickName = Serializer.LoadString( stream, "utf-8" );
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
