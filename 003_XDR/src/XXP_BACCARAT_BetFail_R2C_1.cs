/*
 * Carries a failed-bet reply: an error code, two lists of 64-bit pot amounts and a pocket-money
 * amount, encoded and decoded in one fixed field order. GetLength sums the byte sizes that Save
 * will write, so a caller can size a buffer before calling Save. Load reads the same sequence back
 * and must stay in step with Save field by field. The bSubMessageFlag field decides whether a
 * leading message identifier is part of the encoding, and GetLength, Save and Load check it the
 * same way.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_BACCARAT_BetFail_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 224905162;
	private bool bSubMessageFlag;

	public Int32 errorCode;
	public List<Int64> myPotMoney = new List<Int64>();
	public List<Int64> totalPotMoney = new List<Int64>();
	public Int64 myPocketMoney;


	public XXP_BACCARAT_BetFail_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_BetFail_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetIntLength(this.errorCode);
		// Each list is prefixed by its element count, written as a raw four-byte integer, so the
		// count is measured with sizeof(Int32). For example, two pot entries add 4 plus two long
		// lengths.
		len += sizeof(Int32);
		foreach(Int64 ___object___ in this.myPotMoney)
		{
			len += Serializer.GetLongLength(___object___);
		}
		len += sizeof(Int32);
		foreach(Int64 ___object___ in this.totalPotMoney)
		{
			len += Serializer.GetLongLength(___object___);
		}
		len += Serializer.GetLongLength(this.myPocketMoney);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errorCode);
		// The count goes out big-endian through HostToNetworkOrder rather than through Serializer,
		// and Load reads it back the same way before the elements.
		stream.Write(IPAddress.HostToNetworkOrder(this.myPotMoney.Count));
		foreach(Int64 ___object___ in this.myPotMoney)
		{
			Serializer.SaveLong(stream, ___object___);
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.totalPotMoney.Count));
		foreach(Int64 ___object___ in this.totalPotMoney)
		{
			Serializer.SaveLong(stream, ___object___);
		}
		Serializer.SaveLong(stream, this.myPocketMoney);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// When the message is not nested, the first four bytes must equal nMsgID; a mismatch
			// throws after those bytes are already consumed.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_BetFail_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.errorCode = Serializer.LoadInt(stream);
		// Clearing first keeps a reused instance from appending to values left by an earlier Load;
		// a count of zero or less leaves the list empty.
		this.myPotMoney.Clear();
		Int32 _myPotMoneyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(Int32 _count_ = 0; _count_ < _myPotMoneyCount; _count_++)
		{
			Int64 ___object___ = Serializer.LoadLong(stream);
			this.myPotMoney.Add(___object___);
		}
		this.totalPotMoney.Clear();
		Int32 _totalPotMoneyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(Int32 _count_ = 0; _count_ < _totalPotMoneyCount; _count_++)
		{
			Int64 ___object___ = Serializer.LoadLong(stream);
			this.totalPotMoney.Add(___object___);
		}
		this.myPocketMoney = Serializer.LoadLong(stream);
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
