/*
 * Encodes a result message holding userno, an int result, a chip amount and a nested
 * XXP_CASINO_CoinBank_L2C_1. The nested message is sized, written and read through Serializer's
 * message helpers after the three scalar fields, so its bytes come last in the layout.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_UseHammer_L2C_1 : IMessage
{
	public const int nMsgID = 67694250;

	private bool bSubMessageFlag;

	public long userno;

	public int result;

	public long chip;

	/// <summary>
	/// Created along with the message, so Load fills this existing instance in place instead of
	/// allocating a new one.
	/// </summary>
	public XXP_CASINO_CoinBank_L2C_1 coinbank = new XXP_CASINO_CoinBank_L2C_1();

	public XXP_CASINO_UseHammer_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 67694250;
	}

	public override string GetName()
	{
		return "XXP_CASINO_UseHammer_L2C_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(67694250);
		}
		length += Serializer.GetLongLength(this.userno);
		length += Serializer.GetIntLength(this.result);
		length += Serializer.GetLongLength(this.chip);
		return length + Serializer.GetMessageLength(this.coinbank);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(67694250));
		}
		Serializer.SaveLong(stream, this.userno);
		Serializer.SaveInt(stream, this.result);
		Serializer.SaveLong(stream, this.chip);
		Serializer.SaveMessage(stream, this.coinbank);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 67694250)
			{
				throw new XDRException("XXP_CASINO_UseHammer_L2C_1.Load() - Invalid message identifier");
			}
		}
		this.userno = Serializer.LoadLong(stream);
		this.result = Serializer.LoadInt(stream);
		this.chip = Serializer.LoadLong(stream);
		// If this nested read throws, userno, result and chip keep the values already assigned
		// above.
		Serializer.LoadMessage(stream, this.coinbank);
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
