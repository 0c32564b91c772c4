/*
 * Carries a single long userNo to and from a binary stream behind an optional message-ID header.
 * GetLength, Save and Load all check the sub-message flag in the same way.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetProfile_C2L_1 : IMessage
{
	/// <summary>
	/// This class shares its layout with GetProfile_C2L_2, and only this ID differs, so the ID is
	/// what makes Load reject the other variant.
	/// </summary>
	public const int nMsgID = 175111978;
	
	bool bSubMessageFlag;
	public long userNo;
	public XXP_CASINO_GetProfile_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetProfile_C2L_1";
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
				throw new XDRException("XXP_CASINO_GetProfile_C2L_1.Load() - Invalid message identifier");
			}
		}
		// userNo is read only after the ID check has passed; on a mismatch it keeps its earlier
		// value.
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
