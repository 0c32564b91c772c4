/*
 * Encodes a request holding one string, countryCode, after an identifier header that the
 * sub-message flag can drop. The string is sized, written and read through Serializer with the
 * encoding name utf-8 in all three places, so changing the encoding in one method means changing
 * it in the others.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_SetCountryCode_C2L_1 : IMessage {
		public const int nMsgID = 263998522;
		private bool	bSubMessageFlag;
		public string countryCode;
		public XXP_CASINO_SetCountryCode_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_SetCountryCode_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			// The size depends on the string's contents, so it must be recomputed whenever
			// countryCode changes.
			Length += Serializer.GetStringLength(countryCode,"utf-8");
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveString(stream,countryCode,"utf-8");
		}
		public override void Load(System.IO.BinaryReader stream) {
			// With the flag set, Load reads no header and expects the stream to begin at the
			// string.
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_SetCountryCode_C2L_1.Load() - Invalid message identifier");
				}
			}
			countryCode = Serializer.LoadString(stream,"utf-8");
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
