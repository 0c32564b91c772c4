/*
 * Defines the TCP_TP secure connect request, carrying two byte lists, n and e. Each is written as
 * a 4-byte big-endian count followed by its bytes, n first, and the message ID comes before them
 * unless bSubMessageFlag is set. Save, Load and GetLength follow the same order.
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
	/// ReqSecureConnect
	/// </summary>
	internal sealed class ReqSecureConnect : IMessage
	{
		public const int nMsgID = 238636794; // MsgHash(TCP_TP, ReqSecureConnect)
		private bool bSubMessageFlag;

		#region -Members-
		public List<byte> n = new List<byte>();
		public List<byte> e = new List<byte>();
		#endregion

		#region -Constructor-
		public ReqSecureConnect()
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
			return "ReqSecureConnect";
		}

		/// <summary>
		/// 4 bytes per count plus each item; for example, with the flag set and both lists empty,
		/// the result is 8.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;

			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			nLength += 4;
			foreach (byte temp in n)
			{
				nLength += Serializer.GetByteLength(temp);
			}

			nLength += 4;
			foreach (byte temp in e)
			{
				nLength += Serializer.GetByteLength(temp);
			}

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// Message Identifier
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			stream.Write(IPAddress.HostToNetworkOrder(n.Count));
			foreach (byte temp in n)
			{
				Serializer.SaveByte(stream, temp);
			}

			stream.Write(IPAddress.HostToNetworkOrder(e.Count));
			foreach (byte temp in e)
			{
				Serializer.SaveByte(stream, temp);
			}

		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nHead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (nHead != nMsgID)
				{
					throw new XDRException("ReqSecureConnect.Load() - Invalid message identifier");
				}
			}

			// Cleared before loading so a reused instance holds only the newly read bytes; a count
			// of zero or less reads nothing.
			n.Clear();
			int ntempCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < ntempCount; i++)
			{
				byte temp = Serializer.LoadByte(stream);
				n.Add(temp);
			}

			e.Clear();
			int etempCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < etempCount; i++)
			{
				byte temp = Serializer.LoadByte(stream);
				e.Add(temp);
			}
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
