/*
 * Encodes a slot machine setup reply: two credit longs, a counted list of long rewards, a counted
 * list of nested bonus-info messages, then five counted int lists for three reels, a bonus reel
 * and extra parameters. GetLength, Save and Load visit these in the same order, and each list is
 * written as a four-byte big-endian count followed by its entries. The sub-message flag, read by
 * all three, controls whether the identifier header comes first. Load empties each list before
 * filling it, so a reused instance reflects only the last stream read.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetSlotMachine_L2C_2 : IMessage
{
	public const int nMsgID = 156864938;

	private bool bSubMessageFlag;

	public long remainCredit;

	public long buyCredit;

	public List<long> rewardTable;

	public List<XXP_CASINO_GachaBonusInfo_1> bonusTable;

	public List<int> reel1;

	public List<int> reel2;

	public List<int> reel3;

	public List<int> bonusreel;

	public List<int> param;


	/// <summary>
	/// Each of the seven lists is allocated here because GetLength, Save and Load all use them
	/// without null checks.
	/// </summary>
	public XXP_CASINO_GetSlotMachine_L2C_2()
	{
		this.bSubMessageFlag = false;

		this.rewardTable = new List<long>();

		this.bonusTable = new List<XXP_CASINO_GachaBonusInfo_1>();

		this.reel1 = new List<int>();

		this.reel2 = new List<int>();

		this.reel3 = new List<int>();

		this.bonusreel = new List<int>();

		this.param = new List<int>();
	}

	public override int GetID()
	{
		return XXP_CASINO_GetSlotMachine_L2C_2.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetSlotMachine_L2C_2";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_GetSlotMachine_L2C_2.nMsgID);
		}

		nLength += Serializer.GetLongLength(remainCredit);
		nLength += Serializer.GetLongLength(buyCredit);
		// Seven lists mean seven four-byte count prefixes, 28 bytes in all before any entries, so
		// an instance with every list empty costs the header, the two longs and 28.
		nLength += 4;

		foreach (long rewardTable_Value in rewardTable)
		{
			nLength += Serializer.GetLongLength(rewardTable_Value);
		}

		nLength += 4;

		// Nested bonus entries are sized by Serializer.GetMessageLength, which has to match what
		// Serializer.SaveMessage writes for each of them in Save.
		foreach (IMessage bonusTable_Value in bonusTable)
		{
			nLength += Serializer.GetMessageLength(bonusTable_Value);
		}

		nLength += 4;

		foreach (int reel1_Value in reel1)
		{
			nLength += Serializer.GetIntLength(reel1_Value);
		}

		nLength += 4;

		foreach (int reel2_Value in reel2)
		{
			nLength += Serializer.GetIntLength(reel2_Value);
		}

		nLength += 4;

		foreach (int reel3_Value in reel3)
		{
			nLength += Serializer.GetIntLength(reel3_Value);
		}

		nLength += 4;

		foreach (int bonusreel_Value in bonusreel)
		{
			nLength += Serializer.GetIntLength(bonusreel_Value);
		}

		nLength += 4;

		foreach (int param_Value in param)
		{
			nLength += Serializer.GetIntLength(param_Value);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_GetSlotMachine_L2C_2.nMsgID));
		}

		Serializer.SaveLong(stream, remainCredit);
		Serializer.SaveLong(stream, buyCredit);
		// Counts are written directly with BinaryWriter after conversion to network order rather
		// than through the Serializer, which is why GetLength adds a fixed 4 for each list.
		stream.Write(IPAddress.HostToNetworkOrder(rewardTable.Count));
		foreach (long rewardTable_Value in rewardTable)
		{
			Serializer.SaveLong(stream, rewardTable_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(bonusTable.Count));
		foreach (IMessage bonusTable_Value in bonusTable)
		{
			Serializer.SaveMessage(stream, bonusTable_Value);
		}

		// The reel lists follow the bonus table; Load reads reel1, reel2, reel3, bonusreel and
		// param in exactly this sequence, so moving a block here needs the same move there and in
		// GetLength.
		stream.Write(IPAddress.HostToNetworkOrder(reel1.Count));
		foreach (int reel1_Value in reel1)
		{
			Serializer.SaveInt(stream, reel1_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(reel2.Count));
		foreach (int reel2_Value in reel2)
		{
			Serializer.SaveInt(stream, reel2_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(reel3.Count));
		foreach (int reel3_Value in reel3)
		{
			Serializer.SaveInt(stream, reel3_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(bonusreel.Count));
		foreach (int bonusreel_Value in bonusreel)
		{
			Serializer.SaveInt(stream, bonusreel_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(param.Count));
		foreach (int param_Value in param)
		{
			Serializer.SaveInt(stream, param_Value);
		}

	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_GetSlotMachine_L2C_2.nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetSlotMachine_L2C_2.Load() - Invalid message identifier");
			}
		}

		remainCredit = Serializer.LoadLong(stream);
		buyCredit = Serializer.LoadLong(stream);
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
			// Each bonus entry gets its own new instance, filled by Serializer.LoadMessage and
			// then appended.
			XXP_CASINO_GachaBonusInfo_1 bonusTable_Value = new XXP_CASINO_GachaBonusInfo_1();
			Serializer.LoadMessage(stream, bonusTable_Value);
			bonusTable.Add(bonusTable_Value);
		}

		reel1.Clear();
		int reel1_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int reel1_Index = 0; reel1_Index < reel1_Length; reel1_Index++)
		{
			int reel1_Value = Serializer.LoadInt(stream);
			reel1.Add(reel1_Value);
		}

		reel2.Clear();
		int reel2_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int reel2_Index = 0; reel2_Index < reel2_Length; reel2_Index++)
		{
			int reel2_Value = Serializer.LoadInt(stream);
			reel2.Add(reel2_Value);
		}

		reel3.Clear();
		int reel3_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int reel3_Index = 0; reel3_Index < reel3_Length; reel3_Index++)
		{
			int reel3_Value = Serializer.LoadInt(stream);
			reel3.Add(reel3_Value);
		}

		bonusreel.Clear();
		int bonusreel_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int bonusreel_Index = 0; bonusreel_Index < bonusreel_Length; bonusreel_Index++)
		{
			int bonusreel_Value = Serializer.LoadInt(stream);
			bonusreel.Add(bonusreel_Value);
		}

		// param is read last; a count of zero or less leaves it empty and the stream positioned
		// just after the count.
		param.Clear();
		int param_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int param_Index = 0; param_Index < param_Length; param_Index++)
		{
			int param_Value = Serializer.LoadInt(stream);
			param.Add(param_Value);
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
