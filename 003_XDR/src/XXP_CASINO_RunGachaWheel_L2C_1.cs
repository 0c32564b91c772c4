/*
 * Reports the outcome of a wheel run: an int result, a signed byte effect type, four int indexes
 * and three long amounts. With no lists or nested messages, GetLength is a straight sum of
 * per-field lengths plus the optional identifier header. Save and Load follow the declaration
 * order, guarded by the shared sub-message flag.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_RunGachaWheel_L2C_1 : IMessage
{
	public const int nMsgID = 164329850;

	private bool bSubMessageFlag;

	public int result;

	public sbyte winEffectType;

	/// <summary>
	/// The four index fields are plain ints with no range check here; any value read from the
	/// stream is kept as it is.
	/// </summary>
	public int innerindex;

	public int outerindex;

	public int rewardindex;

	public int bonusindex;

	public long chip;

	public long carat;

	public long remainCoin;


	public XXP_CASINO_RunGachaWheel_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_CASINO_RunGachaWheel_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_RunGachaWheel_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_RunGachaWheel_L2C_1.nMsgID);
		}

		nLength += Serializer.GetIntLength(result);
		nLength += Serializer.GetSByteLength(winEffectType);
		nLength += Serializer.GetIntLength(innerindex);
		nLength += Serializer.GetIntLength(outerindex);
		nLength += Serializer.GetIntLength(rewardindex);
		nLength += Serializer.GetIntLength(bonusindex);
		nLength += Serializer.GetLongLength(chip);
		nLength += Serializer.GetLongLength(carat);
		nLength += Serializer.GetLongLength(remainCoin);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_RunGachaWheel_L2C_1.nMsgID));
		}

		// Wire order is result, effect type, the four indexes, then chip, carat and remainCoin;
		// Load mirrors it, and since the indexes share one type a mismatch would raise no error,
		// only swap values.
		Serializer.SaveInt(stream, result);
		Serializer.SaveSByte(stream, winEffectType);
		Serializer.SaveInt(stream, innerindex);
		Serializer.SaveInt(stream, outerindex);
		Serializer.SaveInt(stream, rewardindex);
		Serializer.SaveInt(stream, bonusindex);
		Serializer.SaveLong(stream, chip);
		Serializer.SaveLong(stream, carat);
		Serializer.SaveLong(stream, remainCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// The header is read as a raw big-endian int and compared with nMsgID; any other value
			// stops the load with XDRException before a field is touched.
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_RunGachaWheel_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_RunGachaWheel_L2C_1.Load() - Invalid message identifier");
			}
		}

		result = Serializer.LoadInt(stream);
		winEffectType = Serializer.LoadSByte(stream);
		innerindex = Serializer.LoadInt(stream);
		outerindex = Serializer.LoadInt(stream);
		rewardindex = Serializer.LoadInt(stream);
		bonusindex = Serializer.LoadInt(stream);
		chip = Serializer.LoadLong(stream);
		carat = Serializer.LoadLong(stream);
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
