using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Authentication switch request. userNo comes first, then ticket encoded as UTF-8.
/// </summary>
public sealed class XXP_CASINO_SwitchAuthentication_C2L_1 : IMessage {
	public const int nMsgID = 201893386;
	private bool bSubMessageFlag;
	public long userNo;
	public string ticket; // UTF-8

	public XXP_CASINO_SwitchAuthentication_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_SwitchAuthentication_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_SwitchAuthentication_C2L_1";
	} // end method GetName

	/// <summary>
	/// The ticket's share of the length depends on its UTF-8 encoding, so the total changes with
	/// its content.
	/// </summary>
	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetLongLength(userNo);
		// The encoding named here must match the one used in Save and Load, or the size and bytes
		// disagree.
		innerByteLength += Serializer.GetStringLength(ticket, "utf-8");

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			// The identifier is written big-endian and left out when this is a sub-message.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveLong(stream, userNo);
		// Written after userNo. Load reads the fields in this same order.
		Serializer.SaveString(stream, ticket, "utf-8");
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// A mismatch throws before userNo and ticket are read.
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_SwitchAuthentication_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

		userNo = Serializer.LoadLong(stream);
		ticket = Serializer.LoadString(stream, "utf-8");
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_SwitchAuthentication_C2L_1
