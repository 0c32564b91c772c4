/*
 * Serializes a snapshot of per-user coin bank values: six long fields and one int, hammerCount, in
 * fifth position. GetLength, Save and Load walk the fields in the same order (userno,
 * coinBankCurrent, coinBankNext, coinBankMax, hammerCount, lastCoinBankTime,
 * lastCoinBankHammerTime), and that order is the wire layout. The identifier header is counted,
 * written and checked only while bSubMessageFlag is false. XXP_CASINO_UseHammer_L2C_1 holds an
 * instance in its coinbank field and encodes it through Serializer's message helpers.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_CoinBank_L2C_1 : IMessage
{
	public const int nMsgID = 92111274;

	private bool bSubMessageFlag;

	public long userno;

	public long coinBankCurrent;

	public long coinBankNext;

	public long coinBankMax;

	public int hammerCount;

	public long lastCoinBankTime;

	public long lastCoinBankHammerTime;

	public XXP_CASINO_CoinBank_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 92111274;
	}

	public override string GetName()
	{
		return "XXP_CASINO_CoinBank_L2C_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(92111274);
		}
		length += Serializer.GetLongLength(this.userno);
		length += Serializer.GetLongLength(this.coinBankCurrent);
		length += Serializer.GetLongLength(this.coinBankNext);
		length += Serializer.GetLongLength(this.coinBankMax);
		// hammerCount is the only int in the layout, so its size comes from GetIntLength rather
		// than GetLongLength. Changing its type means changing all three methods together.
		length += Serializer.GetIntLength(this.hammerCount);
		length += Serializer.GetLongLength(this.lastCoinBankTime);
		return length + Serializer.GetLongLength(this.lastCoinBankHammerTime);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(92111274));
		}
		Serializer.SaveLong(stream, this.userno);
		Serializer.SaveLong(stream, this.coinBankCurrent);
		Serializer.SaveLong(stream, this.coinBankNext);
		Serializer.SaveLong(stream, this.coinBankMax);
		Serializer.SaveInt(stream, this.hammerCount);
		Serializer.SaveLong(stream, this.lastCoinBankTime);
		Serializer.SaveLong(stream, this.lastCoinBankHammerTime);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 92111274)
			{
				throw new XDRException("XXP_CASINO_CoinBank_L2C_1.Load() - Invalid message identifier");
			}
		}
		// Reads must follow Save's order exactly. The stream carries no field tags, so reordering
		// one side shifts every later value.
		this.userno = Serializer.LoadLong(stream);
		this.coinBankCurrent = Serializer.LoadLong(stream);
		this.coinBankNext = Serializer.LoadLong(stream);
		this.coinBankMax = Serializer.LoadLong(stream);
		this.hammerCount = Serializer.LoadInt(stream);
		this.lastCoinBankTime = Serializer.LoadLong(stream);
		this.lastCoinBankHammerTime = Serializer.LoadLong(stream);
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
