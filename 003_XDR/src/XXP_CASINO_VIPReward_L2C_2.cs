/*
 * Encodes and decodes a VIP reward as two 64-bit signed values and one signed byte, in the order
 * chip, carat, vipClass. The message ID leads unless the sub-message flag is set. GetLength, Save
 * and Load keep that order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// This month's VIP reward: chips in hundredths, carats, and the VIP class it was paid for.
/// </summary>
public sealed class XXP_CASINO_VIPReward_L2C_2 : XDR.IMessage
{
	public const int nMsgID = 123778506;

	private bool bSubMessageFlag;

	public long chip;
	public long carat;
	/// <summary>
	/// As an sbyte, this can only hold values from -128 to 127 in one byte.
	/// </summary>
	public sbyte vipClass;

	public XXP_CASINO_VIPReward_L2C_2()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_VIPReward_L2C_2"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(chip);
		nLength += Serializer.GetLongLength(carat);
		// The one-byte field comes last, so the body after the ID ends with it.
		nLength += Serializer.GetSByteLength(vipClass);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, chip);
		Serializer.SaveLong(stream, carat);
		Serializer.SaveSByte(stream, vipClass);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check throws before chip is read, so no field changes on a mismatch.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_CASINO_VIPReward_L2C_2.Load() - Invalid message identifier"); }
		}
		chip = Serializer.LoadLong(stream);
		carat = Serializer.LoadLong(stream);
		// Reads mirror Save's order exactly. Putting vipClass before the longs would misread all
		// three fields.
		vipClass = Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
