/*
 * Encodes a request carrying one int, gameNo, preceded by a network-order identifier unless the
 * sub-message flag is set. Save and Load write and read the header and then gameNo in one fixed
 * sequence.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_GetCaratGame_C2L_1 : IMessage {
		public const int nMsgID = 188936730;
		private bool	bSubMessageFlag;
		public int gameNo;
		public XXP_CASINO_GetCaratGame_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_GetCaratGame_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			// gameNo is always counted; the flag only decides whether the header's size is added
			// above.
			Length += Serializer.GetIntLength(gameNo);
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveInt(stream,gameNo);
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				// Checking the identifier before reading gameNo keeps a stream holding some other
				// message from being decoded as this one.
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_GetCaratGame_C2L_1.Load() - Invalid message identifier");
				}
			}
			gameNo = Serializer.LoadInt(stream);
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
