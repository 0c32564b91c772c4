/*
 * Encodes a request carrying one string, photoURL, behind an optional identifier header.
 * GetLength, Save and Load handle the header and then the string in the same order. All three pass
 * utf-8 to Serializer, so the sizes they compute and the bytes they read and write agree.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_SetPhotoURL_C2L_1 : IMessage {
		public const int nMsgID = 232320250;
		private bool	bSubMessageFlag;
		public string photoURL;
		public XXP_CASINO_SetPhotoURL_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_SetPhotoURL_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			Length += Serializer.GetStringLength(photoURL,"utf-8");
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			// The string is written after the header with the same encoding name GetLength used to
			// size it.
			Serializer.SaveString(stream,photoURL,"utf-8");
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_SetPhotoURL_C2L_1.Load() - Invalid message identifier");
				}
			}
			// The field is replaced only after a matching identifier, or straight away when no
			// header is expected.
			photoURL = Serializer.LoadString(stream,"utf-8");
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
