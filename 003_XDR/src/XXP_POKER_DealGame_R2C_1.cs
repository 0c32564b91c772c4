/*
 * Encodes and decodes the start of a hand as a 64-bit handNo followed by the dealer's nested user
 * info. The message ID leads unless the sub-message flag is set. GetLength, Save and Load keep the
 * order handNo, then dealer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// A new hand starts: its number and the dealer's user info.
/// </summary>
public sealed class XXP_POKER_DealGame_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 12986698;

	private bool bSubMessageFlag;

	public long handNo;
	/// <summary>
	/// It is built up front, so Save has a dealer to write and Load fills this instance in place.
	/// </summary>
	public _USERINFO dealer = new _USERINFO();

	public XXP_POKER_DealGame_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_DealGame_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(handNo);
		// The dealer's length comes from the nested message, so changes there alter this total.
		nLength += Serializer.GetMessageLength(dealer);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, handNo);
		Serializer.SaveMessage(stream, dealer);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before handNo is read.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_DealGame_R2C_1.Load() - Invalid message identifier"); }
		}
		handNo = Serializer.LoadLong(stream);
		// The dealer is read after handNo. Bytes it does not consume stay in the stream.
		Serializer.LoadMessage(stream, dealer);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
