/*
 * Encodes a request holding one long, opponentUserNo, after an optional identifier header. Save
 * writes the header and then the long, Load reads them in the same order, and GetLength sums the
 * same two items. The sub-message flag controls only the header.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_Like_C2L_1 : IMessage {
		public const int nMsgID = 44414282;
		private bool	bSubMessageFlag;
		public long opponentUserNo;
		public XXP_CASINO_Like_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_Like_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			Length += Serializer.GetLongLength(opponentUserNo);
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			// The long goes through Serializer, whereas the header above is written raw with
			// HostToNetworkOrder.
			Serializer.SaveLong(stream,opponentUserNo);
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// A wrong identifier throws before opponentUserNo is read, so that field keeps its
				// previous value.
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_Like_C2L_1.Load() - Invalid message identifier");
				}
			}
			opponentUserNo = Serializer.LoadLong(stream);
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
