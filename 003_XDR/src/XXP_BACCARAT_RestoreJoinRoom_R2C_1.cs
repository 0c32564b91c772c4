/*
 * Encodes and decodes a room restore answer with the same layout as the join answer: result, type,
 * then the nested room snapshot. The message ID comes first unless the sub-message flag is set.
 * GetLength, Save and Load must stay in that order, because the two ints are not tagged and only
 * their position tells them apart.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Baccarat room restore answer after a reconnect: result 0 on success, the room type (1 normal,
/// other VIP) and the room snapshot.
/// </summary>
public sealed class XXP_BACCARAT_RestoreJoinRoom_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 84835914;

	private bool bSubMessageFlag;

	public int result;
	public int type;
	/// <summary>
	/// It is built up front, so Save has a snapshot to write even when none has been set. Load
	/// fills this instance in place.
	/// </summary>
	public _BACCARAT_JOINROOMINFO info = new _BACCARAT_JOINROOMINFO();

	public XXP_BACCARAT_RestoreJoinRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_RestoreJoinRoom_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(result);
		nLength += Serializer.GetIntLength(type);
		// The snapshot's length is taken from the nested message, so growth there changes this
		// total.
		nLength += Serializer.GetMessageLength(info);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, result);
		Serializer.SaveInt(stream, type);
		Serializer.SaveMessage(stream, info);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before result is read.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_RestoreJoinRoom_R2C_1.Load() - Invalid message identifier"); }
		}
		result = Serializer.LoadInt(stream);
		type = Serializer.LoadInt(stream);
		// The snapshot is read last, after both ints.
		Serializer.LoadMessage(stream, info);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
