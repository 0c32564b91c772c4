/*
 * Carries a single int field, type, after an optional identifier header. The three codec methods
 * keep the same layout: the identifier first unless bSubMessageFlag is set, then type through
 * Serializer. GetLength must stay in step with Save, since it sums exactly the parts Save writes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_ClosePromotion_L2C_2 : IMessage
{
	public const int nMsgID = 22925722;

	private bool bSubMessageFlag;

	public int type;

	public XXP_CASINO_ClosePromotion_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 22925722;
	}

	public override string GetName()
	{
		return "XXP_CASINO_ClosePromotion_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(22925722);
		}
		return length + Serializer.GetIntLength(this.type);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(22925722));
		}
		Serializer.SaveInt(stream, this.type);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 22925722)
			{
				throw new XDRException("XXP_CASINO_ClosePromotion_L2C_2.Load() - Invalid message identifier");
			}
		}
		// Read after the header check, in the order Save writes it. On a bad identifier this line
		// is never reached, and type keeps its previous value.
		this.type = Serializer.LoadInt(stream);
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
