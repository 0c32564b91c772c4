using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer.Lobby;
using GameServer.Transport;
using UnityEngine;
using XDR;
using XLO.Client;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The engine stand-in's state is static: tests that run the player loop go in this collection, which runs alone.
	/// </summary>
	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection
	{
	}

	/// <summary>
	/// The start (Player) on the stand-ins, as typed commands: the login screen pointed at the server stand-in
	/// in this process, the intro's HSP sign-in, the lobby join with the join package, the lobby scene; then a join
	/// that a server refuses with XXP_COMM_FailToC. The player loop runs once a process, so the fixture plays both
	/// in this order and the tests check what each left.
	/// </summary>
	public sealed class StartFixture : IDisposable
	{
		public const long Chips = 1234500;
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console;
		public readonly Player.Session session = new Player.Session(TextWriter.Null);
		public string signedInScene, shownChips, joinPackage;
		public object globalChips, globalNick;
		public bool refusedReachedServerError, maintenance;

		readonly TransportServer server = new TransportServer(0);
		readonly TransportServer refusing = new TransportServer(0);
		readonly List<string> serverLines = new List<string>();

		public StartFixture()
		{
			Environment.SetEnvironmentVariable("STANDIN_PREFS_FILE", Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N") + ".json"));
			// what the game logs (the engine stand-in's console)
			console = Console.Out;
			Console.SetOut(output);

			server.Log = line => { };
			LobbyServer lobby = new LobbyServer(server, line => { lock (serverLines) serverLines.Add(line); });
			server.Start();
			lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":" + Chips + ",\"carat\":77}");
			refusing.Log = line => { };
			refusing.OnPayload += Refuse;
			refusing.Start();

			// sign in from the login screen
			session.Start();
			foreach (string line in new[]
			{
				"set MLoginMain.ConnectInputServer true",
				"set MLoginMain.InputIPPort 127.0.0.1:" + server.Port,
				"call MLoginMain.OnEnterIPPort 127.0.0.1:" + server.Port,
				"call MLoginMain.OnClickStart",
			})
				session.Execute(line);
			session.WaitUntil(() => session.ActiveScene == "Lobby" && Player.Session.Shown(session.Get("MCasinoLobby.chips")) != "", 15);
			session.Wait(0.5);
			signedInScene = session.ActiveScene;
			shownChips = Player.Session.Shown(session.Get("MCasinoLobby.chips"));
			globalChips = Static("GlobalData", "Chips");
			globalNick = Static("GlobalData", "Nick");
			// the join package as the server stand-in printed it: the login message, then the profile request
			lock (serverLines)
			{
				int login = serverLines.FindIndex(l => l.Contains("<- XXP_LBBY_TicketLoginToS"));
				if (login >= 0 && login + 1 < serverLines.Count && serverLines[login + 1].Contains("<- XXP_CASINO_GetProfile_C2L_2"))
					joinPackage = serverLines[login] + "\n" + serverLines[login + 1];
			}

			// a join that the other server refuses: under maintenance
			session.Execute("set TDontDestroyInfo.ServerPort " + refusing.Port);
			session.Execute("call LobbyNetworkController.ConnectLobby");
			refusedReachedServerError = session.WaitUntil(() => Logged("[LobbyNetworkHandler OnServerError]"), 15);
			session.Wait(0.3);
			maintenance = (bool)Static("GlobalData", "bMaintenance");
			Console.SetOut(console);
		}

		// The refusing lobby: every join is answered with an error and XXP_COMM_FailToC in the payload.
		void Refuse(TransportConnection conn, byte[] data)
		{
			LobbyMessage message = LobbyMessage.Read(data, data.Length);
			if (message is ReqAlive)
			{
				refusing.Send(conn, new AnsAlive().ToBytes());
			}
			else if (message is ReqJoinLobby)
			{
				XXP_COMM_FailToC fail = new XXP_COMM_FailToC();
				fail.nFailedMsgID = XXP_LBBY_TicketLoginToS.nMsgID;
				fail.nFailCode = 0x1000000E;
				fail.strMessage = "under maintenance";
				AnsJoinLobby ans = new AnsJoinLobby();
				ans.errorCode = 1;
				ans.payload.AddRange(MessageCatalog.Encode(new IMessage[] { fail }));
				refusing.Send(conn, ans.ToBytes());
			}
		}

		public bool Logged(string text)
		{
			lock (output) return output.ToString().Contains(text);
		}

		public static object Static(string type, string field)
		{
			return Type.GetType(type + ", Assembly-CSharp").GetField(field).GetValue(null);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			server.Stop();
			refusing.Stop();
		}
	}

	[Collection("Engine")]
	public class StartTests : IClassFixture<StartFixture>
	{
		readonly StartFixture start;

		public StartTests(StartFixture start)
		{
			this.start = start;
		}

		[Fact]
		public void SignInReachesTheLobbyWithTheProfilesChips()
		{
			Assert.NotNull(start.joinPackage);
			Assert.Equal("Lobby", start.signedInScene);
			Assert.Equal(StartFixture.Chips, start.globalChips);
			Assert.Equal("Tester", start.globalNick);
			Assert.Equal("12,345", start.shownChips);
		}

		[Fact]
		public void RefusedJoinReachesLobbyNetworkControllerOnServerError()
		{
			Assert.True(start.refusedReachedServerError);
			Assert.True(start.Logged("[LobbyNetworkHandler OnServerError] under maintenance, Code : 0x1000000E"));
			Assert.True(start.maintenance);
		}
	}
}
