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
	/// The engine stand-in's state is static and the game signs in once a process: tests that run the player loop go
	/// in this collection, which runs alone and shares one signed-in start.
	/// </summary>
	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection : ICollectionFixture<StartFixture>
	{
	}

	/// <summary>
	/// The start (Player) on the stand-ins, as typed commands: the login screen pointed at the server stand-in
	/// in this process, the intro's HSP sign-in, the lobby join with the join package, the lobby scene.
	/// </summary>
	public sealed class StartFixture : IDisposable
	{
		public const long Chips = 1234500;
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console;
		public readonly Player.Session session = new Player.Session(TextWriter.Null);
		public string signedInScene, shownChips, joinPackage;
		public bool deliveryAsked;
		public object globalChips, globalNick;

		public readonly TransportServer server = new TransportServer(0);
		public readonly LobbyServer lobby;
		readonly List<string> serverLines = new List<string>();

		public StartFixture()
		{
			Environment.SetEnvironmentVariable("STANDIN_PREFS_FILE", Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N") + ".json"));
			// what the game logs (the engine stand-in's console)
			console = Console.Out;
			Console.SetOut(output);

			server.Log = line => { };
			lobby = new LobbyServer(server, line => { lock (serverLines) serverLines.Add(line); });
			server.Start();
			lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":" + Chips + ",\"carat\":77}");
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
				deliveryAsked = serverLines.Any(l => l.Contains("<- XXP_CASINO_RequestItemDelivery_C2L_3"));
			}

			Console.SetOut(console);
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
		}
	}

	[Collection("Engine")]
	public class StartTests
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
			Assert.True(start.deliveryAsked);
		}

		[Fact]
		public void AResumeRestoresTheLobbyOnOneConnectionAndADropJoinsAgain()
		{
			var opened = new List<TransportConnection>();
			Action<TransportConnection> onOpened = conn => { lock (opened) opened.Add(conn); };
			start.server.OnConnected += onOpened;
			try
			{
				ILobby before = NetController.currentLobby;
				start.session.Execute("pause on");
				start.session.Execute("pause off");
				Assert.True(start.session.WaitUntil(() => NetController.currentLobby != null && NetController.currentLobby != before, 10));
				start.session.Wait(0.5);
				// the lobby restored on a new connection, the one before it closed: a push reaches one client
				Assert.Equal(1, start.lobby.Push("XXP_CASINO_GetNewMailCount_L2C_1 {\"newMailCount\":0}"));

				start.server.Close(opened[0]);
				Assert.True(start.session.WaitUntil(() => opened.Count == 2 && NetController.IsConnected && !start.session.Find("ReconnectPopup").gameObject.activeSelf, 15));
			}
			finally
			{
				start.server.OnConnected -= onOpened;
			}
		}

		[Fact]
		public void ARoomSessionInTheLobbyIsLoggedWithItsFields()
		{
			var output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				start.lobby.Push("XXP_CASINO_RoomSession_L2C_1 {\"rooms\":[]}");
				start.session.WaitUntil(() => output.ToString().Contains("room session is empty."), 5);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("-rooms(empty)", output.ToString());
			Assert.Contains("room session is empty.", output.ToString());
		}

		// NetController's client target and the popups hear each event once, however many scene roots are tagged: a
		// second one is what the reconnect popup is while it shows.
		[Fact]
		public void AnEventReachesTheClientTargetAndThePopupsOnceWithTwoSceneRoots()
		{
			var second = new GameObject("SecondRoot") { tag = "SceneRoot" };
			var client = NetController.Instance.clientTargetNetController.AddComponent<Counter>();
			var popups = PopupManager.instance.gameObject.AddComponent<Counter>();
			try
			{
				NetController.Instance.Dispatch("Count", 1);
				NetController.Instance.Dispatch(new IMessage[] { new XR_Ans_LeaveRoom_R2C_1() });
				Assert.Equal(1, client.events);
				Assert.Equal(1, client.batches);
				Assert.Equal(1, popups.events);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(second);
				UnityEngine.Object.DestroyImmediate(client);
				UnityEngine.Object.DestroyImmediate(popups);
			}
		}

		class Counter : MonoBehaviour
		{
			public int events, batches;
			void Count(int value) { events++; }
			void exe_XR_Ans_LeaveRoom_R2C_1(IMessage[] messages) { batches++; }
		}
	}

	/// <summary>
	/// A join that a server refuses with XXP_COMM_FailToC, in a program of its own (Player as a child process): signed
	/// in against the server stand-in, the lobby joined again at a server that answers every join under maintenance.
	/// </summary>
	public class RefusedJoinTests
	{
		readonly TransportServer refusing = new TransportServer(0);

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

		[Fact]
		public void RefusedJoinReachesLobbyNetworkControllerOnServerErrorAndTheErrorPopup()
		{
			var server = new TransportServer(0) { Log = line => { } };
			new LobbyServer(server, line => { });
			server.Start();
			refusing.Log = line => { };
			refusing.OnPayload += Refuse;
			refusing.Start();
			try
			{
				var info = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
				{
					RedirectStandardInput = true,
					RedirectStandardOutput = true,
					UseShellExecute = false,
					WorkingDirectory = AppContext.BaseDirectory,
				};
				info.Environment["STANDIN_PREFS_FILE"] = Path.Combine(Path.GetTempPath(), "refused-" + Guid.NewGuid().ToString("N") + ".json");
				using (var player = System.Diagnostics.Process.Start(info))
				{
					var output = player.StandardOutput.ReadToEndAsync();
					player.StandardInput.Write(string.Join("\n",
						"set MLoginMain.ConnectInputServer true",
						"set MLoginMain.InputIPPort 127.0.0.1:" + server.Port,
						"call MLoginMain.OnEnterIPPort 127.0.0.1:" + server.Port,
						"call MLoginMain.OnClickStart",
						"wait 3",
						"set TDontDestroyInfo.ServerPort " + refusing.Port,
						"call LobbyNetworkController.ConnectLobby",
						"wait 2",
						"show SystemPopup",
						"quit", ""));
					player.StandardInput.Close();
					Assert.True(player.WaitForExit(60000));
					string log = output.Result;
					Assert.Contains("[LobbyNetworkHandler OnServerError] under maintenance, Code : 0x1000000E", log);
					Assert.Contains("\"The server is under maintenance.\"", log);
				}
			}
			finally
			{
				server.Stop();
				refusing.Stop();
			}
		}
	}
}
