/*
 * Encodes a flag and a serial number for a squeeze message. Unlike several other messages here,
 * the boolean comes before sno. Save, Load and GetLength all follow that order after the
 * identifier header that bSubMessageFlag controls.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_Squeeze_Player_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 57464890;
	private bool bSubMessageFlag;

	public bool isPlayer;
	public UInt64 sno;


	public XXP_BACCARAT_Squeeze_Player_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_Squeeze_Player_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetBooleanLength(this.isPlayer);
		len += Serializer.GetULongLength(this.sno);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, this.isPlayer);
		Serializer.SaveULong(stream, this.sno);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// With the flag set, Load starts directly at isPlayer, so a nested instance must be
			// flagged before Load is called. Otherwise Load treats its first four bytes as an
			// identifier, and the check fails or misreads the fields.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_Squeeze_Player_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.isPlayer = Serializer.LoadBoolean(stream);
		this.sno = Serializer.LoadULong(stream);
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
