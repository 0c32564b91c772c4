/*
 * Encodes a request holding one string, statusMessage, preceded by a network-order identifier
 * unless the sub-message flag is set. Save and Load handle the header and then the utf-8 string in
 * one fixed sequence. GetLength adds up the same two parts, so it changes with the length of the
 * text.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_SetStatusMessage_C2L_1 : IMessage {
		public const int nMsgID = 71274202;
		private bool	bSubMessageFlag;
		public string statusMessage;
		public XXP_CASINO_SetStatusMessage_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_SetStatusMessage_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			// statusMessage is counted unconditionally; only the header size above depends on the
			// flag.
			Length += Serializer.GetStringLength(statusMessage,"utf-8");
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveString(stream,statusMessage,"utf-8");
		}
		public override void Load(System.IO.BinaryReader stream) {
			// The identifier is checked before the string is read, so a wrong message throws
			// before statusMessage is changed.
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_SetStatusMessage_C2L_1.Load() - Invalid message identifier");
				}
			}
			statusMessage = Serializer.LoadString(stream,"utf-8");
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
