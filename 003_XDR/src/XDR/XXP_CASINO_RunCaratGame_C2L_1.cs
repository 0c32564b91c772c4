/*
 * Encodes a request made of gameNo and a list of long values in param. After the optional
 * identifier header, it holds gameNo via Serializer, a raw four-byte item count in network order,
 * then each value via Serializer. GetLength, Save and Load follow that same sequence.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;
using XDR.Translator;

namespace XDR
{
	public sealed class XXP_CASINO_RunCaratGame_C2L_1 : IMessage {
		public const int nMsgID = 71531194;
		private bool	bSubMessageFlag;
		public int gameNo;
		/// <summary>
		/// Starts empty, so Save and GetLength work with no items. Load empties it before filling.
		/// </summary>
		public List<long> param = new List<long>();
		public XXP_CASINO_RunCaratGame_C2L_1() {
			bSubMessageFlag = false;
		}
		public override int GetID() {
			return nMsgID;
		}
		public override string GetName() {
			return "XXP_CASINO_RunCaratGame_C2L_1";
		}
		public override int GetLength() {
			int Length = 0;
			if (false == bSubMessageFlag) {
				Length += Serializer.GetIntLength(nMsgID);
			}
			Length += Serializer.GetIntLength(gameNo);
			// These four bytes are the item count Save writes with BinaryWriter. For example, with
			// three values the total is header plus gameNo plus 4 plus three long sizes.
			Length += 4;
			foreach (long tmp_param in param) {
				Length += Serializer.GetLongLength(tmp_param);
			}
			return Length;
		}
		public override void Save(System.IO.BinaryWriter stream) {
			if (false == bSubMessageFlag) {
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveInt(stream,gameNo);
			// The count goes first so Load knows how many values to read.
			stream.Write(IPAddress.HostToNetworkOrder(param.Count));
			foreach (long tmp_param in param) {
				Serializer.SaveLong(stream,tmp_param);
			}
		}
		public override void Load(System.IO.BinaryReader stream) {
			if (false == bSubMessageFlag) {
				int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if ( nMsgID2 != nMsgID ) {
					throw new XDRException("XXP_CASINO_RunCaratGame_C2L_1.Load() - Invalid message identifier");
				}
			}
			gameNo = Serializer.LoadInt(stream);
			// Cleared first so that loading into a reused instance replaces old values instead of
			// appending to them.
			param.Clear();
			// A count of zero or less leaves the loop unrun and param empty.
			int item_count_param = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for ( int i = 0; i < item_count_param; ++i ) {
				long tmp_param = Serializer.LoadLong(stream);
				param.Add(tmp_param);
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
