/*
 * These message classes turn a fixed set of fields into bytes on a BinaryWriter and back from a
 * BinaryReader, each through the same IMessage overrides. Save writes the fields in a fixed order,
 * GetLength adds up the size of that same sequence, and Load reads them back in that order, so the
 * three must change together. Unless the sub-message flag is set, each message starts with its own
 * Int32 identifier in network byte order, and Load checks it before reading anything else. A list
 * field goes out as an Int32 count followed by each element through Serializer.SaveMessage. It
 * comes back by clearing the list and loading that many new elements.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

using XDR;
using XDR.Translator;

/// <summary>
/// Carries only a list of goods elements; on the wire that is the optional identifier, a count,
/// then each element in list order.
/// </summary>
public sealed class XXP_CASINO_RewardShopGoods_L2C_2 : IMessage
{
	/// <summary>
	/// Written first when the message stands alone and compared on Load, so the writing and reading
	/// sides must agree on this value.
	/// </summary>
	public const Int32 nMsgID = 192421130;

	/// <summary>
	/// When true the identifier is not written, counted or expected; Save and Load must see the
	/// same value, or every later field is read four bytes out of place.
	/// </summary>
	private bool bSubMessageFlag;
	/// <summary>
	/// Starts empty rather than null, so GetLength and Save can iterate it without a check; Load
	/// replaces its contents.
	/// </summary>
	public List<XXP_CASINO_RewardShopGoods_2> goodsList = new List<XXP_CASINO_RewardShopGoods_2>();

	/// <summary>
	/// The flag starts false, so a new instance writes and expects its identifier until
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	public XXP_CASINO_RewardShopGoods_L2C_2()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_RewardShopGoods_L2C_2";
	}

	
	/// <summary>
	/// Must give the exact byte count Save produces; for example, with the flag set and an empty
	/// list the result is 4, the count word alone, and each element adds what
	/// Serializer.GetMessageLength reports for it.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		// Matches the Int32 count that Save writes with BinaryWriter.Write, which always takes
		// four bytes.
		length += 4; // Array Length

		foreach (XXP_CASINO_RewardShopGoods_2 item in goodsList)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The count is converted to network order so that Load, which reverses it with
		// NetworkToHostOrder, gets the same value whatever the host byte order.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(goodsList.Count));
		foreach (XXP_CASINO_RewardShopGoods_2 item in goodsList)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	/// <summary>
	/// Reads in Save's order; the identifier check comes first, so a wrong message throws before
	/// any field is changed.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// This also catches a flag mismatch: if the writer left the identifier out, the list
			// count is read here in its place and compared against nMsgID.
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_RewardShopGoods_L2C_2.Load() - Invalid message identifier");
		}

		// Cleared first so a reused instance ends up with only the decoded elements; if an element
		// fails to load, the ones already added stay in the list.
		goodsList.Clear();  // DropArray
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count skips the loop and leaves the list empty; each element is a new
		// instance, so none keeps state from an earlier Load.
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_RewardShopGoods_2 Item = new XXP_CASINO_RewardShopGoods_2 ();
			Serializer.LoadMessage(stream, Item);
			goodsList.Add(Item);
		}
	}

	/// <summary>
	/// Set this before GetLength, Save or Load, since all three branch on it.
	/// </summary>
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
/// Two Int32 values and no list, so the layout is fixed once the flag is known.
/// </summary>
public sealed class XXP_CASINO_RewardShopBuy_L2C_1 : IMessage
{
	public const Int32 nMsgID = 125920058;

	private bool bSubMessageFlag;
	public Int32 result = new Int32 ();
	public Int32 remainCount = new Int32 ();

	public XXP_CASINO_RewardShopBuy_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_RewardShopBuy_L2C_1";
	}

	/// <summary>
	/// Adds the identifier (unless nested) and both ints; a new field has to be added here, in Save
	/// and in Load at the same position.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32 length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
				
		length += Serializer.GetIntLength(result);
		length += Serializer.GetIntLength(remainCount);
	
		return length;
	}

	public override void Save(BinaryWriter stream)
	{		
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	
		// result comes before remainCount; Load reads them in that order, so swapping the lines on
		// one side only would silently swap the values.
		Serializer.SaveInt(stream, result);
		Serializer.SaveInt(stream, remainCount);
	}

	public override void Load(BinaryReader stream)
	{		
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_RewardShopBuy_L2C_1.Load() - Invalid message identifier");
		}

		// No range check is made on either value; whatever four-byte values arrive are stored.
		this.result = Serializer.LoadInt(stream);
		this.remainCount = Serializer.LoadInt(stream);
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
/// A page of purchase history: two ints ahead of a counted list of purchase elements.
/// </summary>
public sealed class XXP_CASINO_RewardShopBuyHist_L2C_2 : IMessage
{
	public const Int32 nMsgID = 249807802;

	private bool bSubMessageFlag;
	public Int32 totalCount = new Int32 ();
	public Int32 pageNo = new Int32 ();
	public List<XXP_CASINO_RewardShopBuyInfo_2> buyList = new List<XXP_CASINO_RewardShopBuyInfo_2>();

	public XXP_CASINO_RewardShopBuyHist_L2C_2()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_RewardShopBuyHist_L2C_2";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		length += Serializer.GetIntLength(totalCount);
		length += Serializer.GetIntLength(pageNo);
		// The count word comes after totalCount and pageNo, which is where Save writes it.
		length += 4; // Array Length

		foreach (XXP_CASINO_RewardShopBuyInfo_2 item in buyList)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveInt(stream, this.totalCount);
		Serializer.SaveInt(stream, this.pageNo);
		// totalCount is a separate field from buyList.Count; only the list's own count, written
		// here, decides how many elements follow.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(buyList.Count));
		foreach (XXP_CASINO_RewardShopBuyInfo_2 item in buyList)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_RewardShopBuyHist_L2C_2.Load() - Invalid message identifier");
		}

		// Both ints must be consumed before the count, or the count would be read from
		// totalCount's bytes.
		this.totalCount = Serializer.LoadInt(stream);
		this.pageNo = Serializer.LoadInt(stream);
		buyList.Clear();  // DropArray
		// With a count of 2, two elements are loaded and appended after the clear, whatever
		// totalCount says.
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_RewardShopBuyInfo_2 Item = new XXP_CASINO_RewardShopBuyInfo_2 ();
			Serializer.LoadMessage(stream, Item);
			buyList.Add(Item);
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
/// Its elements are themselves message types, each written through Serializer.SaveMessage inside
/// this one.
/// </summary>
public sealed class XXP_CASINO_GetFriendRecommendList_L2C_1 : IMessage
{
	public const Int32 nMsgID = 197259674;

	private bool bSubMessageFlag;
	public List<XXP_CASINO_GetProfile_L2C_2> recommendList = new List<XXP_CASINO_GetProfile_L2C_2>();

	public XXP_CASINO_GetFriendRecommendList_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetFriendRecommendList_L2C_1";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		length += 4; // Array Length

		// The total grows with each profile's own length, so this sum changes whenever any
		// element's fields change.
		foreach (XXP_CASINO_GetProfile_L2C_2 item in recommendList)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(System.Net.IPAddress.HostToNetworkOrder(recommendList.Count));
		foreach (XXP_CASINO_GetProfile_L2C_2 item in recommendList)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetFriendRecommendList_L2C_1.Load() - Invalid message identifier");
		}

		// Each decoded profile replaces the previous contents; earlier entries are dropped first.
		recommendList.Clear();  // DropArray
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_GetProfile_L2C_2 Item = new XXP_CASINO_GetProfile_L2C_2 ();
			Serializer.LoadMessage(stream, Item);
			recommendList.Add(Item);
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
/// An Int32 followed by two Int64 values, in that order on the wire.
/// </summary>
public sealed class XXP_CASINO_SendGiftFriend_L2C_1 : IMessage
{
	public const Int32 nMsgID = 99467770;

	private bool bSubMessageFlag;
	public Int32 result = new Int32 ();
	public Int64 recipientUserNo = new Int64 ();
	public Int64 lastGiftSentYmdt = new Int64 ();

	public XXP_CASINO_SendGiftFriend_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_SendGiftFriend_L2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
				
		length += Serializer.GetIntLength(result);
		// The Int64 fields are sized with GetLongLength rather than GetIntLength, matching the
		// SaveLong calls in Save.
		length += Serializer.GetLongLength(recipientUserNo);
		length += Serializer.GetLongLength(lastGiftSentYmdt);
	
		return length;
	}

	public override void Save(BinaryWriter stream)
	{		
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	
		Serializer.SaveInt(stream, result);
		// Written through SaveLong so Load must use LoadLong for the same field, or the next value
		// would be read from the wrong offset.
		Serializer.SaveLong(stream, recipientUserNo);
		Serializer.SaveLong(stream, lastGiftSentYmdt);
	}

	public override void Load(BinaryReader stream)
	{		
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_SendGiftFriend_L2C_1.Load() - Invalid message identifier");
		}

		// Field order here mirrors Save: result, recipientUserNo, then lastGiftSentYmdt.
		this.result = Serializer.LoadInt(stream);
		this.recipientUserNo = Serializer.LoadLong(stream);
		this.lastGiftSentYmdt = Serializer.LoadLong(stream);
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
/// An Int32 count followed by an Int64 amount, with no list.
/// </summary>
public sealed class XXP_CASINO_InviteFacebookFriends_L2C_1 : IMessage
{
	public const Int32 nMsgID = 52670570;

	private bool bSubMessageFlag;
	public Int32 friendCount = new Int32 ();
	public Int64 rewardChip = new Int64 ();

	public XXP_CASINO_InviteFacebookFriends_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_InviteFacebookFriends_L2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
				
		// The int is counted before the long, the same order Save and Load use.
		length += Serializer.GetIntLength(friendCount);
		length += Serializer.GetLongLength(rewardChip);
	
		return length;
	}

	public override void Save(BinaryWriter stream)
	{		
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	
		Serializer.SaveInt(stream, friendCount);
		Serializer.SaveLong(stream, rewardChip);
	}

	public override void Load(BinaryReader stream)
	{		
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_InviteFacebookFriends_L2C_1.Load() - Invalid message identifier");
		}

		// Both values are taken as they arrive, without a range check.
		this.friendCount = Serializer.LoadInt(stream);
		this.rewardChip = Serializer.LoadLong(stream);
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
/// Two Int64 values, a UTF-8 string and a counted list, in that order.
/// </summary>
public sealed class XXP_CASINO_GetTimePromotion_L2C_1 : IMessage
{
	public const Int32 nMsgID = 242775626;

	private bool bSubMessageFlag;
	public Int64 beginTime = new Int64 ();
	public Int64 endTime = new Int64 ();
	/// <summary>
	/// Starts null until Load or a caller sets it.
	/// </summary>
	public System.String message;
	public List<XXP_CASINO_PromotionRate_1> productList = new List<XXP_CASINO_PromotionRate_1>();

	public XXP_CASINO_GetTimePromotion_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetTimePromotion_L2C_1";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		length += Serializer.GetLongLength(beginTime);
		length += Serializer.GetLongLength(endTime);
		// A string's byte size depends on its encoding, so the same "utf-8" name is passed here,
		// in Save and in Load; using different names would make the computed length or the decoded
		// text differ from what was written.
		length += Serializer.GetStringLength(message, "utf-8");
		length += 4; // Array Length

		foreach (XXP_CASINO_PromotionRate_1 item in productList)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveLong(stream, this.beginTime);
		Serializer.SaveLong(stream, this.endTime);
		// The string is written between the two longs and the list count, so Load must read it at
		// that same point.
		Serializer.SaveString(stream, this.message, "utf-8");
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(productList.Count));
		foreach (XXP_CASINO_PromotionRate_1 item in productList)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetTimePromotion_L2C_1.Load() - Invalid message identifier");
		}

		this.beginTime = Serializer.LoadLong(stream);
		this.endTime = Serializer.LoadLong(stream);
		// Serializer.LoadString has to consume exactly the bytes SaveString wrote, or the list
		// count that follows is read from the wrong place.
		this.message = Serializer.LoadString(stream, "utf-8");
		productList.Clear();  // DropArray
		// The count follows the string and is decoded from network order, like every other list
		// count in these messages.
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_PromotionRate_1 Item = new XXP_CASINO_PromotionRate_1 ();
			Serializer.LoadMessage(stream, Item);
			productList.Add(Item);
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
/// An Int64 followed by a Boolean.
/// </summary>
public sealed class XXP_CASINO_GetFreeVideoInfomation_L2C_1 : IMessage
{
	public const Int32 nMsgID = 245517354;

	private bool bSubMessageFlag;
	public Int64 chip = new Int64 ();
	public Boolean unpaid = new Boolean ();

	public XXP_CASINO_GetFreeVideoInfomation_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetFreeVideoInfomation_L2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
				
		length += Serializer.GetLongLength(chip);
		// The Boolean's size comes from Serializer.GetBooleanLength, which keeps it in step with
		// what SaveBoolean writes.
		length += Serializer.GetBooleanLength(unpaid);
	
		return length;
	}

	public override void Save(BinaryWriter stream)
	{		
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	
		Serializer.SaveLong(stream, chip);
		Serializer.SaveBoolean(stream, unpaid);
	}

	public override void Load(BinaryReader stream)
	{		
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetFreeVideoInfomation_L2C_1.Load() - Invalid message identifier");
		}

		this.chip = Serializer.LoadLong(stream);
		// Read after the long, matching the order in which Save writes the two fields.
		this.unpaid = Serializer.LoadBoolean(stream);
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
/// A single Int64 field after the optional identifier.
/// </summary>
public sealed class XXP_CASINO_GetFreeVideoReward_L2C_1 : IMessage
{
	public const Int32 nMsgID = 188299402;

	private bool bSubMessageFlag;
	public Int64 chip = new Int64 ();

	public XXP_CASINO_GetFreeVideoReward_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetFreeVideoReward_L2C_1";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
				
		// With the flag set, this one term is the whole length.
		length += Serializer.GetLongLength(chip);
	
		return length;
	}

	public override void Save(BinaryWriter stream)
	{		
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	
		Serializer.SaveLong(stream, chip);
	}

	public override void Load(BinaryReader stream)
	{		
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetFreeVideoReward_L2C_1.Load() - Invalid message identifier");
		}

		// Overwrites any earlier value; the identifier check above runs first, so a wrong message
		// leaves the field unchanged.
		this.chip = Serializer.LoadLong(stream);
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
/// Carries only a list of banner elements: the optional identifier, a count, then each element.
/// </summary>
public sealed class XXP_CASINO_GetBanners_Infomation_L2C_1 : IMessage
{
	public const Int32 nMsgID = 117742810;

	private bool bSubMessageFlag;
	public List<XXP_CASINO_Banner_1> banners = new List<XXP_CASINO_Banner_1>();

	public XXP_CASINO_GetBanners_Infomation_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetBanners_Infomation_L2C_1";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		// Four bytes for the count word that Save writes ahead of the elements.
		length += 4; // Array Length

		foreach (XXP_CASINO_Banner_1 item in banners)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Written from banners.Count at the time Save runs, so GetLength called on the same
		// unchanged list gives the matching size.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(banners.Count));
		foreach (XXP_CASINO_Banner_1 item in banners)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetBanners_Infomation_L2C_1.Load() - Invalid message identifier");
		}

		// Cleared before reading so repeated loads do not append to an earlier result.
		banners.Clear();  // DropArray
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_Banner_1 Item = new XXP_CASINO_Banner_1 ();
			Serializer.LoadMessage(stream, Item);
			banners.Add(Item);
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
/// Carries only a list of special offer elements, framed the same way as the other list-only
/// messages.
/// </summary>
public sealed class XXP_CASINO_GetSpecialOffer_Infomation_L2C_1 : IMessage
{
	public const Int32 nMsgID = 78087146;

	private bool bSubMessageFlag;
	public List<XXP_CASINO_SpecialOffer_1> specialOffers = new List<XXP_CASINO_SpecialOffer_1>();

	public XXP_CASINO_GetSpecialOffer_Infomation_L2C_1()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_CASINO_GetSpecialOffer_Infomation_L2C_1";
	}

	
	public override Int32 GetLength()
	{
		Int32 length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
			
		// Counts the four-byte element count written before the offers.
		length += 4; // Array Length

		foreach (XXP_CASINO_SpecialOffer_1 item in specialOffers)
		{
			length += Serializer.GetMessageLength(item);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The element count is written before any element so Load knows how many to read.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(specialOffers.Count));
		foreach (XXP_CASINO_SpecialOffer_1 item in specialOffers)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
				throw new XDRException("XXP_CASINO_GetSpecialOffer_Infomation_L2C_1.Load() - Invalid message identifier");
		}

		// Emptied first; if an element fails partway, the offers loaded before it remain.
		specialOffers.Clear();  // DropArray
		// A negative count leaves specialOffers empty because the loop below never runs.
		Int32 cnt = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < cnt; ++i)
		{
			XXP_CASINO_SpecialOffer_1 Item = new XXP_CASINO_SpecialOffer_1 ();
			Serializer.LoadMessage(stream, Item);
			specialOffers.Add(Item);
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
