using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer.Lobby;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// The poker lobby and a poker table, from the lobby that the start signed in to (StartFixture), with
	// the server stand-in in this process playing the room: a 9-seat 10/20 table (room 101) where Alice (seat 0), Bob
	// (seat 3) and Carol (seat 5, sitting out) sit, and the user (member 1001) is given seat 7.
	[Collection("Engine")]
	public class PokerTests : IDisposable
	{
		const string Room = "XR_Req_Send_R2C_1 {\"roomID\":{\"type\":1,\"subType\":1,\"roomNo\":101}} ";
		const ulong Me = 1001;

		readonly StartFixture start;
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;

		public PokerTests(StartFixture start)
		{
			this.start = start;
			Console.SetOut(output);
			GlobalData.CurrentGameType = GAME_TYPE.HOLDEM;
			if (session.ActiveScene != "Lobby") session.Execute("scene Lobby");
			if (Lobbies() == 0) session.Execute("call LobbyNetworkController.ConnectLobby");
			Assert.True(Run(() => session.ActiveScene == "Lobby" && MCasinoLobby.instance != null && Lobbies() > 0, 10), "back in the lobby");
			PopupManager.instance.CloseAllPopups();
			lobby.Reply("XXP_POKER_GetTableOption_L2C_1 {\"speeds\":[1,2],\"size\":[2,6,9],\"stakes\":[{\"small_stake\":1000,\"big_stake\":2000,\"min_buyin\":40000,\"max_buyin\":400000},{\"small_stake\":5000,\"big_stake\":10000,\"min_buyin\":200000,\"max_buyin\":2000000}]}");
			lobby.Reply("XXP_POKER_GetTableList_L2C_1 {\"tableInfos\":[" + TableInfo(101, 1000, 1, 9, 3) + "," + TableInfo(102, 5000, 2, 6, 6) + "],\"offset\":0,\"isLast\":true}");
			lobby.Reply("XXP_POKER_JoinRoom_R2C_2 {\"info\":{\"dealerSitNo\":0,\"currentSitNo\":0,\"table\":{\"hand\":7,\"no\":101,\"type\":1,\"limit\":3,\"stakes_small\":1000,\"stakes_big\":2000,\"buyin_min\":40000,\"buyin_max\":400000,\"speed\":1,\"size\":9,\"current\":3},"
				+ "\"players\":[" + PlayerInfo(0, 2001, "Alice", 300000, 3) + "," + PlayerInfo(3, 2002, "Bob", 150000, 3) + "," + PlayerInfo(5, 2003, "Carol", 80000, 1) + "]}}");
			lobby.Reply("XXP_POKER_SitDown_R2C_1 {\"user\":" + PlayerInfo(7, Me, "Tester", 0, 2) + ",\"result\":0}");
			lobby.Reply("XXP_POKER_BuyIn_R2C_1 {\"result\":0,\"buyIn\":400000}");
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 {\"errorCode\":0}");
			// the client's notices that pair by name with the server's own
			lobby.Reply("XXP_POKER_StartReady_R2C_1 off");
			lobby.Reply("XXP_POKER_CheckAlive_R2C_1 off");
		}

		public void Dispose()
		{
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 on");
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 {\"errorCode\":0}");
			GlobalData.CurrentGameType = GAME_TYPE.HOLDEM;
			PopupManager.instance.CloseAllPopups();
			if (session.ActiveScene != "Lobby") session.Execute("scene Lobby");
			Run(() => false, 0.2);
			Console.SetOut(console);
		}

		Player.Session session { get { return start.session; } }
		LobbyServer lobby { get { return start.lobby; } }

		// ---- the user's way to a seat at the table

		MPokerLobby Lobby()
		{
			session.Execute("call MCasinoLobby.OnClickHoldemTableOption");
			Assert.True(Run(() => MPokerTableList.instance != null && MPokerTableList.instance.tableInfoList.Count == 2, 10), "the table list");
			return PokerSpawner.instance.pokerLobby;
		}

		// joined and seated, the wallet open for the buy-in
		Wallet Joined()
		{
			Lobby();
			session.Execute("call MPokerTableListItem.OnJoin");
			Assert.True(Run(() => Table() != null && Table().self != null && Table().self.sitNo == 7 && Active<Wallet>(), 10), "seated at the table");
			return (Wallet)session.Find("Wallet");
		}

		PokerTable Seated()
		{
			Joined();
			session.Execute("call Wallet.OnBuyIn");
			Assert.True(Run(() => Table().self.chip == 400000, 10), "bought in");
			Push("XXP_POKER_EVENT_UserStateChange_R2C_1 {\"user\":" + User(7, Me, "Tester", 400000) + ",\"oldState\":2,\"newState\":3}");
			Assert.True(Run(() => Table().self.state == USER_STATE.READY, 10), "ready");
			return Table();
		}

		// A hand dealt to Alice (dealer), Bob and the user: Bob posts the small blind, the user the big blind.
		void Deal(PokerTable table, int hand)
		{
			Push("XXP_POKER_StartReady_R2C_1 {\"players\":[" + User(0, 2001, "Alice", 300000) + "," + User(3, 2002, "Bob", 150000) + "," + User(7, Me, "Tester", 400000) + "]}");
			Assert.True(Run(() => Sent("XXP_POKER_StartReady_C2R_1") > 0, 10), "ready for the hand");
			Push("XXP_POKER_DealGame_R2C_1 {\"handNo\":" + hand + ",\"dealer\":" + User(0, 2001, "Alice", 300000) + "} "
				+ State(0, 2001, "Alice", 300000, 3, 5) + State(3, 2002, "Bob", 150000, 3, 5) + State(7, Me, "Tester", 400000, 3, 5)
				+ Bet(98, 1000, 3, 2002, "Bob", 149000) + Bet(99, 2000, 7, Me, "Tester", 398000)
				+ "XXP_POKER_HandCardsDelivery_R2C_1 {\"hands\":[" + C(12, 8) + "," + C(11, 2) + "],\"user\":" + User(7, Me, "Tester", 398000) + "} "
				+ "XXP_POKER_EndHandCardsDelivery_R2C_1 XXP_HOLDEM_Preflop_R2C_1");
			Assert.True(Run(() => table.self.seat.cards.All(c => c != null) && table.totalPot == 3000, 10), "the hole cards dealt");
		}

		// The server's turn for a player; the user's own view as `user`.
		void Turn(PokerTable table, string next, string me, long callable, long raiseable)
		{
			Push("XXP_POKER_NextPlayer_R2C_1 {\"type\":0,\"next\":" + next + ",\"user\":" + me + ",\"bettingable\":true,\"callable\":" + callable + ",\"raiseable\":" + raiseable + "}");
			Run(() => false, 1);
		}

		// ---- tests

		[Fact]
		public void TheLobbyListsFiltersAndRefusesAJoinWithItsError()
		{
			MPokerLobby pokerLobby = Lobby();
			MPokerTableList list = MPokerTableList.instance;
			var rows = list._tableContents.GetComponentsInChildren<MPokerTableListItem>();
			Assert.Equal(new[] { "10 / 20", "50 / 100" }, rows.Select(r => r.stakes.text));
			Assert.Equal(new[] { "400 - 4K", "2K - 20K" }, rows.Select(r => r.buyIn.text));
			Assert.Equal(new[] { "3/9", "6/6" }, rows.Select(r => r.seats.text));
			// the stakes of the options, after the "all" entry
			Assert.Equal(new long[] { 0, 1000, 5000 }, PokerTableListConfig.stakesList);

			// a filter is kept as its value (the stakes' small blind, the seats' size) and asks for the list again
			int asked = Sent("XXP_POKER_GetTableList_C2L_1");
			session.Execute("call MPokerTableList.OnClickFilterItem Stakes 2");
			session.Execute("call MPokerTableList.OnClickFilterItem Seats 2");
			Assert.Equal(5000, pokerLobby.selectedFilterStakes);
			Assert.Equal(6, pokerLobby.selectedFilterSeatSize);
			Assert.Contains("50 / 100", list.stake.text);
			Assert.Equal(asked + 2, Sent("XXP_POKER_GetTableList_C2L_1"));

			// the room refuses the join: no table, the error's popup
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 {\"errorCode\":268435473}");
			session.Execute("call MPokerTableListItem.OnJoin");
			Assert.True(Run(() => Logged("XRO JoinRoom Fail: 268435473"), 10), "the refused join");
			Assert.Null(PokerSpawner.instance.focusedTable);
			Assert.Equal(0, PokerSpawner.instance.tableCount);
		}

		[Fact]
		public void QuickStartFromTheCasinoLobbyJoinsTheTableTheServerChose()
		{
			lobby.Reply("XR_Ans_JoinRoom_R2C_1 off");
			session.Execute("call MCasinoLobby.OnClickHoldemQuickStart");
			Assert.True(Run(() => Sent("XXP_POKER_QuickSemiStart_C2R_2") > 0, 10), "the quick start request");
			GlobalData.QuickStartFromCasinoLobby = false;
			// the server's answer names the room it chose
			lobby.Push("XR_Ans_JoinRoom_R2C_1 {\"roomID\":{\"type\":1,\"subType\":1,\"roomNo\":101},\"errorCode\":0} XXP_POKER_JoinRoom_R2C_2 {\"info\":{\"table\":{\"no\":101,\"type\":1,\"stakes_small\":1000,\"buyin_min\":40000,\"buyin_max\":400000,\"size\":9,\"current\":1},"
				+ "\"players\":[" + PlayerInfo(2, 2002, "Bob", 150000, 3) + "]}}");
			Assert.True(Run(() => Table() != null && Table().roomNo == 101 && Table().self != null, 10), "the table joined");
			Assert.Equal(9, Table().seatCount);
			Assert.Equal(1000, GlobalData.HoldemJoinRoomStakesInfo);
		}

		[Fact]
		public void TheQuickStartScreenTakesTheServersSpeedsAndSeats()
		{
			QuickStartMenu menu = Lobby().quickStartMenu;
			menu.speedIndex = 0;
			menu.seatIndex = 0;
			menu.OnClickSpeedForward();
			menu.OnClickSeatForward();
			// two speeds and three seat sizes from the options: forward goes to the second of each
			Assert.Equal(1, menu.speedIndex);
			Assert.Equal(1, menu.seatIndex);
			Assert.NotEqual("", menu.chips.text);
		}

		[Fact]
		public void AWholeHandWithSidePotsFromTheServerAndTheUsersBets()
		{
			PokerTable table = Seated();
			// the view turns so that the user's seat 7 is the first
			Assert.Equal(0, table.LocalSeat(7));
			Assert.Equal(2, table.LocalSeat(0));
			Deal(table, 8);

			// preflop: Alice calls, Bob completes; the user, big blind, checks
			Turn(table, PlayerInfo(0, 2001, "Alice", 300000, 5), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 2000, 4000);
			Push(Bet(1, 2000, 0, 2001, "Alice", 298000));
			Turn(table, PlayerInfo(3, 2002, "Bob", 149000, 5, 1000), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 0, 2000);
			Push(Bet(1, 1000, 3, 2002, "Bob", 148000));
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5, 2000), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 0, 2000);
			Assert.True(table.canCheck);
			Assert.False(table.canBet);
			Assert.True(table.actionControl.IsEnabled(ActionControl.Betting.Check));
			lobby.Reply("XXP_POKER_Betting_R2C_1 {\"user\":" + User(7, Me, "Tester", 398000) + "}");
			session.Execute("call NoLimitControl.Check");
			Assert.True(Run(() => Logged("SendBetting - CHECK money - 0"), 5), "the check sent");

			// the flop; Bob bets 40, the user goes all-in
			Push("XXP_POKER_NextRound_R2C_1 {\"round\":1,\"pots\":[{\"index\":0,\"chip\":6000}]} XXP_HOLDEM_Flop_R2C_1 {\"communityCards\":[" + C(12, 4) + "," + C(5, 1) + "," + C(0, 2) + "]}");
			Assert.True(Run(() => table.dealer.sharedCards.Take(3).All(c => c != null && !c.faceDown), 10), "the flop shown");
			Turn(table, PlayerInfo(3, 2002, "Bob", 148000, 5), PlayerInfo(7, Me, "Tester", 398000, 5), 0, 2000);
			Push(Bet(2, 4000, 3, 2002, "Bob", 144000));
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5), PlayerInfo(7, Me, "Tester", 398000, 5), 4000, 8000);
			Assert.True(table.actionControl.IsEnabled(ActionControl.Betting.Raise));
			lobby.Reply("XXP_POKER_Betting_R2C_1 {\"user\":" + User(7, Me, "Tester", 0) + "}");
			session.Execute("call NoLimitControl.OnClickMoreRaise");
			session.Execute("call NoLimitControl.OnQuickAllIn");
			session.Execute("call NoLimitControl.Raise");
			Assert.True(Run(() => Logged("SendBetting - RAISE money - 398000"), 5), "the all-in raise sent");
			Push(State(7, Me, "Tester", 0, 5, 6));
			// Alice calls all-in with less, Bob calls all-in with still less; the user's uncalled 1,000 comes back
			Turn(table, PlayerInfo(0, 2001, "Alice", 298000, 5), PlayerInfo(7, Me, "Tester", 0, 6, 398000), 0, 0);
			Push(Bet(1, 298000, 0, 2001, "Alice", 0) + State(0, 2001, "Alice", 0, 5, 6));
			Turn(table, PlayerInfo(3, 2002, "Bob", 144000, 5, 4000), PlayerInfo(7, Me, "Tester", 0, 6, 398000), 0, 0);
			Push(Bet(1, 144000, 3, 2002, "Bob", 0) + State(3, 2002, "Bob", 0, 5, 6));
			Run(() => false, 1);
			long pot = table.totalPot;
			Push("XXP_POKER_UnCalledBetting_R2C_1 {\"user\":" + User(7, Me, "Tester", 100000) + ",\"uncalled\":100000}");
			Assert.True(Run(() => table.totalPot == pot - 100000 && table.self.chip == 100000, 5), "the uncalled bet back");
			Assert.Equal(6000 + 398000 + 298000 + 148000 - 100000, table.totalPot);

			// the main pot of the three and the side pot of the two (the server lists the newest pot first)
			Push("XXP_POKER_NextRound_R2C_1 {\"round\":2,\"pots\":[{\"index\":1,\"chip\":300000},{\"index\":0,\"chip\":450000}]}");
			Assert.True(Run(() => table.pots.IsActiveSidePot(), 10), "the side pot shown");
			Assert.Equal(450000, table.pots.sidePots[0].money);
			Assert.Equal(300000, table.pots.sidePots[1].money);
			Assert.Equal("4,500", table.pots.sidePots[0].moneyLabel.text);
			Assert.Equal("3K", table.pots.sidePots[1].moneyLabel.text);
			// a side pot under 1,000 shows whole
			Assert.Equal("500", 50000L.HoldemSidePotMoneyToString());

			// the board, then the result: Bob's full house takes the main pot, the user's trips the side pot
			Push("XXP_POKER_EVENT_PlayersCardInfo_R2C_1 {\"players\":[" + PlayerInfo(0, 2001, "Alice", 0, 6, 0, C(11, 4), C(11, 1)) + "," + PlayerInfo(3, 2002, "Bob", 0, 6, 0, C(5, 8), C(5, 2)) + "]} "
				+ "XXP_HOLDEM_Turn_R2C_1 {\"card\":" + C(12, 1) + "}");
			Push("XXP_HOLDEM_River_R2C_1 {\"card\":" + C(7, 8) + "}");
			string mine = "{\"sno\":1001,\"sitNo\":7,\"type\":4,\"score\":400,\"gainPot\":300000,\"ranks\":[" + C(12, 8) + "," + C(12, 4) + "," + C(12, 1) + "]}";
			string bobs = "{\"sno\":2002,\"sitNo\":3,\"type\":7,\"score\":700,\"gainPot\":450000,\"ranks\":[" + C(5, 8) + "," + C(5, 2) + "," + C(5, 1) + "," + C(12, 4) + "," + C(12, 1) + "]}";
			// the result's pots: the main pot first
			Push("XXP_POKER_GameResult_R2C_1 {\"result\":{\"potInfos\":[{\"winners\":[" + bobs + "],\"totalPot\":450000},{\"winners\":[" + mine + "],\"totalPot\":300000}]},"
				+ "\"ranks\":[{\"sno\":2002,\"type\":7,\"score\":700,\"hands\":[" + C(5, 8) + "," + C(5, 2) + "]},{\"sno\":1001,\"type\":4,\"score\":400,\"hands\":[" + C(12, 8) + "," + C(11, 2) + "]},{\"sno\":2001,\"type\":3,\"score\":300,\"hands\":[" + C(11, 4) + "," + C(11, 1) + "]}],"
				+ "\"myrank\":" + mine + ",\"isShowCard\":true}");
			Assert.True(Run(() => Sent("XXP_POKER_ReadyCompleted_C2R_1") > 0 && table.idle, 30), "the showdown over");
			Assert.Equal(400000, table.self.chip);
			Assert.Equal(450000, table.GetPerson(2002).chip);
			Assert.Contains("Main pot\nBob wins 4,500", Regex.Replace(Log, "\r", ""));
			Assert.Contains("Side pot 1\nTester wins 3,000", Regex.Replace(Log, "\r", ""));

			// ready for the next hand; sit out, stand up, leave: back at the table list
			Push(State(7, Me, "Tester", 400000, 6, 3));
			session.Execute("call HoldemTable.OnStateButton");
			Assert.True(Run(() => Sent("XXP_POKER_NextHandSittingOut_C2R_1") > 0, 5), "sitting out next hand");
			Push(State(7, Me, "Tester", 400000, 3, 1));
			Assert.True(Run(() => table.self.state == USER_STATE.SITTINGOUT, 5), "sitting out");
			session.Execute("call HoldemTable.OnStateButton");
			Assert.True(Run(() => Sent("XXP_POKER_StandUp_C2R_1") > 0 && table.ownedSeat == null, 10), "stood up");
			Assert.Null(table.GetPerson(Me));
			session.Execute("call HoldemTable.OnExitButton");
			Assert.True(Run(() => Sent("XR_Req_LeaveRoom_C2R_1") > 0 && PokerSpawner.instance.tableCount == 0 && MPokerTableList.instance.gameObject.activeInHierarchy, 10), "back at the table list");
		}

		[Fact]
		public void TheBetControlsOfferWhatTheStackAndTheTableAllow()
		{
			PokerTable table = Seated();
			Deal(table, 9);
			var control = (NoLimitControl)table.actionControl;

			// nothing bet yet: fold, check, bet, the bet at the big blind
			Push("XXP_POKER_NextRound_R2C_1 {\"round\":1,\"pots\":[{\"index\":0,\"chip\":3000}]}");
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5), PlayerInfo(7, Me, "Tester", 398000, 5), 0, 2000);
			Assert.True(table.canBet);
			Assert.Equal(new[] { "Check", "Fold", "Bet" }, Shown(control));
			Assert.Equal(2000, control.betMoney);
			// the slider's amounts are whole big blinds above the minimum, the ends exact
			SetSlider(control, 0.3f);
			Assert.Equal(120000, control.betMoney);
			session.Execute("call NoLimitControl.OnQuickAllIn");
			Assert.Equal(398000, control.betMoney);
			session.Execute("call NoLimitControl.OnQuickMin");
			Assert.Equal(2000, control.betMoney);

			// facing a bet: the raise is at least the server's raise and never more than the stack
			Push(Bet(2, 10000, 3, 2002, "Bob", 139000));
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5), PlayerInfo(7, Me, "Tester", 398000, 5), 10000, 20000);
			Assert.Equal(new[] { "Call", "Fold", "Raise" }, Shown(control));
			Assert.Equal(10000, control.callMoney);
			Assert.Equal(20000, control.raiseMoney);
			Assert.Equal("200", control.GetButton(ActionControl.Betting.Raise).transform.Find("Money").GetComponent<Text>().text);

			// a raise the server allows below the big blind is raised to it
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5), PlayerInfo(7, Me, "Tester", 398000, 5), 1000, 1500);
			Assert.True(table.canRaise);
			Assert.Equal(2000, control.raiseMoney);

			// a stack short of the raise: call (all of it) or fold
			Turn(table, PlayerInfo(7, Me, "Tester", 8000, 5), PlayerInfo(7, Me, "Tester", 8000, 5), 10000, 20000);
			Assert.Equal(8000, table.callMoney);
			Assert.False(table.canRaise);
			Assert.Equal(new[] { "Call", "Fold" }, Shown(control));
		}

		[Fact]
		public void ReservationsFireOnTheTurnAndAFoldAskedWhileACheckIsFreeGoesThroughTheDialog()
		{
			PokerTable table = Seated();
			Deal(table, 10);
			var control = (NoLimitControl)table.actionControl;

			// Alice's turn: the user may reserve; check-or-fold is ticked at no bet
			Turn(table, PlayerInfo(0, 2001, "Alice", 300000, 5), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 0, 2000);
			Assert.True(control.GetButton(ActionControl.Reserve.CheckOrFold).gameObject.activeInHierarchy);
			control.GetButton(ActionControl.Reserve.CheckOrFold).isOn = true;
			session.Execute("call NoLimitControl.OnCheckOrFoldReserved");
			// Alice raises: the reservation turns into a fold
			Push(Bet(3, 6000, 0, 2001, "Alice", 294000));
			Run(() => false, 1);
			Assert.True(control.GetButton(ActionControl.Reserve.Fold).isOn);
			Assert.False(control.GetButton(ActionControl.Reserve.CheckOrFold).gameObject.activeInHierarchy);
			// the user's turn plays the reservation: a fold, without a press
			lobby.Reply("XXP_POKER_Betting_R2C_1 {\"user\":" + User(7, Me, "Tester", 398000) + "}");
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5, 2000), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 4000, 8000);
			Assert.True(Run(() => Logged("SendBetting - FOLD money - 0"), 5), "the reserved fold sent");

			// the next hand: a fold while a check is free asks first; the dialog's fold sends it
			Push(State(7, Me, "Tester", 398000, 4, 3));
			Deal(table, 11);
			Turn(table, PlayerInfo(7, Me, "Tester", 398000, 5, 2000), PlayerInfo(7, Me, "Tester", 398000, 5, 2000), 0, 2000);
			int folds = Regex.Matches(Log, "SendBetting - FOLD").Count;
			session.Execute("call NoLimitControl.Fold");
			Assert.True(Active<FoldDialog>());
			Assert.Equal(folds, Regex.Matches(Log, "SendBetting - FOLD").Count);
			session.Execute("call FoldDialog.OnFold");
			Assert.Equal(folds + 1, Regex.Matches(Log, "SendBetting - FOLD").Count);
			Assert.False(Active<FoldDialog>());
		}

		[Fact]
		public void TheBuyInIsWholeMinimumsWithinTheBankrollAndTheTableMaximum()
		{
			Wallet wallet = Joined();
			// it opens at the table's maximum, steps by the minimum buy-in, and stays within min and max
			Assert.Equal(400000, wallet.additionalMoney);
			session.Execute("call Wallet.OnSub");
			Assert.Equal(360000, wallet.additionalMoney);
			session.Execute("call Wallet.OnAdd");
			session.Execute("call Wallet.OnAdd");
			Assert.Equal(400000, wallet.additionalMoney);
			// the slider's amount is aligned to a whole minimum: 220,000 halfway is 200,000
			var slider = (Slider)typeof(Wallet).GetField("_deltaMoneySlider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wallet);
			slider.value = 0.5f;
			wallet.OnMoneyChanged();
			Assert.Equal(200000, wallet.additionalMoney);
			// the room refuses the buy-in: the chips stay as they were, and it can be asked again
			lobby.Reply("XXP_POKER_BuyIn_R2C_1 {\"result\":1,\"buyIn\":0}");
			session.Execute("call Wallet.OnBuyIn");
			Assert.True(Run(() => Logged("BuyIn : 200000"), 5), "the buy-in sent");
			Assert.True(Run(() => Logged("BuyIn_R2C Error : result - 1"), 5), "the refused buy-in");
			Assert.Equal(0, Table().self.chip);
			session.Execute("call HoldemTable.BuyIn");
			Assert.True(Active<Wallet>());

			// a stack that is not a whole minimum: the slider just above it never rounds below the stack (a negative buy-in),
			// down to a minimum nor back down from one past a small bankroll
			long chips = GlobalData.Chips;
			try
			{
				foreach (var (bankroll, stack, at) in new[] { (1000000L, 210000L, 215000L), (5000L, 230000L, 233000L) })
				{
					GlobalData.Chips = bankroll;
					wallet.Show(Table().smallBlind, stack, 40000, 400000, GAME_TYPE.HOLDEM);
					slider.value = (at - 40000) / 360000f;
					wallet.OnMoneyChanged();
					Assert.InRange(wallet.deltaMoney, 0, bankroll);
				}
			}
			finally
			{
				GlobalData.Chips = chips;
			}
		}

		[Fact]
		public void ABadugiTableSeatsFourCardsAndSendsTheUsersBets()
		{
			// the lobby of the badugi tables (nothing in the casino lobby opens it in this build)
			GlobalData.CurrentGameType = GAME_TYPE.BADUGI;
			session.Execute("scene PokerLobby");
			Assert.True(Run(() => MPokerTableList.instance != null && MPokerTableList.instance.tableInfoList.Count == 2, 10), "the table list");
			Assert.Equal(GAME_TYPE.BADUGI, PokerSpawner.instance.pokerLobby.gameType);
			session.Execute("call MPokerTableListItem.OnJoin");
			Assert.True(Run(() => Table() is BadugiTable && Table().self != null && Table().self.sitNo == 7, 10), "seated at a badugi table");
			Assert.All(Table().seats, s => Assert.Equal(4, s.cards.Count));
			session.Execute("call Wallet.OnBuyIn");
			Push("XXP_POKER_EVENT_UserStateChange_R2C_1 {\"user\":" + User(7, Me, "Tester", 400000) + ",\"oldState\":2,\"newState\":5}");
			Turn(Table(), PlayerInfo(7, Me, "Tester", 400000, 5), PlayerInfo(7, Me, "Tester", 400000, 5), 0, 2000);
			Assert.True(Table().actionControl.IsEnabled(ActionControl.Betting.Bet));
			session.Execute("call NoLimitControl.Bet");
			Assert.True(Run(() => Logged("SendBetting - BET money - 2000") && Sent("XXP_POKER_Betting_C2R_1") > 0, 5), "the bet sent");
		}

		[Fact]
		public void AnotherSeatsFoldThrowsItsCardsAndGivesThemBackToThePool()
		{
			PokerTable table = Seated();
			Deal(table, 12);
			Seat bobs = table.GetPerson(2002).seat;
			Assert.True(bobs.cards.All(c => c != null));
			Card thrown = bobs.cards[0];
			Push(Bet(4, 0, 3, 2002, "Bob", 149000) + State(3, 2002, "Bob", 149000, 5, 4));
			Assert.True(Run(() => bobs.cards.All(c => c == null), 10), "Bob's cards released");
			// the thrown card went back to the pool, face down and idle
			Assert.False(thrown.gameObject.activeSelf);
			Assert.Equal(0, thrown.number);
			Assert.Same(PokerSpawner.flyweights.transform, thrown.transform.parent);
		}

		[Fact]
		public void TheRoomsOfTheLobbySessionAreRestoredAfterAReconnect()
		{
			PokerTable before = Seated();
			lobby.Reply("XXP_POKER_RestoreJoinRoom_R2C_2 {\"info\":{\"dealerSitNo\":3,\"currentSitNo\":7,\"totalPot\":6000,\"table\":{\"hand\":20,\"no\":101,\"type\":1,\"stakes_small\":1000,\"buyin_min\":40000,\"buyin_max\":400000,\"size\":9,\"current\":3},"
				+ "\"players\":[" + PlayerInfo(7, Me, "Tester", 390000, 3) + "," + PlayerInfo(3, 2002, "Bob", 150000, 3) + "],\"pots\":[{\"index\":0,\"chip\":6000}]}}");
			lobby.Push("XXP_CASINO_RoomSession_L2C_1 {\"rooms\":[{\"type\":1,\"subType\":1,\"roomNo\":101}]}");
			Assert.True(Run(() => Sent("XXP_POKER_RestoreJoinRoom_C2R_2") > 0 && Table() != null && Table() != before && Table().self != null && Table().self.chip == 390000, 10), "the room restored");
			Assert.False(before);
			Assert.Equal(0, Table().LocalSeat(7));
			Assert.Equal(6000, Table().totalPot);
			Assert.Equal(6000, Table().pots.sidePots[0].money);
		}

		// ---- helpers

		static string TableInfo(long no, long small, int speed, int size, int current)
		{
			return "{\"table\":{\"no\":" + no + ",\"type\":1,\"limit\":3,\"stakes_small\":" + small + ",\"stakes_big\":" + small * 2 + ",\"buyin_min\":" + small * 40
				+ ",\"buyin_max\":" + small * 400 + ",\"speed\":" + speed + ",\"size\":" + size + ",\"current\":" + current + "}}";
		}

		static string User(int sit, ulong sno, string nick, long chip)
		{
			return "{\"sitNo\":" + sit + ",\"sno\":" + sno + ",\"uid\":\"" + nick.ToLower() + "\",\"nick\":\"" + nick + "\",\"chip\":" + chip + "}";
		}

		static string PlayerInfo(int sit, ulong sno, string nick, long chip, int state, long bet = 0, params string[] cards)
		{
			return "{\"info\":" + User(sit, sno, nick, chip) + ",\"bet\":" + bet + ",\"state\":" + state + ",\"cards\":[" + string.Join(",", cards) + "]}";
		}

		// rank 0..12 is 2..A; suit 1 club, 2 diamond, 4 heart, 8 spade
		static string C(int rank, int suit) { return "{\"rank\":" + rank + ",\"suit\":" + suit + "}"; }

		static string Bet(int type, long chip, int sit, ulong sno, string nick, long left)
		{
			return "XXP_POKER_Betting_R2C_1 {\"type\":" + type + ",\"chip\":" + chip + ",\"user\":" + User(sit, sno, nick, left) + "} ";
		}

		static string State(int sit, ulong sno, string nick, long chip, int from, int to)
		{
			return "XXP_POKER_EVENT_UserStateChange_R2C_1 {\"user\":" + User(sit, sno, nick, chip) + ",\"oldState\":" + from + ",\"newState\":" + to + "} ";
		}

		// room messages behind the room's header, then the table's tasks given time
		void Push(string messages)
		{
			Assert.Equal(1, lobby.Push(Room + messages));
			Run(() => false, 0.5);
		}

		static PokerTable Table() { return PokerSpawner.instance != null ? PokerSpawner.instance.focusedTable : null; }

		// the betting buttons shown, in the order of the control's list
		static string[] Shown(ActionControl control)
		{
			return Enum.GetValues(typeof(ActionControl.Betting)).Cast<ActionControl.Betting>()
				.Where(b => control.IsEnabled(b)).Select(b => b.ToString()).OrderBy(n => Array.IndexOf(new[] { "Call", "Check", "Fold", "Raise", "Bet" }, n)).ToArray();
		}

		static void SetSlider(NoLimitControl control, float value)
		{
			var slider = (Slider)typeof(NoLimitControl).GetField("_moneySlider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
			slider.value = value;
			control.OnMoneyChanged();
		}

		bool Run(Func<bool> until, double seconds = 5)
		{
			for (int i = 0; i < seconds * 10; i++)
			{
				if (until()) return true;
				Thread.Sleep(2);
				PlayerLoop.Frame(0.1f);
			}
			return until();
		}

		string Log { get { lock (output) return output.ToString(); } }
		bool Logged(string text) { return Log.Contains(text); }
		int Sent(string type) { return Regex.Matches(Log, "Send:" + type + "\\b").Count; }
		static int Lobbies() { return XLO.Client.Creator.GetIXLOClient().GetLobbyManager().GetMyLobbyList().GetCount(); }

		bool Active<T>() where T : Component
		{
			var c = (T)session.Find(typeof(T).Name);
			return c != null && c.gameObject.activeInHierarchy;
		}
	}
}
