/*
 * Defines the TCP_TP secure connect answer. On the wire: an optional big-endian message ID, then
 * IV, Key_Cipher and Key_SHA1, each as a 4-byte big-endian count followed by its bytes, then
 * errorCode. Save, Load and GetLength walk the fields in the same order, and that order is the
 * format. The ID is omitted when bSubMessageFlag is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

using XDR;
using XDR.Translator;

namespace WELRIFEN.TCP_TP
{
	/// <summary>
	/// AnsSecureConnect
	/// </summary>
	internal sealed class AnsSecureConnect : IMessage
	{
		public const int nMsgID = 170189178; // MsgHash(TCP_TP, AnsSecureConnect)
		private bool bSubMessageFlag;

		#region -Members-
		public List<byte> IV = new List<byte>();
		public List<byte> Key_Cipher = new List<byte>();
		public List<byte> Key_SHA1 = new List<byte>();
		public uint errorCode;
		#endregion

		#region -Constructor-
		public AnsSecureConnect()
		{
			bSubMessageFlag = false;
		}
		#endregion

		#region -Public Method-
		public override int GetID()
		{
			return nMsgID;
		}

		public override string GetName()
		{
			return "AnsSecureConnect";
		}

		/// <summary>
		/// Each list adds 4 bytes for its count plus its items; with all three lists empty and no
		/// sub-message flag, the total is the ID length + 12 + the errorCode length.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;

			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += 4;
			foreach (byte temp in IV)
			{
				nLength += Serializer.GetByteLength(temp);
			}

			nLength += 4;
			foreach (byte temp in Key_Cipher)
			{
				nLength += Serializer.GetByteLength(temp);
			}

			nLength += 4;
			foreach (byte temp in Key_SHA1)
			{
				nLength += Serializer.GetByteLength(temp);
			}

			nLength += Serializer.GetUIntLength(errorCode);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// Message Identifier
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			// The count is written as a big-endian Int32, matching the 4 bytes GetLength reserves.
			stream.Write(IPAddress.HostToNetworkOrder(IV.Count));
			foreach (byte temp in IV)
			{
				Serializer.SaveByte(stream, temp);
			}

			stream.Write(IPAddress.HostToNetworkOrder(Key_Cipher.Count));
			foreach (byte temp in Key_Cipher)
			{
				Serializer.SaveByte(stream, temp);
			}

			stream.Write(IPAddress.HostToNetworkOrder(Key_SHA1.Count));
			foreach (byte temp in Key_SHA1)
			{
				Serializer.SaveByte(stream, temp);
			}

			Serializer.SaveUInt(stream, errorCode);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nHead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (nHead != nMsgID)
				{
					throw new XDRException("AnsSecureConnect.Load() - Invalid message identifier");
				}
			}

			// Lists are cleared first so that loading into a reused instance replaces the old
			// bytes instead of appending; a count of zero or less leaves the list empty.
			IV.Clear();
			int ntempCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < ntempCount; i++)
			{
				byte temp = Serializer.LoadByte(stream);
				IV.Add(temp);
			}

			Key_Cipher.Clear();
			int ctempCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < ctempCount; i++)
			{
				byte temp = Serializer.LoadByte(stream);
				Key_Cipher.Add(temp);
			}

			Key_SHA1.Clear();
			int stempCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < stempCount; i++)
			{
				byte temp = Serializer.LoadByte(stream);
				Key_SHA1.Add(temp);
			}

			errorCode = Serializer.LoadUInt(stream);
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}

		#endregion
	}
}
