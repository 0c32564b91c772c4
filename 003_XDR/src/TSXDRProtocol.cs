/*
 * Defines binary message classes, each holding public fields that it can size, write to a
 * BinaryWriter and read back from a BinaryReader in one fixed field order. Unless the sub-message
 * flag is set, every message is framed by its 32-bit ID, written big-endian ahead of the fields,
 * and Load rejects a stream whose leading ID differs from the class constant. The flag must be set
 * the same way before GetLength, Save and Load so that the reported size, the bytes written and
 * the bytes read all agree. When it is set, all three leave the ID header out. Per-field encoding
 * is handed to Serializer; only the ID header and the list count in PromotionRate are written
 * directly with BinaryWriter.
 */
using System;
using System.IO;
using XDR;

using XDR.Translator;

/// <summary>
/// Carries one byte and three 64-bit values. GetLength, Save and Load walk the same four fields in
/// the same order, so the layout is the ID header (when standalone), then vipClass, expirePoint,
/// expireDate and currentVIPPoint.
/// </summary>
public sealed class XXP_CASINO_VIPStatus_2 : IMessage
{
	/// <summary>
	/// Written as the frame header and checked by Load. Each class here uses a different ID, and
	/// that header is the only thing Load uses to reject a stream that holds another message.
	/// </summary>
	public const Int32 nMsgID = 32857194; 			// 0x01f55c6a
	/// <summary>
	/// When true, the four-byte ID header is left out of length, write and read alike. Sender and
	/// receiver must agree on this setting, or every following field is read from an offset four
	/// bytes away from where it was written.
	/// </summary>
	private Boolean bSubMessageFlag;
	public Byte vipClass;
	public Int64 expirePoint;
	public Int64 expireDate;
	public Int64 currentVIPPoint;
	public XXP_CASINO_VIPStatus_2()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_VIPStatus_2"; }
	/// <summary>
	/// Adds up per-field sizes reported by Serializer, in the same order Save writes the fields, so
	/// a caller can size a buffer before calling Save. A field added to Save but not here makes the
	/// reported length too short.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetByteLength(this.vipClass);
		nLength += Serializer.GetLongLength(this.expirePoint);
		nLength += Serializer.GetLongLength(this.expireDate);
		nLength += Serializer.GetLongLength(this.currentVIPPoint);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			// HostToNetworkOrder makes the ID big-endian on any host, and BinaryWriter then emits
			// its four bytes. For 0x01f55c6a the bytes on the wire are 01 F5 5C 6A, in that order.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveByte(stream, this.vipClass);
		Serializer.SaveLong(stream, this.expirePoint);
		Serializer.SaveLong(stream, this.expireDate);
		Serializer.SaveLong(stream, this.currentVIPPoint);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// Reads exactly four bytes and converts them back to host order.
			// BinaryReader.ReadInt32 throws EndOfStreamException if fewer than four bytes remain.
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check runs before any field is assigned, so a mismatched ID leaves this object's
			// fields unchanged. The four header bytes have still been consumed from the stream.
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_VIPStatus_2.Load() - Invalid message identifier");
		}
		// Fields are read strictly in Save's order. If a later read throws, the fields before it
		// keep their newly loaded values, so the object can be left partly updated.
		this.vipClass = Serializer.LoadByte(stream);								// vipClass
		this.expirePoint = Serializer.LoadLong(stream);								// expirePoint
		this.expireDate = Serializer.LoadLong(stream);								// expireDate
		this.currentVIPPoint = Serializer.LoadLong(stream);								// currentVIPPoint
	}
	/// <summary>
	/// Set this before calling GetLength, Save or Load. If it is switched between the Save and the
	/// Load of the same bytes, the read is shifted by the four header bytes.
	/// </summary>
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Six numeric fields, four Int32 and two Int64, interleaved. Each field's type is part of the wire
/// layout, so changing one changes both its size in GetLength and the number of bytes Load consumes
/// for it.
/// </summary>
public sealed class XXP_CASINO_CaratExchange_1 : IMessage
{
	public const Int32 nMsgID = 99679098; 			// 0x05f0fb7a
	private Boolean bSubMessageFlag;
	public Int32 userTicketCount;
	public Int32 maxTicketCount;
	public Int32 buyTicketCount;
	public Int64 consumptionCarat;
	public Int64 gainChip;
	public Int32 uptoRatio;
	public XXP_CASINO_CaratExchange_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_CaratExchange_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(this.userTicketCount);
		nLength += Serializer.GetIntLength(this.maxTicketCount);
		nLength += Serializer.GetIntLength(this.buyTicketCount);
		nLength += Serializer.GetLongLength(this.consumptionCarat);
		nLength += Serializer.GetLongLength(this.gainChip);
		nLength += Serializer.GetIntLength(this.uptoRatio);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// This write order is the contract with Load: the three ticket counts, the two 64-bit
		// amounts, then uptoRatio. Reordering here without reordering Load swaps values between
		// fields of the same type without any error.
		Serializer.SaveInt(stream, this.userTicketCount);
		Serializer.SaveInt(stream, this.maxTicketCount);
		Serializer.SaveInt(stream, this.buyTicketCount);
		Serializer.SaveLong(stream, this.consumptionCarat);
		Serializer.SaveLong(stream, this.gainChip);
		Serializer.SaveInt(stream, this.uptoRatio);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The message name in the exception text is a literal string, not GetName(), so
			// renaming the class means editing this string as well.
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_CaratExchange_1.Load() - Invalid message identifier");
		}
		this.userTicketCount = Serializer.LoadInt(stream);								// userTicketCount
		this.maxTicketCount = Serializer.LoadInt(stream);								// maxTicketCount
		this.buyTicketCount = Serializer.LoadInt(stream);								// buyTicketCount
		this.consumptionCarat = Serializer.LoadLong(stream);								// consumptionCarat
		this.gainChip = Serializer.LoadLong(stream);								// gainChip
		this.uptoRatio = Serializer.LoadInt(stream);								// uptoRatio
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Puts two UTF-8 strings between 64-bit values, so unlike the all-numeric messages its encoded
/// size depends on the string contents. GetLength must therefore be called after the strings are
/// set.
/// </summary>
public sealed class XXP_CASINO_Champion_1 : IMessage
{
	public const Int32 nMsgID = 131359210; 			// 0x07d461ea
	private Boolean bSubMessageFlag;
	public Int64 userNo;
	public String nickName;
	public String photoURL;
	public Int64 startYmdt;
	public Int64 endYmdt;
	public Int64 submitYmdt;
	public XXP_CASINO_Champion_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_Champion_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(this.userNo);
		// The encoding name passed here has to match the one used in Save and Load. If the length
		// were computed for one encoding and the bytes written in another, the two would disagree
		// for non-ASCII text.
		nLength += Serializer.GetStringLength(this.nickName, "utf-8");
		nLength += Serializer.GetStringLength(this.photoURL, "utf-8");
		nLength += Serializer.GetLongLength(this.startYmdt);
		nLength += Serializer.GetLongLength(this.endYmdt);
		nLength += Serializer.GetLongLength(this.submitYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveString(stream, this.nickName, "utf-8");
		Serializer.SaveString(stream, this.photoURL, "utf-8");
		Serializer.SaveLong(stream, this.startYmdt);
		Serializer.SaveLong(stream, this.endYmdt);
		Serializer.SaveLong(stream, this.submitYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_Champion_1.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);								// userNo
		// Because a string has no fixed size, every field after it depends on this read consuming
		// exactly the bytes SaveString wrote. Only then do startYmdt, endYmdt and submitYmdt line
		// up.
		this.nickName = Serializer.LoadString(stream, "utf-8");								// nickName
		this.photoURL = Serializer.LoadString(stream, "utf-8");								// photoURL
		this.startYmdt = Serializer.LoadLong(stream);								// startYmdt
		this.endYmdt = Serializer.LoadLong(stream);								// endYmdt
		this.submitYmdt = Serializer.LoadLong(stream);								// submitYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Ten fields describing a shop item. RewardShopGoods_2 below has the same fields plus category
/// inserted after goodsCode. The two classes have different IDs, so a standalone _2 stream is
/// rejected by this Load.
/// </summary>
public sealed class XXP_CASINO_RewardShopGoods_1 : IMessage
{
	public const Int32 nMsgID = 41829258; 			// 0x027e438a
	private Boolean bSubMessageFlag;
	public Int32 goodsCode;
	public Int32 buyMinVipGrade;
	public Int32 buyMaxVipGrade;
	public Int64 priceChip;
	public Int64 priceCarat;
	public Int32 remainItemCount;
	public Int32 maxItemCount;
	public Int64 openYmdt;
	public Int64 closeYmdt;
	public Int64 registerYmdt;
	public XXP_CASINO_RewardShopGoods_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_RewardShopGoods_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		// Only the first term depends on the flag; the ten field terms are always counted,
		// matching Save and Load, which also always handle all ten fields.
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(this.goodsCode);
		nLength += Serializer.GetIntLength(this.buyMinVipGrade);
		nLength += Serializer.GetIntLength(this.buyMaxVipGrade);
		nLength += Serializer.GetLongLength(this.priceChip);
		nLength += Serializer.GetLongLength(this.priceCarat);
		nLength += Serializer.GetIntLength(this.remainItemCount);
		nLength += Serializer.GetIntLength(this.maxItemCount);
		nLength += Serializer.GetLongLength(this.openYmdt);
		nLength += Serializer.GetLongLength(this.closeYmdt);
		nLength += Serializer.GetLongLength(this.registerYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.goodsCode);
		Serializer.SaveInt(stream, this.buyMinVipGrade);
		Serializer.SaveInt(stream, this.buyMaxVipGrade);
		Serializer.SaveLong(stream, this.priceChip);
		Serializer.SaveLong(stream, this.priceCarat);
		Serializer.SaveInt(stream, this.remainItemCount);
		Serializer.SaveInt(stream, this.maxItemCount);
		Serializer.SaveLong(stream, this.openYmdt);
		Serializer.SaveLong(stream, this.closeYmdt);
		Serializer.SaveLong(stream, this.registerYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		// With the flag set, no ID is checked. This Load would then accept a _2 body, read its
		// category as buyMinVipGrade, and shift every later field by one position.
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_RewardShopGoods_1.Load() - Invalid message identifier");
		}
		this.goodsCode = Serializer.LoadInt(stream);								// goodsCode
		this.buyMinVipGrade = Serializer.LoadInt(stream);								// buyMinVipGrade
		this.buyMaxVipGrade = Serializer.LoadInt(stream);								// buyMaxVipGrade
		this.priceChip = Serializer.LoadLong(stream);								// priceChip
		this.priceCarat = Serializer.LoadLong(stream);								// priceCarat
		this.remainItemCount = Serializer.LoadInt(stream);								// remainItemCount
		this.maxItemCount = Serializer.LoadInt(stream);								// maxItemCount
		this.openYmdt = Serializer.LoadLong(stream);								// openYmdt
		this.closeYmdt = Serializer.LoadLong(stream);								// closeYmdt
		this.registerYmdt = Serializer.LoadLong(stream);								// registerYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Same layout as RewardShopGoods_1 except that category sits second. GetLength, Save and Load each
/// place it right after goodsCode, and all three must change together if it moves.
/// </summary>
public sealed class XXP_CASINO_RewardShopGoods_2 : IMessage
{
	public const Int32 nMsgID = 253934906; 			// 0x0f22bd3a
	private Boolean bSubMessageFlag;
	public Int32 goodsCode;
	public Int32 category;
	public Int32 buyMinVipGrade;
	public Int32 buyMaxVipGrade;
	public Int64 priceChip;
	public Int64 priceCarat;
	public Int32 remainItemCount;
	public Int32 maxItemCount;
	public Int64 openYmdt;
	public Int64 closeYmdt;
	public Int64 registerYmdt;
	public XXP_CASINO_RewardShopGoods_2()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_RewardShopGoods_2"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(this.goodsCode);
		nLength += Serializer.GetIntLength(this.category);
		nLength += Serializer.GetIntLength(this.buyMinVipGrade);
		nLength += Serializer.GetIntLength(this.buyMaxVipGrade);
		nLength += Serializer.GetLongLength(this.priceChip);
		nLength += Serializer.GetLongLength(this.priceCarat);
		nLength += Serializer.GetIntLength(this.remainItemCount);
		nLength += Serializer.GetIntLength(this.maxItemCount);
		nLength += Serializer.GetLongLength(this.openYmdt);
		nLength += Serializer.GetLongLength(this.closeYmdt);
		nLength += Serializer.GetLongLength(this.registerYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.goodsCode);
		// Written second, between goodsCode and buyMinVipGrade. A reader expecting the _1 layout
		// would take this value as the minimum grade.
		Serializer.SaveInt(stream, this.category);
		Serializer.SaveInt(stream, this.buyMinVipGrade);
		Serializer.SaveInt(stream, this.buyMaxVipGrade);
		Serializer.SaveLong(stream, this.priceChip);
		Serializer.SaveLong(stream, this.priceCarat);
		Serializer.SaveInt(stream, this.remainItemCount);
		Serializer.SaveInt(stream, this.maxItemCount);
		Serializer.SaveLong(stream, this.openYmdt);
		Serializer.SaveLong(stream, this.closeYmdt);
		Serializer.SaveLong(stream, this.registerYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A standalone stream carrying the RewardShopGoods_1 ID fails here, which keeps the
			// two layouts from being mixed while headers are present.
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_RewardShopGoods_2.Load() - Invalid message identifier");
		}
		this.goodsCode = Serializer.LoadInt(stream);								// goodsCode
		this.category = Serializer.LoadInt(stream);								// category
		this.buyMinVipGrade = Serializer.LoadInt(stream);								// buyMinVipGrade
		this.buyMaxVipGrade = Serializer.LoadInt(stream);								// buyMaxVipGrade
		this.priceChip = Serializer.LoadLong(stream);								// priceChip
		this.priceCarat = Serializer.LoadLong(stream);								// priceCarat
		this.remainItemCount = Serializer.LoadInt(stream);								// remainItemCount
		this.maxItemCount = Serializer.LoadInt(stream);								// maxItemCount
		this.openYmdt = Serializer.LoadLong(stream);								// openYmdt
		this.closeYmdt = Serializer.LoadLong(stream);								// closeYmdt
		this.registerYmdt = Serializer.LoadLong(stream);								// registerYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Order record that mixes fixed-size numbers, three UTF-8 strings and a signed byte. Its encoded
/// size varies with the contents of all three strings.
/// </summary>
public sealed class XXP_CASINO_RewardShopBuyInfo_1 : IMessage
{
	public const Int32 nMsgID = 170326730;			// 0x0a26faca
	private Boolean bSubMessageFlag;
	public Int32 goodsCode;
	public Int64 priceChip;
	public Int64 priceCarat;
	public String shippingAddress;
	/// <summary>
	/// Declared as SByte, so shippingStatus takes a single signed byte on the wire. Only values
	/// from -128 to 127 can be stored.
	/// </summary>
	public SByte shippingStatus;
	public String shippingNumber;
	public String shippingCompany;
	public Int64 orderYmdt;
	public XXP_CASINO_RewardShopBuyInfo_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_RewardShopBuyInfo_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(this.goodsCode);
		nLength += Serializer.GetLongLength(this.priceChip);
		nLength += Serializer.GetLongLength(this.priceCarat);
		nLength += Serializer.GetStringLength(this.shippingAddress, "utf-8");
		nLength += Serializer.GetSByteLength(this.shippingStatus);
		nLength += Serializer.GetStringLength(this.shippingNumber, "utf-8");
		nLength += Serializer.GetStringLength(this.shippingCompany, "utf-8");
		nLength += Serializer.GetLongLength(this.orderYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.goodsCode);
		Serializer.SaveLong(stream, this.priceChip);
		Serializer.SaveLong(stream, this.priceCarat);
		Serializer.SaveString(stream, this.shippingAddress, "utf-8");
		// The status byte sits between two strings. Load can only find shippingNumber after
		// reading exactly this one field following shippingAddress.
		Serializer.SaveSByte(stream, this.shippingStatus);
		Serializer.SaveString(stream, this.shippingNumber, "utf-8");
		Serializer.SaveString(stream, this.shippingCompany, "utf-8");
		Serializer.SaveLong(stream, this.orderYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_RewardShopBuyInfo_1.Load() - Invalid message identifier");
		}
		this.goodsCode = Serializer.LoadInt(stream);								// goodsCode
		this.priceChip = Serializer.LoadLong(stream);								// priceChip
		this.priceCarat = Serializer.LoadLong(stream);								// priceCarat
		this.shippingAddress = Serializer.LoadString(stream, "utf-8");								// shippingAddress
		this.shippingStatus = Serializer.LoadSByte(stream);								// shippingStatus
		this.shippingNumber = Serializer.LoadString(stream, "utf-8");								// shippingNumber
		this.shippingCompany = Serializer.LoadString(stream, "utf-8");								// shippingCompany
		this.orderYmdt = Serializer.LoadLong(stream);								// orderYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Same as RewardShopBuyInfo_1 with category added after goodsCode, and with its own ID. Any field
/// change has to be made at the same position in GetLength, Save and Load.
/// </summary>
public sealed class XXP_CASINO_RewardShopBuyInfo_2 : IMessage
{
	public const Int32 nMsgID = 222000730;			// 0x0d3b765a
	private Boolean bSubMessageFlag;
	public Int32 goodsCode;
	public Int32 category;
	public Int64 priceChip;
	public Int64 priceCarat;
	public String shippingAddress;
	public SByte shippingStatus;
	public String shippingNumber;
	public String shippingCompany;
	public Int64 orderYmdt;
	public XXP_CASINO_RewardShopBuyInfo_2()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_RewardShopBuyInfo_2"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(this.goodsCode);
		nLength += Serializer.GetIntLength(this.category);
		nLength += Serializer.GetLongLength(this.priceChip);
		nLength += Serializer.GetLongLength(this.priceCarat);
		nLength += Serializer.GetStringLength(this.shippingAddress, "utf-8");
		nLength += Serializer.GetSByteLength(this.shippingStatus);
		nLength += Serializer.GetStringLength(this.shippingNumber, "utf-8");
		nLength += Serializer.GetStringLength(this.shippingCompany, "utf-8");
		nLength += Serializer.GetLongLength(this.orderYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.goodsCode);
		// Category is written before the two prices, so it changes the offset of every later field
		// compared with RewardShopBuyInfo_1.
		Serializer.SaveInt(stream, this.category);
		Serializer.SaveLong(stream, this.priceChip);
		Serializer.SaveLong(stream, this.priceCarat);
		Serializer.SaveString(stream, this.shippingAddress, "utf-8");
		Serializer.SaveSByte(stream, this.shippingStatus);
		Serializer.SaveString(stream, this.shippingNumber, "utf-8");
		Serializer.SaveString(stream, this.shippingCompany, "utf-8");
		Serializer.SaveLong(stream, this.orderYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before category or any other field is read, so the object
			// keeps its previous contents.
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_RewardShopBuyInfo_2.Load() - Invalid message identifier");
		}
		this.goodsCode = Serializer.LoadInt(stream);								// goodsCode
		this.category = Serializer.LoadInt(stream);								// category
		this.priceChip = Serializer.LoadLong(stream);								// priceChip
		this.priceCarat = Serializer.LoadLong(stream);								// priceCarat
		this.shippingAddress = Serializer.LoadString(stream, "utf-8");								// shippingAddress
		this.shippingStatus = Serializer.LoadSByte(stream);								// shippingStatus
		this.shippingNumber = Serializer.LoadString(stream, "utf-8");								// shippingNumber
		this.shippingCompany = Serializer.LoadString(stream, "utf-8");								// shippingCompany
		this.orderYmdt = Serializer.LoadLong(stream);								// orderYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Two fields: a signed byte coinType and a 64-bit count. When standalone, the stream starts with
/// the header bytes 01 06 FA 4A and is followed by those two values.
/// </summary>
public sealed class XXP_CASINO_GachaCoinInfo_1 : IMessage
{
	public const Int32 nMsgID = 17234506; 			// 0x0106fa4a
	private Boolean bSubMessageFlag;
	public SByte coinType;
	public Int64 count;
	public XXP_CASINO_GachaCoinInfo_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_GachaCoinInfo_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetSByteLength(this.coinType);
		nLength += Serializer.GetLongLength(this.count);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// coinType goes first as a single signed byte, and count follows it. Load reads them in
		// that same order.
		Serializer.SaveSByte(stream, this.coinType);
		Serializer.SaveLong(stream, this.count);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_GachaCoinInfo_1.Load() - Invalid message identifier");
		}
		this.coinType = Serializer.LoadSByte(stream);								// coinType
		this.count = Serializer.LoadLong(stream);								// count
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Ranking entry with a 64-bit sno, two UTF-8 strings, and the 64-bit values chip_win and logYmdt.
/// Its size depends on the lengths of nickName and photoUrl.
/// </summary>
public sealed class XXP_CASINO_GachaRankInfo_1 : IMessage
{
	public const Int32 nMsgID = 72275882; 			// 0x044ed7aa
	private Boolean bSubMessageFlag;
	public Int64 sno;
	public String nickName;
	public String photoUrl;
	public Int64 chip_win;
	public Int64 logYmdt;
	public XXP_CASINO_GachaRankInfo_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_GachaRankInfo_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(this.sno);
		nLength += Serializer.GetStringLength(this.nickName, "utf-8");
		// Counted with the same "utf-8" name that Save and Load pass for photoUrl, so the length
		// stays consistent with the bytes written.
		nLength += Serializer.GetStringLength(this.photoUrl, "utf-8");
		nLength += Serializer.GetLongLength(this.chip_win);
		nLength += Serializer.GetLongLength(this.logYmdt);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.sno);
		Serializer.SaveString(stream, this.nickName, "utf-8");
		Serializer.SaveString(stream, this.photoUrl, "utf-8");
		Serializer.SaveLong(stream, this.chip_win);
		Serializer.SaveLong(stream, this.logYmdt);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_GachaRankInfo_1.Load() - Invalid message identifier");
		}
		this.sno = Serializer.LoadLong(stream);								// sno
		this.nickName = Serializer.LoadString(stream, "utf-8");								// nickName
		this.photoUrl = Serializer.LoadString(stream, "utf-8");								// photoUrl
		// chip_win is read only after both strings have been consumed, so a string read that takes
		// the wrong number of bytes corrupts this value and logYmdt.
		this.chip_win = Serializer.LoadLong(stream);								// chip_win
		this.logYmdt = Serializer.LoadLong(stream);								// logYmdt
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Pair of a signed-byte type and a 64-bit value. It has the same shape as GachaCoinInfo_1 but a
/// different ID, so standalone streams of the two are not interchangeable.
/// </summary>
public sealed class XXP_CASINO_GachaBonusInfo_1 : IMessage
{
	public const Int32 nMsgID = 161037594; 			// 0x09993d1a
	private Boolean bSubMessageFlag;
	public SByte type;
	public Int64 value;
	public XXP_CASINO_GachaBonusInfo_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_GachaBonusInfo_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetSByteLength(this.type);
		nLength += Serializer.GetLongLength(this.value);
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveSByte(stream, this.type);
		Serializer.SaveLong(stream, this.value);
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Only the header tells this message apart from GachaCoinInfo_1. With the flag set,
			// either body would load into the other class without an error.
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_GachaBonusInfo_1.Load() - Invalid message identifier");
		}
		this.type = Serializer.LoadSByte(stream);								// type
		this.value = Serializer.LoadLong(stream);								// value
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// The only message here with a variable-length list. It holds a UTF-8 productID, then a big-endian
/// Int32 count, then that many doubles, each written through Serializer.
/// </summary>
public sealed class XXP_CASINO_PromotionRate_1 : IMessage
{
	public const Int32 nMsgID = 49185690; 			// 0x02ee839a
	private Boolean bSubMessageFlag;
	public String productID;
	/// <summary>
	/// Initialized when the object is created, so GetLength, Save and Load can iterate over it and
	/// clear it without a null check. If a caller assigns null to it, all three throw
	/// NullReferenceException.
	/// </summary>
	public System.Collections.Generic.List<Double> itemRates = new System.Collections.Generic.List<Double>();
	public XXP_CASINO_PromotionRate_1()
	{
		bSubMessageFlag = false;
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_PromotionRate_1"; }
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetStringLength(this.productID, "utf-8");
		// The count prefix is written directly with BinaryWriter.Write(Int32), which always emits
		// four bytes, so it is counted here as a literal 4. For example, three rates give the
		// header, plus the productID length, plus 4, plus three double lengths.
		nLength += 4;			// nLength for count of itemRates array
		foreach(Double indexDatesFlag in this.itemRates)
		{
			nLength += Serializer.GetDoubleLength(indexDatesFlag);
		}
return nLength; 
	}
	public override void Save(BinaryWriter stream)  	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveString(stream, this.productID, "utf-8");
		// The count is converted to big-endian like the header, to match NetworkToHostOrder in
		// Load. An empty list writes a count of 0 and no doubles.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.itemRates.Count));
		foreach(Double indexDatesFlag in this.itemRates)
		{
			Serializer.SaveDouble(stream, indexDatesFlag);
		}
 	}
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) throw new XDRException("XXP_CASINO_PromotionRate_1.Load() - Invalid message identifier");
		}
		this.productID = Serializer.LoadString(stream, "utf-8");								// productID
		// Clearing first makes Load replace the list rather than append to it. Without this,
		// reusing an instance would keep the earlier rates ahead of the newly read ones.
		this.itemRates.Clear();																// itemRates
		// A count of zero, or a negative count, skips the loop and leaves the list empty.
		// Otherwise exactly that many doubles are read, so the count must match what Save wrote.
		int nIndexDatesFlagsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nIndexDatesFlagsCount; i++)
		{
			Double indexDatesFlag = Serializer.LoadDouble(stream);
			this.itemRates.Add(indexDatesFlag);
		}
	}
	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
