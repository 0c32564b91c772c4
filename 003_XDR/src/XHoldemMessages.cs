/*
 * Message classes that each turn a fixed set of fields into bytes on a BinaryWriter and rebuild
 * them from a BinaryReader, with GetLength reporting the matching byte count. All of them share
 * one pattern. Unless the sub-message flag is set, Save first writes the class's identifier as a
 * big-endian 32-bit integer, and Load reads it back and throws XDRException if it differs. Scalar
 * fields go through Serializer's typed calls and nested objects through SaveMessage/LoadMessage.
 * Lists go out as a 32-bit element count followed by each element. Within a class, GetLength must
 * cover the same fields as Save, and Load must read them in the order Save writes them.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;
using XDR;
/// <summary>
/// Its payload is a single signed int, written after the optional identifier header.
/// </summary>
public sealed class XXP_HOLDEM_LeaveRoom_R2C_1 : IMessage
{
	/// <summary>
	/// Load compares the incoming header against this value, so writer and reader must use the same
	/// constant or every top-level message of this class is rejected.
	/// </summary>
	public const int nMsgID = 213223530;
	/// <summary>
	/// When true, the identifier header is left out of GetLength, Save and Load alike. A writer and
	/// a reader that disagree on this flag end up four bytes apart in the stream.
	/// </summary>
	private bool bSubMessageFlag;
	public int result;
	public XXP_HOLDEM_LeaveRoom_R2C_1()
	{
		// A new message starts out top-level, so it writes and expects its own header until
		// SetSubMessageFlag(true) is called.
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_LeaveRoom_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		// The header is counted only when Save would write it, so the total follows the current
		// flag.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(result);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder swaps the bytes on little-endian hosts, and BinaryWriter writes
			// little-endian, so the identifier lands in the stream most-significant byte first.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, result);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// ReadInt32 reads little-endian, so NetworkToHostOrder is needed to undo the
			// big-endian order that Save produced.
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check runs before any payload is read. On a mismatch only the four header bytes
			// are consumed and result keeps its previous value.
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_LeaveRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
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
/// Carries no payload. As a top-level message it is only the identifier. With the sub-message flag
/// set, GetLength returns 0 and Save and Load touch no bytes.
/// </summary>
public sealed class XXP_HOLDEM_KickRoom_R2C_1 : IMessage
{
	public const int nMsgID = 73221690;
	private bool bSubMessageFlag;
	public XXP_HOLDEM_KickRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_KickRoom_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			// This header is the only content, so GetLength is either the identifier's length or
			// zero.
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
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_KickRoom_R2C_1.Load() - Invalid message identifier");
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
/// On the wire the nested user object comes first and the unsigned result second, even though
/// result is declared first; the declaration order has no effect on the layout.
/// </summary>
public sealed class XXP_HOLDEM_SitDown_R2C_1 : IMessage
{
	public const int nMsgID = 89265946;
	private bool bSubMessageFlag;
	public uint result;
	/// <summary>
	/// Assigned at construction, so from the start GetLength, Save and Load have an instance to
	/// hand to Serializer. Load passes this existing object to LoadMessage instead of creating a
	/// new one.
	/// </summary>
	public _PLAYERINFO user = new _PLAYERINFO();
	public XXP_HOLDEM_SitDown_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_SitDown_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetMessageLength(user);
		nLength += Serializer.GetUIntLength(result);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Save writes user before result, and Load reads them in the same order. Swapping only one
		// side would read the result bytes as part of user.
		Serializer.SaveMessage(stream, user);
		Serializer.SaveUInt(stream, result);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_SitDown_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, user);
		result = Serializer.LoadUInt(stream);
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
/// Payload is an unsigned result followed by a 64-bit buyIn, in that order on the wire.
/// </summary>
public sealed class XXP_HOLDEM_BuyIn_R2C_1 : IMessage
{
	public const int nMsgID = 133187946;
	private bool bSubMessageFlag;
	public uint result;
	public long buyIn;
	public XXP_HOLDEM_BuyIn_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_BuyIn_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(result);
		nLength += Serializer.GetLongLength(buyIn);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, result);
		// buyIn goes out through SaveLong and comes back through LoadLong, so its width and
		// signedness must stay the same on both sides.
		Serializer.SaveLong(stream, buyIn);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_BuyIn_R2C_1.Load() - Invalid message identifier");
			}
		}
		result = Serializer.LoadUInt(stream);
		buyIn = Serializer.LoadLong(stream);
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
/// Payload is a single unsigned result. The layout matches LeaveRoom's except that result goes
/// through the unsigned Serializer calls, and only the identifier distinguishes the two.
/// </summary>
public sealed class XXP_HOLDEM_StandUp_R2C_1 : IMessage
{
	public const int nMsgID = 249699338;
	private bool bSubMessageFlag;
	public uint result;
	public XXP_HOLDEM_StandUp_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_StandUp_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(result);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, result);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_StandUp_R2C_1.Load() - Invalid message identifier");
			}
		}
		result = Serializer.LoadUInt(stream);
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
/// Wire order is next, user, then myBetable, which differs from the declaration order. Load mirrors
/// Save and must keep doing so if a field is added.
/// </summary>
public sealed class XXP_HOLDEM_GameNextTurn_R2C_1 : IMessage
{
	public const int nMsgID = 246045834;
	private bool bSubMessageFlag;
	public bool myBetable;
	/// <summary>
	/// Both player objects are created up front and loaded in place. next is always read before
	/// user, so the two cannot be told apart by content alone.
	/// </summary>
	public _PLAYERINFO next = new _PLAYERINFO();
	public _PLAYERINFO user = new _PLAYERINFO();
	public XXP_HOLDEM_GameNextTurn_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameNextTurn_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetMessageLength(next);
		nLength += Serializer.GetMessageLength(user);
		nLength += Serializer.GetBooleanLength(myBetable);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The two nested objects have the same type, so exchanging these two lines without
		// changing Load would silently swap next and user instead of raising an error.
		Serializer.SaveMessage(stream, next);
		Serializer.SaveMessage(stream, user);
		Serializer.SaveBoolean(stream, myBetable);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameNextTurn_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, next);
		Serializer.LoadMessage(stream, user);
		myBetable = Serializer.LoadBoolean(stream);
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
/// Payload is one nested object; the header check in Load is the only validation this class
/// performs.
/// </summary>
public sealed class XXP_HOLDEM_GamePreflop_R2C_1 : IMessage
{
	public const int nMsgID = 98951402;
	private bool bSubMessageFlag;
	public _USERINFO dealer = new _USERINFO();
	public XXP_HOLDEM_GamePreflop_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GamePreflop_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetMessageLength(dealer);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, dealer);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GamePreflop_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, dealer);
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
/// Payload is a counted list of cards followed by a nested userinfo object.
/// </summary>
public sealed class XXP_HOLDEM_HandCardsDelivery_R2C_1 : IMessage
{
	public const int nMsgID = 100628826;
	private bool bSubMessageFlag;
	public List<_CARD> hands = new List<_CARD>();
	public _USERINFO userinfo = new _USERINFO();
	public XXP_HOLDEM_HandCardsDelivery_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_HandCardsDelivery_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// The fixed 4 is the list length prefix that Save writes with stream.Write(int), always
		// four bytes whatever the count. With two cards the total is header + 4 + both card
		// lengths + the userinfo length.
		nLength += 4;
        foreach (IMessage v in hands)
        {
            nLength += Serializer.GetMessageLength(v);
        }
		nLength += Serializer.GetMessageLength(userinfo);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count goes out big-endian before the elements so Load knows how many to read. An
		// empty list still writes a zero count.
		stream.Write(IPAddress.HostToNetworkOrder(hands.Count));
        foreach (IMessage v in hands)
        {
            Serializer.SaveMessage(stream, v);
        }
		Serializer.SaveMessage(stream, userinfo);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_HandCardsDelivery_R2C_1.Load() - Invalid message identifier");
			}
		}
		// The list is cleared first so that loading into a reused message replaces its cards
		// instead of appending. If a read fails partway, the list keeps whatever elements were
		// loaded before the failure.
		hands.Clear();
		// Example: the bytes 00 00 00 03 come back from ReadInt32 as 0x03000000 on a little-endian
		// host, and NetworkToHostOrder turns that into 3. A count of zero or below runs the loop
		// zero times and leaves the list empty.
		int nhandsSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nhandsSize; ++i)
		{
			// Each element gets a fresh instance before loading, so no two list entries share an
			// object.
			_CARD ins = new _CARD();
			Serializer.LoadMessage(stream, ins);
			hands.Add(ins);
		}
		Serializer.LoadMessage(stream, userinfo);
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
/// Payload is only a counted list of cards. Load accepts whatever count the writer sent, since no
/// expected size is checked here.
/// </summary>
public sealed class XXP_HOLDEM_GameFlop_R2C_1 : IMessage
{
	public const int nMsgID = 23851194;
	private bool bSubMessageFlag;
	public List<_CARD> communityCards = new List<_CARD>();
	public XXP_HOLDEM_GameFlop_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameFlop_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// The four-byte count prefix is included even when communityCards is empty, so an empty
		// top-level message still has a nonzero length.
		nLength += 4;
        foreach (IMessage v in communityCards)
        {
            nLength += Serializer.GetMessageLength(v);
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
        foreach (IMessage v in communityCards)
        {
            Serializer.SaveMessage(stream, v);
        }
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameFlop_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Clearing before the count is read means the previous cards are gone even if the count
		// read then fails.
		communityCards.Clear();
		int ncommunityCardsSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < ncommunityCardsSize; ++i)
		{
			_CARD ins = new _CARD();
			Serializer.LoadMessage(stream, ins);
			communityCards.Add(ins);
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
/// Payload is one nested card. GameRiver below has the same layout, so the identifier header is the
/// only thing that tells the two apart.
/// </summary>
public sealed class XXP_HOLDEM_GameTurn_R2C_1 : IMessage
{
	public const int nMsgID = 265839322;
	private bool bSubMessageFlag;
	public _CARD card = new _CARD();
	public XXP_HOLDEM_GameTurn_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameTurn_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// With the sub-message flag set, this card's length is the entire result.
		nLength += Serializer.GetMessageLength(card);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, card);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameTurn_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, card);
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
/// Same layout as GameTurn. Its bytes are rejected by GameTurn's Load, and the other way round,
/// only because the identifier check runs while the flag is unset.
/// </summary>
public sealed class XXP_HOLDEM_GameRiver_R2C_1 : IMessage
{
	public const int nMsgID = 261557642;
	private bool bSubMessageFlag;
	public _CARD card = new _CARD();
	public XXP_HOLDEM_GameRiver_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameRiver_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetMessageLength(card);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, card);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameRiver_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, card);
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
/// Wire order is result, a counted players list, myRank, then isShowCard. Load reads them in the
/// same sequence.
/// </summary>
public sealed class XXP_HOLDEM_GameResult_R2C_1 : IMessage
{
	public const int nMsgID = 100614810;
	private bool bSubMessageFlag;
	public bool isShowCard;
	public _RESULT result = new _RESULT();
	public List<_PLAYERINFO> players = new List<_PLAYERINFO>();
	public _USERRANK myRank = new _USERRANK();
	public XXP_HOLDEM_GameResult_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameResult_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetMessageLength(result);
		// This 4 covers the players count prefix, which Save writes between result and the list
		// elements.
		nLength += 4;
        foreach (IMessage v in players)
        {
            nLength += Serializer.GetMessageLength(v);
        }
		nLength += Serializer.GetMessageLength(myRank);
		nLength += Serializer.GetBooleanLength(isShowCard);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, result);
		// The count sits between two nested objects, so Load must read result fully before it can
		// find the count.
		stream.Write(IPAddress.HostToNetworkOrder(players.Count));
        foreach (IMessage v in players)
        {
            Serializer.SaveMessage(stream, v);
        }
		Serializer.SaveMessage(stream, myRank);
		Serializer.SaveBoolean(stream, isShowCard);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameResult_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, result);
		// The list is cleared before reloading, while result, myRank and isShowCard are simply
		// overwritten.
		players.Clear();
		int nplayersSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nplayersSize; ++i)
		{
			_PLAYERINFO ins = new _PLAYERINFO();
			Serializer.LoadMessage(stream, ins);
			players.Add(ins);
		}
		Serializer.LoadMessage(stream, myRank);
		isShowCard = Serializer.LoadBoolean(stream);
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
/// Payload is an int type, three 64-bit amounts in the order bet, total, maxBet, then the nested
/// player.
/// </summary>
public sealed class XXP_HOLDEM_GameBet_R2C_1 : IMessage
{
	public const int nMsgID = 201399562;
	private bool bSubMessageFlag;
	public int type;
	public long bet;
	public long total;
	public long maxBet;
	public _USERINFO player = new _USERINFO();
	public XXP_HOLDEM_GameBet_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameBet_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(type);
		nLength += Serializer.GetLongLength(bet);
		nLength += Serializer.GetLongLength(total);
		nLength += Serializer.GetLongLength(maxBet);
		nLength += Serializer.GetMessageLength(player);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, type);
		// bet, total and maxBet share one type, so reordering these three calls without matching
		// Load would exchange the values silently instead of failing.
		Serializer.SaveLong(stream, bet);
		Serializer.SaveLong(stream, total);
		Serializer.SaveLong(stream, maxBet);
		Serializer.SaveMessage(stream, player);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameBet_R2C_1.Load() - Invalid message identifier");
			}
		}
		type = Serializer.LoadInt(stream);
		bet = Serializer.LoadLong(stream);
		total = Serializer.LoadLong(stream);
		maxBet = Serializer.LoadLong(stream);
		// player is read last and depends on everything before it having been read at the sizes
		// Save used.
		Serializer.LoadMessage(stream, player);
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
/// Payload is only a counted list of pots, encoded the same way as the card lists above.
/// </summary>
public sealed class XXP_HOLDEM_GameNextState_R2C_1 : IMessage
{
	public const int nMsgID = 58408842;
	private bool bSubMessageFlag;
	public List<_POT> pots = new List<_POT>();
	public XXP_HOLDEM_GameNextState_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_GameNextState_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// As in the other list messages, the literal 4 is the count prefix written by
		// stream.Write(int). With three pots the total is header + 4 + the three pot lengths.
		nLength += 4;
        foreach (IMessage v in pots)
        {
            nLength += Serializer.GetMessageLength(v);
        }
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		stream.Write(IPAddress.HostToNetworkOrder(pots.Count));
        foreach (IMessage v in pots)
        {
            Serializer.SaveMessage(stream, v);
        }
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_GameNextState_R2C_1.Load() - Invalid message identifier");
			}
		}
		// Clearing first means a reused message ends up holding only the pots from the latest
		// Load.
		pots.Clear();
		int npotsSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < npotsSize; ++i)
		{
			_POT ins = new _POT();
			Serializer.LoadMessage(stream, ins);
			pots.Add(ins);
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
/// Payload is two unsigned 64-bit ids, two ints, then text encoded under the encoding name passed
/// to Serializer.
/// </summary>
public sealed class XXP_HOLDEM_ChatMessage_R2C_1 : IMessage
{
	public const int nMsgID = 97101722;
	private bool bSubMessageFlag;
	public ulong sender;
	public ulong receiver;
	public int type;
	public int index;
	public string text;
	public XXP_HOLDEM_ChatMessage_R2C_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_HOLDEM_ChatMessage_R2C_1";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetULongLength(sender);
		nLength += Serializer.GetULongLength(receiver);
		nLength += Serializer.GetIntLength(type);
		nLength += Serializer.GetIntLength(index);
		// The byte count of text depends on the encoding, so the name passed here must match the
		// one given to SaveString and LoadString, or GetLength will disagree with what Save
		// writes.
		nLength += Serializer.GetStringLength(text, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, sender);
		Serializer.SaveULong(stream, receiver);
		Serializer.SaveInt(stream, type);
		Serializer.SaveInt(stream, index);
		// text is last on the wire, so all the fixed-size fields before it can be read without
		// knowing its length.
		Serializer.SaveString(stream, text, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgType = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgType != nMsgID)
			{
				throw new XDRException("XXP_HOLDEM_ChatMessage_R2C_1.Load() - Invalid message identifier");
			}
		}
		sender = Serializer.LoadULong(stream);
		receiver = Serializer.LoadULong(stream);
		type = Serializer.LoadInt(stream);
		index = Serializer.LoadInt(stream);
		// The same encoding name as in Save is needed to turn the stored bytes back into the same
		// characters.
		text = Serializer.LoadString(stream, "utf-8");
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
