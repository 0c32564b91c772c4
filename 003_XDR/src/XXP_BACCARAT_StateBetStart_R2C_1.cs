/*
 * Announces the start of betting with two byte-sized times and a 64-bit hand number. Save writes
 * remainTime, totalTime and handNo in that order after an optional big-endian identifier, and Load
 * reads them in the same order. GetLength sums the same three sizes, plus the header when
 * bSubMessageFlag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateBetStart_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 4371242;
	private bool bSubMessageFlag;

	public Byte remainTime;
	public Byte totalTime;
	public Int64 handNo;


	public XXP_BACCARAT_StateBetStart_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateBetStart_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetByteLength(this.remainTime);
		len += Serializer.GetByteLength(this.totalTime);
		len += Serializer.GetLongLength(this.handNo);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveByte(stream, this.remainTime);
		Serializer.SaveByte(stream, this.totalTime);
		Serializer.SaveLong(stream, this.handNo);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateBetStart_R2C_1.Load() - Invalid message identifier");
			}
		}
		// The two byte fields sit next to each other with the same type, so swapping their order
		// in only Save or only Load would exchange their values without any error.
		this.remainTime = Serializer.LoadByte(stream);
		this.totalTime = Serializer.LoadByte(stream);
		this.handNo = Serializer.LoadLong(stream);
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
