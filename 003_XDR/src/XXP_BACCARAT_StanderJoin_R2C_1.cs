/*
 * Encodes and decodes an observer's join as three 32-bit ints in the order result, sitNo, potNo.
 * The message ID leads unless the sub-message flag is set. All three fields share one type, so a
 * swap in order between Save and Load would go unnoticed while still reading values into the wrong
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// An observer's join as a standing player: result 0 on success, the standing spot and the pot-info
/// number.
/// </summary>
public sealed class XXP_BACCARAT_StanderJoin_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 100758506;

	private bool bSubMessageFlag;

	/// <summary>
	/// A nonzero value here reports a failed join. sitNo and potNo are still written and read
	/// either way.
	/// </summary>
	public int result;
	public int sitNo;
	public int potNo;

	public XXP_BACCARAT_StanderJoin_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_StanderJoin_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(result);
		nLength += Serializer.GetIntLength(sitNo);
		nLength += Serializer.GetIntLength(potNo);
		// The total is the ID (when present) plus three int lengths.
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, result);
		Serializer.SaveInt(stream, sitNo);
		Serializer.SaveInt(stream, potNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check stops a different message's bytes from being read as these three ints.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_StanderJoin_R2C_1.Load() - Invalid message identifier"); }
		}
		result = Serializer.LoadInt(stream);
		sitNo = Serializer.LoadInt(stream);
		// Reads mirror Save one for one. Any field added must be added in all three methods at the
		// same position.
		potNo = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
