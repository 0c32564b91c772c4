/*
 * Defines the TCP_TP connect answer: a 4-byte big-endian message ID followed by one unsigned error
 * code. When bSubMessageFlag is set, the ID is left out of GetLength, Save and Load alike, so the
 * message can be nested inside another one.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

namespace WELRIFEN.TCP_TP
{
	/// <summary>
	/// AnsConnect
	/// </summary>
	internal sealed class AnsConnect : IMessage
	{
		public const int nMsgID = 25546842; // MsgHash(TCP_TP, AnsConnect)
		private bool bSubMessageFlag;

		#region -Members-
		public uint errorCode;
		#endregion

		#region -Constructor-
		public AnsConnect()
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
			return "AnsConnect";
		}

		/// <summary>
		/// Must match what Save writes: ID length (unless a sub-message) plus the errorCode length.
		/// </summary>
		public override int GetLength()
		{
			int nLength = 0;

			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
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

			Serializer.SaveUInt(stream, errorCode);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The ID is read big-endian; any other value throws XDRException before errorCode
				// is read.
				int nHead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (nHead != nMsgID)
				{
					throw new XDRException("AnsConnect.Load() - Invalid message identifier");
				}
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
