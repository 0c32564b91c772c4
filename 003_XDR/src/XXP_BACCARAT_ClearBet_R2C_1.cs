/*
 * Encodes and decodes a message whose only payload is an unsigned 64-bit serial number. When
 * bSubMessageFlag is false, Save first writes nMsgID in network byte order and Load rejects any
 * stream whose first four bytes differ, so sender and receiver must agree on the flag.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_ClearBet_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 200114826;
	private bool bSubMessageFlag;

	public UInt64 sno;


	public XXP_BACCARAT_ClearBet_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_ClearBet_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		// The payload size is whatever Serializer reports for sno, added to the optional
		// identifier length.
		len += Serializer.GetULongLength(this.sno);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, this.sno);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_ClearBet_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.sno = Serializer.LoadULong(stream);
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
