using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Coin bank request carrying one user number after the optional identifier.
/// </summary>
public sealed class XXP_CASINO_CoinBank_C2L_1 : IMessage {
	public const int nMsgID = 96273866;
	private bool bSubMessageFlag;
	public long userno;

	public XXP_CASINO_CoinBank_C2L_1() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_CoinBank_C2L_1

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_CoinBank_C2L_1";
	} // end method GetName

	/// <summary>
	/// The size covers the identifier only when this is not a sub-message, and the userno field
	/// always.
	/// </summary>
	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetLongLength(userno);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		// The identifier is written big-endian and left out for sub-messages.
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveLong(stream, userno);
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// Throws XDRException when the leading identifier differs, after it has already been
			// read.
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_CoinBank_C2L_1.Load() - Invalid message identifier");
			} // end if
		} // end if

		userno = Serializer.LoadLong(stream);
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_CoinBank_C2L_1
