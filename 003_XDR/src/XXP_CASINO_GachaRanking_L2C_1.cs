/*
 * Serializes a ranking reply as an integer type code followed by a counted list of nested
 * rank-info messages, with counts stored as big-endian ints. GetLength predicts the byte size of
 * what Save writes, and Load reads the same fields back in the same order, so the three must
 * change together. The private sub-message flag, read by all three, decides whether the four-byte
 * message identifier comes first.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GachaRanking_L2C_1 : IMessage
{
	public const int nMsgID = 115958986;

	/// <summary>
	/// When true, the identifier header is left out of the length, Save and Load, so this message
	/// can be embedded inside another; writer and reader must agree on the setting.
	/// </summary>
	private bool bSubMessageFlag;

	public int gachaType;

	public List<XXP_CASINO_GachaRankInfo_1> rankList;


	public XXP_CASINO_GachaRanking_L2C_1()
	{
		this.bSubMessageFlag = false;

		this.rankList = new List<XXP_CASINO_GachaRankInfo_1>();
	}

	public override int GetID()
	{
		return XXP_CASINO_GachaRanking_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GachaRanking_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_GachaRanking_L2C_1.nMsgID);
		}

		nLength += Serializer.GetIntLength(gachaType);
		// Four bytes for the element count, which Save writes as a raw big-endian int ahead of the
		// entries.
		nLength += 4;

		foreach (IMessage rankList_Value in rankList)
		{
			nLength += Serializer.GetMessageLength(rankList_Value);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_GachaRanking_L2C_1.nMsgID));
		}

		Serializer.SaveInt(stream, gachaType);
		stream.Write(IPAddress.HostToNetworkOrder(rankList.Count));
		foreach (IMessage rankList_Value in rankList)
		{
			Serializer.SaveMessage(stream, rankList_Value);
		}

	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_GachaRanking_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_GachaRanking_L2C_1.Load() - Invalid message identifier");
			}
		}

		gachaType = Serializer.LoadInt(stream);
		// Clearing first lets an instance be loaded again without keeping entries from an earlier
		// read; a count of zero or less leaves the list empty.
		rankList.Clear();
		int rankList_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int rankList_Index = 0; rankList_Index < rankList_Length; rankList_Index++)
		{
			XXP_CASINO_GachaRankInfo_1 rankList_Value = new XXP_CASINO_GachaRankInfo_1();
			Serializer.LoadMessage(stream, rankList_Value);
			rankList.Add(rankList_Value);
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
