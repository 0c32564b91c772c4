/*
 * Describes one promotion entry with an int type, an sbyte order, an isNew flag and a long
 * leftSeconds. It is the item type that XXP_CASINO_GetPromotion_L2C_2 stores in promotionList. Its
 * codec methods read and write these four fields in the same order, preceded by the identifier
 * only when bSubMessageFlag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_Promotion_Info_1 : IMessage
{
	public const int nMsgID = 251677050;

	private bool bSubMessageFlag;

	public int type;

	/// <summary>
	/// A signed byte, so the field holds values from -128 to 127.
	/// </summary>
	public sbyte order;

	public bool isNew;

	public long leftSeconds;

	public XXP_CASINO_Promotion_Info_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 251677050;
	}

	public override string GetName()
	{
		return "XXP_CASINO_Promotion_Info_1";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(251677050);
		}
		length += Serializer.GetIntLength(this.type);
		length += Serializer.GetSByteLength(this.order);
		length += Serializer.GetBooleanLength(this.isNew);
		return length + Serializer.GetLongLength(this.leftSeconds);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(251677050));
		}
		Serializer.SaveInt(stream, this.type);
		Serializer.SaveSByte(stream, this.order);
		Serializer.SaveBoolean(stream, this.isNew);
		Serializer.SaveLong(stream, this.leftSeconds);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 251677050)
			{
				throw new XDRException("XXP_CASINO_Promotion_Info_1.Load() - Invalid message identifier");
			}
		}
		// This order mirrors Save. Because fields carry no tags, GetLength, Save and Load must
		// change together if a field is added.
		this.type = Serializer.LoadInt(stream);
		this.order = Serializer.LoadSByte(stream);
		this.isNew = Serializer.LoadBoolean(stream);
		this.leftSeconds = Serializer.LoadLong(stream);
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
