using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Close-promotion request carrying a single type field. Its identifier differs from
/// ClosePromotion_C2L_1.
/// </summary>
public sealed class XXP_CASINO_ClosePromotion_C2L_2 : IMessage {
	public const int nMsgID = 65327514;
	private bool bSubMessageFlag;
	public int type;

	public XXP_CASINO_ClosePromotion_C2L_2() : base() {
		bSubMessageFlag = false;
	} // end method XXP_CASINO_ClosePromotion_C2L_2

	public override int GetID() {
		return nMsgID;
	} // end method GetID

	public override System.String GetName() {
		return "XXP_CASINO_ClosePromotion_C2L_2";
	} // end method GetName

	/// <summary>
	/// The identifier is counted only for a top-level message, and type is always counted.
	/// </summary>
	public override int GetLength() {
		int innerByteLength = 0;

		if (!bSubMessageFlag) {
			innerByteLength += Serializer.GetIntLength(nMsgID);
		} // end if

		innerByteLength += Serializer.GetIntLength(type);

		return innerByteLength;
	} // end method GetLength

	public override void Save(System.IO.BinaryWriter stream) {
		// Big-endian identifier, left out when this is embedded as a sub-message.
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		} // end if

		Serializer.SaveInt(stream, type);
	} // end method Save

	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// A mismatch throws after the identifier has been consumed, and type is then not read.
			int innerMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (innerMessageID != nMsgID) {
				throw new XDRException("XXP_CASINO_ClosePromotion_C2L_2.Load() - Invalid message identifier");
			} // end if
		} // end if

		type = Serializer.LoadInt(stream);
	} // end method Load

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	} // end method SetSubMessageFlag

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	} // end method GetSubMessageFlag

} // end class class XXP_CASINO_ClosePromotion_C2L_2
