/*
 * Sends a finish state made of a pair-reward flag and a nested result record. The flag is handled
 * before the record in GetLength, Save and Load. The record goes through Serializer's message
 * helpers, so its own layout decides the remaining bytes.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateFinish_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 325178;
	private bool bSubMessageFlag;

	public bool isPairReward;
	/// <summary>
	/// Load passes this object to LoadMessage and never reassigns the field, so the instance
	/// created here is the one read into.
	/// </summary>
	public _BACCARAT_RESULT result = new _BACCARAT_RESULT();


	public XXP_BACCARAT_StateFinish_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateFinish_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetBooleanLength(this.isPairReward);
		len += Serializer.GetMessageLength(this.result);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, this.isPairReward);
		Serializer.SaveMessage(stream, this.result);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateFinish_R2C_1.Load() - Invalid message identifier");
			}
		}
		// The flag is read first to match Save; reading the record first would misalign every byte
		// after it.
		this.isPairReward = Serializer.LoadBoolean(stream);
		Serializer.LoadMessage(stream, this.result);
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
