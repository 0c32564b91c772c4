/*
 * Maps a TransportType to a new provider that shares the given singleton manager: XTCP yields the
 * TCP provider and XWS the WebSocket provider, while XUDP or any other value yields null, which
 * callers must check. TransportProviderParams carries the callback, address, user context and the
 * security switch that selects a secure connect request.
 */
using System;

namespace WELRIFEN
{
    internal class TransportProviderFactory
    {
        public TransportProviderFactory()
        {

        }

        internal static ITransportProvider CreateTransportProvider(TransportType type, Common.SingletonManager singletonInstance)
        {
            switch (type)
            {
                case TransportType.XTCP:
                    {
                        return new TcpTransportProvider(singletonInstance);
                    }
                case TransportType.XUDP:
                    {
                        return null;
                    }
                case TransportType.XWS:
                    {
                        return new WsTransportProvider(singletonInstance);
                    }
            }

            return null;
        }
    }

    internal class TransportProviderParams
    {
        public TransportProviderParams()
        {

        }

        public ITransportProviderCallback callback;
        public string fullAddressUrl;
        public Object userContext;
        public bool security;
    }
}
