/*
 * Signals a state with no payload, so its whole encoding is the message identifier. When
 * bSubMessageFlag is true, GetLength returns 0, Save writes nothing and Load reads nothing.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_BACCARAT_StateBetEnd_R2C_1 : XDR.IMessage
{
	public const Int32 nMsgID = 43322538;
	private bool bSubMessageFlag;



	public XXP_BACCARAT_StateBetEnd_R2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_BACCARAT_StateBetEnd_R2C_1";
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
			// Only the identifier check remains. Apart from errors in reading the stream itself, a
			// mismatch is the one case in which Load throws here.
			Int32 __dummy__ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(__dummy__ != nMsgID)
			{
				throw new XDR.XDRException("XXP_BACCARAT_StateBetEnd_R2C_1.Load() - Invalid message identifier");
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
