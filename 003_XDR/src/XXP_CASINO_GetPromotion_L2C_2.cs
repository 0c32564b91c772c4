/*
 * Encodes a list of promotion entries, each an XXP_CASINO_Promotion_Info_1, behind an optional
 * identifier header. Save writes the list count as a big-endian Int32, then each entry through
 * Serializer.SaveMessage. Load reads the count, creates a fresh entry per slot and fills it with
 * Serializer.LoadMessage. GetLength adds 4 for the count plus Serializer.GetMessageLength of each
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetPromotion_L2C_2 : IMessage
{
	public const int nMsgID = 181245994;

	private bool bSubMessageFlag;

	public List<XXP_CASINO_Promotion_Info_1> promotionList = new List<XXP_CASINO_Promotion_Info_1>();

	public XXP_CASINO_GetPromotion_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 181245994;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetPromotion_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(181245994);
		}
		length += 4;
		foreach (XXP_CASINO_Promotion_Info_1 promotion in this.promotionList)
		{
			length += Serializer.GetMessageLength(promotion);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(181245994));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.promotionList.Count));
		foreach (XXP_CASINO_Promotion_Info_1 promotion in this.promotionList)
		{
			Serializer.SaveMessage(stream, promotion);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 181245994)
			{
				throw new XDRException("XXP_CASINO_GetPromotion_L2C_2.Load() - Invalid message identifier");
			}
		}
		// The old entries are dropped, so a reused instance holds only what this stream carries. A
		// zero or negative count leaves the list empty.
		this.promotionList.Clear();
		int promotionCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < promotionCount; i++)
		{
			// A new object per iteration keeps entries independent. Reusing one would add the same
			// reference repeatedly.
			XXP_CASINO_Promotion_Info_1 promotion = new XXP_CASINO_Promotion_Info_1();
			Serializer.LoadMessage(stream, promotion);
			this.promotionList.Add(promotion);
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
