/*
 * Carries a user number, a UTF-8 ticket string and a boolean flag as one binary message, tagged
 * with a fixed integer identifier. GetLength, Save and Load walk the same fields in the same
 * order, so a reader can rebuild exactly what a writer produced. The identifier is skipped in all
 * three when the sub-message flag is set, which lets the message sit inside another one without
 * its own header.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_ConfirmAuthentication_C2L_1 : IMessage {
	public const int nMsgID = 94086954;
	private bool bSubMessageFlag;
	public long userNo;
	public string ticket; // UTF-8
	public bool change;

	public XXP_CASINO_ConfirmAuthentication_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_ConfirmAuthentication_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_ConfirmAuthentication_C2L_1";
	} // end method GetName

	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetLongLength(userNo);
		// The ticket's length is counted with the same utf-8 encoding Save uses, so the sum
		// matches the bytes written.
		innerByteLength += Serializer.GetStringLength(ticket, "utf-8");
		innerByteLength += Serializer.GetBooleanLength(change);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveString(stream, ticket, "utf-8");
		Serializer.SaveBoolean(stream, change);
	} // end method Save

	/// <summary>
	/// Reads the fields in the order Save wrote them; a wrong leading identifier throws before any
	/// field is read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_ConfirmAuthentication_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

		userNo = Serializer.LoadLong(stream);
		ticket = Serializer.LoadString(stream, "utf-8");
		change = Serializer.LoadBoolean(stream);
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_ConfirmAuthentication_C2L_1
