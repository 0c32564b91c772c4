/*
 * Carries a single long userNo to and from a binary stream after an optional message-ID header.
 * The header is counted, written and checked only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetProfile_C2L_2 : IMessage
{
	/// <summary>
	/// This class has the same field layout as GetProfile_C2L_1, so this ID is the only thing that
	/// separates the two in a stream.
	/// </summary>
	public const int nMsgID = 174391082;
	
	bool bSubMessageFlag;
	public long userNo;
	public XXP_CASINO_GetProfile_C2L_2()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetProfile_C2L_2";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetLongLength( userNo );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, userNo );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				// A stream carrying GetProfile_C2L_1's ID lands here too, because the bodies are
				// identical and only the header differs.
				throw new XDRException("XXP_CASINO_GetProfile_C2L_2.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong( stream );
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
