/*
 * Represents a message whose whole encoding is its identifier, with no payload fields. GetLength,
 * Save and Load each check bSubMessageFlag first. When it is false, the identifier is sized,
 * written big-endian, and verified on read. When it is true, all three do nothing, so the encoded
 * length is zero.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_ClosePromotion_L2C_1 : IMessage
{
	public const int nMsgID = 106848490;

	private bool bSubMessageFlag;

	public XXP_CASINO_ClosePromotion_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 106848490;
	}

	public override string GetName()
	{
		return "XXP_CASINO_ClosePromotion_L2C_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(106848490);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(106848490));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws only after four bytes have already been consumed from the stream.
			if (msgId != 106848490)
			{
				throw new XDRException("XXP_CASINO_ClosePromotion_L2C_1.Load() - Invalid message identifier");
			}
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
