/*
 * Defines room protocol messages that turn typed fields into bytes and back through the shared
 * Serializer. Each class holds a fixed integer identifier. Save writes that identifier in network
 * byte order and then its fields. Load reads the identifier, checks it, and then reads the fields
 * in the same order. GetLength adds up the same parts, so a caller can size a buffer before
 * saving. A per-instance sub-message flag removes the identifier from all three paths when the
 * message is embedded in another. Nested messages go through Serializer as objects, and the two
 * list events write a big-endian item count before their elements.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries a room identifier, a create flag and a user info; the wire order is roomID, create,
/// userInfo, and GetLength, Save and Load must list them in that same order.
/// </summary>
public sealed class XR_Req_JoinRoom_C2R_1: IMessage
{
	
	/// <summary>
	/// Written first on the wire and compared in Load; changing this value makes the class reject
	/// bytes produced with the old one.
	/// </summary>
	public const int nMsgID = 134427738;
	/// <summary>
	/// When true, the leading identifier is neither counted, written nor expected, so writer and
	/// reader must agree on this flag or the reader starts reading fields from the identifier's
	/// bytes.
	/// </summary>
	private bool bSubMessageFlag;
	
	/// <summary>
	/// Created up front because Serializer.LoadMessage is given an existing object to fill rather
	/// than returning one, so this must not be null when Load runs.
	/// </summary>
	public XR_RoomID roomID = new XR_RoomID();
	public bool create;
	public XR_UserInfo userInfo = new XR_UserInfo();

	public XR_Req_JoinRoom_C2R_1()
	{
		// A new instance starts as a standalone message, so it writes and expects its identifier
		// until SetSubMessageFlag(true) is called.
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Req_JoinRoom_C2R_1";
	}
	
	/// <summary>
	/// Sums the parts Save writes: the identifier only when standalone, then each field's
	/// serialized size. With the flag set, the result is just the sizes of roomID, create and
	/// userInfo.
	/// </summary>
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetBooleanLength( this.create );
		l += Serializer.GetMessageLength( this.userInfo );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			// HostToNetworkOrder makes the identifier big-endian on any machine, matching the
			// NetworkToHostOrder conversion in Load.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveBoolean( stream, this.create );
		Serializer.SaveMessage( stream, this.userInfo );
	}
	
	/// <summary>
	/// Fills this instance in place; if the stream ends before the identifier is complete,
	/// BinaryReader.ReadInt32 throws EndOfStreamException.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// A mismatch throws before any field is read, so the fields keep their previous values
			// when bytes of another message type are passed in.
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Req_JoinRoom_C2R_1.Load() - Invalid message identifier" );
		}
		// Fields are read in the order Save wrote them; reordering here without the same change in
		// Save misreads every later byte.
		Serializer.LoadMessage( stream, this.roomID );
		this.create = Serializer.LoadBoolean( stream );
		Serializer.LoadMessage( stream, this.userInfo );
	}
	
	/// <summary>
	/// GetLength, Save and Load each read the flag when they are called, so set it before any of
	/// them for the change to take effect.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries only a room identifier; standalone, its bytes are the identifier header followed by
/// roomID's serialized form.
/// </summary>
public sealed class XR_Req_LeaveRoom_C2R_1: IMessage
{
	
	public const int nMsgID = 122178138;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();

	public XR_Req_LeaveRoom_C2R_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Req_LeaveRoom_C2R_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		// Only roomID follows the optional header, so as a sub-message the length equals roomID's
		// serialized size.
		l += Serializer.GetMessageLength( this.roomID );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// XR_Req_Send_C2R_1, XR_Event_RoomDestroyed_L2C_1 and XR_Req_Send_R2C_1 use the same
			// roomID-only layout, so this identifier check is the only thing that tells their
			// bytes apart.
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Req_LeaveRoom_C2R_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Same roomID-only layout as XR_Req_LeaveRoom_C2R_1 with a different identifier; as a sub-message
/// its bytes match that class exactly.
/// </summary>
public sealed class XR_Req_Send_C2R_1: IMessage
{
	
	public const int nMsgID = 172330938;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();

	public XR_Req_Send_C2R_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Req_Send_C2R_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// Rejects any standalone payload whose leading identifier differs, including messages
			// with an identical body layout.
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Req_Send_C2R_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID, two integers and a UTF-8 string, written in that order; XR_Fail_R2C_1 has the
/// same layout under another identifier.
/// </summary>
public sealed class XR_Fail_L2C_1: IMessage
{
	
	public const int nMsgID = 200530330;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public int failedMsgID;
	public int errorCode;
	/// <summary>
	/// Encoded with the "utf-8" name in GetLength, Save and Load; all three must use the same
	/// encoding name or the measured length and the written bytes disagree.
	/// </summary>
	public string errorMessage;

	public XR_Fail_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Fail_L2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetIntLength( this.failedMsgID );
		l += Serializer.GetIntLength( this.errorCode );
		// Measured with the same encoding name Save uses, so this term matches the bytes the
		// string contributes on the wire.
		l += Serializer.GetStringLength( this.errorMessage, "utf-8" );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveInt( stream, this.failedMsgID );
		Serializer.SaveInt( stream, this.errorCode );
		// The string is written last, after both integers, and Load reads it back in that
		// position.
		Serializer.SaveString( stream, this.errorMessage, "utf-8" );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Fail_L2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		this.failedMsgID = Serializer.LoadInt( stream );
		this.errorCode = Serializer.LoadInt( stream );
		this.errorMessage = Serializer.LoadString( stream, "utf-8" );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID followed by one integer errorCode; XR_Ans_LeaveRoom_R2C_1 uses the same layout.
/// </summary>
public sealed class XR_Ans_GetRoomList_L2C_1: IMessage
{
	
	public const int nMsgID = 54378858;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public int errorCode;

	public XR_Ans_GetRoomList_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Ans_GetRoomList_L2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		// One integer follows roomID, matching the single SaveInt call in Save.
		l += Serializer.GetIntLength( this.errorCode );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveInt( stream, this.errorCode );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Ans_GetRoomList_L2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// errorCode is read after roomID because Save writes it after roomID.
		this.errorCode = Serializer.LoadInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries only a room identifier, with the same body as the other roomID-only messages here.
/// </summary>
public sealed class XR_Event_RoomDestroyed_L2C_1: IMessage
{
	
	public const int nMsgID = 113908106;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();

	public XR_Event_RoomDestroyed_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_RoomDestroyed_L2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		// As a sub-message the length is just roomID's size; standalone, the identifier's size is
		// added first.
		l += Serializer.GetMessageLength( this.roomID );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_RoomDestroyed_L2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Same field order as XR_Fail_L2C_1: roomID, failedMsgID, errorCode, then a UTF-8 errorMessage.
/// </summary>
public sealed class XR_Fail_R2C_1: IMessage
{
	
	public const int nMsgID = 190580794;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public int failedMsgID;
	public int errorCode;
	public string errorMessage;

	public XR_Fail_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Fail_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetIntLength( this.failedMsgID );
		l += Serializer.GetIntLength( this.errorCode );
		l += Serializer.GetStringLength( this.errorMessage, "utf-8" );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveInt( stream, this.failedMsgID );
		Serializer.SaveInt( stream, this.errorCode );
		Serializer.SaveString( stream, this.errorMessage, "utf-8" );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Fail_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		this.failedMsgID = Serializer.LoadInt( stream );
		this.errorCode = Serializer.LoadInt( stream );
		// Reads the string last with the same "utf-8" name Save used; a different name here would
		// decode the bytes differently.
		this.errorMessage = Serializer.LoadString( stream, "utf-8" );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID, an integer errorCode and a nested roomInfo message, written in that order.
/// </summary>
public sealed class XR_Ans_JoinRoom_R2C_1: IMessage
{
	
	public const int nMsgID = 152535514;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public int errorCode;
	/// <summary>
	/// Created up front so Load can fill it in place; Save writes it whatever errorCode holds,
	/// because no branch depends on that value.
	/// </summary>
	public XR_RoomInfo roomInfo = new XR_RoomInfo();

	public XR_Ans_JoinRoom_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Ans_JoinRoom_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetIntLength( this.errorCode );
		l += Serializer.GetMessageLength( this.roomInfo );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveInt( stream, this.errorCode );
		// roomInfo is written after errorCode, so a reader must take the integer before the nested
		// message.
		Serializer.SaveMessage( stream, this.roomInfo );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Ans_JoinRoom_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		this.errorCode = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, this.roomInfo );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID followed by errorCode, the same body layout as XR_Ans_GetRoomList_L2C_1.
/// </summary>
public sealed class XR_Ans_LeaveRoom_R2C_1: IMessage
{
	
	public const int nMsgID = 183448698;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public int errorCode;

	public XR_Ans_LeaveRoom_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Ans_LeaveRoom_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetIntLength( this.errorCode );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveInt( stream, this.errorCode );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Ans_LeaveRoom_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// Reads the integer after roomID, in the order Save writes them.
		this.errorCode = Serializer.LoadInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Another roomID-only message; only its identifier separates it from XR_Req_Send_C2R_1 on the
/// wire.
/// </summary>
public sealed class XR_Req_Send_R2C_1: IMessage
{
	
	public const int nMsgID = 219510554;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();

	public XR_Req_Send_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Req_Send_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Req_Send_R2C_1.Load() - Invalid message identifier" );
		}
		// Only roomID is read after the optional identifier check.
		Serializer.LoadMessage( stream, this.roomID );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID followed by a nested XR_UserInfo; both nested objects are created at construction
/// so Load can fill them.
/// </summary>
public sealed class XR_Event_UserJoinRoom_R2C_1: IMessage
{
	
	public const int nMsgID = 81644618;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public XR_UserInfo userInfo = new XR_UserInfo();

	public XR_Event_UserJoinRoom_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_UserJoinRoom_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		// Adds the nested user info's size after roomID's, in the same order Save writes them.
		l += Serializer.GetMessageLength( this.userInfo );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveMessage( stream, this.userInfo );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_UserJoinRoom_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		Serializer.LoadMessage( stream, this.userInfo );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Same outer layout as XR_Event_UserJoinRoom_R2C_1, but the nested user info is an
/// XR_UserInfoExtra, so its bytes can only be read by this class.
/// </summary>
public sealed class XR_Event_UserJoinRoomEx_R2C_1: IMessage
{
	
	public const int nMsgID = 113564090;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public XR_UserInfoExtra userInfo = new XR_UserInfoExtra();

	public XR_Event_UserJoinRoomEx_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_UserJoinRoomEx_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetMessageLength( this.userInfo );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveMessage( stream, this.userInfo );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_UserJoinRoomEx_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// The nested object's own Load decides how many bytes it consumes, so the reader must use
		// the matching class.
		Serializer.LoadMessage( stream, this.userInfo );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Same outer layout as XR_Event_UserJoinRoomEx_R2C_1 with an XR_UserInfoExtra_2 payload and its
/// own identifier.
/// </summary>
public sealed class XR_Event_UserJoinRoomEx_R2C_2: IMessage
{
	
	public const int nMsgID = 176906170;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public XR_UserInfoExtra_2 userInfo = new XR_UserInfoExtra_2();

	public XR_Event_UserJoinRoomEx_R2C_2()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_UserJoinRoomEx_R2C_2";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		l += Serializer.GetMessageLength( this.userInfo );
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		Serializer.SaveMessage( stream, this.userInfo );
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_UserJoinRoomEx_R2C_2.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// Reads into the XR_UserInfoExtra_2 created at construction; reading bytes written for
		// another info type would misread them.
		Serializer.LoadMessage( stream, this.userInfo );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

/// <summary>
/// Carries roomID followed by a counted list of XR_UserInfoExtra. The list is written as a 4-byte
/// big-endian count and then each element in list order.
/// </summary>
public sealed class XR_Event_UserJoinRoomExList_R2C_1: IMessage
{
	
	public const int nMsgID = 175875050;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	/// <summary>
	/// Created empty so Load can call Clear and Add on it without a null check; Load replaces its
	/// contents each time it runs.
	/// </summary>
	public List<XR_UserInfoExtra> userInfos = new List<XR_UserInfoExtra>();

	public XR_Event_UserJoinRoomExList_R2C_1()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_UserJoinRoomExList_R2C_1";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		// Counts the 4 bytes that BinaryWriter.Write(int) emits for the item count in Save.
		l += 4; // number of items.
		
		// Each element adds its own serialized size. For example, two elements of 30 and 40 bytes
		// give header + roomID + 4 + 70.
		foreach( IMessage p in userInfos )
		{
			l += Serializer.GetMessageLength( p );
		}
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		// The count is converted to big-endian; for 3 users the 4 bytes are 00 00 00 03, which
		// Load turns back into 3.
		stream.Write( IPAddress.HostToNetworkOrder( this.userInfos.Count ) );
		
		// Elements are written in list order, and Load adds them back in that same order.
		foreach( var usrInfoExtra in userInfos )
		{
			Serializer.SaveMessage( stream, usrInfoExtra );
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_UserJoinRoomExList_R2C_1.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// Cleared first so that loading into a reused instance replaces the previous users instead
		// of adding to them.
		this.userInfos.Clear();
		// If the count read here is zero or negative, the loop below does not run and the list
		// stays empty.
		int _numberOfItem = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cou = 0; cou < _numberOfItem; cou++ )
		{
			// A fresh object for each element, so every list entry is a separate instance filled
			// from its own bytes.
			XR_UserInfoExtra _tmpUserInfoExtra = new XR_UserInfoExtra();
			Serializer.LoadMessage( stream, _tmpUserInfoExtra );
			this.userInfos.Add ( _tmpUserInfoExtra );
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
};

/// <summary>
/// Same layout as XR_Event_UserJoinRoomExList_R2C_1, but the elements are XR_UserInfoExtra_2 and
/// the identifier differs, so each version reads only its own element format.
/// </summary>
public sealed class XR_Event_UserJoinRoomExList_R2C_2: IMessage
{
	
	public const int nMsgID = 192243626;
	private bool bSubMessageFlag;
	
	public XR_RoomID roomID = new XR_RoomID();
	public List<XR_UserInfoExtra_2> userInfos = new List<XR_UserInfoExtra_2>();

	public XR_Event_UserJoinRoomExList_R2C_2()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XR_Event_UserJoinRoomExList_R2C_2";
	}
	
	public override int GetLength()
	{
		int l = 0;
		
		if( !this.bSubMessageFlag )
		{
			l += Serializer.GetIntLength( nMsgID );
		}
		l += Serializer.GetMessageLength( this.roomID );
		// The 4 bytes of the item count are counted here, just as in version 1, before the
		// elements' sizes are added.
		l += 4; // number of items.
		
		foreach( IMessage p in userInfos )
		{
			l += Serializer.GetMessageLength( p );
		}
		return l;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !this.bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveMessage( stream, this.roomID );
		// The count goes out big-endian ahead of the elements, so a reader learns how many to
		// expect before reading any of them.
		stream.Write( IPAddress.HostToNetworkOrder( this.userInfos.Count ) );
		
		foreach( var usrInfoExtra in userInfos )
		{
			Serializer.SaveMessage( stream, usrInfoExtra );
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgIDCheck;
		if( !this.bSubMessageFlag)
		{
			nMsgIDCheck = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgIDCheck != nMsgID )	throw new XDRException( "XR_Event_UserJoinRoomExList_R2C_2.Load() - Invalid message identifier" );
		}
		Serializer.LoadMessage( stream, this.roomID );
		// Clears earlier contents so repeated Load calls do not accumulate entries.
		this.userInfos.Clear();
		int _numberOfItem = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cou = 0; cou < _numberOfItem; cou++ )
		{
			// Each element is built as XR_UserInfoExtra_2, the type Save writes for this version.
			XR_UserInfoExtra_2 _tmpUserInfoExtra = new XR_UserInfoExtra_2();
			Serializer.LoadMessage( stream, _tmpUserInfoExtra );
			this.userInfos.Add ( _tmpUserInfoExtra );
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
};
