/*
 * Encodes promotion details: two booleans, an int type, a begin and an end time as longs, then a
 * variable-length list of UTF-8 strings. The list goes out as a four-byte big-endian count
 * followed by each string through Serializer.SaveString. Load rebuilds it by reading the count and
 * then that many strings. GetLength mirrors this with a fixed 4 for the count plus each string's
 * encoded length. The identifier header appears only when bSubMessageFlag is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetPromotion_L2C_1 : IMessage
{
	public const int nMsgID = 226611930;

	private bool bSubMessageFlag;

	public bool available;

	public bool isNew;

	public int type;

	public long beginTime;

	public long endTime;

	public List<string> param = new List<string>();

	public XXP_CASINO_GetPromotion_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 226611930;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetPromotion_L2C_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(226611930);
		}
		length += Serializer.GetBooleanLength(this.available);
		length += Serializer.GetBooleanLength(this.isNew);
		length += Serializer.GetIntLength(this.type);
		length += Serializer.GetLongLength(this.beginTime);
		length += Serializer.GetLongLength(this.endTime);
		// Four bytes for the Int32 count that Save writes with BinaryWriter.Write. An empty list
		// still costs these four bytes.
		length += 4;
		foreach (string value in this.param)
		{
			length += Serializer.GetStringLength(value, "utf-8");
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(226611930));
		}
		Serializer.SaveBoolean(stream, this.available);
		Serializer.SaveBoolean(stream, this.isNew);
		Serializer.SaveInt(stream, this.type);
		Serializer.SaveLong(stream, this.beginTime);
		Serializer.SaveLong(stream, this.endTime);
		stream.Write(IPAddress.HostToNetworkOrder(this.param.Count));
		foreach (string value in this.param)
		{
			Serializer.SaveString(stream, value, "utf-8");
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 226611930)
			{
				throw new XDRException("XXP_CASINO_GetPromotion_L2C_1.Load() - Invalid message identifier");
			}
		}
		this.available = Serializer.LoadBoolean(stream);
		this.isNew = Serializer.LoadBoolean(stream);
		this.type = Serializer.LoadInt(stream);
		this.beginTime = Serializer.LoadLong(stream);
		this.endTime = Serializer.LoadLong(stream);
		// Clearing first makes Load replace, rather than append to, strings left from an earlier
		// load of the same instance.
		this.param.Clear();
		int paramCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count runs no iterations and leaves param empty.
		for (int i = 0; i < paramCount; i++)
		{
			string item = Serializer.LoadString(stream, "utf-8");
			this.param.Add(item);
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
