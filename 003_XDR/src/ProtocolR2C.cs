/*
 * Defines binary wire messages for a poker client. Each sealed class holds the fields of one
 * request or notice and converts them to and from a stream through the overrides of the XDR base
 * type. Save writes the class's constant ID first, in network byte order, then writes each field
 * through Serializer in a fixed order. Load reads that ID, throws XDRException if it differs, then
 * reads the fields back in the same order, and GetLength sums the sizes Serializer reports for the
 * same items under the same conditions. A per-instance sub-message flag drops the leading ID from
 * all three methods, and several classes share one field layout and differ only by ID.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

#region R2C
/// <summary>
/// 시스템메세지
/// </summary>
public sealed class XXP_HOLDEM_SystemMessage_R2C_1 : XDR.IMessage
{
	/// <summary>
	/// Load rejects any stream whose leading int, after byte-order conversion, is not this value.
	/// </summary>
	public const int nMsgID = 163533562;
	/// <summary>
	/// Defaults to false, so a new instance saves and expects its ID. When true, GetLength, Save
	/// and Load all skip the ID. The other side must use the same setting, or the reader consumes
	/// four bytes of field data as an ID, or leaves an ID unread.
	/// </summary>
	private bool bSubMessageFlag = false;
	public System.Int32 level;
	public System.String text;

	/// <summary>
	/// Fields keep their language defaults, level 0 and text null, until the caller or Load assigns
	/// them.
	/// </summary>
	public XXP_HOLDEM_SystemMessage_R2C_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    /// <summary>
    /// Returns a fixed literal, so renaming the class does not change the reported name.
    /// </summary>
    public override string GetName()
    {
        return "XXP_HOLDEM_SystemMessage_R2C_1";
    }

	/// <summary>
	/// Must count exactly the items Save writes, under the same flag condition. A field added to
	/// Save but not here makes the reported length too small.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		// The ID is counted only for a standalone message, matching the branch in Save and Load.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(level);
		// Uses the same encoding name as Save and Load, so the counted size matches the bytes Save
		// produces.
		nLength += Serializer.GetStringLength(text, "utf-8");
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder swaps bytes on a little-endian host, so the little-endian
			// BinaryWriter emits the ID most significant byte first; for example, 0x01020304 goes
			// out as 01 02 03 04.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// This order defines the wire layout: level, then text. Load reads in the same order.
			Serializer.SaveInt(stream, level);
			Serializer.SaveString(stream, text, "utf-8");
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			// ReadInt32 throws EndOfStreamException if fewer than four bytes remain, before the ID
			// comparison runs.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				// Thrown before any field is assigned, so a rejected load leaves level and text
				// holding their earlier values.
				throw new XDRException("XXP_HOLDEM_SystemMessage_R2C_1.Load() - Invalid message identifier");
			}			
		}
		level = Serializer.LoadInt(stream);
		// Must name the same encoding as Save, or the text decodes differently from how it was
		// written.
		text = Serializer.LoadString(stream, "utf-8");
	}

	/// <summary>
	/// Read on every later GetLength, Save and Load call, so it should be set before the first of
	/// them and kept the same across all three.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	/// <summary>
	/// Reports the value last set, or false for a fresh instance.
	/// </summary>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


#endregion

#region C2L
/// <summary>
/// 서버로 방리스트 요청합니다.
/// </summary>
public sealed class XXP_POKER_RoomList_C2L_1 : XDR.IMessage
{
	/// <summary>
	/// Leading ID for this eight-field request. Load compares against it before reading any field.
	/// </summary>
	public const int nMsgID = 98871690;
	private bool bSubMessageFlag = false;
	public System.Int32 type;
	public System.Int32 rule;
	public System.Int32 stakes;
	public System.Int32 size;
	public System.Int32 speed;
	public System.Int32 offset;
	public System.Int32 count;
	public System.Boolean fullhide;

	/// <summary>
	/// All eight fields start at zero or false until assigned.
	/// </summary>
	public XXP_POKER_RoomList_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_RoomList_C2L_1";
    }

	/// <summary>
	/// Counts eight items after the optional ID: seven ints and one boolean, mirroring Save.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(type);
		nLength += Serializer.GetIntLength(rule);
		nLength += Serializer.GetIntLength(stakes);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		nLength += Serializer.GetIntLength(offset);
		nLength += Serializer.GetIntLength(count);
		nLength += Serializer.GetBooleanLength(fullhide);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Wire order is type, rule, stakes, size, speed, offset, count, fullhide. Here stakes
			// is an Int32, unlike the Int64 stakes of the table-list and join requests.
			Serializer.SaveInt(stream, type);
			Serializer.SaveInt(stream, rule);
			Serializer.SaveInt(stream, stakes);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
			Serializer.SaveInt(stream, offset);
			Serializer.SaveInt(stream, count);
			Serializer.SaveBoolean(stream, fullhide);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_RoomList_C2L_1.Load() - Invalid message identifier");
			}			
		}
		// Reads in exactly the order Save wrote. Swapping two of these same-typed lines would
		// silently exchange values rather than throw.
		type = Serializer.LoadInt(stream);
		rule = Serializer.LoadInt(stream);
		stakes = Serializer.LoadInt(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
		offset = Serializer.LoadInt(stream);
		count = Serializer.LoadInt(stream);
		fullhide = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


#endregion

#region R2C
#endregion

#region C2L
/// <summary>
/// 서버로 GroupList 요청합니다.
/// </summary>
public sealed class XXP_POKER_GetGroupList_C2L_1 : XDR.IMessage
{
	/// <summary>
	/// The only identifying data this message carries; it has no payload fields.
	/// </summary>
	public const int nMsgID = 127964042;
	private bool bSubMessageFlag = false;

	public XXP_POKER_GetGroupList_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_GetGroupList_C2L_1";
    }

	/// <summary>
	/// With no fields, the length is just the ID's, and zero when the sub-message flag is set.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}

	/// <summary>
	/// Writes the ID alone; with the flag set, nothing is written at all.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Only validates the ID; with the flag set, it consumes no bytes and always succeeds.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetGroupList_C2L_1.Load() - Invalid message identifier");
			}			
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
}


/// <summary>
/// 서버로 TableList 요청합니다.
/// </summary>
public sealed class XXP_POKER_GetTableList_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 27050874;
	private bool bSubMessageFlag = false;
	public System.Int32 filter;
	/// <summary>
	/// Must stay a long on both sides, because Load calls LoadLong at this position and every later
	/// field depends on it being consumed correctly.
	/// </summary>
	public System.Int64 stakes;
	public System.Int32 size;
	public System.Int32 speed;
	public System.Int32 offset;
	public System.Int32 count;
	public System.Boolean fullhide;

	public XXP_POKER_GetTableList_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_GetTableList_C2L_1";
    }

	/// <summary>
	/// Seven items after the optional ID: filter, a long stakes, four ints and a boolean.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(filter);
		nLength += Serializer.GetLongLength(stakes);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		nLength += Serializer.GetIntLength(offset);
		nLength += Serializer.GetIntLength(count);
		nLength += Serializer.GetBooleanLength(fullhide);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Same order as Load: filter, stakes, size, speed, offset, count, fullhide.
			Serializer.SaveInt(stream, filter);
			Serializer.SaveLong(stream, stakes);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
			Serializer.SaveInt(stream, offset);
			Serializer.SaveInt(stream, count);
			Serializer.SaveBoolean(stream, fullhide);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetTableList_C2L_1.Load() - Invalid message identifier");
			}			
		}
		// Assignments happen only after the ID check passes, so a thrown load leaves all seven
		// fields unchanged.
		filter = Serializer.LoadInt(stream);
		stakes = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
		offset = Serializer.LoadInt(stream);
		count = Serializer.LoadInt(stream);
		fullhide = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 테이블 옵션 세팅 정보
/// </summary>
public sealed class XXP_POKER_GetTableOption_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 264583914;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// Two UInt16 values. The layout is identical to GetTalbeInfoList_C2L_1, so only the ID
	/// separates the two on the wire.
	/// </summary>
	public System.UInt16 type;
	public System.UInt16 subType;

	public XXP_POKER_GetTableOption_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_GetTableOption_C2L_1";
    }

	/// <summary>
	/// Counts the two UInt16 fields through GetUShortLength, matching the SaveUShort calls.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUShortLength(type);
		nLength += Serializer.GetUShortLength(subType);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// UShort writers for both fields, matching the LoadUShort calls in Load.
			Serializer.SaveUShort(stream, type);
			Serializer.SaveUShort(stream, subType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetTableOption_C2L_1.Load() - Invalid message identifier");
			}			
		}
		// type is read before subType, the same order Save uses; reversing them would exchange the
		// values without any error.
		type = Serializer.LoadUShort(stream);
		subType = Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 서버로 INFOLIST 요청합니다.
/// </summary>
public sealed class XXP_POKER_GetTalbeInfoList_C2L_1 : XDR.IMessage
{
	/// <summary>
	/// Differs from the table-option request only in this constant. With the sub-message flag set
	/// on both, their bytes are indistinguishable.
	/// </summary>
	public const int nMsgID = 117415834;
	private bool bSubMessageFlag = false;
	public System.UInt16 type;
	public System.UInt16 subType;

	public XXP_POKER_GetTalbeInfoList_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_GetTalbeInfoList_C2L_1";
    }

	/// <summary>
	/// Same two UInt16 counts as the table-option request.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUShortLength(type);
		nLength += Serializer.GetUShortLength(subType);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			Serializer.SaveUShort(stream, type);
			Serializer.SaveUShort(stream, subType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetTalbeInfoList_C2L_1.Load() - Invalid message identifier");
			}			
		}
		// Reads type then subType, as Save wrote them.
		type = Serializer.LoadUShort(stream);
		subType = Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 서버에 좋은 자리 리스트 요청합니다.
/// </summary>
public sealed class XXP_POKER_GetGoodStakeInfo_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 194546298;
	private bool bSubMessageFlag = false;
	public System.UInt16 type;
	public System.UInt16 subType;
	/// <summary>
	/// A long placed after the two UInt16 fields. GetLength, Save and Load all keep type, subType,
	/// userNo in this order.
	/// </summary>
	public System.Int64 userNo;

	public XXP_POKER_GetGoodStakeInfo_C2L_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_GetGoodStakeInfo_C2L_1";
    }

	/// <summary>
	/// Counts two UInt16 values and one long after the optional ID.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUShortLength(type);
		nLength += Serializer.GetUShortLength(subType);
		nLength += Serializer.GetLongLength(userNo);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			Serializer.SaveUShort(stream, type);
			Serializer.SaveUShort(stream, subType);
			Serializer.SaveLong(stream, userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetGoodStakeInfo_C2L_1.Load() - Invalid message identifier");
			}			
		}
		// If the ID check threw, none of type, subType or userNo is reached.
		type = Serializer.LoadUShort(stream);
		subType = Serializer.LoadUShort(stream);
		userNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


#endregion

#region C2R
/// <summary>
/// 추천 서버로 입장요청합니다.
/// </summary>
public sealed class XXP_POKER_QuickStart_C2R_1 : XDR.IMessage
{
	/// <summary>
	/// Same two-int layout as QuickStart_C2R_2; only the ID decides which class a reader accepts.
	/// </summary>
	public const int nMsgID = 168008122;
	private bool bSubMessageFlag = false;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_QuickStart_C2R_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_QuickStart_C2R_1";
    }

	/// <summary>
	/// Counts size and speed, plus the ID when standalone.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// size then speed; Load reads them back in that order.
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_QuickStart_C2R_1.Load() - Invalid message identifier");
			}			
		}
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 반자동 입장요청 - 입장버튼 바로 위 테이블 입장할 때 요청합니다.
/// </summary>
public sealed class XXP_POKER_QuickSemiStart_C2R_1 : XDR.IMessage
{
	/// <summary>
	/// Same long-int-int payload as JoinTable_C2R_1, QuickSemiStart_C2R_2 and JoinRoom_C2R_2, so
	/// the ID is the only thing that separates them.
	/// </summary>
	public const int nMsgID = 193532218;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// Comes first on the wire as a long, then size and speed.
	/// </summary>
	public System.Int64 stakes;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_QuickSemiStart_C2R_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_QuickSemiStart_C2R_1";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(stakes);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Order is stakes, size, speed, matching GetLength and Load.
			Serializer.SaveLong(stream, stakes);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_QuickSemiStart_C2R_1.Load() - Invalid message identifier");
			}			
		}
		// Loading another class's bytes of the same layout here fails only at the ID check above,
		// not at these reads.
		stakes = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 테이블 리스트 상태에서 입장요청합니다.
/// </summary>
public sealed class XXP_POKER_JoinTable_C2R_1 : XDR.IMessage
{
	/// <summary>
	/// Identical payload to QuickSemiStart_C2R_1. A Load of one class on the other's bytes throws
	/// at the ID comparison, unless both have the sub-message flag set, in which case nothing
	/// distinguishes them.
	/// </summary>
	public const int nMsgID = 232173498;
	private bool bSubMessageFlag = false;
	public System.Int64 stakes;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_JoinTable_C2R_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_JoinTable_C2R_1";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(stakes);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Writes stakes as a long first, then the two ints; Load mirrors this exactly.
			Serializer.SaveLong(stream, stakes);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_JoinTable_C2R_1.Load() - Invalid message identifier");
			}			
		}
		stakes = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 앱 다시 시작했을 때 방 입장처리 해달라고 요청합니다.
/// </summary>
public sealed class XXP_POKER_RestoreJoinRoom_C2R_1 : XDR.IMessage
{
	/// <summary>
	/// ID of a payload-free request; the ID is the whole message.
	/// </summary>
	public const int nMsgID = 18244122;
	private bool bSubMessageFlag = false;

	public XXP_POKER_RestoreJoinRoom_C2R_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_RestoreJoinRoom_C2R_1";
    }

	/// <summary>
	/// Empty payload, so the length is the ID's alone, or zero as a sub-message.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Acts only as an ID check; a matching ID is the entire successful load.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_RestoreJoinRoom_C2R_1.Load() - Invalid message identifier");
			}			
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
}


/// <summary>
/// 추천 서버로 입장요청합니다. - (new version)
/// </summary>
public sealed class XXP_POKER_QuickStart_C2R_2 : XDR.IMessage
{
	/// <summary>
	/// Same fields and order as QuickStart_C2R_1; only this value differs.
	/// </summary>
	public const int nMsgID = 168335802;
	private bool bSubMessageFlag = false;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_QuickStart_C2R_2()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_QuickStart_C2R_2";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// size then speed, identical to the first-version quick-start request.
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_QuickStart_C2R_2.Load() - Invalid message identifier");
			}			
		}
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 반자동 입장요청 - 입장버튼 바로 위 테이블 입장할 때 요청합니다. - (new version)
/// </summary>
public sealed class XXP_POKER_QuickSemiStart_C2R_2 : XDR.IMessage
{
	/// <summary>
	/// Same layout as QuickSemiStart_C2R_1; only this constant tells a reader which class it is.
	/// </summary>
	public const int nMsgID = 193532746;
	private bool bSubMessageFlag = false;
	public System.Int64 stakes;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_QuickSemiStart_C2R_2()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_QuickSemiStart_C2R_2";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(stakes);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Order stakes, size, speed, the same as Load and GetLength.
			Serializer.SaveLong(stream, stakes);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_QuickSemiStart_C2R_2.Load() - Invalid message identifier");
			}			
		}
		stakes = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 테이블 리스트 상태에서 입장요청합니다. - (new version)
/// </summary>
public sealed class XXP_POKER_JoinRoom_C2R_2 : XDR.IMessage
{
	/// <summary>
	/// Shares the long-int-int layout with JoinTable_C2R_1 under a different ID.
	/// </summary>
	public const int nMsgID = 268277466;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// Named stake rather than stakes, but written and read exactly like the stakes field of the
	/// other join requests.
	/// </summary>
	public System.Int64 stake;
	public System.Int32 size;
	public System.Int32 speed;

	public XXP_POKER_JoinRoom_C2R_2()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_JoinRoom_C2R_2";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(stake);
		nLength += Serializer.GetIntLength(size);
		nLength += Serializer.GetIntLength(speed);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			Serializer.SaveLong(stream, stake);
			Serializer.SaveInt(stream, size);
			Serializer.SaveInt(stream, speed);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_JoinRoom_C2R_2.Load() - Invalid message identifier");
			}			
		}
		// Reads stake as a long before size and speed, matching Save.
		stake = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


/// <summary>
/// 앱 다시 시작했을 때 방 입장처리 해달라고 요청합니다. - (New Version)
/// </summary>
public sealed class XXP_POKER_RestoreJoinRoom_C2R_2 : XDR.IMessage
{
	/// <summary>
	/// Payload-free like RestoreJoinRoom_C2R_1; the two are told apart only by this value.
	/// </summary>
	public const int nMsgID = 18244138;
	private bool bSubMessageFlag = false;

	public XXP_POKER_RestoreJoinRoom_C2R_2()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_RestoreJoinRoom_C2R_2";
    }

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Returns the ID's length when standalone, otherwise zero.
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Validates the ID and reads nothing else.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_RestoreJoinRoom_C2R_2.Load() - Invalid message identifier");
			}			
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
}



/// <summary>
/// 방 나가기
/// </summary>
public sealed class XXP_POKER_LeaveRoom_C2R_1 : XDR.IMessage
{
	public const int nMsgID = 18573642;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// The only payload field: one int written after the optional ID.
	/// </summary>
	public System.Int32 reason;

	public XXP_POKER_LeaveRoom_C2R_1()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

    public override string GetName()
    {
        return "XXP_POKER_LeaveRoom_C2R_1";
    }

	/// <summary>
	/// Counts the ID, when present, plus the single reason int.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(reason);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
			// Written through Serializer rather than directly, unlike the ID, so its byte order
			// follows Serializer's rules.
			Serializer.SaveInt(stream, reason);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)		
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID)
			{
				throw new XDRException("XXP_POKER_LeaveRoom_C2R_1.Load() - Invalid message identifier");
			}			
		}
		// Assigned only after the ID check passes; a mismatch leaves the previous reason in place.
		reason = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}


#endregion
