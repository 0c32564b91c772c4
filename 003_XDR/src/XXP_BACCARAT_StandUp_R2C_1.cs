/*
 * Encodes and decodes a stand-up notice as a 32-bit result, a 64-bit unsigned sno, then a 32-bit
 * sitNo. The message ID leads unless the sub-message flag is set. GetLength, Save and Load keep
 * that order, since the fields carry no tags and only their position identifies them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Stand-up answer and broadcast: result 0 on success, the user and the standing spot taken.
/// </summary>
public sealed class XXP_BACCARAT_StandUp_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 59823322;

	private bool bSubMessageFlag;

	public int result;
	/// <summary>
	/// This is the only 64-bit field, so the body after the ID holds 4 + 8 + 4 bytes' worth of
	/// values.
	/// </summary>
	public ulong sno;
	public int sitNo;

	public XXP_BACCARAT_StandUp_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_StandUp_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(result);
		// The ULong length pairs with SaveULong below. Counting it as an int would undercount the
		// message.
		nLength += Serializer.GetULongLength(sno);
		nLength += Serializer.GetIntLength(sitNo);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, result);
		Serializer.SaveULong(stream, sno);
		Serializer.SaveInt(stream, sitNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException and leaves all three fields untouched.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_StandUp_R2C_1.Load() - Invalid message identifier"); }
		}
		result = Serializer.LoadInt(stream);
		sno = Serializer.LoadULong(stream);
		// sitNo is read last, and the order here must mirror Save.
		sitNo = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
