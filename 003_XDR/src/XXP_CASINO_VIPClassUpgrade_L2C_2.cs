/*
 * Encodes a count-prefixed list of XXP_CASINO_VIPClassUpgrade_1 entries behind the optional
 * identifier header. Save writes the count as a big-endian Int32, then each entry through
 * Serializer.SaveMessage. Load reads the count and builds that many new entries with
 * Serializer.LoadMessage. GetLength adds 4 for the count plus each entry's message length, so it
 * reflects the list's contents at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_VIPClassUpgrade_L2C_2 : IMessage
{
	public const int nMsgID = 197818202;

	private bool bSubMessageFlag;

	public List<XXP_CASINO_VIPClassUpgrade_1> upgradeList = new List<XXP_CASINO_VIPClassUpgrade_1>();

	public XXP_CASINO_VIPClassUpgrade_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 197818202;
	}

	public override string GetName()
	{
		return "XXP_CASINO_VIPClassUpgrade_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(197818202);
		}
		length += 4;
		foreach (XXP_CASINO_VIPClassUpgrade_1 upgrade in this.upgradeList)
		{
			length += Serializer.GetMessageLength(upgrade);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(197818202));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.upgradeList.Count));
		foreach (XXP_CASINO_VIPClassUpgrade_1 upgrade in this.upgradeList)
		{
			Serializer.SaveMessage(stream, upgrade);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 197818202)
			{
				throw new XDRException("XXP_CASINO_VIPClassUpgrade_L2C_2.Load() - Invalid message identifier");
			}
		}
		// Replaces earlier contents instead of appending. A count of zero or below leaves
		// upgradeList empty after this line.
		this.upgradeList.Clear();
		int upgradeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < upgradeCount; i++)
		{
			// Each slot gets its own object, so this loop never adds the same reference twice.
			XXP_CASINO_VIPClassUpgrade_1 upgrade = new XXP_CASINO_VIPClassUpgrade_1();
			Serializer.LoadMessage(stream, upgrade);
			this.upgradeList.Add(upgrade);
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
