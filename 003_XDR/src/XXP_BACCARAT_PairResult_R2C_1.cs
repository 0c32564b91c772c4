/*
 * Serializes a result made of a reward flag and a byte-sized pair value. GetLength, Save and Load
 * walk isReward then pair in the same order after an optional identifier. The bSubMessageFlag
 * field, set through SetSubMessageFlag, controls that identifier in all three, so GetLength and
 * Save include or skip the same header.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_PairResult_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 85051754;
	private bool bSubMessageFlag;

	public bool isReward;
	public Byte pair;


	public XXP_BACCARAT_PairResult_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_PairResult_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetBooleanLength(this.isReward);
		len += Serializer.GetByteLength(this.pair);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, this.isReward);
		Serializer.SaveByte(stream, this.pair);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// The identifier must be read before isReward because Save places it first; a wrong
			// value raises XDRException before any field is assigned.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_PairResult_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.isReward = Serializer.LoadBoolean(stream);
		this.pair = Serializer.LoadByte(stream);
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
