/*
 * Reports a state change as a serial number followed by a signed byte state. Save and Load handle
 * sno and then state, after a big-endian nMsgID that appears only when bSubMessageFlag is false.
 * GetLength sums the same parts, so it matches what Save emits.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_Player_State_Change_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 124322250;
	private bool bSubMessageFlag;

	public UInt64 sno;
	public SByte state;


	public XXP_BACCARAT_Player_State_Change_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_Player_State_Change_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetULongLength(this.sno);
		len += Serializer.GetSByteLength(this.state);
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, this.sno);
		Serializer.SaveSByte(stream, this.state);
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// NetworkToHostOrder reverses the byte swap Save applies with HostToNetworkOrder, so
			// the comparison is made on the host value of the identifier; a mismatch throws
			// XDRException before sno or state is read.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_Player_State_Change_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.sno = Serializer.LoadULong(stream);
		this.state = Serializer.LoadSByte(stream);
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
