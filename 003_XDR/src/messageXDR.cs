/*
 * Reads and writes a set of fixed-layout messages to and from binary streams. Each class may first
 * write a 32-bit message identifier in big-endian order, then writes its fields in a fixed order:
 * nested messages go through Serializer, each list is a 4-byte big-endian count followed by its
 * elements, and plain values go through Serializer's typed Save and Load calls. GetLength, Save
 * and Load each visit the same fields in the same order. A change to one of them must be made in
 * the other two, or the computed sizes and the parsing drift out of step. A per-instance
 * sub-message flag, false after construction, decides whether the identifier is counted, written
 * and checked, so the reader and the writer must use the same setting.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

// _ROOMINFO2
// XXP_POKER_GetGroupList_L2C_1
// XXP_POKER_GetTableList_L2C_1
// XXP_POKER_GetTalbeInfoList_L2C_1
// XXP_POKER_EVENT_UserStateChange_R2C_1
// XXP_POKER_EVENT_UserVirtualized_R2L_1
// XXP_POKER_EVENT_BuyIn_R2C_1
// XXP_POKER_EVENT_StandUp_R2C_1
// XXP_POKER_EVNET_Discard_R2C_1
// XXP_POKER_EVENT_Reserve_R2C_1
// XXP_POKER_EVENT_LeaveRoom_R2C_1
// XXP_POKER_EVENT_PlayersCardInfo_R2C_1
// XXP_POKER_EndHandCardsDelivery_R2C_1



public sealed class _ROOMINFO2: IMessage
{
	/// <summary>
	/// Written before the body when the sub-message flag is off; Load throws if it finds any other
	/// value in that position.
	/// </summary>
	public const int nMsgID = 60343658;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the 4-byte identifier and handle only the body.
	/// Both ends must use the same setting, or every later field is read four bytes out of place.
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// The nested table and the three lists are created with the object, so every field already
	/// holds an instance before the first Save or Load; Load fills these instances in place.
	/// </summary>
	public _TABLEINFO table = new _TABLEINFO();
	public List<_PLAYERINFO> players = new List<_PLAYERINFO>();
	public List<_CARD> communitys = new List<_CARD>();
	public List<_POT> pots = new List<_POT>();
	public Int32 state;
	public Int64 totalPot;
	public Int32 dealer;
	public Int32 current;

	public _ROOMINFO2()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the same constant that Save writes and Load checks.
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the class name as a literal, so renaming the class does not change this string.
	/// </summary>
	public override string GetName()
	{
		return "_ROOMINFO2";
	}

	/// <summary>
	/// Adds up the bytes that Save will write, field by field and in Save's order. Any field added
	/// to Save has to be counted here too.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// The nested table comes first because Save writes it before the lists.
		nLength += Serializer.GetMessageLength(table);


		// Counts the player-count prefix, which Save writes as a raw Int32; BinaryWriter writes
		// that as four bytes. For example, with two players this list adds 4 plus each player's
		// own length.
		nLength += 4;

		foreach (var message in players)
		{
			nLength += Serializer.GetMessageLength(message);
		}


		// Four more bytes for the community-card count, then each card's length.
		nLength += 4;

		foreach (var message in communitys)
		{
			nLength += Serializer.GetMessageLength(message);
		}


		// Four bytes for the pot count, then each pot's length.
		nLength += 4;

		foreach (var message in pots)
		{
			nLength += Serializer.GetMessageLength(message);
		}



		// The scalars close the layout in the order state, totalPot, dealer, current, which is the
		// order Save writes them.
		nLength += Serializer.GetIntLength(state);

		nLength += Serializer.GetLongLength(totalPot);

		nLength += Serializer.GetIntLength(dealer);

		nLength += Serializer.GetIntLength(current);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the identifier in big-endian byte order; Load reverses this
			// with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, table);


		// The count goes out before the elements so that Load knows how many to read. An empty
		// list writes only a zero count.
		stream.Write(IPAddress.HostToNetworkOrder(players.Count));

		foreach (var message in players)
		{
			Serializer.SaveMessage(stream, message);
		}


		stream.Write(IPAddress.HostToNetworkOrder(communitys.Count));

		foreach (var message in communitys)
		{
			Serializer.SaveMessage(stream, message);
		}


		stream.Write(IPAddress.HostToNetworkOrder(pots.Count));

		foreach (var message in pots)
		{
			Serializer.SaveMessage(stream, message);
		}


		// totalPot uses the long writer, while state, dealer and current use the 32-bit int
		// writer.
		Serializer.SaveInt(stream, state);

		Serializer.SaveLong(stream, totalPot);

		Serializer.SaveInt(stream, dealer);

		Serializer.SaveInt(stream, current);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is checked before any field is touched, so when XDRException is
			// thrown this instance keeps its previous contents.
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("_ROOMINFO2.Load() - Invalid message identifier");
			}
		}

		// Fills the existing table object rather than replacing it.
		Serializer.LoadMessage(stream, table);


		// Clearing first means a reused instance holds only the players from this stream, not
		// those left over from an earlier Load.
		players.Clear();

		// A count of zero or below skips the loop and leaves the list empty. Each element is a new
		// instance, so no two entries share an object.
		Int32 nCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i0 = 0; i0 < nCount0; ++i0)
		{
			_PLAYERINFO message = new _PLAYERINFO();
			Serializer.LoadMessage(stream, message);

			players.Add(message);
		}


		communitys.Clear();

		Int32 nCount1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i1 = 0; i1 < nCount1; ++i1)
		{
			_CARD message = new _CARD();
			Serializer.LoadMessage(stream, message);

			communitys.Add(message);
		}


		pots.Clear();

		Int32 nCount2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i2 = 0; i2 < nCount2; ++i2)
		{
			_POT message = new _POT();
			Serializer.LoadMessage(stream, message);

			pots.Add(message);
		}



		// If the stream ends or a nested Load throws partway through, the fields and lists already
		// read keep their new values.
		state = Serializer.LoadInt(stream);

		totalPot = Serializer.LoadLong(stream);

		dealer = Serializer.LoadInt(stream);

		current = Serializer.LoadInt(stream);

	}

	/// <summary>
	/// Set this before calling GetLength, Save or Load, because it changes the layout for all
	/// three.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// Carries a user record and two unsigned 32-bit state values, in the order identifier, user,
/// oldState, newState.
/// </summary>
public sealed class XXP_POKER_EVENT_UserStateChange_R2C_1: IMessage
{
	public const int nMsgID = 193744314;

	private bool bSubMessageFlag;

	public _USERINFO user = new _USERINFO();
	public UInt32 oldState;
	public UInt32 newState;

	public XXP_POKER_EVENT_UserStateChange_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_UserStateChange_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		// Each state uses the unsigned helpers here and in Save and Load, so the widths stay
		// matched.
		nLength += Serializer.GetUIntLength(oldState);

		nLength += Serializer.GetUIntLength(newState);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


		Serializer.SaveUInt(stream, oldState);

		Serializer.SaveUInt(stream, newState);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_UserStateChange_R2C_1.Load() - Invalid message identifier");
			}
		}

		// The user object is filled in place. oldState must be read before newState because Save
		// writes them in that order.
		Serializer.LoadMessage(stream, user);



		oldState = Serializer.LoadUInt(stream);

		newState = Serializer.LoadUInt(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The layout is the identifier, then a user record, then one boolean whose size comes from
/// Serializer's boolean helpers.
/// </summary>
public sealed class XXP_POKER_EVENT_UserVirtualized_R2L_1: IMessage
{
	public const int nMsgID = 256962314;

	private bool bSubMessageFlag;

	public _USERINFO user = new _USERINFO();
	public bool isVirtual;

	public XXP_POKER_EVENT_UserVirtualized_R2L_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_UserVirtualized_R2L_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		nLength += Serializer.GetBooleanLength(isVirtual);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


		Serializer.SaveBoolean(stream, isVirtual);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_UserVirtualized_R2L_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, user);



		isVirtual = Serializer.LoadBoolean(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The body is a single _PLAYERINFO record. Its length is the identifier plus that record, or just
/// the record when the sub-message flag is set.
/// </summary>
public sealed class XXP_POKER_EVENT_BuyIn_R2C_1: IMessage
{
	public const int nMsgID = 46472506;

	private bool bSubMessageFlag;

	public _PLAYERINFO user = new _PLAYERINFO();

	public XXP_POKER_EVENT_BuyIn_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_BuyIn_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_BuyIn_R2C_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, user);


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// Has the same layout as the buy-in message, a single _PLAYERINFO record; on the wire only the
/// identifier tells them apart.
/// </summary>
public sealed class XXP_POKER_EVENT_StandUp_R2C_1: IMessage
{
	public const int nMsgID = 124090922;

	private bool bSubMessageFlag;

	public _PLAYERINFO user = new _PLAYERINFO();

	public XXP_POKER_EVENT_StandUp_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_StandUp_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_StandUp_R2C_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, user);


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The layout is the identifier, then a _USERINFO record, then a signed 32-bit count.
/// </summary>
public sealed class XXP_POKER_EVNET_Discard_R2C_1: IMessage
{
	public const int nMsgID = 160418362;

	private bool bSubMessageFlag;

	public _USERINFO user = new _USERINFO();
	public Int32 count;

	public XXP_POKER_EVNET_Discard_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVNET_Discard_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		nLength += Serializer.GetIntLength(count);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


		Serializer.SaveInt(stream, count);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVNET_Discard_R2C_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, user);



		count = Serializer.LoadInt(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The layout is the identifier, then a _PLAYERINFO record, then a signed 32-bit result. The
/// discard message carries a _USERINFO record in that position instead.
/// </summary>
public sealed class XXP_POKER_EVENT_Reserve_R2C_1: IMessage
{
	public const int nMsgID = 128535514;

	private bool bSubMessageFlag;

	public _PLAYERINFO user = new _PLAYERINFO();
	public Int32 result;

	public XXP_POKER_EVENT_Reserve_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_Reserve_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(user);


		nLength += Serializer.GetIntLength(result);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, user);


		Serializer.SaveInt(stream, result);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_Reserve_R2C_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, user);



		result = Serializer.LoadInt(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// Carries only the leaving user's record, which Load fills in place in leaveUser.
/// </summary>
public sealed class XXP_POKER_EVENT_LeaveRoom_R2C_1: IMessage
{
	public const int nMsgID = 76143690;

	private bool bSubMessageFlag;

	public _USERINFO leaveUser = new _USERINFO();

	public XXP_POKER_EVENT_LeaveRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_LeaveRoom_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(leaveUser);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, leaveUser);


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_LeaveRoom_R2C_1.Load() - Invalid message identifier");
			}
		}

		Serializer.LoadMessage(stream, leaveUser);


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The body is a counted list of _PLAYERINFO records with nothing after it.
/// </summary>
public sealed class XXP_POKER_EVENT_PlayersCardInfo_R2C_1: IMessage
{
	public const int nMsgID = 235327706;

	private bool bSubMessageFlag;

	public List<_PLAYERINFO> players = new List<_PLAYERINFO>();

	public XXP_POKER_EVENT_PlayersCardInfo_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EVENT_PlayersCardInfo_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// For example, with the flag off and three players, the length is the identifier's length
		// plus 4 plus the three player lengths.
		nLength += 4;

		foreach (var message in players)
		{
			nLength += Serializer.GetMessageLength(message);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(players.Count));

		foreach (var message in players)
		{
			Serializer.SaveMessage(stream, message);
		}


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EVENT_PlayersCardInfo_R2C_1.Load() - Invalid message identifier");
			}
		}

		// Cleared before reading so the list matches exactly the count found in the stream.
		players.Clear();

		Int32 nCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i0 = 0; i0 < nCount0; ++i0)
		{
			_PLAYERINFO message = new _PLAYERINFO();
			Serializer.LoadMessage(stream, message);

			players.Add(message);
		}


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// Has no body. With the flag off it is only the identifier; with the flag on, GetLength returns 0,
/// Save writes nothing and Load reads nothing.
/// </summary>
public sealed class XXP_POKER_EndHandCardsDelivery_R2C_1: IMessage
{
	public const int nMsgID = 88545050;

	private bool bSubMessageFlag;


	public XXP_POKER_EndHandCardsDelivery_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EndHandCardsDelivery_R2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_EndHandCardsDelivery_R2C_1.Load() - Invalid message identifier");
			}
		}


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The body is a counted list of _POKER_GROUP_TABLE records.
/// </summary>
public sealed class XXP_POKER_GetGroupList_L2C_1: IMessage
{
	public const int nMsgID = 40032298;

	private bool bSubMessageFlag;

	public List<_POKER_GROUP_TABLE> groups = new List<_POKER_GROUP_TABLE>();

	public XXP_POKER_GetGroupList_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GetGroupList_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += 4;

		foreach (var message in groups)
		{
			nLength += Serializer.GetMessageLength(message);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(groups.Count));

		foreach (var message in groups)
		{
			Serializer.SaveMessage(stream, message);
		}


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetGroupList_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Clearing before reading keeps groups from a previous Load out of the result.
		groups.Clear();

		Int32 nCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i0 = 0; i0 < nCount0; ++i0)
		{
			_POKER_GROUP_TABLE message = new _POKER_GROUP_TABLE();
			Serializer.LoadMessage(stream, message);

			groups.Add(message);
		}


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// The body is a counted list of _POKER_TABLE_INFO records, followed by offset and then isLast.
/// </summary>
public sealed class XXP_POKER_GetTableList_L2C_1: IMessage
{
	public const int nMsgID = 39195034;

	private bool bSubMessageFlag;

	public List<_POKER_TABLE_INFO> tableInfos = new List<_POKER_TABLE_INFO>();
	public Int32 offset;
	public bool isLast;

	public XXP_POKER_GetTableList_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GetTableList_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += 4;

		foreach (var message in tableInfos)
		{
			nLength += Serializer.GetMessageLength(message);
		}



		nLength += Serializer.GetIntLength(offset);

		nLength += Serializer.GetBooleanLength(isLast);


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(tableInfos.Count));

		foreach (var message in tableInfos)
		{
			Serializer.SaveMessage(stream, message);
		}



		// offset and isLast come after the list, so Load reaches them only after it has read every
		// table entry.
		Serializer.SaveInt(stream, offset);

		Serializer.SaveBoolean(stream, isLast);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetTableList_L2C_1.Load() - Invalid message identifier");
			}
		}

		tableInfos.Clear();

		Int32 nCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i0 = 0; i0 < nCount0; ++i0)
		{
			_POKER_TABLE_INFO message = new _POKER_TABLE_INFO();
			Serializer.LoadMessage(stream, message);

			tableInfos.Add(message);
		}



		offset = Serializer.LoadInt(stream);

		isLast = Serializer.LoadBoolean(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}



/// <summary>
/// groups is declared first, but the wire order is type, subType, then the counted groups list.
/// GetLength, Save and Load follow that wire order, not the order of the declarations.
/// </summary>
public sealed class XXP_POKER_GetTalbeInfoList_L2C_1: IMessage
{
	public const int nMsgID = 266082362;

	private bool bSubMessageFlag;

	public List<_POKER_GROUP_TABLE> groups = new List<_POKER_GROUP_TABLE>();
	public UInt16 type;
	public UInt16 subType;

	public XXP_POKER_GetTalbeInfoList_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GetTalbeInfoList_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// The two unsigned 16-bit values come before the list count here. In the other list
		// messages the count comes right after the identifier.
		nLength += Serializer.GetUShortLength(type);

		nLength += Serializer.GetUShortLength(subType);


		nLength += 4;

		foreach (var message in groups)
		{
			nLength += Serializer.GetMessageLength(message);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveUShort(stream, type);

		Serializer.SaveUShort(stream, subType);


		stream.Write(IPAddress.HostToNetworkOrder(groups.Count));

		foreach (var message in groups)
		{
			Serializer.SaveMessage(stream, message);
		}


	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("XXP_POKER_GetTalbeInfoList_L2C_1.Load() - Invalid message identifier");
			}
		}

		// type and subType must be read before the count, in the same order Save writes them.
		type = Serializer.LoadUShort(stream);

		subType = Serializer.LoadUShort(stream);



		// Cleared so that only the groups in this stream remain. A count of zero or below leaves
		// the list empty.
		groups.Clear();

		Int32 nCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i0 = 0; i0 < nCount0; ++i0)
		{
			_POKER_GROUP_TABLE message = new _POKER_GROUP_TABLE();
			Serializer.LoadMessage(stream, message);

			groups.Add(message);
		}


	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}
