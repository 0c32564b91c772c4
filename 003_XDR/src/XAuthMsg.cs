/*
 * Defines message types that convert themselves to a big-endian byte stream and back through
 * matching GetLength, Save and Load methods. Each type writes its fixed identifier first unless
 * its sub-message flag is set, then writes its fields in a fixed order. Load reads the fields back
 * in that same order and throws XDR.XDRException when the identifier it reads does not match.
 * Lists are written as a four-byte network-order count followed by each element. Nested messages
 * go through the serializer's SaveMessage, LoadMessage and GetMessageLength helpers. GetLength
 * sums the same pieces Save writes, so a field added or moved in one of the three methods must be
 * added or moved in all of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// Carries an integer id and an opaque byte payload. The payload gets a raw four-byte length prefix
/// written directly rather than through a serializer helper. It is the only type in this file whose
/// Load checks a length read from the stream against the data that is actually available.
/// </summary>
public sealed class _COMM_CompressMsg : XDR.IMessage
{
	public _COMM_CompressMsg()
	{
		// Starts as a top-level message, so Save and Load include the identifier. vecData is left
		// unset and must be assigned before GetLength or Save, because both read its Length.
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 94277754;
	}

	public override string GetName()
	{
		return "_COMM_CompressMsg";
	}

	public override int GetLength()
	{
		// For a 10-byte payload, the last two terms add 4 + 10 = 14 on top of the identifier and
		// nMsgId lengths.
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			// The identifier is counted only for a top-level message, which mirrors the condition
			// in Save and Load.
			num += XDR.Translator.Serializer.GetIntLength(94277754);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nMsgId);
		num += 4;
		return num + this.vecData.Length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The identifier is written by hand in network byte order; BinaryWriter writes an int
			// as four bytes. Load undoes this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(94277754));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nMsgId);
		// The payload length goes out as a plain four-byte network-order int, which matches the 4
		// counted in GetLength. The raw bytes follow with nothing between them.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecData.Length));
		stream.Write(this.vecData);
	}

	public override void Load(BinaryReader stream)
	{
		// For a sub-message the identifier is not on the wire, so nothing is read here and the
		// stream must already be positioned at nMsgId.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 94277754)
		{
			throw new XDR.XDRException("_COMM_CompressMsg.Load() - Invalid message identifier");
		}
		this.nMsgId = XDR.Translator.Serializer.LoadInt(stream);
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Rejects a negative count before allocating. On a seekable stream it also rejects a count
		// larger than the bytes left; for example, with 6 bytes remaining a count of 8 throws
		// here. Non-seekable streams skip this upper bound and rely on the short-read check below.
		if (count < 0 || (stream.BaseStream.CanSeek && count > stream.BaseStream.Length - stream.BaseStream.Position))
		{
			throw new XDR.XDRException("_COMM_CompressMsg.Load() - Invalid data length");
		}
		this.vecData = stream.ReadBytes(count);
		// BinaryReader.ReadBytes returns a shorter array instead of throwing when the stream ends
		// early, so a length mismatch means the input was truncated.
		if (this.vecData.Length != count)
		{
			throw new XDR.XDRException("_COMM_CompressMsg.Load() - Unexpected end of data");
		}
	}

	/// <summary>
	/// Set to true when this message is embedded in another, so its identifier is neither written,
	/// counted nor expected. The flag must have the same value when saving and when loading the
	/// same bytes, or the identifier is read as data or skipped.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	/// <summary>
	/// Mirrors the literal used by GetID, GetLength, Save and Load, none of which read this
	/// constant, so every copy of the value must be kept equal.
	/// </summary>
	public const int nMsgID = 94277754;

	private bool bSubMessageFlag;

	/// <summary>
	/// Differs from the nMsgID constant only in letter case. It is the integer carried in the
	/// message body and is serialized before the payload count.
	/// </summary>
	public int nMsgId;

	public byte[] vecData;
}

/// <summary>
/// Wraps a list of _COMM_CompressMsg entries, written as a four-byte count followed by each entry
/// through the serializer's message helpers.
/// </summary>
public sealed class XXP_COMM_CompressMsgListToC : XDR.IMessage
{
	public XXP_COMM_CompressMsgListToC()
	{
		this.bSubMessageFlag = false;
		// The list is created here so that Load can clear and refill it and Save can iterate it
		// even when nothing was added. An empty list serializes as the identifier and a zero
		// count.
		this.vecMsg = new List<_COMM_CompressMsg>();
	}

	public override int GetID()
	{
		return 36998522;
	}

	public override string GetName()
	{
		return "XXP_COMM_CompressMsgListToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(36998522);
		}
		// The 4 accounts for the count that Save writes; it is included even when vecMsg is empty.
		num += 4;
		foreach (XDR.IMessage obj in this.vecMsg)
		{
			num += XDR.Translator.Serializer.GetMessageLength(obj);
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(36998522));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.vecMsg.Count));
		foreach (XDR.IMessage m in this.vecMsg)
		{
			XDR.Translator.Serializer.SaveMessage(stream, m);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 36998522)
		{
			throw new XDR.XDRException("XXP_COMM_CompressMsgListToC.Load() - Invalid message identifier");
		}
		// Clearing first makes Load replace entries left by an earlier Load or by the caller,
		// rather than append to them.
		this.vecMsg.Clear();
		// The count is not range-checked here; a negative value skips the loop and leaves the list
		// empty.
		int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num; i++)
		{
			// A fresh instance per entry, so each list element is a separate object filled by
			// LoadMessage.
			_COMM_CompressMsg item = new _COMM_CompressMsg();
			XDR.Translator.Serializer.LoadMessage(stream, item);
			this.vecMsg.Add(item);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 36998522;

	private bool bSubMessageFlag;

	public List<_COMM_CompressMsg> vecMsg;
}

/// <summary>
/// Flat record of one user: a long, a bool, three UTF-8 strings and a byte, written in that order.
/// </summary>
public sealed class XR_UserInfo : XDR.IMessage
{
	public XR_UserInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 57945690;
	}

	public override string GetName()
	{
		return "XR_UserInfo";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(57945690);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetBooleanLength(this.isGuest);
		// All three strings use the utf-8 encoding name. The name passed to GetStringLength,
		// SaveString and LoadString must be the same, or the computed length and the bytes read
		// will disagree with what was written.
		num += XDR.Translator.Serializer.GetStringLength(this.nickName, "utf-8");
		num += XDR.Translator.Serializer.GetStringLength(this.photoURL, "utf-8");
		num += XDR.Translator.Serializer.GetStringLength(this.countryCode, "utf-8");
		return num + XDR.Translator.Serializer.GetByteLength(this.osType);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(57945690));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveBoolean(stream, this.isGuest);
		XDR.Translator.Serializer.SaveString(stream, this.nickName, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, this.photoURL, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, this.countryCode, "utf-8");
		XDR.Translator.Serializer.SaveByte(stream, this.osType);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 57945690)
		{
			throw new XDR.XDRException("XR_UserInfo.Load() - Invalid message identifier");
		}
		// Fields are read in exactly the order Save wrote them. The stream has no field tags, so
		// inserting a field in one method but not the other shifts every later field.
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.isGuest = XDR.Translator.Serializer.LoadBoolean(stream);
		this.nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.countryCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.osType = XDR.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 57945690;

	private bool bSubMessageFlag;

	public long userNo;

	public bool isGuest;

	public string nickName;

	public string photoURL;

	public string countryCode;

	public byte osType;
}

/// <summary>
/// Holds a user number, an sbyte and a variable-length list of sbytes that is written with a
/// four-byte count.
/// </summary>
public sealed class XR_UserInfoExtra : XDR.IMessage
{
	public XR_UserInfoExtra()
	{
		this.bSubMessageFlag = false;
		// Created empty so that a list the caller never filled still serializes as a zero count.
		this.reserved = new List<sbyte>();
	}

	public override int GetID()
	{
		return 88813178;
	}

	public override string GetName()
	{
		return "XR_UserInfoExtra";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(88813178);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetSByteLength(this.vipClass);
		// Four bytes for the count that Save writes, then one GetSByteLength term per element.
		// With three elements this adds 4 plus three sbyte lengths.
		num += 4;
		using (List<sbyte>.Enumerator enumerator = this.reserved.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				sbyte value = enumerator.Current;
				num += XDR.Translator.Serializer.GetSByteLength(value);
			}
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(88813178));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveSByte(stream, this.vipClass);
		stream.Write(IPAddress.HostToNetworkOrder(this.reserved.Count));
		using (List<sbyte>.Enumerator enumerator = this.reserved.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				sbyte value = enumerator.Current;
				XDR.Translator.Serializer.SaveSByte(stream, value);
			}
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 88813178)
		{
			throw new XDR.XDRException("XR_UserInfoExtra.Load() - Invalid message identifier");
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.vipClass = XDR.Translator.Serializer.LoadSByte(stream);
		// Clearing before reading keeps Load from appending to earlier contents. A negative count
		// read below leaves the list empty.
		this.reserved.Clear();
		int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num; i++)
		{
			sbyte item = XDR.Translator.Serializer.LoadSByte(stream);
			this.reserved.Add(item);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 88813178;

	private bool bSubMessageFlag;

	public long userNo;

	public sbyte vipClass;

	public List<sbyte> reserved;
}

/// <summary>
/// Same layout as XR_UserInfoExtra with one extra sbyte, baccaratLeagueLevel, between vipClass and
/// the reserved list, and a different identifier. Bytes written by one of the two types do not load
/// as the other.
/// </summary>
public sealed class XR_UserInfoExtra_2 : XDR.IMessage
{
	public XR_UserInfoExtra_2()
	{
		this.bSubMessageFlag = false;
		this.reserved = new List<sbyte>();
	}

	public override int GetID()
	{
		return 230791450;
	}

	public override string GetName()
	{
		return "XR_UserInfoExtra_2";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(230791450);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetSByteLength(this.vipClass);
		// Counted in the same position Save writes it, after vipClass and before the list count.
		num += XDR.Translator.Serializer.GetSByteLength(this.baccaratLeagueLevel);
		num += 4;
		using (List<sbyte>.Enumerator enumerator = this.reserved.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				sbyte value = enumerator.Current;
				num += XDR.Translator.Serializer.GetSByteLength(value);
			}
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(230791450));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveSByte(stream, this.vipClass);
		XDR.Translator.Serializer.SaveSByte(stream, this.baccaratLeagueLevel);
		stream.Write(IPAddress.HostToNetworkOrder(this.reserved.Count));
		using (List<sbyte>.Enumerator enumerator = this.reserved.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				sbyte value = enumerator.Current;
				XDR.Translator.Serializer.SaveSByte(stream, value);
			}
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 230791450)
		{
			throw new XDR.XDRException("XR_UserInfoExtra_2.Load() - Invalid message identifier");
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.vipClass = XDR.Translator.Serializer.LoadSByte(stream);
		// Read after vipClass and before the list count, which matches the order in Save.
		this.baccaratLeagueLevel = XDR.Translator.Serializer.LoadSByte(stream);
		this.reserved.Clear();
		int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num; i++)
		{
			sbyte item = XDR.Translator.Serializer.LoadSByte(stream);
			this.reserved.Add(item);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 230791450;

	private bool bSubMessageFlag;

	public long userNo;

	public sbyte vipClass;

	public sbyte baccaratLeagueLevel;

	public List<sbyte> reserved;
}

/// <summary>
/// Identifies a room by two ushort fields and a long, written in that order with no list or nested
/// message.
/// </summary>
public sealed class XR_RoomID : XDR.IMessage
{
	public XR_RoomID()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 212013642;
	}

	public override string GetName()
	{
		return "XR_RoomID";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(212013642);
		}
		num += XDR.Translator.Serializer.GetUShortLength(this.type);
		num += XDR.Translator.Serializer.GetUShortLength(this.subType);
		return num + XDR.Translator.Serializer.GetLongLength(this.roomNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(212013642));
		}
		XDR.Translator.Serializer.SaveUShort(stream, this.type);
		XDR.Translator.Serializer.SaveUShort(stream, this.subType);
		XDR.Translator.Serializer.SaveLong(stream, this.roomNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 212013642)
		{
			throw new XDR.XDRException("XR_RoomID.Load() - Invalid message identifier");
		}
		this.type = XDR.Translator.Serializer.LoadUShort(stream);
		this.subType = XDR.Translator.Serializer.LoadUShort(stream);
		this.roomNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 212013642;

	private bool bSubMessageFlag;

	public ushort type;

	public ushort subType;

	public long roomNo;
}

/// <summary>
/// Describes a room with a creation time, a title, two ushort states, a uint maximum and a list of
/// XR_UserInfo entries. The list is written last.
/// </summary>
public sealed class XR_RoomInfo : XDR.IMessage
{
	public XR_RoomInfo()
	{
		this.bSubMessageFlag = false;
		// Created up front so that Save and GetLength can iterate it and Load can clear it before
		// refilling.
		this.users = new List<XR_UserInfo>();
	}

	public override int GetID()
	{
		return 103545866;
	}

	public override string GetName()
	{
		return "XR_RoomInfo";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(103545866);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.creationTime);
		num += XDR.Translator.Serializer.GetStringLength(this.title, "utf-8");
		num += XDR.Translator.Serializer.GetUShortLength(this.gameState);
		num += XDR.Translator.Serializer.GetUShortLength(this.roomState);
		num += XDR.Translator.Serializer.GetUIntLength(this.maxUserCount);
		// The 4 is the list count that Save writes; it is counted whether or not users is empty.
		num += 4;
		foreach (XDR.IMessage obj in this.users)
		{
			num += XDR.Translator.Serializer.GetMessageLength(obj);
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(103545866));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.creationTime);
		XDR.Translator.Serializer.SaveString(stream, this.title, "utf-8");
		XDR.Translator.Serializer.SaveUShort(stream, this.gameState);
		XDR.Translator.Serializer.SaveUShort(stream, this.roomState);
		// maxUserCount is written as is and is not compared with users.Count here or in Load.
		XDR.Translator.Serializer.SaveUInt(stream, this.maxUserCount);
		stream.Write(IPAddress.HostToNetworkOrder(this.users.Count));
		foreach (XDR.IMessage m in this.users)
		{
			XDR.Translator.Serializer.SaveMessage(stream, m);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 103545866)
		{
			throw new XDR.XDRException("XR_RoomInfo.Load() - Invalid message identifier");
		}
		this.creationTime = XDR.Translator.Serializer.LoadLong(stream);
		this.title = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.gameState = XDR.Translator.Serializer.LoadUShort(stream);
		this.roomState = XDR.Translator.Serializer.LoadUShort(stream);
		this.maxUserCount = XDR.Translator.Serializer.LoadUInt(stream);
		this.users.Clear();
		// The count is taken as read; each entry is loaded into a new XR_UserInfo through
		// LoadMessage.
		int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num; i++)
		{
			XR_UserInfo item = new XR_UserInfo();
			XDR.Translator.Serializer.LoadMessage(stream, item);
			this.users.Add(item);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 103545866;

	private bool bSubMessageFlag;

	public long creationTime;

	public string title;

	public ushort gameState;

	public ushort roomState;

	public uint maxUserCount;

	public List<XR_UserInfo> users;
}

/// <summary>
/// Carries no fields. As a top-level message its whole encoding is the identifier; as a sub-message
/// GetLength returns 0 and Save and Load do not touch the stream.
/// </summary>
public sealed class XR_Ping_1 : XDR.IMessage
{
	public XR_Ping_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 117516890;
	}

	public override string GetName()
	{
		return "XR_Ping_1";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(117516890);
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(117516890));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 117516890)
		{
			throw new XDR.XDRException("XR_Ping_1.Load() - Invalid message identifier");
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 117516890;

	private bool bSubMessageFlag;
}

/// <summary>
/// Field-less like XR_Ping_1 but with a different identifier. With the flag clear, Load of one type
/// rejects bytes written by the other.
/// </summary>
public sealed class XR_Pong_1 : XDR.IMessage
{
	public XR_Pong_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 123808346;
	}

	public override string GetName()
	{
		return "XR_Pong_1";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(123808346);
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(123808346));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 123808346)
		{
			throw new XDR.XDRException("XR_Pong_1.Load() - Invalid message identifier");
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 123808346;

	private bool bSubMessageFlag;
}

/// <summary>
/// Bundles a room identifier with two user records, written as nested messages in the order roomID,
/// inviter, invitee.
/// </summary>
public sealed class XR_Req_Invite_C2C_1 : XDR.IMessage
{
	public XR_Req_Invite_C2C_1()
	{
		this.bSubMessageFlag = false;
		// The nested objects are created here because Load passes these existing instances to
		// LoadMessage instead of assigning new ones.
		this.roomID = new XR_RoomID();
		this.inviter = new XR_UserInfo();
		this.invitee = new XR_UserInfo();
	}

	public override int GetID()
	{
		return 62851738;
	}

	public override string GetName()
	{
		return "XR_Req_Invite_C2C_1";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(62851738);
		}
		num += XDR.Translator.Serializer.GetMessageLength(this.roomID);
		num += XDR.Translator.Serializer.GetMessageLength(this.inviter);
		return num + XDR.Translator.Serializer.GetMessageLength(this.invitee);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(62851738));
		}
		XDR.Translator.Serializer.SaveMessage(stream, this.roomID);
		XDR.Translator.Serializer.SaveMessage(stream, this.inviter);
		XDR.Translator.Serializer.SaveMessage(stream, this.invitee);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 62851738)
		{
			throw new XDR.XDRException("XR_Req_Invite_C2C_1.Load() - Invalid message identifier");
		}
		// inviter and invitee have the same type, so only their position tells them apart.
		// Swapping two of these calls, here or in Save, would silently swap the users.
		XDR.Translator.Serializer.LoadMessage(stream, this.roomID);
		XDR.Translator.Serializer.LoadMessage(stream, this.inviter);
		XDR.Translator.Serializer.LoadMessage(stream, this.invitee);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 62851738;

	private bool bSubMessageFlag;

	public XR_RoomID roomID;

	public XR_UserInfo inviter;

	public XR_UserInfo invitee;
}

/// <summary>
/// Carries only a nested XR_RoomID after the identifier.
/// </summary>
public sealed class XR_Req_GetRoomList_C2L_1 : XDR.IMessage
{
	public XR_Req_GetRoomList_C2L_1()
	{
		this.bSubMessageFlag = false;
		// Created in the constructor so Load has an instance to pass to LoadMessage.
		this.roomID = new XR_RoomID();
	}

	public override int GetID()
	{
		return 107041546;
	}

	public override string GetName()
	{
		return "XR_Req_GetRoomList_C2L_1";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(107041546);
		}
		return num + XDR.Translator.Serializer.GetMessageLength(this.roomID);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(107041546));
		}
		XDR.Translator.Serializer.SaveMessage(stream, this.roomID);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 107041546)
		{
			throw new XDR.XDRException("XR_Req_GetRoomList_C2L_1.Load() - Invalid message identifier");
		}
		XDR.Translator.Serializer.LoadMessage(stream, this.roomID);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 107041546;

	private bool bSubMessageFlag;

	public XR_RoomID roomID;
}
