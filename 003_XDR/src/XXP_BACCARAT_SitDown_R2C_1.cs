/*
 * Encodes and decodes a seat change as result, the nested user info, then potNo. The message ID
 * leads unless the sub-message flag is set. Because the nested user info sits in the middle, potNo
 * is read correctly only if that nested message consumes exactly the bytes it wrote.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Seat change answer and broadcast: result 0 on success, the user's info (sitNo -1 for an
/// observer) and the pot-info number.
/// </summary>
public sealed class XXP_BACCARAT_SitDown_R2C_1 : XDR.IMessage
{
	public const int nMsgID = 136240954;

	private bool bSubMessageFlag;

	public int result;
	/// <summary>
	/// It is built up front and filled in place by Load, not replaced.
	/// </summary>
	public _BACCARAT_USERINFO userInfo = new _BACCARAT_USERINFO();
	public int potNo;

	public XXP_BACCARAT_SitDown_R2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_SitDown_R2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(result);
		// The nested length goes between the two ints, matching where Save writes it.
		nLength += Serializer.GetMessageLength(userInfo);
		nLength += Serializer.GetIntLength(potNo);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, result);
		Serializer.SaveMessage(stream, userInfo);
		Serializer.SaveInt(stream, potNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any field is read.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_SitDown_R2C_1.Load() - Invalid message identifier"); }
		}
		result = Serializer.LoadInt(stream);
		Serializer.LoadMessage(stream, userInfo);
		// potNo is read after the whole user info, so any change in that nested layout shifts
		// where this int is taken from.
		potNo = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
