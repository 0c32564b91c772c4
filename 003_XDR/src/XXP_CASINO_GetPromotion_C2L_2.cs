using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Promotion request with no payload, and an identifier distinct from GetPromotion_C2L_1. Only the
/// identifier is sent.
/// </summary>
public sealed class XXP_CASINO_GetPromotion_C2L_2 : IMessage {
	public const int nMsgID = 224790282;
	private bool bSubMessageFlag;

	public XXP_CASINO_GetPromotion_C2L_2() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_GetPromotion_C2L_2

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_GetPromotion_C2L_2";
	} // end method GetName

	/// <summary>
	/// As a sub-message this encodes to zero bytes.
	/// </summary>
	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

	} // end method Save

	/// <summary>
	/// Throws XDRException if the identifier read does not match. The four bytes are consumed
	/// either way.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_GetPromotion_C2L_2.Load() - Invalid message identifier");
			} // end if
		} // end if

	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_GetPromotion_C2L_2
