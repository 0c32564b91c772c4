/*
 * Carries one returned bet as an embedded _USERINFO followed by a 64-bit amount, behind the
 * optional id. GetLength, Save and Load all handle user before uncalled. Load fills the existing
 * user object in place and assigns uncalled straight from the stream.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The uncalled part of a bet returned to its player: the user with the chips after the return, and
/// the amount taken off the pot.
/// </summary>
public sealed class XXP_POKER_UnCalledBetting_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 228606970;

	private bool bSubMessageFlag;

	public _USERINFO user = new _USERINFO();
	/// <summary>
	/// Serialized through Serializer's long helpers, so its width comes from GetLongLength rather
	/// than from a fixed count here.
	/// </summary>
	public long uncalled;

	public XXP_POKER_UnCalledBetting_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_UnCalledBetting_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetMessageLength(user);
		nLength += Serializer.GetLongLength(uncalled);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveMessage(stream, user);
		Serializer.SaveLong(stream, uncalled);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_UnCalledBetting_R2C_1.Load() - Invalid message identifier"); }
		}
		Serializer.LoadMessage(stream, user);
		// Read after user because the amount sits directly behind the user's bytes with no
		// separator.
		uncalled = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
