/*
 * Carries a serial number and a list of 64-bit re-bet amounts, serialized as sno, a big-endian
 * element count and then each amount. GetLength must count the same four-byte prefix Save writes,
 * and Load must read fields in Save's order. The identifier header is included or skipped by
 * bSubMessageFlag in all three methods.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_BACCARAT_ReBet_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 117539818;
	private bool bSubMessageFlag;

	public UInt64 sno;
	public List<Int64> reBet = new List<Int64>();


	public XXP_BACCARAT_ReBet_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_ReBet_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetULongLength(this.sno);
		len += sizeof(Int32);
		foreach(Int64 ___object___ in this.reBet)
		{
			len += Serializer.GetLongLength(___object___);
		}
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, this.sno);
		// List.Count goes through HostToNetworkOrder(int), so the prefix is four bytes regardless
		// of how Serializer encodes the longs that follow.
		stream.Write(IPAddress.HostToNetworkOrder(this.reBet.Count));
		foreach(Int64 ___object___ in this.reBet)
		{
			Serializer.SaveLong(stream, ___object___);
		}
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_ReBet_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.sno = Serializer.LoadULong(stream);
		// Clearing first makes Load replace any amounts already held rather than extend them; a
		// count of zero or below leaves the list empty.
		this.reBet.Clear();
		Int32 _reBetCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(Int32 _count_ = 0; _count_ < _reBetCount; _count_++)
		{
			Int64 ___object___ = Serializer.LoadLong(stream);
			this.reBet.Add(___object___);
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
