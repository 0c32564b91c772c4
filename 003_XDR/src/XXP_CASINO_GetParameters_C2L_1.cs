/*
 * Has no payload, so the message consists only of its ID. GetLength, Save and Load each handle
 * that header alone, and with the sub-message flag set they handle nothing.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetParameters_C2L_1 : IMessage
{
	public const int nMsgID = 103868202;
	
	bool bSubMessageFlag;
	public XXP_CASINO_GetParameters_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetParameters_C2L_1";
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
			// Apart from nMsgID and the name, this class matches GetParameters_C2L_2, so the ID
			// alone tells the two apart in the stream.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// Load reads the four-byte ID with ReadInt32 and throws XDRException on any other
			// value.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetParameters_C2L_1.Load() - Invalid message identifier");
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
