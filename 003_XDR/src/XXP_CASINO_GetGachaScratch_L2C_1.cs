/*
 * Moves two credit amounts and a counted list of long reward values between a BinaryWriter and a
 * BinaryReader. Save writes the identifier header unless the sub-message flag is set, then both
 * longs, then a four-byte big-endian count and each value. Load reads the same sequence back and
 * rejects a mismatched identifier with XDRException. GetLength sums the same parts so it stays in
 * step with Save.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetGachaScratch_L2C_1 : IMessage
{
	public const int nMsgID = 43792410;

	private bool bSubMessageFlag;

	public long remainCredit;

	public long buyCredit;

	public List<long> rewardTable;


	public XXP_CASINO_GetGachaScratch_L2C_1()
	{
		this.bSubMessageFlag = false;

		this.rewardTable = new List<long>();
	}

	public override int GetID()
	{
		return XXP_CASINO_GetGachaScratch_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetGachaScratch_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_GetGachaScratch_L2C_1.nMsgID);
		}

		nLength += Serializer.GetLongLength(remainCredit);
		nLength += Serializer.GetLongLength(buyCredit);
		// The count prefix costs four bytes whatever the list size, so an empty rewardTable still
		// adds 4, and three entries add 4 plus three long lengths.
		nLength += 4;

		foreach (long rewardTable_Value in rewardTable)
		{
			nLength += Serializer.GetLongLength(rewardTable_Value);
		}


		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_GetGachaScratch_L2C_1.nMsgID));
		}

		Serializer.SaveLong(stream, remainCredit);
		Serializer.SaveLong(stream, buyCredit);
		stream.Write(IPAddress.HostToNetworkOrder(rewardTable.Count));
		foreach (long rewardTable_Value in rewardTable)
		{
			Serializer.SaveLong(stream, rewardTable_Value);
		}

	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_GetGachaScratch_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetGachaScratch_L2C_1.Load() - Invalid message identifier");
			}
		}

		remainCredit = Serializer.LoadLong(stream);
		buyCredit = Serializer.LoadLong(stream);
		// The list is emptied before the count is read, so a reused instance ends up holding
		// exactly the entries of this stream.
		rewardTable.Clear();
		int rewardTable_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int rewardTable_Index = 0; rewardTable_Index < rewardTable_Length; rewardTable_Index++)
		{
			long rewardTable_Value = Serializer.LoadLong(stream);
			rewardTable.Add(rewardTable_Value);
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
