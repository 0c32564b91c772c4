/*
 * Encodes a request holding one int, gachaType, after an identifier header that the sub-message
 * flag can suppress. GetLength, Save and Load handle the header first and gachaType second, in the
 * same order.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_GachaRanking_C2L_1 : IMessage {
		public const int nMsgID = 186918410;
		private bool	bSubMessageFlag;
		public int gachaType;
		public XXP_CASINO_GachaRanking_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_GachaRanking_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			// gachaType is counted whatever the flag says; only the header is optional.
			Length += Serializer.GetIntLength(gachaType);
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveInt(stream,gachaType);
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				// The header is read with a raw ReadInt32 and swapped back from network order,
				// while gachaType goes through Serializer on both sides.
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_GachaRanking_C2L_1.Load() - Invalid message identifier");
				}
			}
			gachaType = Serializer.LoadInt(stream);
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
