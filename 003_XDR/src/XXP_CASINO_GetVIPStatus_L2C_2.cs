/*
 * Moves the player's VIP status as one nested record. The message ID comes first when the
 * sub-message flag is clear, then the record's own bytes, through GetLength, Save and Load in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The player's VIP status in the second VIP layout, as one nested record.
/// </summary>
public sealed class XXP_CASINO_GetVIPStatus_L2C_2 : XDR.IMessage
{
	public const int nMsgID = 37367498;

	private bool bSubMessageFlag;

	/// <summary>
	/// It is built up front, so Save always has a record to write. Load fills this same instance in
	/// place.
	/// </summary>
	public XXP_CASINO_VIPStatus_2 status = new XXP_CASINO_VIPStatus_2();

	public XXP_CASINO_GetVIPStatus_L2C_2()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_GetVIPStatus_L2C_2"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// The whole length beyond the ID comes from the nested record.
		nLength += Serializer.GetMessageLength(status);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveMessage(stream, status);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before the record is touched.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_CASINO_GetVIPStatus_L2C_2.Load() - Invalid message identifier"); }
		}
		// Only the nested record is read, so any bytes it leaves are left in the stream for the
		// caller.
		Serializer.LoadMessage(stream, status);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
