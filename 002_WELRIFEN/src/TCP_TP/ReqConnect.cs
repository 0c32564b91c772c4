/*
 * Defines the TCP_TP connect request, which carries nothing but its 4-byte big-endian message ID.
 * With bSubMessageFlag set it has no content at all: GetLength returns 0, and Save and Load touch
 * no bytes.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

namespace WELRIFEN.TCP_TP
{
	/// <summary>
	/// ReqConnect
	/// </summary>
	internal sealed class ReqConnect : IMessage
	{
		public const int nMsgID = 103579626; // MsgHash(TCP_TP, ReqConnect)
		private bool bSubMessageFlag;

		#region -Constructor-
		public ReqConnect()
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
			return "ReqConnect";
		}

		public override int GetLength()
		{
			int nLength = 0;

			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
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

		}

		/// <summary>
		/// Only checks the ID; a mismatch throws XDRException, and there is no body to read.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int nHead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (nHead != nMsgID)
				{
					throw new XDRException("ReqConnect.Load() - Invalid message identifier");
				}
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
