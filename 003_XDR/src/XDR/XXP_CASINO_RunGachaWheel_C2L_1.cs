/*
 * Encodes a request with no body: just the identifier, written in network order, verified on load
 * and counted in GetLength. When the sub-message flag is set, all three methods skip the
 * identifier.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_RunGachaWheel_C2L_1 : IMessage {
		public const int nMsgID = 125919354;
		private bool	bSubMessageFlag;
		public XXP_CASINO_RunGachaWheel_C2L_1() {
			// The flag starts false, so a freshly built instance includes its header until
			// SetSubMessageFlag(true) is called.
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_RunGachaWheel_C2L_1";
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
			// Load must be called with the same flag as Save, or the reader will misread the
			// stream.
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_RunGachaWheel_C2L_1.Load() - Invalid message identifier");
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
