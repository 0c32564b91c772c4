/*
 * Reads and writes the 7-byte transport header of a TCP frame: 4-byte payload length, 2-byte
 * sequence and 1-byte flag, all big-endian. Save appends it to a WELRIFENMemory, while Load reads
 * it from a BinaryReader.
 */
using System;
using System.IO;
using System.Net;


namespace WELRIFEN
{
	/// <summary>
	/// TcpTransportHeader
	/// </summary>
	class TcpTransportHeader
	{
		#region -Members-
		public UInt32 payloadLength = 0;
		public UInt16 sequence = 0;
		public Byte   flag = 0;
		#endregion

		public TcpTransportHeader()
		{
		}

		public static UInt32 GetHeaderSize()
		{
			// 4 + 2 + 1 bytes, matching the three fields Save writes.
			const uint TCP_TP_HEADER_SIZE = 7;
			return TCP_TP_HEADER_SIZE;
		}

		public bool Save(WELRIFENMemory welrifenMemory)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter writer = new System.IO.BinaryWriter(memoryStream);

			// Cast to a signed type for HostToNetworkOrder; the bits are kept, so payloadLength
			// 300 is written as 00 00 01 2C.
			writer.Write(IPAddress.HostToNetworkOrder((Int32)payloadLength));
			writer.Write(IPAddress.HostToNetworkOrder((Int16)sequence));
			writer.Write(flag);

			writer.Flush();

			// Length, not the size of GetBuffer, is passed, because the underlying buffer can be
			// larger than the 7 bytes written.
			bool ret = welrifenMemory.Write(memoryStream.GetBuffer(), (UInt32)memoryStream.Length);

			writer.Close();

			return ret;
		}

		public bool Load(BinaryReader binaryReader)
		{
			// Reverses Save: the unsigned value is reinterpreted as signed, swapped to host order
			// and cast back; a stream shorter than 7 bytes makes BinaryReader throw, so true is
			// the only value returned.
			payloadLength = (UInt32)IPAddress.NetworkToHostOrder((Int32)binaryReader.ReadUInt32());
			sequence = (UInt16)IPAddress.NetworkToHostOrder((Int16)binaryReader.ReadUInt16());
			flag = binaryReader.ReadByte();

			return true;
		}
	}
}
