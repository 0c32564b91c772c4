/*
 * Wraps one nested hands record as a standalone message. GetLength, Save and Load each deal with
 * the optional big-endian identifier and then defer to Serializer's message helpers for hands. The
 * byte layout beyond the header is set by that record.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateInitialMore_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 121422938;
	private bool bSubMessageFlag;

	public _BACCARAT_HANDS hands = new _BACCARAT_HANDS();


	public XXP_BACCARAT_StateInitialMore_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateInitialMore_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetMessageLength(this.hands);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, this.hands);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateInitialMore_R2C_1.Load() - Invalid message identifier");
			}
		}
		// The field is passed by value, so this call cannot swap in a new object; hands keeps
		// referring to the instance created at construction.
		Serializer.LoadMessage(stream, this.hands);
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
