using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Review reward request with no payload. Only the identifier goes on the wire, and only when this
/// is not a sub-message.
/// </summary>
public sealed class XXP_CASINO_ReviewReward_C2L_1 : IMessage {
	public const int nMsgID = 13061738;
	private bool bSubMessageFlag;

	public XXP_CASINO_ReviewReward_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_ReviewReward_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_ReviewReward_C2L_1";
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
	/// Throws XDRException on a mismatch, after the identifier bytes have been read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_ReviewReward_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_ReviewReward_C2L_1
