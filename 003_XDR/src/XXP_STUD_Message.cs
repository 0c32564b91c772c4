/*
 * Defines binary wire messages for a slot spin result and its parts, plus two small stud messages,
 * each of which sizes, writes and reads its own fields through the XDR Translator.Serializer
 * helpers. Every class follows one pattern: GetLength adds up the parts, Save writes fields in a
 * fixed order, and Load reads them back in that same order, so the three methods must be kept in
 * step when a field is added or moved. When an instance is not flagged as a sub-message, a 4-byte
 * identifier in network byte order comes before its fields, and Load rejects a stream whose
 * identifier does not match. Lists are written as a 4-byte network-order count followed by their
 * elements. Nested messages go through SaveMessage, LoadMessage and GetMessageLength, so the spin
 * message carries its reel actions, respin, free spin, scatter, bonus and jackpot data in one
 * stream.
 */
using UnityEngine;
using XDR;
using Translator = XDR.Translator;
using System.IO;
using System;
using System.Collections.Generic;
using System.Net;


/// <summary>
/// Holds a fixed-shape reel action of four bytes and one long, and is the element type of both reel
/// action lists in XXP_SLOT_Spin_1.
/// </summary>
public sealed class XXP_SLOT_ReelAction_1 : IMessage
{
	/// <summary>
	/// Written as the first 4 bytes of a standalone message and compared against in Load; two
	/// message classes with the same value could not be told apart by that check.
	/// </summary>
	public const int nMsgID = 84076762;

	/// <summary>
	/// When true, the identifier is left out of GetLength, Save and Load alike. It starts false, so
	/// a new instance carries its identifier. Writer and reader must agree on it: if only the
	/// writer sets it, Load takes the first 4 field bytes as an identifier and almost surely
	/// throws.
	/// </summary>
	private bool bSubMessageFlag;

	public byte method;
	public byte reelNo;
	public byte rowNo;
	public byte param1;
	public long param2;

	public XXP_SLOT_ReelAction_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_ReelAction_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		// Counted only in the standalone case, matching the conditional write in Save.
		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetByteLength(method);
		nLen += Translator.Serializer.GetByteLength(reelNo);
		nLen += Translator.Serializer.GetByteLength(rowNo);
		nLen += Translator.Serializer.GetByteLength(param1);
		nLen += Translator.Serializer.GetLongLength(param2);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveByte(stream, method);
		Translator.Serializer.SaveByte(stream, reelNo);
		Translator.Serializer.SaveByte(stream, rowNo);
		Translator.Serializer.SaveByte(stream, param1);
		Translator.Serializer.SaveLong(stream, param2);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The local variable hides the constant of the same name, which is why the comparison
			// below names the constant through the class.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// The throw happens before any field is read, so on a bad identifier the fields keep
			// their earlier values.
			if (nMsgID != XXP_SLOT_ReelAction_1.nMsgID) throw (new XDRException("XXP_SLOT_ReelAction_1.Load() - Invalid message identifier"));
		}

		// Fields are read in exactly the order Save wrote them; there are no field tags, so a
		// reordering on one side only shifts every later value.
		method = Translator.Serializer.LoadByte(stream);
		reelNo = Translator.Serializer.LoadByte(stream);
		rowNo = Translator.Serializer.LoadByte(stream);
		param1 = Translator.Serializer.LoadByte(stream);
		param2 = Translator.Serializer.LoadLong(stream);
	}

	/// <summary>
	/// Takes effect for the next GetLength, Save or Load call, so it must be set before sizing or
	/// writing, not between the two.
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
/// Carries one byte count; it is nested inside XXP_SLOT_Spin_1 and always written there.
/// </summary>
public sealed class XXP_SLOT_Scatter_1 : IMessage
{
	public const int nMsgID = 203576858;

	private bool bSubMessageFlag;

	public byte count;

	public XXP_SLOT_Scatter_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_Scatter_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetByteLength(count);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveByte(stream, count);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_Scatter_1.nMsgID) throw ( new XDRException("XXP_SLOT_Scatter_1.Load() - Invalid message identifier") );
		}

		count = Translator.Serializer.LoadByte(stream);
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
/// Pairs an unsigned pay with an unsigned short spin count and is the element type of
/// XXP_SLOT_Bonus_1.rewards.
/// </summary>
public sealed class XXP_SLOT_BonusReward_1 : IMessage
{
	public const int nMsgID = 249964810;

	private bool bSubMessageFlag;

	public uint pay;
	public ushort freeSpinCount;

	public XXP_SLOT_BonusReward_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_BonusReward_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetUIntLength(pay);
		nLen += Translator.Serializer.GetUShortLength(freeSpinCount);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveUInt(stream, pay);
		Translator.Serializer.SaveUShort(stream, freeSpinCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_BonusReward_1.nMsgID) throw ( new XDRException("XXP_SLOT_BonusReward_1.Load() - Invalid message identifier") );
		}

		pay = Translator.Serializer.LoadUInt(stream);
		freeSpinCount = Translator.Serializer.LoadUShort(stream);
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
/// Combines a byte count, a list of bonus rewards, a list of unsigned values and a pay total.
/// </summary>
public sealed class XXP_SLOT_Bonus_1 : IMessage
{
	public const int nMsgID = 158438922;

	private bool bSubMessageFlag;

	/// <summary>
	/// Written as a plain byte that does not depend on rewards.Count; the list length on the wire
	/// comes from the list itself.
	/// </summary>
	public byte count;
	/// <summary>
	/// Created with the object so GetLength and Save can loop over it without a null check on a
	/// fresh instance.
	/// </summary>
	public List<XXP_SLOT_BonusReward_1> rewards = new List<XXP_SLOT_BonusReward_1>();
	public List<uint> param = new List<uint>();
	public uint pay;

	public XXP_SLOT_Bonus_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_Bonus_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetByteLength(count);
		// Adds the 4 bytes of the int count that Save writes before the elements, so an empty list
		// still adds 4.
		nLen += 4; // list size
		foreach (IMessage _var in rewards)
			nLen += Translator.Serializer.GetMessageLength( _var );

		nLen += 4; // list size
		foreach (uint _var in param)
			nLen += Translator.Serializer.GetUIntLength(_var);

		nLen += Translator.Serializer.GetUIntLength(pay);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveByte(stream, count);
		// The count is written big-endian and read back with NetworkToHostOrder in Load, so both
		// sides see the same number on any host.
		stream.Write(IPAddress.HostToNetworkOrder(rewards.Count));
		foreach (IMessage _var in rewards)
			Translator.Serializer.SaveMessage(stream, _var);

		stream.Write(IPAddress.HostToNetworkOrder(param.Count));
		foreach (uint _var in param)
			Translator.Serializer.SaveUInt(stream, _var);

		Translator.Serializer.SaveUInt(stream, pay);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_Bonus_1.nMsgID) throw ( new XDRException("XXP_SLOT_Bonus_1.Load() - Invalid message identifier") );
		}

		count = Translator.Serializer.LoadByte(stream);
		// The list is cleared before loading so a reused instance does not keep entries from an
		// earlier message.
		rewards.Clear();
		// The element count comes from the stream; a count of 0, or any negative value, makes the
		// loop run no times and leaves the list empty.
		int rewards_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int rewards_index = 0; rewards_index < rewards_length; rewards_index++)
		{
			// A new reward object is made for each element, so the list entries are separate
			// instances that the caller may keep.
			XXP_SLOT_BonusReward_1 _var = new XXP_SLOT_BonusReward_1();
			Translator.Serializer.LoadMessage(stream, _var);
			rewards.Add(_var);
		}

		param.Clear();
		int param_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int param_index = 0; param_index < param_length; param_index++)
		{
			// Elements are appended in stream order, so index order matches the order Save wrote
			// them.
			uint _var = Translator.Serializer.LoadUInt(stream);
			param.Add(_var);
		}

		pay = Translator.Serializer.LoadUInt(stream);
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
/// Holds two longs and is nested as the win field of XXP_SLOT_Jackpot_1.
/// </summary>
public sealed class XXP_SLOT_JackpotWin_1 : IMessage
{
	public const int nMsgID = 115892714;

	private bool bSubMessageFlag;

	public long pay;
	public long pile;

	public XXP_SLOT_JackpotWin_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_JackpotWin_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetLongLength(pay);
		nLen += Translator.Serializer.GetLongLength(pile);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveLong(stream, pay);
		Translator.Serializer.SaveLong(stream, pile);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_JackpotWin_1.nMsgID) throw ( new XDRException("XXP_SLOT_JackpotWin_1.Load() - Invalid message identifier") );
		}

		pay = Translator.Serializer.LoadLong(stream);
		pile = Translator.Serializer.LoadLong(stream);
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
/// Combines a flag, a text value, an unsigned short, a list of longs, a double and a nested win
/// message.
/// </summary>
public sealed class XXP_SLOT_Jackpot_1 : IMessage
{
	public const int nMsgID = 33772410;

	private bool bSubMessageFlag;

	public bool isJackpot;
	public string type;
	public ushort param1;
	public List<long> param2 = new List<long>();
	public double proportion;
	/// <summary>
	/// Created with the object and filled in place by Load, so the reference stays the same across
	/// loads.
	/// </summary>
	public XXP_SLOT_JackpotWin_1 win = new XXP_SLOT_JackpotWin_1();

	public XXP_SLOT_Jackpot_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_Jackpot_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetBooleanLength(isJackpot);
		// The text size is taken with the same "utf-8" encoding that Save and Load pass, so all
		// three must name one encoding or lengths and bytes will differ.
		nLen += Translator.Serializer.GetStringLength(type, "utf-8");
		nLen += Translator.Serializer.GetUShortLength(param1);
		nLen += 4; // list size
		foreach (long _var in param2)
			nLen += Translator.Serializer.GetLongLength(_var);

		nLen += Translator.Serializer.GetDoubleLength(proportion);
		nLen += Translator.Serializer.GetMessageLength(win);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveBoolean(stream, isJackpot);
		Translator.Serializer.SaveString(stream, type, "utf-8");
		Translator.Serializer.SaveUShort(stream, param1);
		// The param2 count goes before its elements in big-endian order, the same layout used for
		// every list in these messages.
		stream.Write(IPAddress.HostToNetworkOrder(param2.Count));
		foreach (long _var in param2)
			Translator.Serializer.SaveLong(stream, _var);

		Translator.Serializer.SaveDouble(stream, proportion);
		Translator.Serializer.SaveMessage(stream, win);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_Jackpot_1.nMsgID) throw ( new XDRException("XXP_SLOT_Jackpot_1.Load() - Invalid message identifier") );
		}

		isJackpot = Translator.Serializer.LoadBoolean(stream);
		type = Translator.Serializer.LoadString(stream, "utf-8");
		param1 = Translator.Serializer.LoadUShort(stream);
		param2.Clear();
		int param2_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int param2_index = 0; param2_index < param2_length; param2_index++)
		{
			long _var = Translator.Serializer.LoadLong(stream);
			param2.Add(_var);
		}

		proportion = Translator.Serializer.LoadDouble(stream);
		// LoadMessage fills the existing win object instead of assigning a new one, so code
		// holding a reference to win sees the new values.
		Translator.Serializer.LoadMessage(stream, win);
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
/// Holds a byte type and an unsigned short count, nested in XXP_SLOT_Spin_1.
/// </summary>
public sealed class XXP_SLOT_Respin_1 : IMessage
{
	public const int nMsgID = 132916698;

	private bool bSubMessageFlag;

	public byte type;
	public ushort count;

	public XXP_SLOT_Respin_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_Respin_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetByteLength(type);
		nLen += Translator.Serializer.GetUShortLength(count);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveByte(stream, type);
		Translator.Serializer.SaveUShort(stream, count);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_Respin_1.nMsgID) throw ( new XDRException("XXP_SLOT_Respin_1.Load() - Invalid message identifier") );
		}

		type = Translator.Serializer.LoadByte(stream);
		count = Translator.Serializer.LoadUShort(stream);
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
/// Holds four unsigned short counters, nested in XXP_SLOT_Spin_1.
/// </summary>
public sealed class XXP_SLOT_FreeSpin_1 : IMessage
{
	public const int nMsgID = 76667018;

	private bool bSubMessageFlag;

	public ushort count;
	public ushort produced;
	public ushort increased;
	public ushort decreased;

	public XXP_SLOT_FreeSpin_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_FreeSpin_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		// Each counter is sized separately; the four are written in the same order in Save and
		// read in that order in Load.
		nLen += Translator.Serializer.GetUShortLength(count);
		nLen += Translator.Serializer.GetUShortLength(produced);
		nLen += Translator.Serializer.GetUShortLength(increased);
		nLen += Translator.Serializer.GetUShortLength(decreased);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveUShort(stream, count);
		Translator.Serializer.SaveUShort(stream, produced);
		Translator.Serializer.SaveUShort(stream, increased);
		Translator.Serializer.SaveUShort(stream, decreased);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_FreeSpin_1.nMsgID) throw ( new XDRException("XXP_SLOT_FreeSpin_1.Load() - Invalid message identifier") );
		}

		count = Translator.Serializer.LoadUShort(stream);
		produced = Translator.Serializer.LoadUShort(stream);
		increased = Translator.Serializer.LoadUShort(stream);
		decreased = Translator.Serializer.LoadUShort(stream);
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
/// Gathers the full result of one spin: flags, per-reel lists, reel actions before and after the
/// spin, winning lines, pay, and five nested messages that are written every time with no presence
/// marker.
/// </summary>
public sealed class XXP_SLOT_Spin_1 : IMessage
{
	public const int nMsgID = 114078058;

	private bool bSubMessageFlag;

	public byte type;
	public bool isFreeSpin;
	/// <summary>
	/// spinThis and stop get their own counts on the wire; nothing here keeps their lengths equal
	/// to each other.
	/// </summary>
	public List<bool> spinThis = new List<bool>();
	public List<ushort> stop = new List<ushort>();
	public List<XXP_SLOT_ReelAction_1> beforeSpin = new List<XXP_SLOT_ReelAction_1>();
	public List<XXP_SLOT_ReelAction_1> afterSpin = new List<XXP_SLOT_ReelAction_1>();
	/// <summary>
	/// Winning line elements go through the same GetMessageLength, SaveMessage and LoadMessage path
	/// as the reel actions.
	/// </summary>
	public List<XXP_SLOT_WinningLine_1> winningLines = new List<XXP_SLOT_WinningLine_1>();
	public byte maxMatchCount;
	public uint pay;
	public XXP_SLOT_Respin_1 respin = new XXP_SLOT_Respin_1();
	public XXP_SLOT_FreeSpin_1 freeSpin = new XXP_SLOT_FreeSpin_1();
	public XXP_SLOT_Scatter_1 scatter = new XXP_SLOT_Scatter_1();
	public XXP_SLOT_Bonus_1 bonus = new XXP_SLOT_Bonus_1();
	public XXP_SLOT_Jackpot_1 jackpot = new XXP_SLOT_Jackpot_1();

	public XXP_SLOT_Spin_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_SLOT_Spin_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		nLen += Translator.Serializer.GetByteLength(type);
		nLen += Translator.Serializer.GetBooleanLength(isFreeSpin);
		// Each of the five lists adds 4 bytes for its count whatever its size, so with all lists
		// empty they still add 20 bytes.
		nLen += 4; // list size
		foreach (bool _var in spinThis)
			nLen += Translator.Serializer.GetBooleanLength(_var);

		nLen += 4; // list size
		foreach (ushort _var in stop)
			nLen += Translator.Serializer.GetUShortLength(_var);

		nLen += 4; // list size
		foreach (IMessage _var in beforeSpin)
			nLen += Translator.Serializer.GetMessageLength( _var );

		nLen += 4; // list size
		foreach (IMessage _var in afterSpin)
			nLen += Translator.Serializer.GetMessageLength( _var );

		nLen += 4; // list size
		foreach (IMessage _var in winningLines)
			nLen += Translator.Serializer.GetMessageLength( _var );

		nLen += Translator.Serializer.GetByteLength(maxMatchCount);
		nLen += Translator.Serializer.GetUIntLength(pay);
		// The five nested messages are always counted, even when they hold only default values.
		nLen += Translator.Serializer.GetMessageLength(respin);
		nLen += Translator.Serializer.GetMessageLength(freeSpin);
		nLen += Translator.Serializer.GetMessageLength(scatter);
		nLen += Translator.Serializer.GetMessageLength(bonus);
		nLen += Translator.Serializer.GetMessageLength(jackpot);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveByte(stream, type);
		Translator.Serializer.SaveBoolean(stream, isFreeSpin);
		// Wire order is type, isFreeSpin, the five count-prefixed lists, maxMatchCount, pay, then
		// respin, freeSpin, scatter, bonus and jackpot; Load reads in exactly this order.
		stream.Write(IPAddress.HostToNetworkOrder(spinThis.Count));
		foreach (bool _var in spinThis)
			Translator.Serializer.SaveBoolean(stream, _var);

		stream.Write(IPAddress.HostToNetworkOrder(stop.Count));
		foreach (ushort _var in stop)
			Translator.Serializer.SaveUShort(stream, _var);

		stream.Write(IPAddress.HostToNetworkOrder(beforeSpin.Count));
		foreach (IMessage _var in beforeSpin)
			Translator.Serializer.SaveMessage(stream, _var);

		stream.Write(IPAddress.HostToNetworkOrder(afterSpin.Count));
		foreach (IMessage _var in afterSpin)
			Translator.Serializer.SaveMessage(stream, _var);

		stream.Write(IPAddress.HostToNetworkOrder(winningLines.Count));
		foreach (IMessage _var in winningLines)
			Translator.Serializer.SaveMessage(stream, _var);

		Translator.Serializer.SaveByte(stream, maxMatchCount);
		Translator.Serializer.SaveUInt(stream, pay);
		Translator.Serializer.SaveMessage(stream, respin);
		Translator.Serializer.SaveMessage(stream, freeSpin);
		Translator.Serializer.SaveMessage(stream, scatter);
		Translator.Serializer.SaveMessage(stream, bonus);
		Translator.Serializer.SaveMessage(stream, jackpot);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_SLOT_Spin_1.nMsgID) throw ( new XDRException("XXP_SLOT_Spin_1.Load() - Invalid message identifier") );
		}

		type = Translator.Serializer.LoadByte(stream);
		isFreeSpin = Translator.Serializer.LoadBoolean(stream);
		// Each list is cleared before its count is read, so a reused spin object holds only the
		// entries from the current stream.
		spinThis.Clear();
		int spinThis_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int spinThis_index = 0; spinThis_index < spinThis_length; spinThis_index++)
		{
			bool _var = Translator.Serializer.LoadBoolean(stream);
			spinThis.Add(_var);
		}

		stop.Clear();
		int stop_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int stop_index = 0; stop_index < stop_length; stop_index++)
		{
			ushort _var = Translator.Serializer.LoadUShort(stream);
			stop.Add(_var);
		}

		beforeSpin.Clear();
		int beforeSpin_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int beforeSpin_index = 0; beforeSpin_index < beforeSpin_length; beforeSpin_index++)
		{
			// beforeSpin and afterSpin each get fresh reel action objects, so no element is shared
			// between the two lists.
			XXP_SLOT_ReelAction_1 _var = new XXP_SLOT_ReelAction_1();
			Translator.Serializer.LoadMessage(stream, _var);
			beforeSpin.Add(_var);
		}

		afterSpin.Clear();
		int afterSpin_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int afterSpin_index = 0; afterSpin_index < afterSpin_length; afterSpin_index++)
		{
			XXP_SLOT_ReelAction_1 _var = new XXP_SLOT_ReelAction_1();
			Translator.Serializer.LoadMessage(stream, _var);
			afterSpin.Add(_var);
		}

		winningLines.Clear();
		int winningLines_length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (int winningLines_index = 0; winningLines_index < winningLines_length; winningLines_index++)
		{
			XXP_SLOT_WinningLine_1 _var = new XXP_SLOT_WinningLine_1();
			Translator.Serializer.LoadMessage(stream, _var);
			winningLines.Add(_var);
		}

		maxMatchCount = Translator.Serializer.LoadByte(stream);
		pay = Translator.Serializer.LoadUInt(stream);
		// The nested messages are filled in place, like jackpot.win, so the objects made by the
		// field initializers are kept.
		Translator.Serializer.LoadMessage(stream, respin);
		Translator.Serializer.LoadMessage(stream, freeSpin);
		Translator.Serializer.LoadMessage(stream, scatter);
		Translator.Serializer.LoadMessage(stream, bonus);
		Translator.Serializer.LoadMessage(stream, jackpot);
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
/// Carries one int state and no other data.
/// </summary>
public sealed class XXP_STUD_Street_R2C_1 : IMessage
{
	public const int nMsgID = 6533322;

	private bool bSubMessageFlag;

	public int state;

	public XXP_STUD_Street_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_STUD_Street_R2C_1";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);

		// The state is sized with the same int helper used for the identifier, matching SaveInt
		// and LoadInt below.
		nLen += Translator.Serializer.GetIntLength(state);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Translator.Serializer.SaveInt(stream, state);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_STUD_Street_R2C_1.nMsgID) throw ( new XDRException("XXP_STUD_Street_R2C_1.Load() - Invalid message identifier") );
		}

		state = Translator.Serializer.LoadInt(stream);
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
/// Has no fields: standalone it is only the 4-byte identifier, and as a sub-message it adds zero
/// bytes.
/// </summary>
public sealed class XXP_STUD_River_R2C_1 : IMessage
{
	public const int nMsgID = 110008874;

	private bool bSubMessageFlag;



	public XXP_STUD_River_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_STUD_River_R2C_1";
	}

	public override int GetLength()
	{
		// With the sub-message flag set, nothing is added, so GetLength returns 0 and Save writes
		// nothing.
		int nLen = 0;

		if (!bSubMessageFlag)
			nLen += Translator.Serializer.GetIntLength(nMsgID);


		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
	}

	/// <summary>
	/// Load only checks the identifier; with the sub-message flag set it reads nothing from the
	/// stream.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if (nMsgID != XXP_STUD_River_R2C_1.nMsgID) throw ( new XDRException("XXP_STUD_River_R2C_1.Load() - Invalid message identifier") );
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
