/*
 * Carries a room join answer whose body is a single embedded _JOINROOMINFO, serialized after the
 * optional id. Save, Load and GetLength walk the same order, the optional id and then info, so the
 * length stays equal to the bytes Save writes. A new field must go into all three at the same
 * place.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Poker room join answer with the table snapshot in the first layout (_JOINROOMINFO).
/// </summary>
public sealed class XXP_POKER_JoinRoom_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 219748042;

	private bool bSubMessageFlag;

	/// <summary>
	/// Created up front because Load fills this existing object in place rather than assigning a
	/// new one.
	/// </summary>
	public _JOINROOMINFO info = new _JOINROOMINFO();

	public XXP_POKER_JoinRoom_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_JoinRoom_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetMessageLength(info);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveMessage(stream, info);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_JoinRoom_R2C_1.Load() - Invalid message identifier"); }
		}
		Serializer.LoadMessage(stream, info);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
