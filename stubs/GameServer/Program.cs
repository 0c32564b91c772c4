// Stand-in for the game server: a console program. `dotnet run --project stubs/GameServer -- --port N`
// listens on 127.0.0.1:N (TCP and websocket, plain and secure; 0 or no --port: a free port, printed),
// speaks the lobby protocol of the XLO client and prints every message. Console lines on standard input:
//   reply <Type> <json>                       field values for the later answers of that type
//   reply <Type> off|on                       no answers of that type (the console pushes them) / again
//   push <Type> [<json>] [<Type> [<json>]...]  send the messages now, in one payload, to the joined clients
//   kick [reason]                             end the joined clients' sessions (reason 1 when none)
//   quit
// At the end of standard input the server goes on serving until it is stopped.
using System;
using System.Threading;
using GameServer.Lobby;
using GameServer.Transport;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
                {
                    i++;
                }
                else
                {
                    Console.Error.WriteLine("usage: GameServer [--port N]");
                    return 2;
                }
            }

            TransportServer transport = new TransportServer(port);
            LobbyServer lobby = new LobbyServer(transport, Console.WriteLine);
            transport.Start();
            Console.WriteLine("[server] console: reply <Type> <json>|off|on | push <Type> [<json>] ... | kick [reason] | quit");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!lobby.Command(line))
                {
                    transport.Stop();
                    return 0;
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
