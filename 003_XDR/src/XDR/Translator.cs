using System.IO;
using System.Net;
using System.Text;

namespace XDR
{
	/// <summary>
	/// 메세지 번역자 클래스.<br/>
	/// 각 형식에 맞게 직렬화하여 바이너리로 길이를 구하거나, Stream 내보내기 또는 읽기 작업을 수행한다.<br/>
	/// 유니티 독타입과 달리 배열과 가변 길이 문자열을 허용한다.
	/// </summary>
	namespace Translator
	{
		/// <summary>
		/// 정수 직컬럼화 클래스. (Boxing/UnBoxing 고려)
		/// </summary>
		public class Serializer
		{
			/// <summary>
			/// char의 길이를 구한다.
			/// </summary>
			static public int GetCharLength(char charValue)
			{
				// Counted as BinaryWriter.Write(char) writes it in UTF-8, the encoding of the writers
				// that save messages: one byte for an ASCII char.
				return Encoding.UTF8.GetByteCount(new char[] { charValue });
			}

			/// <summary>
			/// char를 Stream에 내보낸다.
			/// </summary>
			static public void SaveChar(BinaryWriter stream, char charValue)
			{
				// Unlike the integer helpers, this write does no byte-order swap.
				stream.Write(charValue);
			}

			/// <summary>
			/// char를 Stream으로부터 읽어들인다.
			/// </summary>
			static public char LoadChar(BinaryReader stream)
			{
				return stream.ReadChar();
			}

			/// <summary>
			/// boolean의 길이를 구한다.
			/// </summary>
			static public int GetBooleanLength(bool boolValue)
			{
				// A bool is one byte, and it is written and read without any byte-order
				// conversion.
				return sizeof(bool);
			}

			/// <summary>
			/// boolean를 Stream에 내보낸다.
			/// </summary>
			static public void SaveBoolean(BinaryWriter stream, bool boolValue)
			{
				stream.Write(boolValue);
			}

			/// <summary>
			/// boolean를 Stream으로부터 읽어들인다.
			/// </summary>
			static public bool LoadBoolean(BinaryReader stream)
			{
				return stream.ReadBoolean();
			}

			/// <summary>
			/// byte의 길이를 구한다.
			/// </summary>
			static public int GetByteLength(byte dataValue)
			{
				return sizeof(byte);
			}

			/// <summary>
			/// byte를 Stream에 내보낸다.
			/// </summary>
			static public void SaveByte(BinaryWriter stream, byte dataValue)
			{
				stream.Write(dataValue);
			}

			/// <summary>
			/// byte를 Stream으로부터 읽어들인다.
			/// </summary>
			static public byte LoadByte(BinaryReader stream)
			{
				return stream.ReadByte();
			}

			/// <summary>
			/// short의 길이를 구한다.
			/// </summary>
			static public int GetShortLength(short shortValue)
			{
				return sizeof(short);
			}

			/// <summary>
			/// short를 Stream에 내보낸다.
			/// </summary>
			static public void SaveShort(BinaryWriter stream, short shortValue)
			{
				// Multi-byte integers are swapped to big-endian before writing, so the bytes on
				// the wire do not depend on the host's byte order.
				stream.Write(IPAddress.HostToNetworkOrder(shortValue));
			}

			/// <summary>
			/// short를 Stream으로부터 읽어들인다.
			/// </summary>
			static public short LoadShort(BinaryReader stream)
			{
				return IPAddress.NetworkToHostOrder(stream.ReadInt16());
			}

			/// <summary>
			/// int의 길이를 구한다.
			/// </summary>
			static public int GetIntLength(int intValue)
			{
				return sizeof(int);
			}

			/// <summary>
			/// int를 Stream에 내보낸다.
			/// </summary>
			static public void SaveInt(BinaryWriter stream, int intValue)
			{
				stream.Write(IPAddress.HostToNetworkOrder(intValue));
			}

			/// <summary>
			/// int를 Stream으로부터 읽어들인다.
			/// </summary>
			static public int LoadInt(BinaryReader stream)
			{
				return IPAddress.NetworkToHostOrder(stream.ReadInt32());
			}

			/// <summary>
			/// long의 길이를 구한다.
			/// </summary>
			static public int GetLongLength(long longValue)
			{
				return sizeof(long);
			}

			/// <summary>
			/// long를 Stream에 내보낸다.
			/// </summary>
			static public void SaveLong(BinaryWriter stream, long longValue)
			{
				stream.Write(IPAddress.HostToNetworkOrder(longValue));
			}

			/// <summary>
			/// long를 Stream으로부터 읽어들인다.
			/// </summary>
			static public long LoadLong(BinaryReader stream)
			{
				return IPAddress.NetworkToHostOrder(stream.ReadInt64());
			}
			
			/// <summary>
			/// 가변 길이 String의 길이를 구한다.
			/// </summary>
			static public int GetStringLength(string strValue)
			{
				// The 4 bytes are the length prefix, followed by the UTF-8 bytes with no
				// terminator, so "abc" takes 4 + 3 = 7 bytes.
				return sizeof(int) + Encoding.UTF8.GetByteCount(strValue);
			}
			
			/// <summary>
			/// 가변 길이 String를 Stream에 내보낸다.
			/// </summary>
			static public void SaveString(BinaryWriter stream, string strValue)
			{
				// The prefix counts encoded bytes, not chars, so it has to be taken from the
				// encoded array and not from strValue.Length.
				byte[] rawStr = Encoding.UTF8.GetBytes(strValue); 
				stream.Write(IPAddress.HostToNetworkOrder(rawStr.Length));
				stream.Write(rawStr);
			}
			
			/// <summary>
			/// 가변 길이 String를 Stream으로부터 읽어들인다.
			/// </summary>
			static public string LoadString(BinaryReader stream)
			{
				byte[] rawStr = LoadRawString(stream);
				return Encoding.UTF8.GetString(rawStr);
			}
			
			/// <summary>
			/// 가변 길이 wString의 길이를 구한다.
			/// </summary>
			static public int GetWideStringLength(string strValue)
			{
				// UTF-16 takes two bytes per code unit, so "abc" takes 4 + 6 = 10 bytes.
				return sizeof(int) + Encoding.Unicode.GetByteCount(strValue);
			}
			
			/// <summary>
			/// 가변 길이 wString를 Stream에 내보낸다.
			/// </summary>
			static public void SaveWideString(BinaryWriter stream, string strValue)
			{
				// Encoding.Unicode is little-endian UTF-16, so only the length prefix is in
				// network order and the characters stay little-endian.
				byte[] rawStr = Encoding.Unicode.GetBytes(strValue); 
				stream.Write(IPAddress.HostToNetworkOrder(rawStr.Length));
				stream.Write(rawStr);
			}
			
			/// <summary>
			/// 가변 길이 wString를 Stream으로부터 읽어들인다.
			/// </summary>
			static public string LoadWideString(BinaryReader stream)
			{
				byte[] rawStr = LoadRawString(stream);
				return Encoding.Unicode.GetString(rawStr);
			}

			/// <summary>
			/// 가변 길이 문자열의 바이트를 Stream으로부터 읽어들인다.
			/// </summary>
			static private byte[] LoadRawString(BinaryReader stream)
			{
				// A negative length, or one that runs past the end of a seekable stream, is
				// rejected before the buffer is allocated. On a stream that cannot seek, only the
				// sign is checked.
				int nLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				Stream baseStream = stream.BaseStream;
				if (nLength < 0 || (baseStream.CanSeek && nLength > baseStream.Length - baseStream.Position))
				{
					throw new InvalidDataException("Invalid string length: " + nLength);
				}
				// ReadBytes goes on reading until it has them all, however the stream delivers them.
				byte[] rawStr = stream.ReadBytes(nLength);
				return rawStr;
			}

			/// <summary>
			/// sbyte의 길이를 구한다.
			/// </summary>
			static public int GetSByteLength(sbyte dataValue)
			{
				return sizeof(sbyte);
			}

			static public void SaveSByte(BinaryWriter stream, sbyte dataValue)
			{
				stream.Write(dataValue);
			}

			static public sbyte LoadSByte(BinaryReader stream)
			{
				return stream.ReadSByte();
			}

			/// <summary>
			/// ushort의 길이를 구한다. Unsigned widths travel in network byte order like the signed ones.
			/// </summary>
			static public int GetUShortLength(ushort shortValue)
			{
				return sizeof(ushort);
			}

			static public void SaveUShort(BinaryWriter stream, ushort shortValue)
			{
				SaveShort(stream, unchecked((short)shortValue));
			}

			static public ushort LoadUShort(BinaryReader stream)
			{
				return unchecked((ushort)LoadShort(stream));
			}

			static public int GetUIntLength(uint intValue)
			{
				return sizeof(uint);
			}

			static public void SaveUInt(BinaryWriter stream, uint intValue)
			{
				SaveInt(stream, unchecked((int)intValue));
			}

			static public uint LoadUInt(BinaryReader stream)
			{
				return unchecked((uint)LoadInt(stream));
			}

			static public int GetULongLength(ulong longValue)
			{
				return sizeof(ulong);
			}

			static public void SaveULong(BinaryWriter stream, ulong longValue)
			{
				SaveLong(stream, unchecked((long)longValue));
			}

			static public ulong LoadULong(BinaryReader stream)
			{
				return unchecked((ulong)LoadLong(stream));
			}

			/// <summary>
			/// double의 길이를 구한다. Its IEEE 754 bits travel as a long in network byte order.
			/// </summary>
			static public int GetDoubleLength(double doubleValue)
			{
				return sizeof(double);
			}

			static public void SaveDouble(BinaryWriter stream, double doubleValue)
			{
				SaveLong(stream, System.BitConverter.DoubleToInt64Bits(doubleValue));
			}

			static public double LoadDouble(BinaryReader stream)
			{
				return System.BitConverter.Int64BitsToDouble(LoadLong(stream));
			}

			/// <summary>
			/// 가변 길이 String의 길이를 구한다: a 4-byte length prefix and the bytes in the named encoding;
			/// a string field left unset goes out empty.
			/// </summary>
			static public int GetStringLength(string strValue, string encodingName)
			{
				return sizeof(int) + Encoding.GetEncoding(encodingName).GetByteCount(strValue ?? "");
			}

			static public void SaveString(BinaryWriter stream, string strValue, string encodingName)
			{
				byte[] rawStr = Encoding.GetEncoding(encodingName).GetBytes(strValue ?? "");
				stream.Write(IPAddress.HostToNetworkOrder(rawStr.Length));
				stream.Write(rawStr);
			}

			static public string LoadString(BinaryReader stream, string encodingName)
			{
				return Encoding.GetEncoding(encodingName).GetString(LoadRawString(stream));
			}

			/// <summary>
			/// 메세지의 길이를 구한다.
			/// </summary>
			static public int GetMessageLength(IMessage msgValue)
			{
				// Counted as SaveMessage writes it: a nested message carries no ID.
				msgValue.SetSubMessageFlag(true);
				return msgValue.GetLength();
			}
			
			/// <summary>
			/// 메세지를 Stream에 내보낸다.
			/// </summary>
			static public void SaveMessage(BinaryWriter stream, IMessage msgValue)
			{
				// A nested message is written without its own ID. Setting the flag here makes
				// GetLength, Save and Load all agree on that.
				msgValue.SetSubMessageFlag(true);
				msgValue.Save(stream);
			}
			
			/// <summary>
			/// 메세지를 Stream으로부터 읽어들인다.
			/// </summary>
			static public void LoadMessage(BinaryReader stream, IMessage msgValue)
			{
				// The flag must be set before Load so that the nested body is read without
				// expecting an ID header.
				msgValue.SetSubMessageFlag(true);
				msgValue.Load(stream);
			}
		}
	}
}
