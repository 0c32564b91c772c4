/*
 * Carries a user-search request with four fields: userNo, nickName, offset and count. Save writes
 * the optional identifier header and then the fields in that fixed order through Serializer, and
 * Load reads them back in the same order. GetLength sums the same items, so a new field must go
 * into all three methods at the same position. The sub-message flag governs only the header.
 */
using System.Net;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_FindUser_C2L_1 : IMessage {
		public const int nMsgID = 140055994;
		private bool	bSubMessageFlag;
		public long userNo;
		public string nickName;
		public int offset;
		public int count;
		public XXP_CASINO_FindUser_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_FindUser_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			Length += Serializer.GetLongLength(userNo);
			// The string is sized with the same utf-8 encoding name that Save and Load pass, so
			// all three agree on how nickName is encoded.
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
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_FindUser_C2L_1.Load() - Invalid message identifier");
				}
			}
			// Fields are assigned as they are read. If a read fails partway, the earlier fields
			// are already overwritten and the later ones keep their old values.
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
