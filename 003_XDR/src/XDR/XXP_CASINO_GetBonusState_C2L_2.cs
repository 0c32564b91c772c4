/*
 * Encodes a request with no body. When bSubMessageFlag is false, the only bytes it writes, counts
 * and verifies are its four-byte identifier in network order. When the flag is true, it writes,
 * counts and reads nothing.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_GetBonusState_C2L_2 : IMessage {
		public const int nMsgID = 223578554;
		/// <summary>
		/// Defaults to false in the constructor. SetSubMessageFlag changes it for all later
		/// GetLength, Save and Load calls.
		/// </summary>
		private bool	bSubMessageFlag;
		public XXP_CASINO_GetBonusState_C2L_2() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_GetBonusState_C2L_2";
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
				// The value is read from network order and compared against nMsgID; any other
				// value raises XDRException.
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_GetBonusState_C2L_2.Load() - Invalid message identifier");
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
