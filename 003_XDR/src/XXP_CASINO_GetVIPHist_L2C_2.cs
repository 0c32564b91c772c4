/*
 * Encodes a count-prefixed list of XXP_CASINO_VIPHist_2 records after the optional identifier
 * header. Save emits the count as a big-endian Int32, then each record through
 * Serializer.SaveMessage. Load reverses this into new objects. GetLength reports 4 bytes for the
 * count plus each record's message length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetVIPHist_L2C_2 : IMessage
{
	public const int nMsgID = 117421530;

	private bool bSubMessageFlag;

	public List<XXP_CASINO_VIPHist_2> histList = new List<XXP_CASINO_VIPHist_2>();

	public XXP_CASINO_GetVIPHist_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 117421530;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetVIPHist_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(117421530);
		}
		// The count slot is counted even for an empty list, matching the Int32 that Save writes
		// unconditionally.
		length += 4;
		foreach (XXP_CASINO_VIPHist_2 histItem in this.histList)
		{
			length += Serializer.GetMessageLength(histItem);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(117421530));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.histList.Count));
		foreach (XXP_CASINO_VIPHist_2 histItem in this.histList)
		{
			Serializer.SaveMessage(stream, histItem);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 117421530)
			{
				throw new XDRException("XXP_CASINO_GetVIPHist_L2C_2.Load() - Invalid message identifier");
			}
		}
		// Cleared before reading so entries from a previous Load do not linger. A count of zero or
		// less leaves the list empty.
		this.histList.Clear();
		int histCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < histCount; i++)
		{
			XXP_CASINO_VIPHist_2 histItem = new XXP_CASINO_VIPHist_2();
			Serializer.LoadMessage(stream, histItem);
			this.histList.Add(histItem);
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
