/*
 * Defines lobby-to-client message types, each implementing XDR.IMessage with the same pattern: a
 * constant identifier, a name, a length calculation, and matched Save and Load methods that write
 * and read fields in a fixed order over a BinaryWriter or BinaryReader. Unless the sub-message
 * flag is set, each message begins with its identifier as a big-endian 32-bit int, and Load throws
 * when the identifier it reads differs. Scalar fields go through XDR.Translator.Serializer
 * helpers, nested messages through SaveMessage and LoadMessage, and each list is a raw big-endian
 * 32-bit count followed by its elements. GetLength has to count exactly what Save emits, and Load
 * has to read in the order Save writes, so a field change must be made in all three methods
 * together.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;


#region Game Server -- Lobby 
/// <summary>
/// Carries no body fields, so its serialized form is just the identifier, or nothing at all when
/// the sub-message flag is set.
/// </summary>
public sealed class XXP_CASINO_SetCountryCode_L2C_1 : XDR.IMessage
{
    /// <summary>
    /// Written as the leading big-endian int by Save and compared by Load; changing it makes data
    /// written with the old value fail to load.
    /// </summary>
    public const int nMsgID = 67000218;
	/// <summary>
	/// When true, the identifier is skipped in GetLength, Save and Load alike, so writer and reader
	/// must agree on this flag or every later read is shifted by the identifier's bytes.
	/// </summary>
	private bool bSubMessageFlag;
	public XXP_CASINO_SetCountryCode_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_SetCountryCode_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		// With the flag set nothing is added, so the length is 0 because this message has no body.
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			// HostToNetworkOrder puts the int in big-endian order, and BinaryWriter.Write(int)
			// then emits exactly 4 bytes.
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check runs before anything else is read, so a mismatch throws and leaves the
			// object unchanged; a stream that ends early makes ReadInt32 throw
			// EndOfStreamException instead.
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_SetCountryCode_L2C_1.Load() - Invalid message identifier");
			}
		}
	}

	/// <summary>
	/// Has to be set before GetLength, Save or Load is called for it to affect them; none of those
	/// methods resets it.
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
/// Uses the same identifier-only layout as the country-code message and differs from it only in
/// identifier and name.
/// </summary>
public sealed class XXP_CASINO_SetPhotoURL_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 115651690;
	private bool bSubMessageFlag;
	public XXP_CASINO_SetPhotoURL_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_SetPhotoURL_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			// Reads the identifier back into host order before comparing, matching the conversion
			// Save applies.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_SetPhotoURL_L2C_1.Load() - Invalid message identifier");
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
/// Wire order is userNo, nickName, offset, count, then the users list as a count followed by one
/// nested XXP_CASINO_Person_1 per element.
/// </summary>
public sealed class XXP_CASINO_FindUser_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 264390570;
	private bool bSubMessageFlag;
	public long userNo;
	public string nickName;
	public int offset;
	public int count;
	/// <summary>
	/// Created up front so GetLength and Save can iterate it and Load can clear it without a null
	/// check.
	/// </summary>
	public List<XXP_CASINO_Person_1> users = new List<XXP_CASINO_Person_1> ( );

	public XXP_CASINO_FindUser_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_FindUser_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// Lengths are added in the order Save writes the fields, which keeps the three methods
		// easy to compare side by side even though only the total is used.
		nBodyLength += XDR.Translator.Serializer.GetLongLength( userNo);
		// The encoding name passed here must match the one in SaveString and LoadString, or the
		// counted size can differ from the bytes written.
		nBodyLength += XDR.Translator.Serializer.GetStringLength( nickName, "utf-8");
		nBodyLength += XDR.Translator.Serializer.GetIntLength( offset);
		nBodyLength += XDR.Translator.Serializer.GetIntLength( count);
		// Accounts for the count that Save writes raw with stream.Write(int) rather than through
		// the serializer; for example two users give 4 plus the two GetMessageLength results.
		nBodyLength += 4;
		foreach ( XDR.IMessage element in users)
		{
			nBodyLength += XDR.Translator.Serializer.GetMessageLength( element);
		}
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, userNo);
		XDR.Translator.Serializer.SaveString( stream, nickName, "utf-8");
		XDR.Translator.Serializer.SaveInt( stream, offset);
		XDR.Translator.Serializer.SaveInt( stream, count);
		// The count comes from users.Count at write time, so the separate offset and count fields
		// are sent exactly as set and are not compared with the list size.
		stream.Write(IPAddress.HostToNetworkOrder( users.Count));
		foreach ( XDR.IMessage element in users)
		{
			XDR.Translator.Serializer.SaveMessage( stream, element);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_FindUser_L2C_1.Load() - Invalid message identifier");
			}
		}
		userNo = XDR.Translator.Serializer.LoadLong( stream);
		nickName = XDR.Translator.Serializer.LoadString( stream, "utf-8");
		offset = XDR.Translator.Serializer.LoadInt( stream);
		count = XDR.Translator.Serializer.LoadInt( stream);
		// Clearing first keeps a reused instance from appending onto users left by an earlier
		// Load.
		users.Clear ( );
		// A zero or negative count leaves users empty because the loop body never runs.
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			// A new Person_1 per element, so list entries never share state with one another.
			XXP_CASINO_Person_1 v = new XXP_CASINO_Person_1 ( );
			XDR.Translator.Serializer.LoadMessage( stream, v);
			users.Add( v);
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
/// Same outer framing and field order as the first search message, but list elements are read as
/// XXP_CASINO_Person_2, so the bytes inside each nested element follow that type's own layout.
/// </summary>
public sealed class XXP_CASINO_FindUser_L2C_2 : XDR.IMessage
{
    public const int nMsgID = 255464410;
	private bool bSubMessageFlag;
	public long userNo;
	public string nickName;
	public int offset;
	public int count;
	public List<XXP_CASINO_Person_2> users = new List<XXP_CASINO_Person_2> ( );

	public XXP_CASINO_FindUser_L2C_2( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_FindUser_L2C_2"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		nBodyLength += XDR.Translator.Serializer.GetLongLength( userNo);
		nBodyLength += XDR.Translator.Serializer.GetStringLength( nickName, "utf-8");
		nBodyLength += XDR.Translator.Serializer.GetIntLength( offset);
		nBodyLength += XDR.Translator.Serializer.GetIntLength( count);
		nBodyLength += 4;
		foreach ( XDR.IMessage element in users)
		{
			nBodyLength += XDR.Translator.Serializer.GetMessageLength( element);
		}
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, userNo);
		XDR.Translator.Serializer.SaveString( stream, nickName, "utf-8");
		XDR.Translator.Serializer.SaveInt( stream, offset);
		XDR.Translator.Serializer.SaveInt( stream, count);
		stream.Write(IPAddress.HostToNetworkOrder( users.Count));
		foreach ( XDR.IMessage element in users)
		{
			XDR.Translator.Serializer.SaveMessage( stream, element);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_FindUser_L2C_2.Load() - Invalid message identifier");
			}
		}
		userNo = XDR.Translator.Serializer.LoadLong( stream);
		nickName = XDR.Translator.Serializer.LoadString( stream, "utf-8");
		offset = XDR.Translator.Serializer.LoadInt( stream);
		count = XDR.Translator.Serializer.LoadInt( stream);
		users.Clear ( );
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			// The element type here is what distinguishes this message's body from the first
			// search message's.
			XXP_CASINO_Person_2 v = new XXP_CASINO_Person_2 ( );
			XDR.Translator.Serializer.LoadMessage( stream, v);
			users.Add( v);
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
/// Fields are declared chip first, but on the wire both lists come first and chip and carat last;
/// Save and Load follow the wire order, not declaration order.
/// </summary>
public sealed class XXP_CASINO_GreetingNewUser_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 203600346;
	private bool bSubMessageFlag;
	public long chip;
	public long carat;
	public List<long> wheelChip = new List<long> ( );
	public List<long> wheelCarat = new List<long> ( );

	public XXP_CASINO_GreetingNewUser_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GreetingNewUser_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// Each list contributes a 4-byte count plus one GetLongLength per element; for example
		// three wheelChip entries and an empty wheelCarat add 4 plus three long lengths, then 4
		// for the empty count.
		nBodyLength += 4;
		foreach ( long element in wheelChip)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += 4;
		foreach ( long element in wheelCarat)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += XDR.Translator.Serializer.GetLongLength( chip);
		nBodyLength += XDR.Translator.Serializer.GetLongLength( carat);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		// wheelChip is written before wheelCarat, and Load reads them in that order; swapping
		// either side alone would put each list's values into the other.
		stream.Write(IPAddress.HostToNetworkOrder( wheelChip.Count));
		foreach ( long element in wheelChip)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		stream.Write(IPAddress.HostToNetworkOrder( wheelCarat.Count));
		foreach ( long element in wheelCarat)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		XDR.Translator.Serializer.SaveLong( stream, chip);
		XDR.Translator.Serializer.SaveLong( stream, carat);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_GreetingNewUser_L2C_1.Load() - Invalid message identifier");
			}
		}
		wheelChip.Clear ( );
		// Both lists share this local; it is overwritten from the stream before the second loop,
		// so the first count does not leak into it.
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelChip.Add( v);
		}
		wheelCarat.Clear ( );
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelCarat.Add( v);
		}
		chip = XDR.Translator.Serializer.LoadLong( stream);
		carat = XDR.Translator.Serializer.LoadLong( stream);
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
/// Byte layout is identical to the new-user greeting, so the identifier check in Load is the only
/// thing that rejects one of the two when the other is expected.
/// </summary>
public sealed class XXP_CASINO_GreetingComeBack_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 42149018;
	private bool bSubMessageFlag;
	public long chip;
	public long carat;
	public List<long> wheelChip = new List<long> ( );
	public List<long> wheelCarat = new List<long> ( );

	public XXP_CASINO_GreetingComeBack_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GreetingComeBack_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// Same 4-byte count per list as in Save, which writes each count with stream.Write(int).
		nBodyLength += 4;
		foreach ( long element in wheelChip)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += 4;
		foreach ( long element in wheelCarat)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += XDR.Translator.Serializer.GetLongLength( chip);
		nBodyLength += XDR.Translator.Serializer.GetLongLength( carat);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		stream.Write(IPAddress.HostToNetworkOrder( wheelChip.Count));
		foreach ( long element in wheelChip)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		stream.Write(IPAddress.HostToNetworkOrder( wheelCarat.Count));
		foreach ( long element in wheelCarat)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		XDR.Translator.Serializer.SaveLong( stream, chip);
		XDR.Translator.Serializer.SaveLong( stream, carat);
	}

	/// <summary>
	/// Reads the two lists before chip and carat, mirroring Save; a truncated stream throws partway
	/// through, leaving lists already reloaded and later fields still holding their old values.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_GreetingComeBack_L2C_1.Load() - Invalid message identifier");
			}
		}
		wheelChip.Clear ( );
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelChip.Add( v);
		}
		wheelCarat.Clear ( );
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelCarat.Add( v);
		}
		chip = XDR.Translator.Serializer.LoadLong( stream);
		carat = XDR.Translator.Serializer.LoadLong( stream);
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
/// Wire order is available, daysRewardList, daysSeq, rewardPerFriend, friendCount, friendCountMax,
/// wheelChip, wheelCarat, chip, carat, mixing scalar, nested and list fields.
/// </summary>
public sealed class XXP_CASINO_DailyBonus_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 232605258;
	private bool bSubMessageFlag;
	public bool available;
	public List<XXP_CASINO_BonusReward_1> daysRewardList = new List<XXP_CASINO_BonusReward_1> ( );
	/// <summary>
	/// A byte, so values are limited to 0 through 255.
	/// </summary>
	public byte daysSeq;
	/// <summary>
	/// A single nested message, created once here and reused by every Load rather than replaced.
	/// </summary>
	public XXP_CASINO_BonusReward_1 rewardPerFriend = new XXP_CASINO_BonusReward_1 ( );
	/// <summary>
	/// Unsigned, so it is sent through the UInt helpers and never holds a negative count.
	/// </summary>
	public uint friendCount;
	public uint friendCountMax;
	public long chip;
	public long carat;
	public List<long> wheelChip = new List<long> ( );
	public List<long> wheelCarat = new List<long> ( );

	public XXP_CASINO_DailyBonus_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_DailyBonus_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// Each field's length helper matches its Save helper, such as GetBooleanLength with
		// SaveBoolean and GetUIntLength with SaveUInt.
		nBodyLength += XDR.Translator.Serializer.GetBooleanLength( available);
		nBodyLength += 4;
		foreach ( XDR.IMessage element in daysRewardList)
		{
			nBodyLength += XDR.Translator.Serializer.GetMessageLength( element);
		}
		nBodyLength += XDR.Translator.Serializer.GetByteLength( daysSeq);
		// A lone nested message has no count prefix, unlike daysRewardList just above, which adds
		// 4 before its elements.
		nBodyLength += XDR.Translator.Serializer.GetMessageLength( rewardPerFriend);
		nBodyLength += XDR.Translator.Serializer.GetUIntLength( friendCount);
		nBodyLength += XDR.Translator.Serializer.GetUIntLength( friendCountMax);
		nBodyLength += 4;
		foreach ( long element in wheelChip)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += 4;
		foreach ( long element in wheelCarat)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += XDR.Translator.Serializer.GetLongLength( chip);
		nBodyLength += XDR.Translator.Serializer.GetLongLength( carat);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean( stream, available);
		// The reward list is written as a raw count and then one nested message per element.
		stream.Write(IPAddress.HostToNetworkOrder( daysRewardList.Count));
		foreach ( XDR.IMessage element in daysRewardList)
		{
			XDR.Translator.Serializer.SaveMessage( stream, element);
		}
		XDR.Translator.Serializer.SaveByte( stream, daysSeq);
		// Written as one nested message with no count in front, so the reader must know this
		// position holds exactly one reward.
		XDR.Translator.Serializer.SaveMessage( stream, rewardPerFriend);
		XDR.Translator.Serializer.SaveUInt( stream, friendCount);
		XDR.Translator.Serializer.SaveUInt( stream, friendCountMax);
		stream.Write(IPAddress.HostToNetworkOrder( wheelChip.Count));
		foreach ( long element in wheelChip)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		stream.Write(IPAddress.HostToNetworkOrder( wheelCarat.Count));
		foreach ( long element in wheelCarat)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		XDR.Translator.Serializer.SaveLong( stream, chip);
		XDR.Translator.Serializer.SaveLong( stream, carat);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_DailyBonus_L2C_1.Load() - Invalid message identifier");
			}
		}
		available = XDR.Translator.Serializer.LoadBoolean( stream);
		daysRewardList.Clear ( );
		// Each element gets a new XXP_CASINO_BonusReward_1 before LoadMessage fills it, so entries
		// are independent.
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			XXP_CASINO_BonusReward_1 v = new XXP_CASINO_BonusReward_1 ( );
			XDR.Translator.Serializer.LoadMessage( stream, v);
			daysRewardList.Add( v);
		}
		daysSeq = XDR.Translator.Serializer.LoadByte( stream);
		// Loads into the existing rewardPerFriend object in place, so code holding a reference to
		// it sees the newly read values.
		XDR.Translator.Serializer.LoadMessage( stream, rewardPerFriend);
		friendCount = XDR.Translator.Serializer.LoadUInt( stream);
		friendCountMax = XDR.Translator.Serializer.LoadUInt( stream);
		wheelChip.Clear ( );
		// nCount is reused for the wheel lists and overwritten from the stream before each loop.
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelChip.Add( v);
		}
		wheelCarat.Clear ( );
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			wheelCarat.Add( v);
		}
		chip = XDR.Translator.Serializer.LoadLong( stream);
		carat = XDR.Translator.Serializer.LoadLong( stream);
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
/// Body is a single long, chip, after the optional identifier.
/// </summary>
public sealed class XXP_CASINO_CollectTimeBonus_L2C_2 : XDR.IMessage
{
    public const int nMsgID = 72771882;
	private bool bSubMessageFlag;
	public long chip;

	public XXP_CASINO_CollectTimeBonus_L2C_2( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_CollectTimeBonus_L2C_2"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// The total is the identifier length, when counted, plus one long.
		nBodyLength += XDR.Translator.Serializer.GetLongLength( chip);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, chip);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_CollectTimeBonus_L2C_2.Load() - Invalid message identifier");
			}
		}
		chip = XDR.Translator.Serializer.LoadLong( stream);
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
/// Body is two longs, betPointDiff then carat; since both have the same type, swapping their order
/// in only Save or only Load would go unnoticed and silently exchange the values.
/// </summary>
public sealed class XXP_CASINO_CollectBetBonus_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 153672202;
	private bool bSubMessageFlag;
	public long betPointDiff;
	public long carat;

	public XXP_CASINO_CollectBetBonus_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_CollectBetBonus_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		// Counted in the same order Save writes them.
		nBodyLength += XDR.Translator.Serializer.GetLongLength( betPointDiff);
		nBodyLength += XDR.Translator.Serializer.GetLongLength( carat);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, betPointDiff);
		XDR.Translator.Serializer.SaveLong( stream, carat);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_CollectBetBonus_L2C_1.Load() - Invalid message identifier");
			}
		}
		// Read order must stay betPointDiff then carat to match Save.
		betPointDiff = XDR.Translator.Serializer.LoadLong( stream);
		carat = XDR.Translator.Serializer.LoadLong( stream);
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
/// Wire order is gameNo, credit, chipTable, then param; both lists hold longs, so their order in
/// Save and Load must stay the same or the values land in the wrong list.
/// </summary>
public sealed class XXP_CASINO_GetCaratGame_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 222447114;
	private bool bSubMessageFlag;
	public int gameNo;
	public long credit;
	public List<long> chipTable = new List<long> ( );
	public List<long> param = new List<long> ( );

	public XXP_CASINO_GetCaratGame_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetCaratGame_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		nBodyLength += XDR.Translator.Serializer.GetIntLength( gameNo);
		nBodyLength += XDR.Translator.Serializer.GetLongLength( credit);
		// Each list adds a 4-byte count plus one long length per element; for example a chipTable
		// of 5 and an empty param add 4 plus five long lengths, then 4.
		nBodyLength += 4;
		foreach ( long element in chipTable)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += 4;
		foreach ( long element in param)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveInt( stream, gameNo);
		XDR.Translator.Serializer.SaveLong( stream, credit);
		// The count is written raw in big-endian, matching the ReadInt32 and NetworkToHostOrder
		// pair in Load.
		stream.Write(IPAddress.HostToNetworkOrder( chipTable.Count));
		foreach ( long element in chipTable)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		stream.Write(IPAddress.HostToNetworkOrder( param.Count));
		foreach ( long element in param)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_GetCaratGame_L2C_1.Load() - Invalid message identifier");
			}
		}
		gameNo = XDR.Translator.Serializer.LoadInt( stream);
		credit = XDR.Translator.Serializer.LoadLong( stream);
		// Both lists are cleared before being refilled so a reused instance does not keep entries
		// from an earlier Load.
		chipTable.Clear ( );
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			chipTable.Add( v);
		}
		param.Clear ( );
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			param.Add( v);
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
/// Wire order is gameNo, the param list, then chip; chip comes after the variable-length list, so
/// it can only be read once every param element has been consumed.
/// </summary>
public sealed class XXP_CASINO_RunCaratGame_L2C_1 : XDR.IMessage
{
    public const int nMsgID = 9799738;
	private bool bSubMessageFlag;
	public int gameNo;
	public List<long> param = new List<long> ( );
	public long chip;

	public XXP_CASINO_RunCaratGame_L2C_1( )
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_RunCaratGame_L2C_1"
		;
	}

	public override int GetLength()
	{
		int nBodyLength = 0;
		if ( ! bSubMessageFlag )
		{
			nBodyLength += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		nBodyLength += XDR.Translator.Serializer.GetIntLength( gameNo);
		// The 4 matches the count Save writes with stream.Write(int) before the param elements.
		nBodyLength += 4;
		foreach ( long element in param)
		{
			nBodyLength += XDR.Translator.Serializer.GetLongLength( element);
		}
		nBodyLength += XDR.Translator.Serializer.GetLongLength( chip);
		return nBodyLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if ( ! bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder ( nMsgID));
		}
		XDR.Translator.Serializer.SaveInt( stream, gameNo);
		// Count goes first so Load knows how many longs to read before reaching chip.
		stream.Write(IPAddress.HostToNetworkOrder( param.Count));
		foreach ( long element in param)
		{
			XDR.Translator.Serializer.SaveLong( stream, element);
		}
		XDR.Translator.Serializer.SaveLong( stream, chip);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if( ! bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if ( nMessageID != nMsgID)
			{
				throw new XDR.XDRException( "XXP_CASINO_RunCaratGame_L2C_1.Load() - Invalid message identifier");
			}
		}
		gameNo = XDR.Translator.Serializer.LoadInt( stream);
		param.Clear ( );
		// A zero or negative count leaves param empty, and reading goes straight on to chip.
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < nCount; i ++)
		{
			long v = XDR.Translator.Serializer.LoadLong( stream);
			param.Add( v);
		}
		chip = XDR.Translator.Serializer.LoadLong( stream);
	}

	/// <summary>
	/// Like every message here, the flag only changes whether the identifier is counted, written
	/// and read; the body layout stays the same either way.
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

#endregion //Game Server -- Lobby
