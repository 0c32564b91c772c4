/*
 * Encodes two lists separated by a long: a count-prefixed list of XXP_CASINO_VIPClass_1 entries,
 * the sno value, then a count-prefixed list of XXP_CASINO_VIPHist_1 entries. Each count is a
 * four-byte big-endian Int32 written before its items, and each item is encoded through
 * Serializer's message helpers. GetLength, Save and Load visit classList, sno and hist in that
 * order. The identifier header is included only when bSubMessageFlag is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetVIPHist_L2C_1 : IMessage
{
	public const int nMsgID = 35422426;

	private bool bSubMessageFlag;

	public List<XXP_CASINO_VIPClass_1> classList = new List<XXP_CASINO_VIPClass_1>();

	public long sno;

	public List<XXP_CASINO_VIPHist_1> hist = new List<XXP_CASINO_VIPHist_1>();

	public XXP_CASINO_GetVIPHist_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 35422426;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetVIPHist_L2C_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(35422426);
		}
		// Each list contributes four bytes for its count plus the sum of its items' message
		// lengths. With two empty lists and the header omitted, the total is 8 plus the length of
		// sno.
		length += 4;
		foreach (XXP_CASINO_VIPClass_1 classItem in this.classList)
		{
			length += Serializer.GetMessageLength(classItem);
		}
		length += Serializer.GetLongLength(this.sno);
		length += 4;
		foreach (XXP_CASINO_VIPHist_1 histItem in this.hist)
		{
			length += Serializer.GetMessageLength(histItem);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(35422426));
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.classList.Count));
		foreach (XXP_CASINO_VIPClass_1 classItem in this.classList)
		{
			Serializer.SaveMessage(stream, classItem);
		}
		Serializer.SaveLong(stream, this.sno);
		stream.Write(IPAddress.HostToNetworkOrder(this.hist.Count));
		foreach (XXP_CASINO_VIPHist_1 histItem in this.hist)
		{
			Serializer.SaveMessage(stream, histItem);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 35422426)
			{
				throw new XDRException("XXP_CASINO_GetVIPHist_L2C_1.Load() - Invalid message identifier");
			}
		}
		this.classList.Clear();
		int classCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < classCount; i++)
		{
			XXP_CASINO_VIPClass_1 classItem = new XXP_CASINO_VIPClass_1();
			Serializer.LoadMessage(stream, classItem);
			this.classList.Add(classItem);
		}
		// sno sits between the lists, so it can only be read after every class entry has been
		// consumed.
		this.sno = Serializer.LoadLong(stream);
		this.hist.Clear();
		int histCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < histCount; j++)
		{
			XXP_CASINO_VIPHist_1 histItem = new XXP_CASINO_VIPHist_1();
			Serializer.LoadMessage(stream, histItem);
			this.hist.Add(histItem);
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
