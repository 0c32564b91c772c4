/*
 * Has no payload; the message is only its ID. GetLength counts that header, Save writes it and
 * Load verifies it, and with the sub-message flag set all three do nothing.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetAccount_C2L_1 : IMessage
{
	public const int nMsgID = 42995418;
	
	bool bSubMessageFlag;
	public XXP_CASINO_GetAccount_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetAccount_C2L_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// Any other ID in the stream throws XDRException; because the message has no fields,
			// this check is the only validation Load performs.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetAccount_C2L_1.Load() - Invalid message identifier");
			}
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
