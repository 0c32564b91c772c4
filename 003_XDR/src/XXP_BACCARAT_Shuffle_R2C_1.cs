/*
 * Describes a shuffle with a nested burning-card record, a signed byte cut-card count and a 16-bit
 * total count. Save writes them in that order after the optional identifier, Load reads them back
 * in the same order, and GetLength sums the same parts. The burningCard field is passed to
 * Serializer's message helpers rather than reassigned.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_Shuffle_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 85433994;
	private bool bSubMessageFlag;

	public _BACCARAT_CARD burningCard = new _BACCARAT_CARD();
	public SByte cutCardCount;
	public Int16 totalCount;


	public XXP_BACCARAT_Shuffle_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_Shuffle_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetMessageLength(this.burningCard);
		len += Serializer.GetSByteLength(this.cutCardCount);
		len += Serializer.GetShortLength(this.totalCount);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, this.burningCard);
		Serializer.SaveSByte(stream, this.cutCardCount);
		Serializer.SaveShort(stream, this.totalCount);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_Shuffle_R2C_1.Load() - Invalid message identifier");
			}
		}
		// The nested record is read before the two counts because Save writes it first; its size
		// comes from its own encoding, so the counts start wherever it ends.
		Serializer.LoadMessage(stream, this.burningCard);
		this.cutCardCount = Serializer.LoadSByte(stream);
		this.totalCount = Serializer.LoadShort(stream);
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
