/*
 * Encodes a count-prefixed list of XXP_CASINO_VIPClass_2 entries followed by a double,
 * after2ndUpgradeReward, and a long, timeBonusChipBase. The list comes first, so Load must consume
 * every class entry before it can reach the two scalars. GetLength, Save and Load follow this
 * order, and the identifier header appears only when bSubMessageFlag is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_VIPRewardTable_L2C_2 : IMessage
{
	public const int nMsgID = 207811882;

	private bool bSubMessageFlag;

	public List<XXP_CASINO_VIPClass_2> classList = new List<XXP_CASINO_VIPClass_2>();

	public double after2ndUpgradeReward;

	public long timeBonusChipBase;

	public XXP_CASINO_VIPRewardTable_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 207811882;
	}

	public override string GetName()
	{
		return "XXP_CASINO_VIPRewardTable_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(207811882);
		}
		// Four bytes cover the Int32 count that Save writes. The entries add their own message
		// lengths, and the double and long follow through Serializer's size helpers.
		length += 4;
		foreach (XXP_CASINO_VIPClass_2 classItem in this.classList)
		{
			length += Serializer.GetMessageLength(classItem);
		}
		length += Serializer.GetDoubleLength(this.after2ndUpgradeReward);
		return length + Serializer.GetLongLength(this.timeBonusChipBase);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(207811882));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.classList.Count));
		foreach (XXP_CASINO_VIPClass_2 classItem in this.classList)
		{
			Serializer.SaveMessage(stream, classItem);
		}
		Serializer.SaveDouble(stream, this.after2ndUpgradeReward);
		Serializer.SaveLong(stream, this.timeBonusChipBase);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 207811882)
			{
				throw new XDRException("XXP_CASINO_VIPRewardTable_L2C_2.Load() - Invalid message identifier");
			}
		}
		// Clearing first means a reused instance ends up with exactly the entries in this stream.
		// A zero or negative count leaves it empty.
		this.classList.Clear();
		int classCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < classCount; i++)
		{
			XXP_CASINO_VIPClass_2 classItem = new XXP_CASINO_VIPClass_2();
			Serializer.LoadMessage(stream, classItem);
			this.classList.Add(classItem);
		}
		this.after2ndUpgradeReward = Serializer.LoadDouble(stream);
		this.timeBonusChipBase = Serializer.LoadLong(stream);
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
