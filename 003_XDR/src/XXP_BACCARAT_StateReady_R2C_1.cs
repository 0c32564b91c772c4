/*
 * Marks a ready state with no fields; when encoded on its own, it is only nMsgID in network byte
 * order. With bSubMessageFlag set, GetLength yields 0 and both Save and Load touch no bytes.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateReady_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 71132234;
	private bool bSubMessageFlag;



	public XXP_BACCARAT_StateReady_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateReady_R2C_1";
	}

	public override Int32 GetLength()
	{
		Int32 len = 0;
		if(!this.bSubMessageFlag)
		{
			len += Serializer.GetIntLength(nMsgID);
		}
		return len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		// Check ID
		if(!this.bSubMessageFlag)
		{
			// The read happens before the comparison, so four bytes are consumed even when the
			// identifier is wrong and XDRException is thrown.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateReady_R2C_1.Load() - Invalid message identifier");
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
