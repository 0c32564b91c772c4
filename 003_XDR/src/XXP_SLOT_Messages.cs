/*
 * Defines slot-game wire messages that each write themselves to and read themselves from a binary
 * stream through the XDR serializer. Every class follows one pattern: GetLength adds up the
 * encoded size, Save writes the fields, and Load reads them back in the same fixed order, so these
 * three methods must always be changed together. Unless the sub-message flag is set, each message
 * starts with its 32-bit identifier in network byte order, and Load checks that identifier before
 * it reads any field. Larger messages embed other messages through SaveMessage and LoadMessage,
 * and they write lists as a 32-bit count followed by the elements.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// Pay table message whose only payload is a count-prefixed list of symbol messages, each written
/// through the serializer's message helpers.
/// </summary>
public sealed class XXP_SLOT_PayTable_1 : XDR.IMessage {
	/// <summary>
	/// Written as the header word by Save and compared by Load, so a peer must use the same value
	/// or its Load throws.
	/// </summary>
	public const int nMsgID = 35198394;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier header. This happens when the
	/// message is embedded inside another one.
	/// </summary>
	private bool bSubMessageFlag;
	/// <summary>
	/// Wire order is list order: element i is saved i-th and loaded back into index i.
	/// </summary>
	public List<XXP_SLOT_Symbol_1> symbols = new List<XXP_SLOT_Symbol_1>();

	public XXP_SLOT_PayTable_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_PayTable_1";
	}

	/// <summary>
	/// Sums the optional header, the 4-byte count prefix and each symbol's own message length, in
	/// the same order that Save writes them.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The count is written with BinaryWriter.Write(int), which always emits 4 bytes, so it is
		// added as a literal and not through the serializer.
		length += 4;
		foreach (XXP_SLOT_Symbol_1 symbol in symbols) {
			length += XDR.Translator.Serializer.GetMessageLength(symbol);
		}
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			// HostToNetworkOrder makes the output big-endian whatever the host is. For example, a
			// count of 3 goes on the wire as bytes 00 00 00 03.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Written before the elements so that Load knows how many symbol messages to read back.
		stream.Write(IPAddress.HostToNetworkOrder(symbols.Count));
		foreach (XXP_SLOT_Symbol_1 symbol in symbols) {
			XDR.Translator.Serializer.SaveMessage(stream, symbol);
		}
	}

	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			// Consumes the first 4 bytes and converts them from big-endian before comparing them
			// with the expected identifier.
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws before the list is cleared, so on a mismatch the previously loaded symbols
			// stay in place, although the stream has already moved past the header.
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_PayTable_1.Load() - Invalid message identifier");
			}
		}
		// Cleared first so that loading into a reused instance replaces the old symbols instead of
		// appending to them.
		symbols.Clear();
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less runs no iterations and leaves the list empty.
		for (int i = 0; i < count; i++) {
			// A new instance for each element keeps list entries from sharing state.
			XXP_SLOT_Symbol_1 symbol = new XXP_SLOT_Symbol_1();
			XDR.Translator.Serializer.LoadMessage(stream, symbol);
			symbols.Add(symbol);
		}
	}

	/// <summary>
	/// Must be set before GetLength, Save or Load. Sender and receiver have to agree on it, or the
	/// reader takes the identifier for data, or data for the identifier.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Reel strip message that carries two independent byte lists, normal and then free. Each list has
/// its own count prefix.
/// </summary>
public sealed class XXP_SLOT_ReelStrip_1 : XDR.IMessage {
	public const int nMsgID = 194408586;
	private bool bSubMessageFlag;
	/// <summary>
	/// Always saved and loaded before free. Swapping the order would make each list decode as the
	/// other.
	/// </summary>
	public List<byte> normal = new List<byte>();
	public List<byte> free = new List<byte>();

	public XXP_SLOT_ReelStrip_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_ReelStrip_1";
	}

	/// <summary>
	/// Adds a separate 4-byte count for each list. For example, a top-level message with three
	/// normal bytes and no free bytes totals the header length, plus 4, plus three byte lengths,
	/// plus 4.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += 4;
		foreach (byte value in normal) {
			length += XDR.Translator.Serializer.GetByteLength(value);
		}
		length += 4;
		foreach (byte value in free) {
			length += XDR.Translator.Serializer.GetByteLength(value);
		}
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Each list writes its own count just before its elements, so an empty list still costs
		// its 4-byte prefix.
		stream.Write(IPAddress.HostToNetworkOrder(normal.Count));
		foreach (byte value in normal) {
			XDR.Translator.Serializer.SaveByte(stream, value);
		}
		stream.Write(IPAddress.HostToNetworkOrder(free.Count));
		foreach (byte value in free) {
			XDR.Translator.Serializer.SaveByte(stream, value);
		}
	}

	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_ReelStrip_1.Load() - Invalid message identifier");
			}
		}
		// Each list is cleared just before it is read, so a reused instance ends up holding only
		// the new stream contents.
		normal.Clear();
		int normalCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < normalCount; i++) {
			normal.Add(XDR.Translator.Serializer.LoadByte(stream));
		}
		free.Clear();
		int freeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < freeCount; i++) {
			free.Add(XDR.Translator.Serializer.LoadByte(stream));
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Machine description message: scalar settings, embedded layout, pay line and pay table messages,
/// and count-prefixed lists of bets and feature strings.
/// </summary>
public sealed class XXP_SLOT_Machine_1 : XDR.IMessage {
	public const int nMsgID = 214376538;
	private bool bSubMessageFlag;
	public uint machineNo;
	public string title;
	public byte colCount;
	public byte rowCount;
	public uint credit;
	/// <summary>
	/// The embedded messages are created once with the machine and passed to LoadMessage rather
	/// than replaced, so the field keeps the same object across loads.
	/// </summary>
	public XXP_SLOT_Layout_1 rowCounts = new XXP_SLOT_Layout_1();
	public XXP_SLOT_PayLines_1 payLines = new XXP_SLOT_PayLines_1();
	public List<uint> bets = new List<uint>();
	public XXP_SLOT_PayTable_1 payTable = new XXP_SLOT_PayTable_1();
	public List<string> features = new List<string>();

	public XXP_SLOT_Machine_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_Machine_1";
	}

	/// <summary>
	/// Wire order follows these methods, not the field declarations: credit is declared before
	/// rowCounts but is encoded after payLines.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetUIntLength(machineNo);
		// Strings are measured in UTF-8, matching the encoding that Save and Load pass for the
		// same field.
		length += XDR.Translator.Serializer.GetStringLength(title, "utf-8");
		length += XDR.Translator.Serializer.GetByteLength(colCount);
		length += XDR.Translator.Serializer.GetByteLength(rowCount);
		length += XDR.Translator.Serializer.GetMessageLength(rowCounts);
		length += XDR.Translator.Serializer.GetMessageLength(payLines);
		length += XDR.Translator.Serializer.GetUIntLength(credit);
		// 4-byte prefix for the bets count, followed by each bet's own length.
		length += 4;
		foreach (uint bet in bets) {
			length += XDR.Translator.Serializer.GetUIntLength(bet);
		}
		length += XDR.Translator.Serializer.GetMessageLength(payTable);
		// 4-byte prefix for the features count. Each feature string is then measured separately in
		// UTF-8.
		length += 4;
		foreach (string feature in features) {
			length += XDR.Translator.Serializer.GetStringLength(feature, "utf-8");
		}
		return length;
	}

	/// <summary>
	/// Writes the fields in exactly the order that GetLength sums them and Load reads them, and any
	/// change has to be made in all three methods.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveUInt(stream, machineNo);
		XDR.Translator.Serializer.SaveString(stream, title, "utf-8");
		XDR.Translator.Serializer.SaveByte(stream, colCount);
		XDR.Translator.Serializer.SaveByte(stream, rowCount);
		XDR.Translator.Serializer.SaveMessage(stream, rowCounts);
		XDR.Translator.Serializer.SaveMessage(stream, payLines);
		// Credit comes after the two embedded messages here, which is not where it is declared.
		XDR.Translator.Serializer.SaveUInt(stream, credit);
		// Raw big-endian int count, read back by Load with ReadInt32 and NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(bets.Count));
		foreach (uint bet in bets) {
			XDR.Translator.Serializer.SaveUInt(stream, bet);
		}
		XDR.Translator.Serializer.SaveMessage(stream, payTable);
		stream.Write(IPAddress.HostToNetworkOrder(features.Count));
		foreach (string feature in features) {
			XDR.Translator.Serializer.SaveString(stream, feature, "utf-8");
		}
	}

	/// <summary>
	/// Reads the scalars and embedded messages in place, and rebuilds the two lists from their
	/// count prefixes.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_Machine_1.Load() - Invalid message identifier");
			}
		}
		machineNo = XDR.Translator.Serializer.LoadUInt(stream);
		title = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		colCount = XDR.Translator.Serializer.LoadByte(stream);
		rowCount = XDR.Translator.Serializer.LoadByte(stream);
		XDR.Translator.Serializer.LoadMessage(stream, rowCounts);
		XDR.Translator.Serializer.LoadMessage(stream, payLines);
		credit = XDR.Translator.Serializer.LoadUInt(stream);
		// The lists are cleared before they are refilled, so repeated loads into one instance
		// don't accumulate entries.
		bets.Clear();
		int betCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < betCount; i++) {
			bets.Add(XDR.Translator.Serializer.LoadUInt(stream));
		}
		// The pay table is read as an embedded message, at the same position where Save wrote it,
		// after the bets.
		XDR.Translator.Serializer.LoadMessage(stream, payTable);
		features.Clear();
		int featureCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < featureCount; i++) {
			features.Add(XDR.Translator.Serializer.LoadString(stream, "utf-8"));
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Message with no payload: on the wire it is only the identifier header.
/// </summary>
public sealed class XXP_SLOT_JoinRoom_R2C_1 : XDR.IMessage {
	public const int nMsgID = 251187226;
	private bool bSubMessageFlag;

	public XXP_SLOT_JoinRoom_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_JoinRoom_R2C_1";
	}

	/// <summary>
	/// As a sub-message the length is zero, because the header is the only content.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		return length;
	}

	/// <summary>
	/// Writes nothing at all when the sub-message flag is set.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Only checks the identifier; there are no fields to read.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_JoinRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Message with no payload, like the join message, and told apart from it only by its identifier.
/// </summary>
public sealed class XXP_SLOT_LeaveRoom_R2C_1 : XDR.IMessage {
	public const int nMsgID = 27907530;
	private bool bSubMessageFlag;

	public XXP_SLOT_LeaveRoom_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_LeaveRoom_R2C_1";
	}

	/// <summary>
	/// Zero when flagged as a sub-message, otherwise just the header length.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Throws when the identifier read from the stream doesn't match this message's constant.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_LeaveRoom_R2C_1.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Extended machine description. Up to the features list its encoding has the same field order as
/// the machine message, and the reel count, reel length, reel length layout and reel strip are
/// appended after it.
/// </summary>
public sealed class XXP_SLOT_GetMachine_R2C_1 : XDR.IMessage {
	public const int nMsgID = 237086122;
	private bool bSubMessageFlag;
	public uint machineNo;
	public string title;
	public byte colCount;
	public byte rowCount;
	public uint credit;
	/// <summary>
	/// Declared among the scalars but encoded after the features list, together with reelLength.
	/// </summary>
	public byte reelCount;
	public byte reelLength;
	public XXP_SLOT_Layout_1 rowCounts = new XXP_SLOT_Layout_1();
	public XXP_SLOT_PayLines_1 payLines = new XXP_SLOT_PayLines_1();
	public List<uint> bets = new List<uint>();
	public XXP_SLOT_PayTable_1 payTable = new XXP_SLOT_PayTable_1();
	public List<string> features = new List<string>();
	/// <summary>
	/// Second layout message, encoded after the reel count and reel length, near the end of the
	/// message.
	/// </summary>
	public XXP_SLOT_Layout_1 reelLengths = new XXP_SLOT_Layout_1();
	public XXP_SLOT_ReelStrip_1 reelStrip = new XXP_SLOT_ReelStrip_1();

	public XXP_SLOT_GetMachine_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_GetMachine_R2C_1";
	}

	/// <summary>
	/// Same sum as the machine message, followed by the four reel fields in the order that Save
	/// writes them.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetUIntLength(machineNo);
		length += XDR.Translator.Serializer.GetStringLength(title, "utf-8");
		length += XDR.Translator.Serializer.GetByteLength(colCount);
		length += XDR.Translator.Serializer.GetByteLength(rowCount);
		length += XDR.Translator.Serializer.GetMessageLength(rowCounts);
		length += XDR.Translator.Serializer.GetMessageLength(payLines);
		length += XDR.Translator.Serializer.GetUIntLength(credit);
		length += 4;
		foreach (uint bet in bets) {
			length += XDR.Translator.Serializer.GetUIntLength(bet);
		}
		length += XDR.Translator.Serializer.GetMessageLength(payTable);
		length += 4;
		foreach (string feature in features) {
			length += XDR.Translator.Serializer.GetStringLength(feature, "utf-8");
		}
		// The reel fields start here, after every field that the machine message also has.
		length += XDR.Translator.Serializer.GetByteLength(reelCount);
		length += XDR.Translator.Serializer.GetByteLength(reelLength);
		length += XDR.Translator.Serializer.GetMessageLength(reelLengths);
		length += XDR.Translator.Serializer.GetMessageLength(reelStrip);
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveUInt(stream, machineNo);
		XDR.Translator.Serializer.SaveString(stream, title, "utf-8");
		XDR.Translator.Serializer.SaveByte(stream, colCount);
		XDR.Translator.Serializer.SaveByte(stream, rowCount);
		XDR.Translator.Serializer.SaveMessage(stream, rowCounts);
		XDR.Translator.Serializer.SaveMessage(stream, payLines);
		XDR.Translator.Serializer.SaveUInt(stream, credit);
		stream.Write(IPAddress.HostToNetworkOrder(bets.Count));
		foreach (uint bet in bets) {
			XDR.Translator.Serializer.SaveUInt(stream, bet);
		}
		XDR.Translator.Serializer.SaveMessage(stream, payTable);
		stream.Write(IPAddress.HostToNetworkOrder(features.Count));
		foreach (string feature in features) {
			XDR.Translator.Serializer.SaveString(stream, feature, "utf-8");
		}
		// Appended after the features so that the earlier part keeps the machine message's field
		// order.
		XDR.Translator.Serializer.SaveByte(stream, reelCount);
		XDR.Translator.Serializer.SaveByte(stream, reelLength);
		XDR.Translator.Serializer.SaveMessage(stream, reelLengths);
		XDR.Translator.Serializer.SaveMessage(stream, reelStrip);
	}

	/// <summary>
	/// Reads the fields that the machine message also has, then the reel count, reel length and two
	/// reel messages, in the order that Save wrote them.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_GetMachine_R2C_1.Load() - Invalid message identifier");
			}
		}
		machineNo = XDR.Translator.Serializer.LoadUInt(stream);
		title = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		colCount = XDR.Translator.Serializer.LoadByte(stream);
		rowCount = XDR.Translator.Serializer.LoadByte(stream);
		XDR.Translator.Serializer.LoadMessage(stream, rowCounts);
		XDR.Translator.Serializer.LoadMessage(stream, payLines);
		credit = XDR.Translator.Serializer.LoadUInt(stream);
		bets.Clear();
		int betCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < betCount; i++) {
			bets.Add(XDR.Translator.Serializer.LoadUInt(stream));
		}
		XDR.Translator.Serializer.LoadMessage(stream, payTable);
		features.Clear();
		int featureCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < featureCount; i++) {
			features.Add(XDR.Translator.Serializer.LoadString(stream, "utf-8"));
		}
		// Read only after the features list has been consumed, matching the position where Save
		// wrote it.
		reelCount = XDR.Translator.Serializer.LoadByte(stream);
		reelLength = XDR.Translator.Serializer.LoadByte(stream);
		XDR.Translator.Serializer.LoadMessage(stream, reelLengths);
		XDR.Translator.Serializer.LoadMessage(stream, reelStrip);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Spin result message: timestamp, sequence number, machine and bet data, a count-prefixed list of
/// spin messages, the pay, and an embedded jackpot message.
/// </summary>
public sealed class XXP_SLOT_NewSpin_R2C_1 : XDR.IMessage {
	public const int nMsgID = 173575370;
	private bool bSubMessageFlag;
	/// <summary>
	/// Both long fields are written with SaveLong and read with LoadLong, in the order timestamp
	/// and then seqNo.
	/// </summary>
	public long timestamp;
	public long seqNo;
	public uint machineNo;
	public uint bet;
	public bool isMaxBet;
	/// <summary>
	/// Declared before spins but encoded after the spin list.
	/// </summary>
	public uint pay;
	public List<XXP_SLOT_Spin_1> spins = new List<XXP_SLOT_Spin_1>();
	public XXP_SLOT_JackpotWin_1 jackpot = new XXP_SLOT_JackpotWin_1();

	public XXP_SLOT_NewSpin_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_NewSpin_R2C_1";
	}

	/// <summary>
	/// The order is timestamp, seqNo, machineNo, bet, isMaxBet, the spins with their count, pay,
	/// then jackpot, and Save and Load follow the same order.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(timestamp);
		length += XDR.Translator.Serializer.GetLongLength(seqNo);
		length += XDR.Translator.Serializer.GetUIntLength(machineNo);
		length += XDR.Translator.Serializer.GetUIntLength(bet);
		length += XDR.Translator.Serializer.GetBooleanLength(isMaxBet);
		// 4-byte prefix for the spin count; each spin then adds its own message length.
		length += 4;
		foreach (XXP_SLOT_Spin_1 spin in spins) {
			length += XDR.Translator.Serializer.GetMessageLength(spin);
		}
		length += XDR.Translator.Serializer.GetUIntLength(pay);
		length += XDR.Translator.Serializer.GetMessageLength(jackpot);
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, timestamp);
		XDR.Translator.Serializer.SaveLong(stream, seqNo);
		XDR.Translator.Serializer.SaveUInt(stream, machineNo);
		XDR.Translator.Serializer.SaveUInt(stream, bet);
		XDR.Translator.Serializer.SaveBoolean(stream, isMaxBet);
		// Count first, so that Load can create that many spin messages before it reaches pay.
		stream.Write(IPAddress.HostToNetworkOrder(spins.Count));
		foreach (XXP_SLOT_Spin_1 spin in spins) {
			XDR.Translator.Serializer.SaveMessage(stream, spin);
		}
		XDR.Translator.Serializer.SaveUInt(stream, pay);
		XDR.Translator.Serializer.SaveMessage(stream, jackpot);
	}

	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_NewSpin_R2C_1.Load() - Invalid message identifier");
			}
		}
		timestamp = XDR.Translator.Serializer.LoadLong(stream);
		seqNo = XDR.Translator.Serializer.LoadLong(stream);
		machineNo = XDR.Translator.Serializer.LoadUInt(stream);
		bet = XDR.Translator.Serializer.LoadUInt(stream);
		isMaxBet = XDR.Translator.Serializer.LoadBoolean(stream);
		// Cleared before refilling, so a reused instance holds only the spins from this stream.
		spins.Clear();
		int spinCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < spinCount; i++) {
			// A fresh spin message for each element, added to the list after it has been loaded.
			XXP_SLOT_Spin_1 spin = new XXP_SLOT_Spin_1();
			XDR.Translator.Serializer.LoadMessage(stream, spin);
			spins.Add(spin);
		}
		pay = XDR.Translator.Serializer.LoadUInt(stream);
		// The jackpot is read into the existing object and is never replaced.
		XDR.Translator.Serializer.LoadMessage(stream, jackpot);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Double-up result: timestamp, sequence number and a success flag, with no embedded messages or
/// lists.
/// </summary>
public sealed class XXP_SLOT_DoubleUp_R2C_1 : XDR.IMessage {
	public const int nMsgID = 213462938;
	private bool bSubMessageFlag;
	public long timestamp;
	public long seqNo;
	public bool success;

	public XXP_SLOT_DoubleUp_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_DoubleUp_R2C_1";
	}

	/// <summary>
	/// Header, two longs and one boolean, summed in the order Save writes them.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(timestamp);
		length += XDR.Translator.Serializer.GetLongLength(seqNo);
		length += XDR.Translator.Serializer.GetBooleanLength(success);
		return length;
	}

	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, timestamp);
		XDR.Translator.Serializer.SaveLong(stream, seqNo);
		XDR.Translator.Serializer.SaveBoolean(stream, success);
	}

	/// <summary>
	/// After the identifier check, reads the three fields in the order they were written.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_DoubleUp_R2C_1.Load() - Invalid message identifier");
			}
		}
		timestamp = XDR.Translator.Serializer.LoadLong(stream);
		seqNo = XDR.Translator.Serializer.LoadLong(stream);
		success = XDR.Translator.Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Jackpot announcement: timestamp, user number, UTF-8 nickname, and an embedded jackpot win
/// message.
/// </summary>
public sealed class XXP_SLOT_Jackpot_R2C_1 : XDR.IMessage {
	public const int nMsgID = 132347370;
	private bool bSubMessageFlag;
	public long timestamp;
	public long userNo;
	public string nickName;
	public XXP_SLOT_JackpotWin_1 win = new XXP_SLOT_JackpotWin_1();

	public XXP_SLOT_Jackpot_R2C_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_Jackpot_R2C_1";
	}

	/// <summary>
	/// The nickname length depends on its UTF-8 encoding, so this total changes with the string
	/// contents.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(timestamp);
		length += XDR.Translator.Serializer.GetLongLength(userNo);
		length += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
		length += XDR.Translator.Serializer.GetMessageLength(win);
		return length;
	}

	/// <summary>
	/// Writes timestamp, userNo, nickName, then the win message, which is the order Load expects.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, timestamp);
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
		XDR.Translator.Serializer.SaveMessage(stream, win);
	}

	/// <summary>
	/// The win message is loaded in place into the existing field after the scalar fields have been
	/// read.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_Jackpot_R2C_1.Load() - Invalid message identifier");
			}
		}
		timestamp = XDR.Translator.Serializer.LoadLong(stream);
		userNo = XDR.Translator.Serializer.LoadLong(stream);
		nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		XDR.Translator.Serializer.LoadMessage(stream, win);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

/// <summary>
/// Winning line message made only of scalar fields, so its length does not depend on any list
/// count.
/// </summary>
public sealed class XXP_SLOT_WinningLine_1 : XDR.IMessage {
	public const int nMsgID = 103960970;
	private bool bSubMessageFlag;
	/// <summary>
	/// The field order on the wire is type, lineNo, pattern, direction, symbol, matchCount,
	/// matchReelCount, hasWild, isJackpot, pay, and GetLength, Save and Load all follow it.
	/// </summary>
	public byte type;
	/// <summary>
	/// The only 16-bit field, measured, written and read with the ushort helpers.
	/// </summary>
	public ushort lineNo;
	public uint pattern;
	public byte direction;
	public byte symbol;
	public byte matchCount;
	public byte matchReelCount;
	public bool hasWild;
	public bool isJackpot;
	public uint pay;

	public XXP_SLOT_WinningLine_1() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "XXP_SLOT_WinningLine_1";
	}

	/// <summary>
	/// Sums the ten scalar lengths after the optional header, in the same order Save writes them.
	/// </summary>
	public override int GetLength() {
		int length = 0;
		if (!bSubMessageFlag) {
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetByteLength(type);
		length += XDR.Translator.Serializer.GetUShortLength(lineNo);
		length += XDR.Translator.Serializer.GetUIntLength(pattern);
		length += XDR.Translator.Serializer.GetByteLength(direction);
		length += XDR.Translator.Serializer.GetByteLength(symbol);
		length += XDR.Translator.Serializer.GetByteLength(matchCount);
		length += XDR.Translator.Serializer.GetByteLength(matchReelCount);
		length += XDR.Translator.Serializer.GetBooleanLength(hasWild);
		length += XDR.Translator.Serializer.GetBooleanLength(isJackpot);
		length += XDR.Translator.Serializer.GetUIntLength(pay);
		return length;
	}

	/// <summary>
	/// Each field uses the serializer helper for its declared type, so changing a field's type
	/// means changing the matching helper in all three methods.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveByte(stream, type);
		XDR.Translator.Serializer.SaveUShort(stream, lineNo);
		XDR.Translator.Serializer.SaveUInt(stream, pattern);
		XDR.Translator.Serializer.SaveByte(stream, direction);
		XDR.Translator.Serializer.SaveByte(stream, symbol);
		XDR.Translator.Serializer.SaveByte(stream, matchCount);
		XDR.Translator.Serializer.SaveByte(stream, matchReelCount);
		XDR.Translator.Serializer.SaveBoolean(stream, hasWild);
		XDR.Translator.Serializer.SaveBoolean(stream, isJackpot);
		XDR.Translator.Serializer.SaveUInt(stream, pay);
	}

	/// <summary>
	/// Reads the ten fields back in order after the identifier has been checked, overwriting any
	/// earlier values.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if (!bSubMessageFlag) {
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID) {
				throw new XDR.XDRException("XXP_SLOT_WinningLine_1.Load() - Invalid message identifier");
			}
		}
		type = XDR.Translator.Serializer.LoadByte(stream);
		lineNo = XDR.Translator.Serializer.LoadUShort(stream);
		pattern = XDR.Translator.Serializer.LoadUInt(stream);
		direction = XDR.Translator.Serializer.LoadByte(stream);
		symbol = XDR.Translator.Serializer.LoadByte(stream);
		matchCount = XDR.Translator.Serializer.LoadByte(stream);
		matchReelCount = XDR.Translator.Serializer.LoadByte(stream);
		// Booleans go through the serializer's own boolean helpers, the same ones Save uses.
		hasWild = XDR.Translator.Serializer.LoadBoolean(stream);
		isJackpot = XDR.Translator.Serializer.LoadBoolean(stream);
		pay = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
