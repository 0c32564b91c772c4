/*
 * Carries a serial number plus a variable-length list of 64-bit parameters. Save writes sno, then
 * the list count as a big-endian four-byte integer, then each value. Load reads the count and
 * loops that many times, and GetLength adds sizeof(Int32) for the count alongside each value's
 * size. The optional identifier header follows bSubMessageFlag in every method.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_BACCARAT_PlayerAction_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 96461146;
	private bool bSubMessageFlag;

	public UInt64 sno;
	public List<Int64> param = new List<Int64>();


	public XXP_BACCARAT_PlayerAction_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_PlayerAction_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		len += Serializer.GetULongLength(this.sno);
		// For example, three parameters add 4 bytes for the count plus three times Serializer's
		// long length.
		len += sizeof(Int32);
		foreach(Int64 ___object___ in this.param)
		{
			len += Serializer.GetLongLength(___object___);
		}
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveULong(stream, this.sno);
		stream.Write(IPAddress.HostToNetworkOrder(this.param.Count));
		foreach(Int64 ___object___ in this.param)
		{
			Serializer.SaveLong(stream, ___object___);
		}
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_PlayerAction_R2C_1.Load() - Invalid message identifier");
			}
		}
		this.sno = Serializer.LoadULong(stream);
		// The list is emptied before reading so repeated Load calls on one instance replace its
		// contents; a count of zero or below adds nothing.
		this.param.Clear();
		Int32 _paramCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(Int32 _count_ = 0; _count_ < _paramCount; _count_++)
		{
			Int64 ___object___ = Serializer.LoadLong(stream);
			this.param.Add(___object___);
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
