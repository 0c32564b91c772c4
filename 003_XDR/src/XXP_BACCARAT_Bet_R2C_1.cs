/*
 * Holds one bet report of a serial number, a side and an amount, and turns it into bytes or back.
 * Save writes sno, side and money in that order after an optional big-endian identifier, Load
 * reads them in the same order, and GetLength adds up the same pieces. Changing the order in one
 * method without the others breaks decoding.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_Bet_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 131992666;
	private bool bSubMessageFlag;

	public UInt64 sno;
	public Int32 side;
	public Int64 money;


	public XXP_BACCARAT_Bet_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_Bet_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetULongLength(this.sno);
		len += Serializer.GetIntLength(this.side);
		len += Serializer.GetLongLength(this.money);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, this.sno);
		Serializer.SaveInt(stream, this.side);
		Serializer.SaveLong(stream, this.money);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// The identifier is compared only when bSubMessageFlag is false, matching Save, which
			// writes it only in that case.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_Bet_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.sno = Serializer.LoadULong(stream);
		this.side = Serializer.LoadInt(stream);
		this.money = Serializer.LoadLong(stream);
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
