/*
 * Carries the result of a scratch run as an int result code, a signed byte effect type and two
 * long amounts, encoded in a fixed order. GetLength adds the Serializer length of each field, Save
 * writes them in that order after the optional identifier header, and Load reads them back the
 * same way.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_RunGachaScratch_L2C_1 : IMessage
{
	public const int nMsgID = 116481290;

	private bool bSubMessageFlag;

	public int result;

	/// <summary>
	/// Stored as sbyte, so it holds -128 to 127, and all three methods use the Serializer's SByte
	/// routines for it rather than the int ones.
	/// </summary>
	public sbyte winEffectType;

	public long chip;

	public long remainCoin;


	public XXP_CASINO_RunGachaScratch_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_CASINO_RunGachaScratch_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_RunGachaScratch_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_RunGachaScratch_L2C_1.nMsgID);
		}

		nLength += Serializer.GetIntLength(result);
		nLength += Serializer.GetSByteLength(winEffectType);
		nLength += Serializer.GetLongLength(chip);
		nLength += Serializer.GetLongLength(remainCoin);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_RunGachaScratch_L2C_1.nMsgID));
		}

		Serializer.SaveInt(stream, result);
		Serializer.SaveSByte(stream, winEffectType);
		Serializer.SaveLong(stream, chip);
		Serializer.SaveLong(stream, remainCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_RunGachaScratch_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_RunGachaScratch_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Fields are read in the order Save wrote them; swapping chip and remainCoin in only one
		// place would silently exchange the two values, since both are longs.
		result = Serializer.LoadInt(stream);
		winEffectType = Serializer.LoadSByte(stream);
		chip = Serializer.LoadLong(stream);
		remainCoin = Serializer.LoadLong(stream);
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
