/*
 * Defines fixed-layout binary messages that are measured, written to and read from streams through
 * the Serializer helpers imported with using static. Each class stores its own message ID and a
 * sub-message flag: when the flag is false, GetLength counts, Save writes and Load checks a 4-byte
 * big-endian ID before the fields. When one of these objects is a field or list element of
 * another, GetMessageLength, SaveMessage and LoadMessage first set its flag to true, so a nested
 * object carries no ID. GetLength, Save and Load walk the fields in the same order, and that order
 * is the wire layout; a change to one of the three methods must be made in all three. Lists go out
 * as a 4-byte big-endian count followed by each element.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using static XDR.Translator.Serializer;




 
/// <summary>
/// Wire layout: the optional ID, then user as a nested message without an ID of its own, then
/// isVirtual as one byte. The order in which the fields are declared has no bearing on the wire
/// order, which is user first.
/// </summary>
public sealed class XXP_HOLDEM_Event_UserVirtualized_R2L_1 : IMessage
{
	public const int nMsgID = 45738922;
	
	/// <summary>
	/// When true, the 4-byte ID is left out of GetLength, Save and Load alike. The constructor
	/// starts it false, so a message sent on its own carries its ID unless something sets the flag.
	/// Writer and reader must agree on it; otherwise the reader takes the ID as field data, or the
	/// first field bytes as an ID.
	/// </summary>
	private bool bSubMessageFlag;
	
	public bool isVirtual;
	/// <summary>
	/// Created here because LoadMessage loads into this same instance in place and does not replace
	/// it; if the field were null, Load would fail when it calls SetSubMessageFlag on it.
	/// </summary>
	public _USERINFO user = new _USERINFO();
	
	public XXP_HOLDEM_Event_UserVirtualized_R2L_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_UserVirtualized_R2L_1";
  	}
	
	/// <summary>
	/// Top-level size is 4 for the ID, plus user's nested length, plus 1 for the bool.
	/// GetMessageLength sets user's sub-message flag to true as it counts, and this method does not
	/// clear it again.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(user);
		nLength += GetBooleanLength(isVirtual);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Big-endian through HostToNetworkOrder, which gives the same bytes SaveInt would
			// write.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, user);
		SaveBoolean(stream, isVirtual);
	}
	public override void Load(BinaryReader stream)
	{
		// Reads in exactly the order Save writes. A mismatch throws after the 4 ID bytes have been
		// consumed and before any field is touched.
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_UserVirtualized_R2L_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, user);
		isVirtual = LoadBoolean(stream);
	}
	
	/// <summary>
	/// Callers other than the Serializer nesting helpers only need this to frame a message the same
	/// way on both ends.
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
/// Top-level wire form is the ID followed by one nested _PLAYERINFO, so the length is 4 plus that
/// object's own GetLength.
/// </summary>
public sealed class XXP_HOLDEM_Event_BuyIn_R2C_1 : IMessage
{
	public const int nMsgID = 88797290;
	
	private bool bSubMessageFlag;
	
	public _PLAYERINFO user = new _PLAYERINFO();
	
	public XXP_HOLDEM_Event_BuyIn_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_BuyIn_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(user);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, user);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_BuyIn_R2C_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, user);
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
/// Has the same layout as the buy-in message. Only the ID tells the two apart.
/// </summary>
public sealed class XXP_HOLDEM_Event_StandUp_R2C_1 : IMessage
{
	public const int nMsgID = 85779658;
	
	private bool bSubMessageFlag;
	
	public _PLAYERINFO user = new _PLAYERINFO();
	
	public XXP_HOLDEM_Event_StandUp_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_StandUp_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(user);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, user);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			// This check is the only thing that stops a buy-in body from loading as a stand-up,
			// because both bodies are read the same way.
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_StandUp_R2C_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, user);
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
/// user comes first, then result as a 4-byte big-endian int.
/// </summary>
public sealed class XXP_HOLDEM_Event_Reserve_R2C_1 : IMessage
{
	public const int nMsgID = 47617322;
	
	private bool bSubMessageFlag;
	
	public int result;
	public _PLAYERINFO user = new _PLAYERINFO();
	
	public XXP_HOLDEM_Event_Reserve_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_Reserve_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(user);
		// For a top-level message this gives 4 for the ID, plus user's length, plus 4 for result.
		nLength += GetIntLength(result);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, user);
		SaveInt(stream, result);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_Reserve_R2C_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, user);
		// result is read only after user has consumed all of its bytes, so user's nested Load must
		// read exactly what its Save wrote.
		result = LoadInt(stream);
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
/// Same shape as the other single-object events, with a _USERINFO under the field name leaveUser.
/// </summary>
public sealed class XXP_HOLDEM_Event_LeaveRoom_R2C_1 : IMessage
{
	public const int nMsgID = 17878010;
	
	private bool bSubMessageFlag;
	
	public _USERINFO leaveUser = new _USERINFO();
	
	public XXP_HOLDEM_Event_LeaveRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_LeaveRoom_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(leaveUser);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, leaveUser);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_LeaveRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, leaveUser);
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
/// Wire layout: the optional ID, then a 4-byte big-endian count, then each _PLAYERINFO as a nested
/// message with no ID.
/// </summary>
public sealed class XXP_HOLDEM_Event_PlayersCardInfo_R2C_1 : IMessage
{
	public const int nMsgID = 249480314;
	
	private bool bSubMessageFlag;
	
	public List<_PLAYERINFO> players = new List<_PLAYERINFO>();
	
	public XXP_HOLDEM_Event_PlayersCardInfo_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Event_PlayersCardInfo_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		// The count prefix is always counted, even for an empty list. An empty top-level message
		// is therefore 4 + 4 = 8 bytes.
		nLength += sizeof(int);
		foreach (_PLAYERINFO msg in players)
		{
			nLength += GetMessageLength(msg);
		}
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		// The count comes from players.Count at the moment of writing, so the list must not change
		// between GetLength and Save if the computed length is used to frame the bytes.
		stream.Write(IPAddress.HostToNetworkOrder(players.Count));
		// A null element makes SaveMessage call SetSubMessageFlag on null, which throws
		// NullReferenceException partway through the write.
		foreach (_PLAYERINFO msg in players)
		{
			SaveMessage(stream, msg);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Event_PlayersCardInfo_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Cleared first so that loading into a reused instance replaces the old entries and does
		// not append to them.
		players.Clear();
		// A zero or negative count skips the loop and leaves the list empty. No upper bound is
		// checked here, so the count alone decides how many elements are read.
		int nplayers = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int players_size = 0; players_size < nplayers; ++players_size)
		{
			// Each element gets a fresh instance, so no entries share state.
			_PLAYERINFO msg = new _PLAYERINFO();
			LoadMessage(stream, msg);
			players.Add(msg);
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
/// Has no fields. A top-level message is just its 4-byte ID, and as a nested message it counts,
/// writes and reads zero bytes.
/// </summary>
public sealed class XXP_Holdem_Event_HandCardsDelivery_R2C_1 : IMessage
{
	public const int nMsgID = 48542266;
	
	private bool bSubMessageFlag;
	
	public XXP_Holdem_Event_HandCardsDelivery_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_Holdem_Event_HandCardsDelivery_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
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
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_Holdem_Event_HandCardsDelivery_R2C_1.Load() - Invalid message identifier");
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
/// Wire layout: the optional ID, the room count, each _ROOMINFO, then offset as 4 bytes and isLast
/// as 1 byte. The trailing fields follow the list, not their declaration order.
/// </summary>
public sealed class XXP_HOLDEM_RoomList_L2C_1 : IMessage
{
	public const int nMsgID = 40853642;
	
	private bool bSubMessageFlag;
	
	public int offset;
	public bool isLast;
	public List<_ROOMINFO> roomList = new List<_ROOMINFO>();
	
	public XXP_HOLDEM_RoomList_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_RoomList_L2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += sizeof(int);
		foreach (_ROOMINFO msg in roomList)
		{
			nLength += GetMessageLength(msg);
		}
		// Example: an empty list at top level gives 4 + 4 + 4 + 1 = 13 bytes.
		nLength += GetIntLength(offset);
		nLength += GetBooleanLength(isLast);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		stream.Write(IPAddress.HostToNetworkOrder(roomList.Count));
		foreach (_ROOMINFO msg in roomList)
		{
			SaveMessage(stream, msg);
		}
		SaveInt(stream, offset);
		SaveBoolean(stream, isLast);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_RoomList_L2C_1.Load() - Invalid message identifier");
			}
		}
		// Cleared so that a reused instance holds only the rooms from this read.
		roomList.Clear();
		int nroomList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int roomList_size = 0; roomList_size < nroomList; ++roomList_size)
		{
			_ROOMINFO msg = new _ROOMINFO();
			LoadMessage(stream, msg);
			roomList.Add(msg);
		}
		// offset and isLast can only be found after every room has been read in full, because
		// nothing marks where the list ends except the count.
		offset = LoadInt(stream);
		isLast = LoadBoolean(stream);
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
/// Like the hand-cards message, this one has no body, so it is 4 bytes at top level and 0 bytes
/// when nested. Load only checks the ID.
/// </summary>
public sealed class XXP_HOLDEM_Preflop_R2C_1 : IMessage
{
	public const int nMsgID = 25931130;
	
	private bool bSubMessageFlag;
	
	public XXP_HOLDEM_Preflop_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Preflop_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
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
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Preflop_R2C_1.Load() - Invalid message identifier");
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
/// Carries a counted list of _CARD, written in the same way as the player lists.
/// </summary>
public sealed class XXP_HOLDEM_Flop_R2C_1 : IMessage
{
	public const int nMsgID = 255076874;
	
	private bool bSubMessageFlag;
	
	public List<_CARD> communityCards = new List<_CARD>();
	
	public XXP_HOLDEM_Flop_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Flop_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		// Example: three cards at top level take 4 + 4 plus the sum of each card's nested length.
		nLength += sizeof(int);
		foreach (_CARD msg in communityCards)
		{
			nLength += GetMessageLength(msg);
		}
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		stream.Write(IPAddress.HostToNetworkOrder(communityCards.Count));
		foreach (_CARD msg in communityCards)
		{
			SaveMessage(stream, msg);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Flop_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Cleared before reading so that cards from an earlier load do not remain.
		communityCards.Clear();
		int ncommunityCards = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int communityCards_size = 0; communityCards_size < ncommunityCards; ++communityCards_size)
		{
			_CARD msg = new _CARD();
			LoadMessage(stream, msg);
			communityCards.Add(msg);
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
/// A single nested _CARD with no count prefix. The river message uses the same layout, and only the
/// ID separates them.
/// </summary>
public sealed class XXP_HOLDEM_Turn_R2C_1 : IMessage
{
	public const int nMsgID = 179099050;
	
	private bool bSubMessageFlag;
	
	public _CARD card = new _CARD();
	
	public XXP_HOLDEM_Turn_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Turn_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(card);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, card);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Turn_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Loads into the existing card instance in place.
		LoadMessage(stream, card);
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
/// Same layout as the turn message, so the ID check on Load is what tells the two apart.
/// </summary>
public sealed class XXP_HOLDEM_River_R2C_1 : IMessage
{
	public const int nMsgID = 56229226;
	
	private bool bSubMessageFlag;
	
	public _CARD card = new _CARD();
	
	public XXP_HOLDEM_River_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_River_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(card);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, card);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_River_R2C_1.Load() - Invalid message identifier");
			}
		}
		LoadMessage(stream, card);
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
/// Two scalar fields, so the size is fixed: 4 + 1 + 4 = 9 bytes at top level and 5 when nested.
/// </summary>
public sealed class XXP_HOLDEM_Showdown_ShowCard_R2C_1 : IMessage
{
	public const int nMsgID = 174895226;
	
	private bool bSubMessageFlag;
	
	public bool isShowCard;
	public int sitno;
	
	public XXP_HOLDEM_Showdown_ShowCard_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_Showdown_ShowCard_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetBooleanLength(isShowCard);
		nLength += GetIntLength(sitno);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		// The bool takes one byte with no padding, so in the top-level form sitno starts at byte
		// offset 5.
		SaveBoolean(stream, isShowCard);
		SaveInt(stream, sitno);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_Showdown_ShowCard_R2C_1.Load() - Invalid message identifier");
			}
		}
		// ReadBoolean treats any nonzero byte as true, so a writer may use any nonzero value
		// there.
		isShowCard = LoadBoolean(stream);
		sitno = LoadInt(stream);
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
/// Fixed size: 4 + 8 = 12 bytes at top level. tick travels as an 8-byte big-endian long.
/// </summary>
public sealed class XXP_HOLDEM_CheckAlive_R2C_1 : IMessage
{
	public const int nMsgID = 18962074;
	
	private bool bSubMessageFlag;
	
	public long tick;
	
	public XXP_HOLDEM_CheckAlive_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_CheckAlive_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetLongLength(tick);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		// SaveLong reverses the bytes through HostToNetworkOrder, and LoadLong reverses them back,
		// so the value round-trips unchanged.
		SaveLong(stream, tick);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_CheckAlive_R2C_1.Load() - Invalid message identifier");
			}
		}
		tick = LoadLong(stream);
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
/// Same counted-list layout as the player card message, but its elements are _USERINFO objects, so
/// the two lists are not interchangeable on the wire.
/// </summary>
public sealed class XXP_HOLDEM_GameStartReady_R2C_1 : IMessage
{
	public const int nMsgID = 1562346;
	
	private bool bSubMessageFlag;
	
	public List<_USERINFO> players = new List<_USERINFO>();
	
	public XXP_HOLDEM_GameStartReady_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_GameStartReady_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += sizeof(int);
		foreach (_USERINFO msg in players)
		{
			nLength += GetMessageLength(msg);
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
		foreach (_USERINFO msg in players)
		{
			SaveMessage(stream, msg);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameStartReady_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Cleared so that a reused message holds only the players from this read.
		players.Clear();
		int nplayers = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int players_size = 0; players_size < nplayers; ++players_size)
		{
			_USERINFO msg = new _USERINFO();
			LoadMessage(stream, msg);
			players.Add(msg);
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
/// A single nested _JOINROOMINFO after the optional ID. Its size is 4 plus that object's own
/// GetLength at top level.
/// </summary>
public sealed class XXP_HOLDEM_JoinRoom_R2C_1 : IMessage
{
	public const int nMsgID = 213131274;
	
	private bool bSubMessageFlag;
	
	public _JOINROOMINFO joinRoomInfo = new _JOINROOMINFO();
	
	public XXP_HOLDEM_JoinRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
  	{
    	return nMsgID;
  	}
	
  	public override string GetName()
  	{
    	return "XXP_HOLDEM_JoinRoom_R2C_1";
  	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += GetIntLength(nMsgID);
		
		nLength += GetMessageLength(joinRoomInfo);
		
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		SaveMessage(stream, joinRoomInfo);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_JoinRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Fills the existing joinRoomInfo in place. Its sub-message flag is set to true first, so
		// the nested object expects no ID of its own.
		LoadMessage(stream, joinRoomInfo);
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
