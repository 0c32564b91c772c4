/*
 * Carries a long userNo and two boolean switches, excludeInGameFriends and excludeLostFriends, to
 * and from a binary stream. The fields follow an optional message-ID header in the same order in
 * GetLength, Save and Load. The header is used only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_CASINO_GetFriendCount_C2L_1 : IMessage
{
	public const int nMsgID = 8320986;
	
	bool bSubMessageFlag;
	public long userNo;
	public bool excludeInGameFriends;
	public bool excludeLostFriends;
	public XXP_CASINO_GetFriendCount_C2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_CASINO_GetFriendCount_C2L_1";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetBooleanLength( excludeInGameFriends );
		nLength += Serializer.GetBooleanLength( excludeLostFriends );
	
		return nLength;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, userNo );
		// The two booleans are written in declaration order and read back in that order, so
		// swapping them on one side would silently swap their meanings.
		Serializer.SaveBoolean( stream, excludeInGameFriends );
		Serializer.SaveBoolean( stream, excludeLostFriends );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int messageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( messageID != nMsgID )
			{
				throw new XDRException("XXP_CASINO_GetFriendCount_C2L_1.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong( stream );
		excludeInGameFriends = Serializer.LoadBoolean( stream );
		excludeLostFriends = Serializer.LoadBoolean( stream );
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
