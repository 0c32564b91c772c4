/*
 * Turns an address string into key lookups; the transport providers read "ip" and "port" from it.
 * SetAddress splits on ';', strips the prefix from the first piece only, and passes each piece to
 * ParseKeyValues. Parsing stops at the first bad piece. Pairs read before it stay available, and
 * on a new instance IsValid stays false.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using WELRIFEN.Security;

namespace WELRIFEN
{
    /// <summary>
    /// Parses an address of semicolon-separated key=value pairs. The first pair may carry the
    /// "WELRIFEN:/" prefix, which is stripped before parsing.
    /// </summary>
    internal class WELRIFENAddress
    {
        public WELRIFENAddress(string addr)
        {
            SetAddress(addr);
        }

        public string GetAddress()
        {
            return fullAddr_;
        }

        public bool SetAddress(string addr)
        {
            keyValues_ = new Dictionary<string, string>();
            StringTokenizer st = new StringTokenizer(addr, ";");

            fullAddr_ = addr;

            // Example: "WELRIFEN:/ip=host;port=80" gives "ip=host" here and "port=80" in the loop,
            // while "ip=h;;port=80" fails on the empty middle piece.
            string keyValue = st.GetFilteredNextToken("WELRIFEN:/");
            if (ParseKeyValues(keyValue) == false)
            {
                return false;
            }

            while (st.HasMoreTokens())
            {
                keyValue = st.GetNextToken();
                if (ParseKeyValues(keyValue) == false)
                {
                    return false;
                }
            }

            isValid_ = true;
            return true;
        }

        /// <summary>
        /// Accepts exactly one '=' per piece: "a=b=c" and an empty piece are rejected, while "a="
        /// stores key a with an empty value. A repeated key fails instead of overwriting the first.
        /// </summary>
        public bool ParseKeyValues(string keyValue)
        {
            StringTokenizer st = new StringTokenizer(keyValue, "=");
            if (st.GetTokenCount() != 2)
            {
                return false;
            }

            string key = st.GetNextToken();
            string val = st.GetNextToken();

            if (keyValues_.ContainsKey(key))
            {
                return false;
            }

            keyValues_[key] = val;
            return true;
        }

        public string GetValue(string key)
        {
            if (keyValues_.ContainsKey(key) == false || keyValues_[key] == null)
            {
                return null;
            }
            return keyValues_[key];
        }

        /// <summary>
        /// Only XTCP has a name here; XUDP and every other type give null.
        /// </summary>
        public static string GetTransportTypeString(TransportType transportType)
        {
            switch (transportType)
            {
                case TransportType.XTCP:
                    {
                        return "XTCP";
                    }
                case TransportType.XUDP:
                    {
                    }
                    break;
                default:
                    break;
            }

            return null;
        }

        public bool IsValid()
        {
            return isValid_;
        }


        private Dictionary<string, string> keyValues_;
        private string fullAddr_;
        private bool isValid_;
    }
}
