/*
 * Wraps a single nested betting-leader record so it can be sent as its own message. GetLength,
 * Save and Load each handle an optional big-endian identifier first and then pass the nested
 * record to Serializer's message helpers. The record's own encoding decides the rest of the bytes.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_Change_Betting_Leader_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 87645322;
	private bool bSubMessageFlag;

	/// <summary>
	/// Created here so Load has an existing object to read into; the field is passed by value, so
	/// Load never assigns a new one.
	/// </summary>
	public _BACCARAT_BETTING_LEADER bettingLeaderInfo = new _BACCARAT_BETTING_LEADER();


	public XXP_BACCARAT_Change_Betting_Leader_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_Change_Betting_Leader_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetMessageLength(this.bettingLeaderInfo);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, this.bettingLeaderInfo);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_Change_Betting_Leader_R2C_1.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, this.bettingLeaderInfo);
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
