using System;
using System.IO;
using System.Net;

namespace WELRIFEN
{
    /// <summary>
    /// The read buffer of a connection. Received bytes are appended at the end and read from the
    /// front (Read, GetBinaryReader, Peek*); Reset drops what was read and keeps the unread rest,
    /// so a frame that is not complete yet waits there for the next receive.
    /// </summary>
    public class WELRIFENStream
    {
        public WELRIFENStream()
        {
            reader_ = new BinaryReader(stream_);
        }

        public void Write(byte[] buffer, int len)
        {
            long readPos = stream_.Position;
            stream_.Seek(0, SeekOrigin.End);
            stream_.Write(buffer, 0, len);
            stream_.Position = readPos;
        }

        public uint Read(byte[] buffer, uint len)
        {
            return (uint)stream_.Read(buffer, 0, (int)len);
        }

        public uint GetAvailableBytes()
        {
            return (uint)(stream_.Length - stream_.Position);
        }

        /// <summary>
        /// The next four bytes as a big-endian int, without reading them; 0 when fewer are buffered.
        /// </summary>
        public int PeekInt()
        {
            if (GetAvailableBytes() < 4)
            {
                return 0;
            }
            int value = BitConverter.ToInt32(stream_.GetBuffer(), (int)stream_.Position);
            return IPAddress.NetworkToHostOrder(value);
        }

        public uint PeekUInt()
        {
            return (uint)PeekInt();
        }

        /// <summary>
        /// Reads from the current position and moves it, like Read.
        /// </summary>
        public BinaryReader GetBinaryReader()
        {
            return reader_;
        }

        public void Reset()
        {
            int rest = (int)GetAvailableBytes();
            byte[] buffer = stream_.GetBuffer();
            Buffer.BlockCopy(buffer, (int)stream_.Position, buffer, 0, rest);
            stream_.SetLength(rest);
            stream_.Position = 0;
        }

        public byte[] GetByteArray()
        {
            return stream_.GetBuffer();
        }

        public uint GetLength()
        {
            return (uint)stream_.Length;
        }

        private readonly MemoryStream stream_ = new MemoryStream();
        private readonly BinaryReader reader_;
    }
}
