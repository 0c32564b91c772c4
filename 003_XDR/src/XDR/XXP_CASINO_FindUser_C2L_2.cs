/*
 * Encodes a user search by userNo, nickName, offset and count behind an identifier header that the
 * sub-message flag can suppress. The three serialization methods walk the same sequence: header,
 * long, utf-8 string, int, int. Reordering or adding a field in one of them without the others
 * would shift every later value on the wire.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_FindUser_C2L_2 : IMessage {
		public const int nMsgID = 143402426;
		private bool	bSubMessageFlag;
		public long userNo;
		public string nickName;
		public int offset;
		public int count;
		public XXP_CASINO_FindUser_C2L_2() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_FindUser_C2L_2";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			Length += Serializer.GetLongLength(userNo);
			// Only this entry depends on content: its size comes from the encoded nickName, so the
			// total changes with the text.
			Length += Serializer.GetStringLength(nickName,"utf-8");
			Length += Serializer.GetIntLength(offset);
			Length += Serializer.GetIntLength(count);
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveLong(stream,userNo);
			Serializer.SaveString(stream,nickName,"utf-8");
			Serializer.SaveInt(stream,offset);
			Serializer.SaveInt(stream,count);
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				// The header is read raw and byte-swapped back, mirroring Save, before any field
				// is touched.
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_FindUser_C2L_2.Load() - Invalid message identifier");
				}
			}
			// When the flag is set, the stream must already sit at userNo, because no header is
			// consumed.
			userNo = Serializer.LoadLong(stream);
			nickName = Serializer.LoadString(stream,"utf-8");
			offset = Serializer.LoadInt(stream);
			count = Serializer.LoadInt(stream);
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag) {
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag() {
			return bSubMessageFlag;
		}
	}
}
