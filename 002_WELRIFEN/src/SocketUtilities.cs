using System.Net;
using System.Net.Sockets;

namespace WELRIFEN
{
    /// <summary>
    /// Endpoint and socket creation for TCPSocket and TCPSocket_NoLock.
    /// </summary>
    internal static class SocketUtilities
    {
        /// <summary>
        /// ip is an address or a host name; a name resolves to its first address, IPv4 first.
        /// </summary>
        public static IPEndPoint CreateEndPointByAddress(string ip, int port)
        {
            IPAddress address;
            if (IPAddress.TryParse(ip, out address) == false)
            {
                IPAddress[] addresses = Dns.GetHostAddresses(ip);
                address = addresses[0];
                foreach (IPAddress candidate in addresses)
                {
                    if (candidate.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = candidate;
                        break;
                    }
                }
            }
            return new IPEndPoint(address, port);
        }

        public static Socket CreateSocketByIPEndPoint(IPEndPoint ep)
        {
            Socket socket = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            return socket;
        }
    }
}
