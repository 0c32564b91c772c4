/*
 * Encodes a long sno, a boolean rewared and an int limit as one binary message behind a fixed
 * identifier. Save, Load and GetLength process the fields in the same order. All three skip the
 * identifier when the sub-message flag is true, so the flag must be set the same way on the
 * writing and reading sides.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetVIPHist_C2L_1 : IMessage {
	public const int nMsgID = 55686458;
	private bool bSubMessageFlag;
	public long sno;
	public bool rewared;
	public int limit;

	public XXP_CASINO_GetVIPHist_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_GetVIPHist_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_GetVIPHist_C2L_1";
	} // end method GetName

	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetLongLength(sno);
		innerByteLength += Serializer.GetBooleanLength(rewared);
		innerByteLength += Serializer.GetIntLength(limit);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			// HostToNetworkOrder puts the identifier in big-endian order whatever the machine's
			// own byte order is.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveLong(stream, sno);
		Serializer.SaveBoolean(stream, rewared);
		Serializer.SaveInt(stream, limit);
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_GetVIPHist_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

		sno = Serializer.LoadLong(stream);
		rewared = Serializer.LoadBoolean(stream);
		limit = Serializer.LoadInt(stream);
	} // end method Load

	/// <summary>
	/// Set this before Save, Load or GetLength. Changing it between GetLength and Save makes the
	/// computed length differ from the bytes written.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_GetVIPHist_C2L_1
