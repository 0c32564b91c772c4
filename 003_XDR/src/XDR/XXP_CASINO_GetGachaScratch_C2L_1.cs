/*
 * Encodes a request with no fields. The sub-message flag decides whether its four-byte identifier
 * header is written by Save, checked by Load and counted by GetLength, so with the flag set the
 * message occupies no bytes.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_GetGachaScratch_C2L_1 : IMessage {
		public const int nMsgID = 18140154;
		private bool	bSubMessageFlag;
		public XXP_CASINO_GetGachaScratch_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_GetGachaScratch_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				// The identifier is byte-swapped to network order before BinaryWriter writes it,
				// so the wire order does not depend on the host.
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_GetGachaScratch_C2L_1.Load() - Invalid message identifier");
				}
			}
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
