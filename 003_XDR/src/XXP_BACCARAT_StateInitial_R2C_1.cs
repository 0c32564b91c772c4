/*
 * Carries a nested hands record and a flag for more cards. Save and Load handle hands before
 * isMoreCard, which is the reverse of the field declaration order. GetLength sums the same parts
 * after the identifier header that bSubMessageFlag controls.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateInitial_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 17121834;
	private bool bSubMessageFlag;

	/// <summary>
	/// This field is declared before hands but encoded after it; declaration order has no effect on
	/// the byte layout.
	/// </summary>
	public bool isMoreCard;
	public _BACCARAT_HANDS hands = new _BACCARAT_HANDS();


	public XXP_BACCARAT_StateInitial_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateInitial_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetMessageLength(this.hands);
		len += Serializer.GetBooleanLength(this.isMoreCard);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, this.hands);
		// The flag follows the nested record on the wire, so Load must also read it after hands,
		// as it does below.
		Serializer.SaveBoolean(stream, this.isMoreCard);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateInitial_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, this.hands);
		this.isMoreCard = Serializer.LoadBoolean(stream);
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
