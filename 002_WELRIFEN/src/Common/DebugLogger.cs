using System;
using System.Text;
using WELRIFEN;

namespace Common
{
    /// <summary>
    /// The transport's debug log: each line goes to the output that the lobby client set, and
    /// nowhere when none is set. Packet dumps are hex.
    /// </summary>
    internal class DebugLogger
    {
        public void SetOutput(Action<string> output)
        {
            output_ = output;
        }

        public void DebugLog(string message)
        {
            Action<string> output = output_;
            if (output != null)
            {
                output(message);
            }
        }

        public void DebugLog_WelrifenTcp(string message)
        {
            DebugLog("[WELRIFEN TCP] " + message);
        }

        /// <summary>
        /// Dumps length sent bytes from offset.
        /// </summary>
        public void DebugLog_WelrifenTcp_Pakcket(byte[] byteArray, uint offset, uint length)
        {
            if (output_ != null)
            {
                DebugLog_WelrifenTcp("send " + Hex(byteArray, (int)offset, (int)length));
            }
        }

        /// <summary>
        /// Dumps the first dumpLength of the received bytes, with what the read stream now holds.
        /// </summary>
        public void DebugLog_WelrifenTcp_Packet(WELRIFENStream stream, byte[] buffer, int bytesReceived, int dumpLength)
        {
            if (output_ != null)
            {
                DebugLog_WelrifenTcp("recv " + bytesReceived + " (buffered " + stream.GetAvailableBytes() + ") "
                                     + Hex(buffer, 0, Math.Min(dumpLength, bytesReceived)));
            }
        }

        private static string Hex(byte[] data, int offset, int length)
        {
            const int MaxDump = 256;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length && i < MaxDump; i++)
            {
                sb.Append(data[offset + i].ToString("X2"));
            }
            if (length > MaxDump)
            {
                sb.Append("...");
            }
            return sb.ToString();
        }

        private volatile Action<string> output_ = null;
    }
}
