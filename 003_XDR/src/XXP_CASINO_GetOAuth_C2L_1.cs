using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Request carrying the user number after the optional identifier.
/// </summary>
public sealed class XXP_CASINO_GetOAuth_C2L_1 : IMessage {
	public const int nMsgID = 16149722;
	private bool bSubMessageFlag;
	public long userNo;

	public XXP_CASINO_GetOAuth_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_GetOAuth_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_GetOAuth_C2L_1";
	} // end method GetName

	/// <summary>
	/// The identifier is counted only when this is not a sub-message, and userNo is always counted.
	/// </summary>
	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetLongLength(userNo);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		// Big-endian identifier, which Load reads back with NetworkToHostOrder.
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveLong(stream, userNo);
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// A mismatch throws after the identifier bytes are consumed, so userNo is not read.
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_GetOAuth_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

		userNo = Serializer.LoadLong(stream);
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_GetOAuth_C2L_1
