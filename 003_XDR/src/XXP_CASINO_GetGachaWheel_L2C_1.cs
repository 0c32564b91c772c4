/*
 * Serializes a wheel setup reply: two credit longs followed by four counted lists, two of ints,
 * one of longs and one of nested bonus-info messages. GetLength, Save and Load walk the fields in
 * the same order (credits, innerWheel, outerWheel, rewardTable, bonusTable), and each list is a
 * four-byte big-endian count followed by its entries. The sub-message flag decides in all three
 * whether the identifier header is present, so a reader must use the same flag the writer used.
 * Load replaces each list's contents and throws XDRException when the header does not match.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetGachaWheel_L2C_1 : IMessage
{
	public const int nMsgID = 243182314;

	private bool bSubMessageFlag;

	public long remainCredit;

	public long buyCredit;

	public List<int> innerWheel;

	public List<int> outerWheel;

	public List<long> rewardTable;

	public List<XXP_CASINO_GachaBonusInfo_1> bonusTable;


	/// <summary>
	/// GetLength and Save iterate every list without null checks, so each one is created here
	/// before any of them can run.
	/// </summary>
	public XXP_CASINO_GetGachaWheel_L2C_1()
	{
		this.bSubMessageFlag = false;

		this.innerWheel = new List<int>();

		this.outerWheel = new List<int>();

		this.rewardTable = new List<long>();

		this.bonusTable = new List<XXP_CASINO_GachaBonusInfo_1>();
	}

	public override int GetID()
	{
		return XXP_CASINO_GetGachaWheel_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetGachaWheel_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_GetGachaWheel_L2C_1.nMsgID);
		}

		nLength += Serializer.GetLongLength(remainCredit);
		nLength += Serializer.GetLongLength(buyCredit);
		// Each of the four lists contributes a four-byte count plus its entries; for example an
		// innerWheel of 8 ints adds 4 plus eight int lengths, and an empty bonusTable adds only 4.
		nLength += 4;

		foreach (int innerWheel_Value in innerWheel)
		{
			nLength += Serializer.GetIntLength(innerWheel_Value);
		}

		nLength += 4;

		foreach (int outerWheel_Value in outerWheel)
		{
			nLength += Serializer.GetIntLength(outerWheel_Value);
		}

		nLength += 4;

		foreach (long rewardTable_Value in rewardTable)
		{
			nLength += Serializer.GetLongLength(rewardTable_Value);
		}

		nLength += 4;

		foreach (IMessage bonusTable_Value in bonusTable)
		{
			nLength += Serializer.GetMessageLength(bonusTable_Value);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_GetGachaWheel_L2C_1.nMsgID));
		}

		Serializer.SaveLong(stream, remainCredit);
		Serializer.SaveLong(stream, buyCredit);
		stream.Write(IPAddress.HostToNetworkOrder(innerWheel.Count));
		foreach (int innerWheel_Value in innerWheel)
		{
			Serializer.SaveInt(stream, innerWheel_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(outerWheel.Count));
		foreach (int outerWheel_Value in outerWheel)
		{
			Serializer.SaveInt(stream, outerWheel_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(rewardTable.Count));
		foreach (long rewardTable_Value in rewardTable)
		{
			Serializer.SaveLong(stream, rewardTable_Value);
		}

		// Bonus entries are written through Serializer.SaveMessage, and GetLength sizes each one
		// with Serializer.GetMessageLength, so both must describe the same nested encoding.
		stream.Write(IPAddress.HostToNetworkOrder(bonusTable.Count));
		foreach (IMessage bonusTable_Value in bonusTable)
		{
			Serializer.SaveMessage(stream, bonusTable_Value);
		}

	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_GetGachaWheel_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetGachaWheel_L2C_1.Load() - Invalid message identifier");
			}
		}

		remainCredit = Serializer.LoadLong(stream);
		buyCredit = Serializer.LoadLong(stream);
		innerWheel.Clear();
		int innerWheel_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int innerWheel_Index = 0; innerWheel_Index < innerWheel_Length; innerWheel_Index++)
		{
			int innerWheel_Value = Serializer.LoadInt(stream);
			innerWheel.Add(innerWheel_Value);
		}

		outerWheel.Clear();
		int outerWheel_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int outerWheel_Index = 0; outerWheel_Index < outerWheel_Length; outerWheel_Index++)
		{
			int outerWheel_Value = Serializer.LoadInt(stream);
			outerWheel.Add(outerWheel_Value);
		}

		rewardTable.Clear();
		int rewardTable_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int rewardTable_Index = 0; rewardTable_Index < rewardTable_Length; rewardTable_Index++)
		{
			long rewardTable_Value = Serializer.LoadLong(stream);
			rewardTable.Add(rewardTable_Value);
		}

		bonusTable.Clear();
		int bonusTable_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int bonusTable_Index = 0; bonusTable_Index < bonusTable_Length; bonusTable_Index++)
		{
			// A fresh bonus-info instance is created for each entry, filled from the stream by
			// Serializer.LoadMessage and then appended, so loaded entries do not share an object.
			XXP_CASINO_GachaBonusInfo_1 bonusTable_Value = new XXP_CASINO_GachaBonusInfo_1();
			Serializer.LoadMessage(stream, bonusTable_Value);
			bonusTable.Add(bonusTable_Value);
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
