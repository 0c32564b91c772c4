/*
 * Has no payload, so the message is just its ID. GetLength counts it, Save writes it and Load
 * checks it, and each of these is skipped while the sub-message flag is set.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetParameters_C2L_2 : IMessage
{
	/// <summary>
	/// This ID is the only difference in the stream from GetParameters_C2L_1, whose body is also
	/// empty, so a reader can tell the two apart only by this value.
	/// </summary>
	public const int nMsgID = 103868186;
	
	bool bSubMessageFlag;
	public XXP_CASINO_GetParameters_C2L_2()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetParameters_C2L_2";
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
			// A stream carrying any other ID, including the GetParameters_C2L_1 ID, makes Load
			// throw XDRException.
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetParameters_C2L_2.Load() - Invalid message identifier");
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
