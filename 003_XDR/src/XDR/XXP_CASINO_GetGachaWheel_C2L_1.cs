/*
 * Encodes a request that has only its identifier. Save writes it in network order, Load reads it,
 * converts it back and rejects any other value, and GetLength counts it. The sub-message flag
 * turns all three steps off together.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_GetGachaWheel_C2L_1 : IMessage {
		public const int nMsgID = 52520250;
		private bool	bSubMessageFlag;
		public XXP_CASINO_GetGachaWheel_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_GetGachaWheel_C2L_1";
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
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				// The reading side must use the same flag as the writer. Otherwise it will treat
				// the first four bytes of whatever follows as an identifier.
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_GetGachaWheel_C2L_1.Load() - Invalid message identifier");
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
