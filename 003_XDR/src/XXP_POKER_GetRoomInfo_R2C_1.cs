/*
 * Moves a _JOINROOMINFO, a _USERRANK2 and a betable flag across the wire, in that order, behind an
 * optional message ID written in network byte order. Both nested objects are created with the
 * instance and filled in place by Load. After a Load they hold the decoded values while remaining
 * the same objects.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_POKER_GetRoomInfo_R2C_1 : IMessage
{
	public const int nMsgID = 107823850;
	
	private bool bSubMessageFlag;
	
	public _JOINROOMINFO  info = new _JOINROOMINFO();
	public _USERRANK2     rank = new _USERRANK2();
	public bool           betable;
	public XXP_POKER_GetRoomInfo_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GetRoomInfo_R2C_1";
	}

	public override int GetLength()
	{
		int len = 0;
		
		if( !bSubMessageFlag )
		{
			len += Serializer.GetIntLength( nMsgID );
		}
		
		len += Serializer.GetMessageLength( info );
		len += Serializer.GetMessageLength( rank );
		// The boolean comes last in GetLength, Save and Load alike; inserting a field elsewhere in
		// only one of them would shift every later read.
		len += Serializer.GetBooleanLength( betable );
		
		return len;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		
		Serializer.SaveMessage( stream, info );
		Serializer.SaveMessage( stream, rank );
		Serializer.SaveBoolean( stream, betable );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("XXP_POKER_GetRoomInfo_R2C_1.Load() - Invalid message identifier");
			}
		}
		
		Serializer.LoadMessage( stream, info );
		Serializer.LoadMessage( stream, rank );
		betable = Serializer.LoadBoolean( stream );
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
