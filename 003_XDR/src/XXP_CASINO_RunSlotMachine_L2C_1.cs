/*
 * Encodes the result of a slot run: a result code, effect type and winning image, then counted
 * lists of images and params, then three long amounts. The lists sit between scalar fields, so
 * GetLength, Save and Load must all keep the longs after both lists. The sub-message flag decides
 * in all three whether the identifier header starts the data, and Load rejects a wrong header with
 * XDRException.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_RunSlotMachine_L2C_1 : IMessage
{
	public const int nMsgID = 227211050;

	private bool bSubMessageFlag;

	public int result;

	public sbyte winEffectType;

	public int winImage;

	public List<int> images;

	public List<int> param;

	public long chip;

	public long carat;

	public long remainCredit;


	/// <summary>
	/// Both lists are created here because the other methods iterate them without null checks.
	/// </summary>
	public XXP_CASINO_RunSlotMachine_L2C_1()
	{
		this.bSubMessageFlag = false;

		this.images = new List<int>();

		this.param = new List<int>();
	}

	public override int GetID()
	{
		return XXP_CASINO_RunSlotMachine_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_RunSlotMachine_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_RunSlotMachine_L2C_1.nMsgID);
		}

		nLength += Serializer.GetIntLength(result);
		nLength += Serializer.GetSByteLength(winEffectType);
		nLength += Serializer.GetIntLength(winImage);
		// Each list adds a four-byte count plus its entries; with five images and no params this
		// part is 4 plus five int lengths plus 4.
		nLength += 4;

		foreach (int images_Value in images)
		{
			nLength += Serializer.GetIntLength(images_Value);
		}

		nLength += 4;

		foreach (int param_Value in param)
		{
			nLength += Serializer.GetIntLength(param_Value);
		}

		nLength += Serializer.GetLongLength(chip);
		nLength += Serializer.GetLongLength(carat);
		nLength += Serializer.GetLongLength(remainCredit);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_RunSlotMachine_L2C_1.nMsgID));
		}

		Serializer.SaveInt(stream, result);
		Serializer.SaveSByte(stream, winEffectType);
		Serializer.SaveInt(stream, winImage);
		// The images count goes out as a big-endian int straight through BinaryWriter, matching
		// the ReadInt32 and NetworkToHostOrder pair in Load.
		stream.Write(IPAddress.HostToNetworkOrder(images.Count));
		foreach (int images_Value in images)
		{
			Serializer.SaveInt(stream, images_Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(param.Count));
		foreach (int param_Value in param)
		{
			Serializer.SaveInt(stream, param_Value);
		}

		Serializer.SaveLong(stream, chip);
		Serializer.SaveLong(stream, carat);
		Serializer.SaveLong(stream, remainCredit);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_RunSlotMachine_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_RunSlotMachine_L2C_1.Load() - Invalid message identifier");
			}
		}

		result = Serializer.LoadInt(stream);
		winEffectType = Serializer.LoadSByte(stream);
		winImage = Serializer.LoadInt(stream);
		// Clearing before reading makes a reused instance hold only this stream's images; a count
		// of zero or less leaves the list empty.
		images.Clear();
		int images_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int images_Index = 0; images_Index < images_Length; images_Index++)
		{
			int images_Value = Serializer.LoadInt(stream);
			images.Add(images_Value);
		}

		param.Clear();
		int param_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int param_Index = 0; param_Index < param_Length; param_Index++)
		{
			int param_Value = Serializer.LoadInt(stream);
			param.Add(param_Value);
		}

		// These longs come after both lists, so a wrong list count read above would shift every
		// later field.
		chip = Serializer.LoadLong(stream);
		carat = Serializer.LoadLong(stream);
		remainCredit = Serializer.LoadLong(stream);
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
