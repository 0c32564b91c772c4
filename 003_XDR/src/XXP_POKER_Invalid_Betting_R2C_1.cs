/*
 * Frames a message with no fields. Save writes the id in network byte order, Load reads it back
 * and checks it, and GetLength counts it, and each of them skips the id while the sub-message flag
 * is set. With the flag set all three do nothing, so an enclosing message that embeds this one
 * adds zero bytes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// A rejected bet. No payload; outside of sub-message use the whole body is the 4-byte id.
/// </summary>
public sealed class XXP_POKER_Invalid_Betting_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 223339994;

	private bool bSubMessageFlag;

	public XXP_POKER_Invalid_Betting_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_Invalid_Betting_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any other id throws, so a stream holding a different message type is never taken for
			// this one.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_Invalid_Betting_R2C_1.Load() - Invalid message identifier"); }
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
