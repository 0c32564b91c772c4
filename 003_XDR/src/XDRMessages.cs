/*
 * Defines the wire messages of a casino protocol. Each class holds public fields and converts them
 * to bytes and back through XDR.IMessage. Save writes an optional four-byte message ID in network
 * byte order, then each field in a fixed order through XDR.Translator.Serializer. Load reads the
 * same sequence back and rejects a mismatched ID, and GetLength adds up the sizes of what Save
 * emits. The private sub-message flag, set through SetSubMessageFlag, drops the ID header from all
 * three methods, and the mail classes embed a person message through the serializer's message
 * helpers.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Carries one short, contentType, after the optional header. Its layout matches
/// XXP_CASINO_GetAllOfReceivedMails_C2L_3 field for field, so only the ID header tells the two
/// apart on the wire.
/// </summary>
public sealed class XXP_CASINO_GetAllOfReceivedMails_C2L_2 : XDR.IMessage
{
	/// <summary>
	/// Written as the header by Save and compared by Load. If a peer sends any other value, Load
	/// throws, so changing this constant stops exchange with every side that still uses the old
	/// number.
	/// </summary>
	public const int nMsgID = 125545338;

	/// <summary>
	/// False by default, which means this message is the head and owns the ID header. True means it
	/// is nested, and Save, Load and GetLength all skip the header together.
	/// </summary>
	private bool bSubMessageFlag;
	public short contentType;

	/// <summary>
	/// bool fields already default to false, so this assignment only makes the head-message default
	/// explicit.
	/// </summary>
	public XXP_CASINO_GetAllOfReceivedMails_C2L_2()
	{
		bSubMessageFlag = false;
	}
	/// <summary>
	/// Returns the constant rather than anything read from a stream, so the result names the class
	/// and says nothing about what was last loaded.
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetAllOfReceivedMails_C2L_2";
	}
	/// <summary>
	/// Counts the header only when Save will write it, then adds one entry per field in Save's
	/// order. A field added to Save but not here makes the reported size come out short.
	/// </summary>
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		// The header is counted under the same condition Save uses to write it, so a nested
		// instance reports only its content size.
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetShortLength(contentType);
		return(nLength);
	}
	/// <summary>
	/// The ID passes through HostToNetworkOrder before BinaryWriter writes it. On a little-endian
	/// host its four bytes therefore go out in big-endian order, which matches the
	/// NetworkToHostOrder call in Load.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveShort(stream, contentType);
	}
	/// <summary>
	/// Must run with the same sub-message flag the writer used. A reader that expects a header
	/// where none was written would consume the first four content bytes as the ID and almost
	/// surely throw.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			// Reads exactly four bytes for the header. If the stream ends sooner, BinaryReader
			// throws EndOfStreamException before any field is assigned.
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// On a mismatch no field has been assigned yet, so contentType keeps whatever value it
			// held before the call.
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_GetAllOfReceivedMails_C2L_2.Load() - Invalid message identifier"));
		}
		// read in content
		this.contentType = XDR.Translator.Serializer.LoadShort(stream);
	}
	/// <summary>
	/// Call this before Save, Load or GetLength, because each of them reads the flag. Nothing
	/// resets it afterwards, so an instance reused first as a nested message and then as a head
	/// must be switched back.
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
/// Same wire layout as the _C2L_2 variant: one short after the optional header, sent under a
/// different message ID.
/// </summary>
public sealed class XXP_CASINO_GetAllOfReceivedMails_C2L_3 : XDR.IMessage
{
	/// <summary>
	/// Only this value separates the variant from _C2L_2 when it is the head. As a nested message
	/// the bytes of the two are indistinguishable.
	/// </summary>
	public const int nMsgID = 125598586;

	private bool bSubMessageFlag;
	public short contentType;

	public XXP_CASINO_GetAllOfReceivedMails_C2L_3()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetAllOfReceivedMails_C2L_3";
	}
	/// <summary>
	/// Header size plus one short, or just the short when the flag marks this instance as nested.
	/// </summary>
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetShortLength(contentType);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveShort(stream, contentType);
	}
	/// <summary>
	/// Header check first, then the single short. Content bytes are read only after the ID has
	/// matched.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws XDR.XDRException with the class name in the text, which is the one place the
			// two variants report differently.
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_GetAllOfReceivedMails_C2L_3.Load() - Invalid message identifier"));
		}
		// read in content
		this.contentType = XDR.Translator.Serializer.LoadShort(stream);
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
/// Sends two longs, userNo then fbNumericID, after the optional header.
/// </summary>
public sealed class XXP_CASINO_SetFBNumericID_C2L_1 : XDR.IMessage
{
	/// <summary>
	/// Distinct constant that Load checks before reading either long.
	/// </summary>
	public const int nMsgID = 217989194;

	private bool bSubMessageFlag;
	public long userNo;
	public long fbNumericID;

	public XXP_CASINO_SetFBNumericID_C2L_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_SetFBNumericID_C2L_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		// Header, then two long sizes in the same order Save writes the values.
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);
		nLength += XDR.Translator.Serializer.GetLongLength(fbNumericID);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		// Both fields are longs, so swapping the order here or in Load would silently exchange the
		// two values instead of failing.
		XDR.Translator.Serializer.SaveLong(stream, fbNumericID);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_SetFBNumericID_C2L_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		// Read second, matching Save. The stream carries no field names, only position.
		this.fbNumericID = XDR.Translator.Serializer.LoadLong(stream);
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
/// Carries one int, popupTriggerType, after the optional header. GetName returns the class name
/// exactly as spelled, and Load's error text repeats it.
/// </summary>
public sealed class XXP_CASINO_GetPopups_Infomation_C2L_1 : XDR.IMessage
{
	/// <summary>
	/// Checked against the first four bytes on Load when this message is the head.
	/// </summary>
	public const int nMsgID = 19385626;

	private bool bSubMessageFlag;
	public int popupTriggerType;

	public XXP_CASINO_GetPopups_Infomation_C2L_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetPopups_Infomation_C2L_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		// The field goes through the serializer's int helper, while Save writes the header with a
		// raw stream.Write. The two paths are separate even though both hold ints.
		nLength += XDR.Translator.Serializer.GetIntLength(popupTriggerType);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveInt(stream, popupTriggerType);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_GetPopups_Infomation_C2L_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.popupTriggerType = XDR.Translator.Serializer.LoadInt(stream);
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
/// Carries one string, code, encoded under the name "utf-8".
/// </summary>
public sealed class XXP_CASINO_GetFBDeeplinkRward_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 204125530;

	private bool bSubMessageFlag;
	public string code;

	public XXP_CASINO_GetFBDeeplinkRward_C2L_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetFBDeeplinkRward_C2L_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		// The encoding name here must match the one in Save and Load, because the string's byte
		// size depends on its encoding.
		nLength += XDR.Translator.Serializer.GetStringLength(code, "utf-8");
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveString(stream, code, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_GetFBDeeplinkRward_C2L_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.code = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
/// A person record of eight fields. XXP_CASINO_Mail_1 embeds it as its opponent field through the
/// serializer's message helpers.
/// </summary>
public sealed class XXP_CASINO_Person_1 : XDR.IMessage
{
	/// <summary>
	/// Checked only when this instance is the head. When it is read as a nested message, the check
	/// is skipped along with the header.
	/// </summary>
	public const int nMsgID = 148221178;

	private bool bSubMessageFlag;
	public long userNo;
	public bool isGuest;
	public string nickName;
	public string statusMessage;
	public string photoURL;
	public long lastLoginDate;
	public bool isOnLine;
	public string countryCode;

	public XXP_CASINO_Person_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_Person_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		// Summed in the exact field order of Save: long, boolean, three strings, long, boolean,
		// string.
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);
		nLength += XDR.Translator.Serializer.GetBooleanLength(isGuest);
		// The three string sizes depend on their content, so this method's result changes with the
		// text held and is not a fixed number.
		nLength += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
		nLength += XDR.Translator.Serializer.GetStringLength(statusMessage, "utf-8");
		nLength += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");
		nLength += XDR.Translator.Serializer.GetLongLength(lastLoginDate);
		nLength += XDR.Translator.Serializer.GetBooleanLength(isOnLine);
		nLength += XDR.Translator.Serializer.GetStringLength(countryCode, "utf-8");
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		// The boolean sits between userNo and nickName, and Load reads it at the same position.
		XDR.Translator.Serializer.SaveBoolean(stream, isGuest);
		XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, statusMessage, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
		XDR.Translator.Serializer.SaveLong(stream, lastLoginDate);
		XDR.Translator.Serializer.SaveBoolean(stream, isOnLine);
		// countryCode is the last field, so an instance read with too few bytes fails here after
		// every earlier field has already been overwritten.
		XDR.Translator.Serializer.SaveString(stream, countryCode, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The message-ID check is the only validation. Field values themselves are taken as
			// they come.
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_Person_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		// Each Load call below mirrors one Save call above, in the same order.
		this.isGuest = XDR.Translator.Serializer.LoadBoolean(stream);
		this.nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.statusMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.lastLoginDate = XDR.Translator.Serializer.LoadLong(stream);
		this.isOnLine = XDR.Translator.Serializer.LoadBoolean(stream);
		// Reads the final string. Bytes after it belong to whatever follows this message in the
		// stream.
		this.countryCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
/// Person_1's fields with two additions: vipClass between isOnLine and countryCode, and
/// lastGiftSentYmdt at the end. XXP_CASINO_Mail_2 embeds it as opponent.
/// </summary>
public sealed class XXP_CASINO_Person_2 : XDR.IMessage
{
	/// <summary>
	/// A separate ID from Person_1. Because the layouts diverge after isOnLine, this check is what
	/// stops a head message from being read with the other class.
	/// </summary>
	public const int nMsgID = 142633834;

	private bool bSubMessageFlag;
	public long userNo;
	public bool isGuest;
	public string nickName;
	public string statusMessage;
	public string photoURL;
	public long lastLoginDate;
	public bool isOnLine;
	public sbyte vipClass;
	public string countryCode;
	public long lastGiftSentYmdt;

	public XXP_CASINO_Person_2()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_Person_2";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		// Ten field sizes after the optional header, in Save order.
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);
		nLength += XDR.Translator.Serializer.GetBooleanLength(isGuest);
		nLength += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
		nLength += XDR.Translator.Serializer.GetStringLength(statusMessage, "utf-8");
		nLength += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");
		nLength += XDR.Translator.Serializer.GetLongLength(lastLoginDate);
		nLength += XDR.Translator.Serializer.GetBooleanLength(isOnLine);
		// vipClass is an sbyte, sized through the serializer's SByte helper.
		nLength += XDR.Translator.Serializer.GetSByteLength(vipClass);
		nLength += XDR.Translator.Serializer.GetStringLength(countryCode, "utf-8");
		// The trailing long is counted last, matching its position in Save and Load.
		nLength += XDR.Translator.Serializer.GetLongLength(lastGiftSentYmdt);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveBoolean(stream, isGuest);
		XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, statusMessage, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
		XDR.Translator.Serializer.SaveLong(stream, lastLoginDate);
		XDR.Translator.Serializer.SaveBoolean(stream, isOnLine);
		// Written after isOnLine and before countryCode. Moving it would shift every later field
		// for readers expecting this order.
		XDR.Translator.Serializer.SaveSByte(stream, vipClass);
		XDR.Translator.Serializer.SaveString(stream, countryCode, "utf-8");
		// Final field on the wire for this message.
		XDR.Translator.Serializer.SaveLong(stream, lastGiftSentYmdt);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_Person_2.Load() - Invalid message identifier"));
		}
		// read in content
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.isGuest = XDR.Translator.Serializer.LoadBoolean(stream);
		this.nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.statusMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.lastLoginDate = XDR.Translator.Serializer.LoadLong(stream);
		this.isOnLine = XDR.Translator.Serializer.LoadBoolean(stream);
		// Read at the same position Save wrote it.
		this.vipClass = XDR.Translator.Serializer.LoadSByte(stream);
		this.countryCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Last read. A nested Person_2 inside a mail hands the stream back to the mail's Load
		// right after this.
		this.lastGiftSentYmdt = XDR.Translator.Serializer.LoadLong(stream);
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
/// Carries two ushorts, type and subType, and a long, roomNo, after the optional header.
/// </summary>
public sealed class XXP_CASINO_RoomID_1 : XDR.IMessage
{
	/// <summary>
	/// Compared with the first four bytes read when this message is the head.
	/// </summary>
	public const int nMsgID = 244583882;

	private bool bSubMessageFlag;
	public ushort type;
	public ushort subType;
	public long roomNo;

	public XXP_CASINO_RoomID_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_RoomID_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		// Both ushort fields go through the serializer's UShort helper, then the long.
		nLength += XDR.Translator.Serializer.GetUShortLength(type);
		nLength += XDR.Translator.Serializer.GetUShortLength(subType);
		nLength += XDR.Translator.Serializer.GetLongLength(roomNo);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveUShort(stream, type);
		// subType follows type, and Load reads them in that order.
		XDR.Translator.Serializer.SaveUShort(stream, subType);
		XDR.Translator.Serializer.SaveLong(stream, roomNo);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_RoomID_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.type = XDR.Translator.Serializer.LoadUShort(stream);
		// Read second, matching Save. Because both fields are ushorts, a swap anywhere would pass
		// silently.
		this.subType = XDR.Translator.Serializer.LoadUShort(stream);
		this.roomNo = XDR.Translator.Serializer.LoadLong(stream);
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
/// Carries the same first three fields as RoomID_1, followed by a string name and a dictionary of
/// string keys to long values.
/// </summary>
public sealed class XXP_CASINO_Location_1 : XDR.IMessage
{
	public const int nMsgID = 7587242;

	private bool bSubMessageFlag;
	public ushort type;
	public ushort subType;
	public long roomNo;
	public string name;
	/// <summary>
	/// Created at construction and reused by Load, which clears it. Save and GetLength read it
	/// directly, so it must not be set to null.
	/// </summary>
	public Dictionary<string, long> param = new Dictionary<string, long>();

	public XXP_CASINO_Location_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_Location_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetUShortLength(type);
		nLength += XDR.Translator.Serializer.GetUShortLength(subType);
		nLength += XDR.Translator.Serializer.GetLongLength(roomNo);
		nLength += XDR.Translator.Serializer.GetStringLength(name, "utf-8");
		// Adds four bytes for the entry count, which Save writes as a raw int. For example, with
		// two entries the dictionary part is 4 plus two key string sizes plus two long sizes.
		nLength += 4;
		// Each entry contributes its key's string size and its value's long size. An empty
		// dictionary leaves only the four-byte count.
		foreach(KeyValuePair<string, long> pair in param)
		{
			nLength += XDR.Translator.Serializer.GetStringLength(pair.Key, "utf-8");;
			nLength += XDR.Translator.Serializer.GetLongLength(pair.Value);
		}
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveUShort(stream, type);
		XDR.Translator.Serializer.SaveUShort(stream, subType);
		XDR.Translator.Serializer.SaveLong(stream, roomNo);
		XDR.Translator.Serializer.SaveString(stream, name, "utf-8");
		// The entry count goes out as a raw int in network byte order, matching the
		// NetworkToHostOrder read in Load.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(param.Count));
		// Entries are written in the dictionary's enumeration order, and Load re-adds them in the
		// order read. The keys and values arrive intact, but Dictionary does not promise the same
		// enumeration order on the other side.
		foreach(KeyValuePair<string, long> pair in param)
		{
			XDR.Translator.Serializer.SaveString(stream, pair.Key, "utf-8");
			XDR.Translator.Serializer.SaveLong(stream, pair.Value);
		}
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Thrown before any field is touched, so param keeps its old entries on a header
			// mismatch.
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_Location_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.type = XDR.Translator.Serializer.LoadUShort(stream);
		this.subType = XDR.Translator.Serializer.LoadUShort(stream);
		this.roomNo = XDR.Translator.Serializer.LoadLong(stream);
		this.name = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing first keeps entries from an earlier Load out of the result. Without it, a key
		// seen again would make Add throw.
		this.param.Clear();
		// Count read as a network-order int. A zero or negative count skips the loop and leaves
		// the dictionary empty.
		int nParamCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int n = 0; n < nParamCount; ++n)
		{
			// Each entry is read as a key then a value, the same order Save writes them.
			string key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			long value = XDR.Translator.Serializer.LoadLong(stream);
			// Dictionary.Add throws ArgumentException on a key that repeats within the stream,
			// leaving the entries read so far in place.
			this.param.Add(key, value);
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
/// Carries two longs, chip then carat, after the optional header.
/// </summary>
public sealed class XXP_CASINO_BonusReward_1 : XDR.IMessage
{
	/// <summary>
	/// Checked on Load when this message is the head.
	/// </summary>
	public const int nMsgID = 89100250;

	private bool bSubMessageFlag;
	public long chip;
	public long carat;

	public XXP_CASINO_BonusReward_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_BonusReward_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		// Header plus two long sizes.
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(chip);
		nLength += XDR.Translator.Serializer.GetLongLength(carat);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, chip);
		// carat follows chip, and both being longs means order is the only thing that keeps them
		// apart.
		XDR.Translator.Serializer.SaveLong(stream, carat);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_BonusReward_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.chip = XDR.Translator.Serializer.LoadLong(stream);
		// Read second, matching Save.
		this.carat = XDR.Translator.Serializer.LoadLong(stream);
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
/// Carries a mail record with a nested XXP_CASINO_Person_1 as opponent. It is written through the
/// serializer's message helpers between mailNo and receivedDate.
/// </summary>
public sealed class XXP_CASINO_Mail_1 : XDR.IMessage
{
	public const int nMsgID = 176181050;

	private bool bSubMessageFlag;
	public long mailNo;
	/// <summary>
	/// Created up front because Load fills this existing instance instead of assigning a new one.
	/// </summary>
	public XXP_CASINO_Person_1 opponent = new XXP_CASINO_Person_1();
	public long receivedDate;
	public string message;
	public long chip;
	public long carat;
	public bool aquired;

	public XXP_CASINO_Mail_1()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_Mail_1";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(mailNo);
		// The nested person's size comes from GetMessageLength, so a change to Person_1's fields
		// changes this total as well.
		nLength += XDR.Translator.Serializer.GetMessageLength(opponent);
		nLength += XDR.Translator.Serializer.GetLongLength(receivedDate);
		nLength += XDR.Translator.Serializer.GetStringLength(message, "utf-8");
		nLength += XDR.Translator.Serializer.GetLongLength(chip);
		nLength += XDR.Translator.Serializer.GetLongLength(carat);
		nLength += XDR.Translator.Serializer.GetBooleanLength(aquired);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, mailNo);
		// Writes the nested person at its fixed position, after mailNo and before receivedDate.
		XDR.Translator.Serializer.SaveMessage(stream, opponent);
		XDR.Translator.Serializer.SaveLong(stream, receivedDate);
		XDR.Translator.Serializer.SaveString(stream, message, "utf-8");
		XDR.Translator.Serializer.SaveLong(stream, chip);
		XDR.Translator.Serializer.SaveLong(stream, carat);
		// aquired is the final field written.
		XDR.Translator.Serializer.SaveBoolean(stream, aquired);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_Mail_1.Load() - Invalid message identifier"));
		}
		// read in content
		this.mailNo = XDR.Translator.Serializer.LoadLong(stream);
		// Loads into the object already held, so any outside reference to opponent sees the new
		// values after the call.
		XDR.Translator.Serializer.LoadMessage(stream, this.opponent);
		this.receivedDate = XDR.Translator.Serializer.LoadLong(stream);
		this.message = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.chip = XDR.Translator.Serializer.LoadLong(stream);
		this.carat = XDR.Translator.Serializer.LoadLong(stream);
		// Last field read. Everything after it in the stream belongs to whatever follows.
		this.aquired = XDR.Translator.Serializer.LoadBoolean(stream);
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
/// Like Mail_1, but its opponent is a XXP_CASINO_Person_2, and an sbyte type sits between message
/// and chip.
/// </summary>
public sealed class XXP_CASINO_Mail_2 : XDR.IMessage
{
	/// <summary>
	/// Separate ID from Mail_1. The wire layouts differ both in the nested person and in the added
	/// sbyte.
	/// </summary>
	public const int nMsgID = 8951338;

	private bool bSubMessageFlag;
	public long mailNo;
	/// <summary>
	/// Created up front for the same reason as in Mail_1: Load fills it in place.
	/// </summary>
	public XXP_CASINO_Person_2 opponent = new XXP_CASINO_Person_2();
	public long receivedDate;
	public string message;
	public sbyte type;
	public long chip;
	public long carat;
	public bool aquired;

	public XXP_CASINO_Mail_2()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_Mail_2";
	}
	public override int GetLength()
	{
		// set up length
		int nLength = 0;
		if(!bSubMessageFlag) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		nLength += XDR.Translator.Serializer.GetLongLength(mailNo);
		// Sized through GetMessageLength on the Person_2 instance, which includes its two extra
		// fields.
		nLength += XDR.Translator.Serializer.GetMessageLength(opponent);
		nLength += XDR.Translator.Serializer.GetLongLength(receivedDate);
		nLength += XDR.Translator.Serializer.GetStringLength(message, "utf-8");
		// Counted after the message string and before chip, matching the write and read positions.
		nLength += XDR.Translator.Serializer.GetSByteLength(type);
		nLength += XDR.Translator.Serializer.GetLongLength(chip);
		nLength += XDR.Translator.Serializer.GetLongLength(carat);
		nLength += XDR.Translator.Serializer.GetBooleanLength(aquired);
		return(nLength);
	}
	public override void Save(BinaryWriter stream)
	{
		// write out header if we are the head
		if(!bSubMessageFlag) stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// write out content
		XDR.Translator.Serializer.SaveLong(stream, mailNo);
		XDR.Translator.Serializer.SaveMessage(stream, opponent);
		XDR.Translator.Serializer.SaveLong(stream, receivedDate);
		XDR.Translator.Serializer.SaveString(stream, message, "utf-8");
		// type goes out between message and chip. Readers of Mail_1 have no field at this
		// position.
		XDR.Translator.Serializer.SaveSByte(stream, type);
		XDR.Translator.Serializer.SaveLong(stream, chip);
		XDR.Translator.Serializer.SaveLong(stream, carat);
		XDR.Translator.Serializer.SaveBoolean(stream, aquired);
	}
	public override void Load(BinaryReader stream)
	{
		// read in header if we are the head
		if (!bSubMessageFlag)
		{
			int nHeader = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nHeader != nMsgID) throw (new XDR.XDRException("XXP_CASINO_Mail_2.Load() - Invalid message identifier"));
		}
		// read in content
		this.mailNo = XDR.Translator.Serializer.LoadLong(stream);
		// Filled in place through LoadMessage, after mailNo and before receivedDate.
		XDR.Translator.Serializer.LoadMessage(stream, this.opponent);
		this.receivedDate = XDR.Translator.Serializer.LoadLong(stream);
		this.message = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Read right after the message string, mirroring Save.
		this.type = XDR.Translator.Serializer.LoadSByte(stream);
		this.chip = XDR.Translator.Serializer.LoadLong(stream);
		this.carat = XDR.Translator.Serializer.LoadLong(stream);
		// Last field of the mail.
		this.aquired = XDR.Translator.Serializer.LoadBoolean(stream);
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
