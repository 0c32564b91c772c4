/*
 * Encodes and decodes the room's alive check, whose body is a single tick. The message ID comes
 * first unless the sub-message flag is set. GetLength, Save and Load each handle the ID and then
 * the one long.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The room's alive check; the client answers with XXP_POKER_CheckAlive_C2R_1. The body is one
/// 8-byte tick.
/// </summary>
public sealed class XXP_POKER_CheckAlive_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 247195354;

	private bool bSubMessageFlag;

	/// <summary>
	/// The tick is carried as written and is not changed on either side.
	/// </summary>
	public long tick;

	public XXP_POKER_CheckAlive_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_CheckAlive_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// The total is the ID (when present) plus one long's length.
		nLength += Serializer.GetLongLength(tick);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, tick);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before tick is read, so tick keeps its previous
			// value.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_CheckAlive_R2C_1.Load() - Invalid message identifier"); }
		}
		tick = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
