using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer.Lobby;
using GameServer.Transport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The start against the server stand-in in this process, as the user goes: sign in from the login screen, and the
	/// player loop run fast (game time ahead of the clock, the sockets given a moment each frame).
	/// </summary>
	public class BaccaratStart : IDisposable
	{
		public const long StartChips = 5000000, MinBet = 10000, MaxBet = 100000;
		public readonly Player.Session session = new Player.Session(TextWriter.Null);
		public readonly LobbyServer lobby;
		readonly TransportServer server = new TransportServer(0);
		readonly List<string> serverLines = new List<string>();
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console;
		public readonly ulong me;

		public BaccaratStart()
		{
			Environment.SetEnvironmentVariable("STANDIN_PREFS_FILE", Path.Combine(Path.GetTempPath(), "baccarat-tests-" + Guid.NewGuid().ToString("N") + ".json"));
			console = Console.Out;
			Console.SetOut(output);
			server.Log = line => { };
			lobby = new LobbyServer(server, line => { lock (serverLines) serverLines.Add(line); });
			server.Start();
			lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":" + StartChips + ",\"carat\":77}");
			// a lobby session that an earlier test left behind is let go, as the game does before a new connection
			if (NetController.Instance != null)
				NetController.Instance.DisconnectLobby();
			session.Start();
			foreach (string line in new[]
			{
				"set MLoginMain.ConnectInputServer true",
				"set MLoginMain.InputIPPort 127.0.0.1:" + server.Port,
				"call MLoginMain.OnEnterIPPort 127.0.0.1:" + server.Port,
				"call MLoginMain.OnClickStart",
			})
				session.Execute(line);
			Must(() => session.ActiveScene == "Lobby" && GlobalData.Chips == StartChips, "sign-in");
			me = (ulong)GlobalData.UserNo;
			// the lobby's screen without the popups that earlier tests left open
			PopupManager.instance.CloseAllPopups();
			// the server's stakes: the normal tables' chips, minimum and maximum bet
			lobby.Push("XXP_BACCARAT_StakeInfos_L2C_1 {\"stakeInfos\":[{\"type\":1,\"minChip\":100000,\"minBet\":" + MinBet + ",\"maxBet\":" + MaxBet
				+ ",\"betChips\":[10000,50000]},{\"type\":2,\"minChip\":100000000,\"minBet\":1000000,\"maxBet\":1000000000,\"betChips\":[1000000]}]}");
			Must(() => GlobalData.BaccaratNormalStakeInfo.maxBet == MaxBet, "stakes");
		}

		public bool Run(Func<bool> until, double seconds = 30)
		{
			for (int i = 0; i < seconds * 10; i++)
			{
				if (until()) return true;
				Thread.Sleep(2);
				PlayerLoop.Frame(0.1f);
			}
			return until();
		}

		/// <summary>
		/// Runs until the condition holds, else stops the fixture with the end of the game's log.
		/// </summary>
		public void Must(Func<bool> until, string what, double seconds = 20)
		{
			// the network's pace: wait on the clock, not on game time
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (clock.Elapsed.TotalSeconds < seconds)
			{
				if (until()) return;
				Thread.Sleep(5);
				PlayerLoop.Frame(0.1f);
			}
			if (until()) return;
			string log;
			lock (output) log = output.ToString();
			string heard;
			lock (serverLines) heard = string.Join("\n", serverLines.Skip(Math.Max(0, serverLines.Count - 10)));
			throw new InvalidOperationException(what + " did not happen; the server heard:\n" + heard + "\nthe log ends:\n"
				+ string.Join("\n", log.Split('\n').Where(l => !l.StartsWith(" ")).Reverse().Take(40).Reverse()));
		}

		/// <summary>
		/// The requests of that type that the server got (their lines, fields as JSON).
		/// </summary>
		public List<string> Got(string type)
		{
			lock (serverLines) return serverLines.Where(l => l.Contains("<- " + type + " ")).ToList();
		}

		public bool Logged(string text)
		{
			lock (output) return output.ToString().Contains(text);
		}

		public static string Shown(Component owner, string field)
		{
			return ((Text)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).text;
		}

		public void Dispose()
		{
			Console.SetOut(console);
			server.Stop();
		}
	}

	/// <summary>
	/// Signed in, the baccarat table list from the lobby, and table 101 joined from its scoreboard: Alice sits at seat 2,
	/// the user stands (standing spot 7).
	/// </summary>
	public sealed class BaccaratFixture : BaccaratStart
	{
		public const ulong Alice = 2002;
		public const long AliceChips = 20000000;
		public string firstRow, tableScene;
		int hand = 20;

		public BaccaratFixture()
		{
			lobby.Reply("XXP_BACCARAT_GetTableList_L2C_1 {\"isLast\":true,\"tableInfos\":[{\"roomNo\":101,\"size\":10,\"current\":1,\"scoreboard\":[{\"winner\":2}]},{\"roomNo\":102,\"size\":10}]}");
			session.Execute("call MCasinoLobby.OnClickBaccaratTableList false");
			Must(() => session.ActiveScene == "BaccaratLobby" && BaccaratTableList.instance != null && BaccaratTableList.instance.tables.Count == 2, "table list");
			firstRow = BaccaratTableList.instance.tableList.GetComponentsInChildren<Text>().Select(t => t.text).FirstOrDefault();

			string zeros = "[" + string.Join(",", Enumerable.Repeat("0", 10)) + "]";
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 {\"roomInfo\":{\"users\":[{\"userNo\":" + Alice + ",\"nickName\":\"Alice\"},{\"userNo\":" + me + ",\"nickName\":\"Tester\"}]}}");
			lobby.Reply("XXP_BACCARAT_JoinRoom_R2C_1 {\"type\":1,\"info\":{\"roomInfo\":{\"roomNo\":101,\"size\":10,\"current\":2,\"scoreboard\":[{\"winner\":2}]},"
				+ "\"potInfo\":{\"potList\":[" + string.Join(",", Enumerable.Repeat("{\"potInfo\":" + zeros + "}", 5)) + "]},"
				+ "\"players\":[{\"info\":{\"sitNo\":2,\"sno\":" + Alice + ",\"nick\":\"Alice\",\"money\":" + AliceChips + "},\"winBet\":{\"side\":-1,\"potNo\":0}},"
				+ "{\"info\":{\"sitNo\":7,\"sno\":" + me + ",\"nick\":\"Tester\",\"money\":" + StartChips + "},\"winBet\":{\"side\":-1,\"potNo\":1}}],"
				+ "\"handNo\":20,\"state\":0,\"remainCard\":300,\"totalCount\":416,\"rebetMoney\":[0,0,0,0,0]}}");
			session.Execute("call BaccaratTableList.OnClickTable 0");
			session.Execute("call PopupScoreboard.OnClickJoin");
			Must(() => session.ActiveScene == "Baccarat" && Table != null && Table.roomInfo != null && Table.roomInfo.players != null && Table.GetMyPlayerInfo() != null, "join");
			tableScene = session.ActiveScene;
		}

		public static BaccaratTable Table { get { return BaccaratTable.Instance; } }

		public bool Idle() { return Table.procScript.CurrentProcName() == ""; }

		/// <summary>
		/// A room message from the server: the room header, then the message.
		/// </summary>
		public void Room(string type, string json = "{}")
		{
			lobby.Push("XR_Req_Send_R2C_1 {\"roomID\":{\"type\":5,\"subType\":1,\"roomNo\":101}} " + type + " " + json);
		}

		public void BetStart()
		{
			Assert.True(Run(Idle, 60));
			Room("XXP_BACCARAT_StateBetStart_R2C_1", "{\"remainTime\":15,\"totalTime\":15,\"handNo\":" + (++hand) + "}");
			Assert.True(Run(() => Table.procScript.CurrentProcName() == "Proc_StateBetStart", 5));
		}

		/// <summary>
		/// Betting ends, the cards are dealt (a third card each when more is given) and the result settles the table.
		/// </summary>
		public void Deal(int winner, int pair, string more = null)
		{
			Room("XXP_BACCARAT_StateBetEnd_R2C_1");
			Assert.True(Run(Idle, 5));
			Room("XXP_BACCARAT_StateInitial_R2C_1", "{\"isMoreCard\":" + (more != null ? "true" : "false")
				+ ",\"hands\":{\"playerScore\":5,\"bankerScore\":3,\"playerCard\":[{\"rank\":1,\"suit\":1},{\"rank\":0,\"suit\":4}],\"bankerCard\":[{\"rank\":12,\"suit\":2},{\"rank\":0,\"suit\":8}]}}");
			Assert.True(Run(() => !Idle(), 5) && Run(Idle, 60));
			if (more != null)
			{
				Room("XXP_BACCARAT_StateInitialMore_R2C_1", more);
				Assert.True(Run(() => !Idle(), 5) && Run(Idle, 60));
			}
			Room("XXP_BACCARAT_StateFinish_R2C_1", "{\"result\":{\"winner\":" + winner + ",\"pair\":" + pair + ",\"handRank\":7}}");
			Assert.True(Run(() => !Idle(), 5) && Run(Idle, 60));
		}

		public void Chip(long value)
		{
			var coins = (IList)typeof(BaccaratBetting).GetField("_betCoinList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Table.baccaratBetting);
			Table.baccaratBetting.OnClickBetCoin(coins.Cast<BetCoinSetter>().First(c => c.value == value));
		}

		public long MyPot(int side) { return Table.GetPotMoneyFromPotInfo(side, Table.GetMyPlayerInfo().winBet.potNo); }

		public long Money(ulong sno) { return Table.GetPlayerInfo(sno).info.money; }
	}

	// Baccarat from the lobby's table list; the betting limits, payouts, seats and the score board of the shoe.
	[Collection("Engine")]
	public class BaccaratTests : IClassFixture<BaccaratFixture>
	{
		readonly BaccaratFixture f;

		public BaccaratTests(BaccaratFixture fixture) { f = fixture; }

		static BaccaratTable Table { get { return BaccaratFixture.Table; } }

		[Fact]
		public void RoundFromTheServerPaysThePlayerAndScoresTheShoe()
		{
			Assert.Equal("101  1/10", f.firstRow);
			Assert.Equal("Baccarat", f.tableScene);
			var counter = (CardCounter)typeof(InGameMenu).GetField("_cardCounter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Table.inGameMenu);
			int remain = counter.GetRemainCard();
			int playerWins = Table.roomInfo.roomInfo.scoreboard.Count(r => r.winner == 2);
			long money = f.Money(f.me), alice = f.Money(BaccaratFixture.Alice);
			int bets = f.Got("XXP_BACCARAT_Bet_C2R_1").Count, checks = f.Got("XXP_BACCARAT_DEBUG_Check_Money_C2R_1").Count;

			f.BetStart();
			f.Chip(10000);
			Table.baccaratBetting.OnClickPlayer();
			Table.baccaratBetting.OnClickPlayerPair();
			f.Room("XXP_BACCARAT_Bet_R2C_1", "{\"sno\":" + BaccaratFixture.Alice + ",\"side\":2,\"money\":50000}");
			Assert.True(f.Run(() => Table.GetPotSign(2).totalBettingMoney == 50000, 5));
			Assert.Equal(10000, Table.GetPotSign(1).myBettingMoney);
			Assert.Equal(money - 20000, f.Money(f.me));

			f.Deal(2, 1, "{\"hands\":{\"playerScore\":8,\"bankerScore\":5,\"playerCard\":[{\"rank\":1,\"suit\":2}],\"bankerCard\":[{\"rank\":0,\"suit\":1}]}}");

			// player 1:1 and player pair 11:1, stakes back; Alice's banker bet goes to the dealer
			Assert.Equal(money - 20000 + 20000 + 120000, f.Money(f.me));
			Assert.Equal(alice - 50000, f.Money(BaccaratFixture.Alice));
			Assert.Equal(remain - 6, counter.GetRemainCard());
			Assert.Equal(playerWins + 1, Table.roomInfo.roomInfo.scoreboard.Count(r => r.winner == 2));
			Assert.Equal((playerWins + 1).ToString(), ((Text[])typeof(ScoreBoard).GetField("_txtWinCount", BindingFlags.NonPublic | BindingFlags.Instance)
				.GetValue(typeof(InGameMenu).GetField("_scoreBoard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Table.inGameMenu)))[1].text);
			// the server heard the two bets, and the money the table counts after the round
			Assert.True(f.Run(() => f.Got("XXP_BACCARAT_DEBUG_Check_Money_C2R_1").Count > checks, 5));
			Assert.Equal(new[] { "\"side\":1,\"money\":10000", "\"side\":3,\"money\":10000" }, f.Got("XXP_BACCARAT_Bet_C2R_1").Skip(bets).Select(l => l.Substring(l.IndexOf("\"side\"")).TrimEnd('}')));
			Assert.Contains("\"money\":" + (money + 120000), f.Got("XXP_BACCARAT_DEBUG_Check_Money_C2R_1").Last());
		}

		[Fact]
		public void BetsStayWithinTheTableLimits()
		{
			long money = f.Money(f.me);
			int requests = f.Got("XXP_BACCARAT_Bet_C2R_1").Count;
			f.BetStart();

			// up to the maximum: the bet that passes it is cut to what is left (the request keeps the chip), then none
			f.Chip(10000);
			Table.baccaratBetting.OnClickPlayer();
			f.Chip(50000);
			Table.baccaratBetting.OnClickPlayer();
			Table.baccaratBetting.OnClickPlayer();
			Assert.Equal(BaccaratStart.MaxBet, f.MyPot(1));
			Table.baccaratBetting.OnClickPlayer();
			Table.baccaratBetting.OnClickPlayerMaxBet();
			Assert.Equal(BaccaratStart.MaxBet, f.MyPot(1));
			// not on banker while on player; not a chip under the minimum
			Table.baccaratBetting.OnClickBanker();
			Table.baccaratBetting.OnClickBankerMaxBet();
			Assert.Equal(0, f.MyPot(2));
			Table.coinSelectedMoney = BaccaratStart.MinBet / 2;
			Table.baccaratBetting.OnClickTie();
			Assert.Equal(0, f.MyPot(0));
			Assert.True(f.Run(() => f.Got("XXP_BACCARAT_Bet_C2R_1").Count >= requests + 3, 5));
			f.Run(() => false, 0.5);
			Assert.Equal(requests + 3, f.Got("XXP_BACCARAT_Bet_C2R_1").Count);
			Assert.Contains("\"side\":1,\"money\":50000", f.Got("XXP_BACCARAT_Bet_C2R_1").Last());
			Assert.Equal(money - BaccaratStart.MaxBet, f.Money(f.me));

			// clear gives the bets back; then the banker's maximum fills the side up to the limit
			Table.baccaratBetting.OnClickClear();
			Assert.Equal(0, f.MyPot(1));
			Assert.Equal(money, f.Money(f.me));
			f.Chip(10000);
			Table.baccaratBetting.OnClickBankerMaxBet();
			Assert.Equal(BaccaratStart.MaxBet, f.MyPot(2));
			f.Deal(1, 0);
		}

		[Fact]
		public void PayoutsFollowTheSideRatios()
		{
			// banker wins 0.95 (5% commission), banker pair 11, the tie bet is lost
			long money = f.Money(f.me);
			f.BetStart();
			f.Chip(10000);
			Table.baccaratBetting.OnClickBanker();
			Table.baccaratBetting.OnClickBanker();
			Table.baccaratBetting.OnClickBankerPair();
			Table.baccaratBetting.OnClickTie();
			f.Deal(3, 2);
			Assert.Equal(19000, Table.dealer._myPlayerEarnMoney[2]);
			Assert.Equal(110000, Table.dealer._myPlayerEarnMoney[4]);
			Assert.Equal(money - 40000 + 20000 + 19000 + 10000 + 110000, f.Money(f.me));

			// a tie pays 8; the rebet repeats the last round's bets (remembered from at least 100 bet)
			money = f.Money(f.me);
			f.BetStart();
			Table.baccaratBetting.OnClickClear();
			Table.baccaratBetting.OnClickBankerRebet();
			Assert.Equal(20000, f.MyPot(2));
			Assert.Equal(10000, f.MyPot(0));
			Table.baccaratBetting.OnClickClear();
			f.Chip(10000);
			Table.baccaratBetting.OnClickTie();
			f.Deal(1, 0);
			Assert.Equal(money - 10000 + 10000 + 80000, f.Money(f.me));
		}

		// the user's money, as the server updates it
		void SetMoney(long money)
		{
			f.Room("XXP_BACCARAT_Update_UserInfo_R2C_1", "{\"userInfo\":{\"sitNo\":" + Table.GetMyPlayerInfo().info.sitNo + ",\"sno\":" + f.me + ",\"nick\":\"Tester\",\"money\":" + money + "}}");
		}

		[Fact]
		public void AChipPastTheMoneyIsRefusedButTheMaximumBetsWhatIsLeft()
		{
			Assert.True(f.Run(f.Idle, 60));
			long money = f.Money(f.me);
			int requests = f.Got("XXP_BACCARAT_Bet_C2R_1").Count;
			SetMoney(30000);
			Assert.True(f.Run(() => f.Money(f.me) == 30000, 5));
			try
			{
				f.BetStart();
				// 30,000 left: the 50,000 chip is refused, nothing sent; the maximum bets the 30,000
				f.Chip(50000);
				Table.baccaratBetting.OnClickPlayer();
				Assert.Equal(0, f.MyPot(1));
				Assert.Equal(30000, f.Money(f.me));
				Table.baccaratBetting.OnClickPlayerMaxBet();
				Assert.Equal(30000, f.MyPot(1));
				Assert.Equal(0, f.Money(f.me));
				Assert.True(f.Run(() => f.Got("XXP_BACCARAT_Bet_C2R_1").Count > requests, 5));
				f.Run(() => false, 0.5);
				Assert.Equal(new[] { "\"side\":1,\"money\":30000" }, f.Got("XXP_BACCARAT_Bet_C2R_1").Skip(requests).Select(l => l.Substring(l.IndexOf("\"side\"")).TrimEnd('}')));
				f.Deal(2, 0);
			}
			finally
			{
				SetMoney(money);
				f.Run(() => f.Money(f.me) == money, 5);
			}
		}

		[Fact]
		public void APairResultPaysThePairPotsOnce()
		{
			long money = f.Money(f.me);
			f.BetStart();
			f.Chip(10000);
			Table.baccaratBetting.OnClickPlayerPair();
			f.Room("XXP_BACCARAT_StateBetEnd_R2C_1");
			Assert.True(f.Run(f.Idle, 5));
			// the player pair's pot goes back to the user once
			f.Room("XXP_BACCARAT_PairResult_R2C_1", "{\"pair\":1,\"isReward\":true}");
			Assert.True(f.Run(() => !f.Idle(), 5) && f.Run(f.Idle, 60));
			f.Run(() => false, 3);
			Assert.Equal(money, f.Money(f.me));
			f.Deal(2, 1);
		}

		[Fact]
		public void TableGoesOnWhenTheChipsFallUnderTheMinimumBet()
		{
			Assert.True(f.Run(f.Idle, 60));
			long money = f.Money(f.me);
			int asks = f.Got("XXP_CASINO_GetPurchaseProductID_C2L_1").Count;
			SetMoney(BaccaratStart.MinBet / 2);
			Assert.True(f.Run(() => f.Money(f.me) == BaccaratStart.MinBet / 2, 5));
			// after the round the table asks for the all-in offer, and the next round starts
			f.BetStart();
			f.Deal(2, 0);
			Assert.True(f.Run(() => f.Got("XXP_CASINO_GetPurchaseProductID_C2L_1").Count > asks, 5));
			SetMoney(money);
			Assert.True(f.Run(() => f.Money(f.me) == money, 5));
			f.BetStart();
			f.Deal(2, 0);
		}

		[Fact]
		public void SeatsFollowTheServer()
		{
			Assert.True(f.Run(f.Idle, 60));
			var seat4 = (BaccaratSeatPlayerUI)Table.GetBaccaratPlayerBySitNo(4).playerUI;
			// sit down at seat 4: the server's answer seats the user
			f.lobby.Reply("XXP_BACCARAT_SitDown_R2C_1 {\"userInfo\":{\"sitNo\":4,\"sno\":" + f.me + ",\"nick\":\"Tester\"},\"potNo\":1}");
			Table.GetBaccaratPlayerBySitNo(4).OnClickSitDown(4);
			Assert.True(f.Run(() => Table.AmISeatPlayer(), 5));
			Assert.Equal("Tester", seat4._playerName.text);
			Assert.True(seat4._potraitRoot.activeSelf);
			// stand up from the system menu: to standing spot 8, the seat offers itself again
			f.lobby.Reply("XXP_BACCARAT_StandUp_R2C_1 {\"sno\":" + f.me + ",\"sitNo\":8}");
			Table.OnClickSystemButton();
			Table.systemMenuRoot.GetComponent<SystemMenu>().OnClickSysStandup();
			Assert.True(f.Run(() => Table.AmIStandingPlayer(), 5));
			Assert.Equal(8, Table.GetMyPlayerInfo().info.sitNo);
			Assert.True(seat4._sitDownButtonRoot.activeSelf);
			// the server makes the user an observer: no bets; joining takes a standing spot again
			f.Room("XXP_BACCARAT_SitDown_R2C_1", "{\"userInfo\":{\"sitNo\":-1,\"sno\":" + f.me + ",\"nick\":\"Tester\",\"money\":" + f.Money(f.me) + "}}");
			Assert.True(f.Run(() => Table.AmIObserver() && Table.GetMyObserver().gameObject.activeSelf, 5));
			int requests = f.Got("XXP_BACCARAT_Bet_C2R_1").Count;
			Table.baccaratBetting.OnClickTie();
			f.Run(() => false, 0.5);
			Assert.Equal(requests, f.Got("XXP_BACCARAT_Bet_C2R_1").Count);
			f.lobby.Reply("XXP_BACCARAT_StanderJoin_R2C_1 {\"sitNo\":9,\"potNo\":1}");
			Table.OnClickStanderJoin();
			Assert.True(f.Run(() => Table.AmIStandingPlayer(), 5));
			Assert.Equal(9, Table.GetMyPlayerInfo().info.sitNo);
		}

		[Fact]
		public void ScoreBoardLaysOutTheRoadsOfTheShoe()
		{
			// P(player pair) P T B B(both pairs) B B B B B: a tie under the player column, then a banker column
			// that turns right at the bottom row
			var results = new List<_BACCARAT_RESULT>();
			int[,] shoe = { { 2, 1 }, { 2, 0 }, { 1, 0 }, { 3, 0 }, { 3, 3 }, { 3, 0 }, { 3, 0 }, { 3, 0 }, { 3, 0 }, { 3, 0 } };
			for (int i = 0; i < shoe.GetLength(0); i++) results.Add(new _BACCARAT_RESULT { winner = (byte)shoe[i, 0], pair = (byte)shoe[i, 1], handRank = 5 });
			PopupManager.instance.SetBaccaratScoreBoard(0, results);
			var board = PopupManager.instance.GetComponentsInChildren<PopupScoreboard>(true).FirstOrDefault();
			Func<string, List<Vector3>> road = pool => ((ObjectPool)typeof(PopupScoreboard).GetField(pool).GetValue(board)).pooledObjects
				.Where(o => o.activeSelf).Select(o => o.transform.localPosition / 39f).ToList();

			Assert.Equal(new[] { " 10", " <color=#ffffff>2</color>", " <color=#ffffff>7</color>", " <color=#ffffff>1</color>", " <color=#ffffff>2</color>", " <color=#ffffff>1</color>" },
				board._bottomText.Select(t => t.text.Substring(t.text.IndexOf(' '))).ToArray());
			Assert.Equal(new Vector3(1, -3, 0), road("beadPlatePool")[9]);
			Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(0, -1, 0), new Vector3(0, -2, 0), new Vector3(1, 0, 0), new Vector3(1, -1, 0), new Vector3(1, -2, 0),
				new Vector3(1, -3, 0), new Vector3(1, -4, 0), new Vector3(1, -5, 0), new Vector3(2, -5, 0) }, road("bigRoadPool"));
			// the derived roads read streaks from the second banker on: six marks for the big eye boy, none for the others
			Assert.Equal(6, road("bigEyeBoyPool").Count);
			Assert.Empty(road("smallRoadPool"));
			Assert.Empty(road("cockRoachPigPool"));
		}

		[Fact]
		public void ShuffleStartsANewShoe()
		{
			Assert.True(f.Run(f.Idle, 60));
			f.Room("XXP_BACCARAT_Shuffle_R2C_1", "{\"burningCard\":{\"rank\":6,\"suit\":2},\"cutCardCount\":7,\"totalCount\":416}");
			Assert.True(f.Run(() => !f.Idle(), 5) && f.Run(f.Idle, 60));
			var counter = (CardCounter)typeof(InGameMenu).GetField("_cardCounter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Table.inGameMenu);
			// the burning card and the seven cut cards are drawn from the new shoe; the shoe's scores start over
			Assert.Equal(416 - 8, counter.GetRemainCard());
			Assert.Empty(Table.roomInfo.roomInfo.scoreboard);
		}

		[Fact]
		public void ASeatsPhotoShowsThePlayersProfileAndACaratGoesToEachOtherPlayer()
		{
			Assert.True(f.Run(f.Idle, 60));
			f.Room("XXP_BACCARAT_SitDown_R2C_1", "{\"userInfo\":{\"sitNo\":5,\"sno\":2003,\"nick\":\"Bob\",\"money\":3000000},\"potNo\":2}");
			Assert.True(f.Run(() => Table.GetPlayerInfo(2003) != null, 5));
			f.lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Alice\",\"chip\":" + BaccaratFixture.AliceChips + "}");
			f.lobby.Reply("XXP_CASINO_GetGameStat_L2C_1 {\"intStats\":{\"HANDS_PLAYED\":300}}");
			int sent = f.Got("XXP_CASINO_SendMail_C2L_1").Count;
			try
			{
				// the batch's answers: the name and chips, and the baccarat record
				Table.GetBaccaratPlayerBySitNo(2).OnPhotoClick();
				GameProfile profile = Table.profile;
				Assert.True(f.Run(() => BaccaratStart.Shown(profile, "_userName") == "Alice", 5));
				Assert.Equal("200,000", BaccaratStart.Shown(profile, "_bankroll"));
				profile.OnClickRecordTabClick();
				Assert.Equal("300", profile.recordPanels[1].intDataList[0].valueTxt.text);
				// a carat to Alice and one to Bob, each icon flying from the user's spot
				profile.OnSendToAll();
				Assert.True(f.Run(() => f.Got("XXP_CASINO_SendMail_C2L_1").Count >= sent + 2, 5));
			}
			finally { f.lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":" + BaccaratStart.StartChips + ",\"carat\":77}"); }
		}
	}

	/// <summary>
	/// Signed in, a season starts (the server's popup list holds the league's start notice), and the league opens
	/// from the lobby: my league, rank and history tabs, the help and the pay table; then the season ends.
	/// </summary>
	public sealed class BaccaratLeagueFixture : BaccaratStart
	{
		public string startReward, startCarats, myRank, firstRanker, firstSeason, endWinner, leagueScene;
		public int unlockedLeagues, helpRows, payRows;
		public bool runningAfterStart, runningAfterEnd, schedulingAfterEnd;

		public BaccaratLeagueFixture()
		{
			Popup("BaccaratLeagueStart", new XXP_BACCARAT_GetLeagueStartInfo_L2C_1 { level = 2, currentLeagueTitle = "Gold", seasonTitle = "Season 7", isRunning = true,
				endTime = 1893456000, rewardChip = 50000000, rewardCarat = 30, rewardSender = 9 });
			Must(() => BaccaratLeagueManager._seasonRunning, "season start");
			runningAfterStart = BaccaratLeagueManager._seasonRunning;
			var start = (BaccaratLeagueStartPopup)PopupManager.instance.GetPopup(PopupType.BaccaratLeagueStartPopup);
			startReward = Shown(start, "_rewardChipTxt");
			startCarats = Shown(start, "_rewardCaratTxt");
			start.OnClose();

			lobby.Reply("XXP_BACCARAT_GetMyLeague_L2C_1 {\"level\":2,\"seasonTitle\":\"Season 7\",\"ranking\":3,\"totalRankers\":40,\"rewardChip\":20000000,\"isRunning\":true,"
				+ "\"upgradeRange\":10,\"keepUpRange\":70,\"downgradeRange\":100,\"topRewardInfos\":[{\"level\":0},{\"level\":1},{\"level\":2},{\"level\":3}]}");
			lobby.Reply("XXP_BACCARAT_GetRankingList_L2C_1 {\"rankingInfos\":[{\"ranking\":1,\"rankingPoint\":980,\"userNo\":2002,\"nickName\":\"Alice\"},{\"ranking\":3,\"rankingPoint\":650,\"userNo\":" + me + ",\"nickName\":\"Tester\"}]}");
			lobby.Reply("XXP_BACCARAT_GetLeagueHistory_L2C_1 {\"summaryList\":[{\"level\":1,\"participationCount\":2}],\"detailList\":[{\"seasonTitle\":\"Season 6\",\"level\":1,\"rankingPoint\":700}]}");
			lobby.Reply("XXP_BACCARAT_GetLeagueInfo_L2C_1 {\"leagueInfos\":[{\"level\":0,\"upgradeRange\":30},{\"level\":1,\"upgradeRange\":20},{\"level\":2,\"upgradeRange\":10}]}");
			lobby.Reply("XXP_BACCARAT_GetLeagueRewardInfo_L2C_1 {\"rewardInfos\":[{\"rankingStart\":1,\"rankingEnd\":1,\"rewardChip\":20000000},{\"rankingStart\":2,\"rankingEnd\":3,\"rewardChip\":10000000}]}");
			session.Execute("call MCasinoLobby.OnClickBaccaratLeague");
			Must(() => session.ActiveScene == "BaccaratLeague" && BaccaratLeagueInfoPopup.instance != null && BaccaratLeagueManager._currentMyRanking == 3, "league");
			leagueScene = session.ActiveScene;
			var info = BaccaratLeagueInfoPopup.instance;
			var my = info.GetComponentsInChildren<BaccaratLeagueInfoTabMyLeague>(true).FirstOrDefault();
			myRank = Shown(my, "_myRankTxt");
			unlockedLeagues = my.GetComponentsInChildren<BaccaratLeagueSimpleDataItem>(true).Count(i => !((GameObject)typeof(BaccaratLeagueSimpleDataItem)
				.GetField("_lock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(i)).activeSelf);
			info.SelectToggle(1);
			Run(() => info.GetComponentInChildren<BaccaratLeagueRankerItem>() != null, 10);
			firstRanker = Shown(info.GetComponentInChildren<BaccaratLeagueRankerItem>(), "_nickNameTxt");
			info.SelectToggle(2);
			Run(() => info.GetComponentInChildren<BaccaratLeagueLatestRecordItem>() != null, 10);
			firstSeason = Shown(info.GetComponentInChildren<BaccaratLeagueLatestRecordItem>(), "_seasonTitleTxt");
			info.OnHelp();
			Run(() => PopupManager.instance.GetComponentInChildren<BaccaratLeagueHelpPopup>() != null, 10);
			helpRows = PopupManager.instance.GetComponentInChildren<BaccaratLeagueHelpPopup>().GetComponentsInChildren<BaccaratLeagueSystemInfoItem>()
				.Count(i => Shown(i, "_promotionRangeTxt") != "-");
			PopupManager.instance.GetComponentInChildren<BaccaratLeagueHelpPopup>().OnClose();
			info.OnPayTable();
			Run(() => PopupManager.instance.GetComponentInChildren<BaccaratLeaguePayTablePopup>() != null, 10);
			payRows = PopupManager.instance.GetComponentInChildren<BaccaratLeaguePayTablePopup>().GetComponentsInChildren<BaccaratLeagueRewardInfoItem>()
				.Count(i => Shown(i, "_rewardChipTxt") != "");
			PopupManager.instance.GetComponentInChildren<BaccaratLeaguePayTablePopup>().OnClose();

			// the season ends: back in the lobby, the end notice with the reward and the season's winner
			Run(() => !LoadingSceneManager.instacne.IsEnableFadeObject(), 10);
			info.OnClose();
			Run(() => session.ActiveScene == "Lobby", 10);
			Popup("BaccaratLeagueEnd", new XXP_BACCARAT_GetLeagueEndInfo_L2C_1 { level = 2, currentLeagueTitle = "Gold", seasonTitle = "Season 7", isScheduling = true,
				ranking = 3, rewardChip = 20000000, result = 1, nextLeagueTitle = "Platinum", topPlayerUserNo = 2002, topPlayerNickName = "Alice", topPlayerPhotoURL = "" });
			Run(() => !BaccaratLeagueManager._seasonRunning, 10);
			runningAfterEnd = BaccaratLeagueManager._seasonRunning;
			schedulingAfterEnd = BaccaratLeagueManager._leagueScheduling;
			endWinner = Shown(PopupManager.instance.GetPopup(PopupType.BaccaratLeagueEndPopup), "_winnerNickNameTxt");
		}

		// a popup of the server's popup list that carries a message
		void Popup(string name, XDR.IMessage message)
		{
			var bytes = new MemoryStream();
			var writer = new BinaryWriter(bytes);
			message.Save(writer);
			writer.Flush();
			lobby.Push("XXP_CASINO_GetPopups_Infomation_L2C_1 {\"popupTriggerType\":2,\"popupList\":[{\"name\":\"" + name + "\",\"messageClassName\":\"" + message.GetName()
				+ "\",\"message\":[" + string.Join(",", bytes.ToArray()) + "]}]}");
		}
	}

	// The baccarat league: start, info (my league, rank, history), help, pay table, end; the rank and cut-offs.
	[Collection("Engine")]
	public class BaccaratLeagueTests : IClassFixture<BaccaratLeagueFixture>
	{
		readonly BaccaratLeagueFixture f;

		public BaccaratLeagueTests(BaccaratLeagueFixture fixture) { f = fixture; }

		[Fact]
		public void LeagueSeasonFromTheLobby()
		{
			Assert.True(f.runningAfterStart);
			Assert.Equal("500,000", f.startReward);
			Assert.Equal("30", f.startCarats);
			Assert.Equal("BaccaratLeague", f.leagueScene);
			Assert.Equal("3", f.myRank);
			Assert.Equal(4, f.unlockedLeagues);
			Assert.Equal("Alice", f.firstRanker);
			Assert.Equal("Season 6", f.firstSeason);
			Assert.Equal(3, f.helpRows);
			Assert.Equal(2, f.payRows);
			Assert.False(f.runningAfterEnd);
			Assert.True(f.schedulingAfterEnd);
			Assert.Equal("Alice", f.endWinner);
		}

		[Fact]
		public void MyLeagueShowsTheRankAndTheCutOffs()
		{
			Assert.True(f.Run(() => f.session.ActiveScene == "Lobby", 10));
			f.session.Execute("call MCasinoLobby.OnClickBaccaratLeague");
			Assert.True(f.Run(() => f.session.ActiveScene == "BaccaratLeague" && BaccaratLeagueInfoPopup.instance != null, 10));
			BaccaratLeagueInfoPopup info = BaccaratLeagueInfoPopup.instance;
			var my = info.GetComponentsInChildren<BaccaratLeagueInfoTabMyLeague>(true).FirstOrDefault();
			BaccaratLeagueManager._seasonRunning = true;
			Func<uint, uint, string> rank = (ranking, total) =>
			{
				my.SetInfo(new XXP_BACCARAT_GetMyLeague_L2C_1 { level = 1, seasonTitle = "S", ranking = ranking, totalRankers = total, isRunning = true,
					upgradeRange = 10, keepUpRange = 70, downgradeRange = 100 });
				return BaccaratStart.Shown(my, "_myRankTxt");
			};

			// 3rd of 40 is in the promotion zone; the zones end at ranks 4, 28 and 40 (a bound between two ranks goes up to the next)
			Assert.Equal("3", rank(3, 40));
			Assert.Equal(BaccaratLeagueInfoPopup.CutOff.Promotion, info._currentCutOff);
			Assert.Equal(new uint[] { 4, 28, 40 }, new[] { info._promotionCutOffRank, info._remainCutOffRank, info._relegationCutOffRank });
			// past 100 the rank shows as a percent of the rankers
			Assert.Equal("15%", rank(150, 1000));
			Assert.Equal(BaccaratLeagueInfoPopup.CutOff.Remain, info._currentCutOff);
			Assert.Equal(new uint[] { 100, 700, 1000 }, new[] { info._promotionCutOffRank, info._remainCutOffRank, info._relegationCutOffRank });
			Assert.Equal(BaccaratLeagueInfoPopup.CutOff.Relegation, (rank(900, 1000), info._currentCutOff).Item2);
			// unranked, and a rank the server gives past its rankers
			Assert.Equal("-", rank(0, 1000));
			Assert.Equal("N/A", rank(50, 40));
			Assert.True(f.Run(() => !LoadingSceneManager.instacne.IsEnableFadeObject(), 10));
			info.OnClose();
			Assert.True(f.Run(() => f.session.ActiveScene == "Lobby", 10));
		}
	}
}
