/*
 * Wraps a single nested _BACCARAT_USERINFO and serializes it after an optional message-ID header.
 * Length, write and read all hand the nested value to Serializer's message routines. This class
 * itself adds only the header, and only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_BACCARAT_Update_UserInfo_R2C_1 : IMessage
{
	public const int nMsgID = 259223018;
	
	bool bSubMessageFlag;
	/// <summary>
	/// The instance is created at construction, so GetLength, Save and Load have an object to work
	/// on without a prior assignment.
	/// </summary>
	public _BACCARAT_USERINFO userInfo = new _BACCARAT_USERINFO();
	public XXP_BACCARAT_Update_UserInfo_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_BACCARAT_Update_UserInfo_R2C_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetMessageLength( userInfo );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, userInfo );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_BACCARAT_Update_UserInfo_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Load passes the existing userInfo instance to Serializer rather than creating a new one.
		Serializer.LoadMessage( stream, userInfo );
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
