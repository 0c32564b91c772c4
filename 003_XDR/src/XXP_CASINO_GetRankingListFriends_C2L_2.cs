/*
 * Serializes five request values (factor, period, past, offset, count) to a binary stream and
 * back. They are preceded by a fixed message identifier in network byte order unless the
 * sub-message flag is set. GetLength sums the same fields Save writes, so callers can size a
 * buffer before saving. Load must see the fields in the identical order, since nothing on the wire
 * labels them.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRankingListFriends_C2L_2 : IMessage {
	public const int nMsgID = 114099226;
	private bool bSubMessageFlag;
	public int factor;
	/// <summary>
	/// Sent as a single signed byte and read back with LoadSByte, so only values from -128 to 127
	/// fit.
	/// </summary>
	public sbyte period;
	public bool past;
	public int offset;
	public int count;

	public XXP_CASINO_GetRankingListFriends_C2L_2() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_GetRankingListFriends_C2L_2

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_GetRankingListFriends_C2L_2";
	} // end method GetName

	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetIntLength(factor);
		innerByteLength += Serializer.GetSByteLength(period);
		innerByteLength += Serializer.GetBooleanLength(past);
		innerByteLength += Serializer.GetIntLength(offset);
		innerByteLength += Serializer.GetIntLength(count);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveInt(stream, factor);
		Serializer.SaveSByte(stream, period);
		Serializer.SaveBoolean(stream, past);
		Serializer.SaveInt(stream, offset);
		Serializer.SaveInt(stream, count);
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// ReadInt32 yields the big-endian bytes Save wrote, and NetworkToHostOrder restores
			// the value before it is compared with nMsgID. Any other value throws XDRException.
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_GetRankingListFriends_C2L_2.Load() - Invalid message identifier");
			} // end if
		} // end if

		factor = Serializer.LoadInt(stream);
		period = Serializer.LoadSByte(stream);
		past = Serializer.LoadBoolean(stream);
		offset = Serializer.LoadInt(stream);
		count = Serializer.LoadInt(stream);
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_GetRankingListFriends_C2L_2
