/*
 * Carries a room restore answer as two embedded messages written back to back after the optional
 * id: first the second-layout table snapshot, then the rank. Nothing such as a length or tag
 * separates them, so the rank is found only by decoding info completely first. Save, Load and
 * GetLength must list the two parts in this same order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Poker room restore answer: the table snapshot in the second layout and the player's own hand
/// rank.
/// </summary>
public sealed class XXP_POKER_RestoreJoinRoom_R2C_2 : XDR.IMessage
{
	public const int nMsgID = 202910362;

	private bool bSubMessageFlag;

	/// <summary>
	/// Both parts are created up front because Load fills the existing objects in place.
	/// </summary>
	public _JOINROOMINFO2 info = new _JOINROOMINFO2();
	public _USERRANK2 rank = new _USERRANK2();

	public XXP_POKER_RestoreJoinRoom_R2C_2()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_RestoreJoinRoom_R2C_2"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetMessageLength(info);
		nLength += Serializer.GetMessageLength(rank);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveMessage(stream, info);
		Serializer.SaveMessage(stream, rank);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_RestoreJoinRoom_R2C_2.Load() - Invalid message identifier"); }
		}
		Serializer.LoadMessage(stream, info);
		// Must run after info, since reading rank first would take its fields from the snapshot's
		// bytes.
		Serializer.LoadMessage(stream, rank);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
