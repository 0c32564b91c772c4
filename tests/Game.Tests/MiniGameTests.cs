using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer.Lobby;
using NE.Hsp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// The fortune games, the carat games and the slot machines, from the lobby as the start joins
	// them, on the server stand-in's answers.
	[Collection("Engine")]
	public class MiniGameTests : IDisposable
	{
		const string Products = "{\"storeID\":\"GG\",\"productList\":["
			+ "{\"productID\":\"gg_gw1\",\"chip\":10,\"chipBase\":10,\"priceList\":[{\"currency\":\"USD\",\"price\":0.99}]},"
			+ "{\"productID\":\"gg_gs1\",\"chip\":10,\"chipBase\":10,\"priceList\":[{\"currency\":\"USD\",\"price\":0.99}]},"
			+ "{\"productID\":\"gg_gc01\",\"chip\":1,\"chipBase\":1,\"priceList\":[{\"currency\":\"USD\",\"price\":0.99}]},"
			+ "{\"productID\":\"gg_gc02\",\"chip\":12,\"chipBase\":10,\"priceList\":[{\"currency\":\"USD\",\"price\":9.99}]},"
			+ "{\"productID\":\"gg_ct1\",\"chip\":5,\"chipBase\":5,\"priceList\":[{\"currency\":\"USD\",\"price\":1.99}]}]}";
		const string Bonus = "\"bonusTable\":[{\"type\":1,\"value\":2},{\"type\":1,\"value\":3},{\"type\":2,\"value\":10},{\"type\":1,\"value\":5}]";
		const string Wheel = "{\"remainCredit\":2,\"innerWheel\":[0,1,2,3,4,5,6,7,1,2,3,4,5,6,7,2],\"outerWheel\":[0,1,2,3,0,1,2,3,0,1,2,3,0,1,2,3],"
			+ "\"rewardTable\":[10000000,500000,200000,100000,50000,20000,10000,5000]," + Bonus + "}";
		const string Slot = "{\"remainCredit\":2,\"rewardTable\":[10000000,1000000,500000,100000,50000,10000]," + Bonus + ","
			+ "\"reel1\":[6,7,8,9,10,11,12,13],\"reel2\":[13,12,11,10,9,8,7,6],\"reel3\":[8,8,9,6,10,10,11,11],\"bonusreel\":[0,1,2,3,4,5]}";
		const string Scratch = "{\"remainCredit\":2,\"rewardTable\":[5000000,100000,50000,10000]}";
		// the carat games' tables: 16 wheel amounts (also the match game's 8 rewards, its first 8)
		const string CaratGame = "{\"credit\":10,\"chipTable\":[100000000,50000000,20000000,10000000,5000000,2000000,1000000,500000,"
			+ "200000,100000,50000,20000,10000,5000,2000,1000]}";

		readonly StartFixture start;
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;

		// The signed-in lobby of the start, with what the server sends after the join: the products (registered as at
		// the first login), each fortune game's table and coins, the account.
		public MiniGameTests(StartFixture start)
		{
			this.start = start;
			Console.SetOut(output);
			HspBillingStandIn.NextPurchasePaid = false;
			lobby.Reply("XXP_CASINO_GetAccount_L2C_1 {\"chip\":" + StartFixture.Chips + ",\"carat\":77}");
			lobby.Reply("XXP_CASINO_GetGachaWheel_L2C_1 " + Wheel);
			lobby.Reply("XXP_CASINO_GetSlotMachine_L2C_2 " + Slot);
			lobby.Reply("XXP_CASINO_GetGachaScratch_L2C_1 " + Scratch);
			lobby.Reply("XXP_CASINO_GetCaratGame_L2C_1 " + CaratGame);
			if (ShopControl.FortuneWheelProduct.Count == 0 || ShopControl.FortuneScratchProduct1 == null || ShopControl.CaratGameProduct == null)
			{
				GlobalData.googleProductInfoList = null;
				lobby.Push("XXP_CASINO_GetProductList_L2C_1 " + Products);
			}
			lobby.Push("XXP_CASINO_GetGachaWheel_L2C_1 " + Wheel + " XXP_CASINO_GetSlotMachine_L2C_2 " + Slot + " XXP_CASINO_GetGachaScratch_L2C_1 " + Scratch);
			Assert.True(Run(() => GlobalData.googleProductInfoList != null && ShopControl.FortuneWheelProduct.Count == 1
				&& GlobalData.FortuneWheelCoin == 2 && GlobalData.FortuneSlotCoin == 2 && GlobalData.FortuneScratchCoin == 2, 10));
			GlobalData.FortuneSlotReelIndex.Clear();
			GlobalData.FortuneWheelStartInnerIndex = GlobalData.FortuneWheelStartOuterIndex = 0;
			GlobalData.Chips = StartFixture.Chips;
			GlobalData.Carats = 77;
		}

		public void Dispose()
		{
			Console.SetOut(console);
			PopupManager.instance.CloseAllPopups();
			if (session.ActiveScene != "Lobby") session.Execute("scene Lobby");
			Run(() => session.ActiveScene == "Lobby", 5);
			Run(() => false, 0.2);
		}

		Player.Session session { get { return start.session; } }
		LobbyServer lobby { get { return start.lobby; } }

		// frames of the player loop (the start's step) at a fast pace, until the condition holds
		static bool Run(Func<bool> until, double seconds = 5)
		{
			for (int i = 0; i < seconds / Player.Session.Step; i++)
			{
				if (until()) return true;
				if (i % 10 == 0) Thread.Sleep(2);
				PlayerLoop.Frame(Player.Session.Step);
			}
			return until();
		}

		string Log { get { lock (output) return output.ToString(); } }
		int Sent(string type) { return Regex.Matches(Log, "Send:" + type + "\\b").Count; }
		T Find<T>() where T : Component { return (T)session.Find(typeof(T).Name); }
		static object Field(object owner, string field)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(owner);
			}
			throw new ArgumentException(field);
		}
		static string Text(object owner, string field) { return ((Text)Field(owner, field)).text; }

		// a command, then frames until the scene is loaded
		void Go(string command, string scene)
		{
			session.Execute(command);
			Assert.True(Run(() => session.ActiveScene == scene, 5), command + " -> " + scene);
			Run(() => false, 0.2);
		}

		// ---- fortune games

		[Fact]
		public void FortuneGamesRunFromTheLobbyOnTheServersAnswers()
		{
			lobby.Reply("XXP_CASINO_RunGachaWheel_L2C_1 {\"result\":0,\"winEffectType\":2,\"innerindex\":3,\"outerindex\":5,\"rewardindex\":2,\"bonusindex\":1,\"chip\":50000,\"remainCoin\":1}");
			lobby.Reply("XXP_CASINO_RunSlotMachine_L2C_1 {\"result\":0,\"winEffectType\":2,\"winImage\":8,\"images\":[8,8,8,2],\"param\":[2,5,0,3],\"chip\":100000,\"carat\":1,\"remainCredit\":1}");
			lobby.Reply("XXP_CASINO_RunGachaScratch_L2C_1 {\"result\":0,\"winEffectType\":1,\"chip\":20000,\"remainCoin\":1}");

			Go("call MCasinoLobby.OnClickFortuneGame", "FortuneGameLobby");
			Assert.Equal("50 ~ <color=#fed420><size=32>100,000</size></color>", Text(Find<FortuneGameMenu>(), "WheelMoney"));

			// the wheel: a press of its spin button
			Go("call FortuneGameMenu.OnClickWheel", "FortuneWheel");
			var wheel = Find<FortuneWheel.FortuneWheel>();
			foreach (string handler in new[] { "OnPointDownSpin", "OnPointUpSpin", "OnClickSpin" }) session.Execute("call FortuneWheel." + handler);
			Assert.True(Run(() => wheel.resultPopup.gameObject.activeSelf, 20));
			Assert.Equal(1, Sent("XXP_CASINO_RunGachaWheel_C2L_1"));
			Assert.Equal("500", wheel.resultPopup.totalWinChipText.text);
			Assert.Equal(1, GlobalData.FortuneWheelCoin);
			Assert.Equal("COIN : 1", wheel.spinBtnController.creditCountTxt.text);

			// the slot: one spin, the result popup with the win and the coins the server left
			Go("call FortuneWheel.OnClickClose", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickSlot", "FortuneSlot");
			var slot = Find<FortuneSlot.FortuneSlot>();
			session.Execute("call FortuneSlot.OnClickSpin");
			Assert.True(Run(() => slot.resultPopup.gameObject.activeSelf, 20));
			Assert.Equal("1,000", slot.resultPopup.totalWinChipText.text);
			Assert.Equal("1", slot.resultPopup.totalWinCaratText.text);
			Assert.Equal("COIN : 1", slot.coinCountText.text);

			// the scratch card: an auto scratch and its result
			Go("call FortuneSlot.OnClickClose", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickScratch", "FortuneScratch");
			var scratch = Find<MScratch>();
			Assert.Equal("FORTUNE SLOT TICKETS:2", scratch._txtMyTicket.text);
			session.Execute("call MScratch.OnClickAutoScratch");
			Assert.True(Run(() => scratch.resultEffectAnimator.gameObject.activeSelf, 5));
			Assert.Equal("You Have Earned <color=#ffbe00>200</color>", Text(scratch, "_txtEffectResultChip"));
			Assert.Equal("FORTUNE SLOT TICKETS:1", scratch._txtMyTicket.text);
			Assert.True(Run(() => scratch._btnClickToStart.activeSelf, 10));     // the round ends on its own

			// a refused auto scratch: the error, then auto off and the start button back
			lobby.Reply("XXP_CASINO_RunGachaScratch_L2C_1 {\"result\":5}");
			try
			{
				session.Execute("call MScratch.OnClickAutoScratch");
				Assert.True(Run(() => PopupManager.instance.GetPopup(PopupType.SystemPopup).gameObject.activeSelf, 5));
				Run(() => false, 0.3);
				Assert.False((bool)Field(scratch, "_bAutoScratch"));
				Assert.True(scratch._btnClickToStart.activeSelf);
			}
			finally
			{
				lobby.Reply("XXP_CASINO_RunGachaScratch_L2C_1 {\"result\":0}");
			}

			Go("call MScratch.OnClickClose", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickHome", "Lobby");
		}

		[Fact]
		public void WheelTurnsOnFromWhereItStoppedAutoSpinsUntilTheCoinsRunOutAndAFailedSpinAsksForTheWheelAgain()
		{
			lobby.Reply("XXP_CASINO_RunGachaWheel_L2C_1 {\"result\":0,\"winEffectType\":2,\"innerindex\":3,\"outerindex\":5,\"rewardindex\":2,\"bonusindex\":1,\"chip\":50000,\"remainCoin\":1}");
			Go("call MCasinoLobby.OnClickFortuneGame", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickWheel", "FortuneWheel");
			var wheel = Find<FortuneWheel.FortuneWheel>();

			// a long press turns auto on: the button shows the auto state, spins follow each other until no coin is left
			session.Execute("call FortuneWheel.OnPointDownSpin");
			Run(() => false, 1.2);
			session.Execute("call FortuneWheel.OnPointUpSpin");
			Assert.Contains("_OnNormalAuto", Log);
			Assert.True(wheel.spinBtnController.haveCredit_Normal_Auto.gameObject.activeSelf);
			session.Execute("call FortuneWheel.OnClickSpin");
			Assert.True(Run(() => Log.Contains("_resultData.innerindex 3"), 5));
			lobby.Reply("XXP_CASINO_RunGachaWheel_L2C_1 {\"innerindex\":7,\"outerindex\":0,\"rewardindex\":0,\"bonusindex\":0,\"chip\":20000,\"remainCoin\":0}");
			Assert.True(Run(() => wheel.resultPopup.gameObject.activeSelf, 20));
			Assert.Equal(2, Sent("XXP_CASINO_RunGachaWheel_C2L_1"));
			// each spin turns five times less a segment (22.5 degrees) for each step from where it stopped: 1800 - 3 * 22.5
			// from 0 (292.5), then 1800 - (7 - 3) * 22.5 on; the outer wheel the other way (-1800 - 5 * 22.5), and not at
			// all on a spin that wins nothing inside
			Assert.Equal(202.5f, wheel.innerWheel.rotation.eulerAngles.z, 1);
			Assert.Equal(247.5f, wheel.outerWheel.rotation.eulerAngles.z, 1);
			Assert.Equal(7, GlobalData.FortuneWheelStartInnerIndex);
			Assert.Equal(5, GlobalData.FortuneWheelStartOuterIndex);
			Assert.Equal("700", wheel.resultPopup.totalWinChipText.text);
			Assert.True(wheel.buyCoinButton.activeSelf);

			// the server refuses a spin: the error, the wheel asked for again, the spin button left disabled
			GlobalData.FortuneWheelCoin = 1;
			wheel.resultPopup.OnClickClose();
			wheel.Init();
			Assert.True(wheel.spinBtn.interactable);
			lobby.Reply("XXP_CASINO_RunGachaWheel_L2C_1 {\"result\":7}");
			session.Execute("call FortuneWheel.OnClickSpin");
			Assert.True(Run(() => Sent("XXP_CASINO_GetGachaWheel_C2L_1") == 1, 5));
			Assert.True(Run(() => PopupManager.instance.GetPopup(PopupType.SystemPopup).gameObject.activeSelf, 5));
			Assert.Equal("Error to spin", Text(PopupManager.instance.GetPopup(PopupType.SystemPopup), "_messageTxt"));
			Assert.False(wheel.spinBtn.interactable);
			lobby.Reply("XXP_CASINO_RunGachaWheel_L2C_1 {\"result\":0}");
		}

		[Fact]
		public void SlotReelsStopOnTheServersIndicesAndARefusedSpinStopsThem()
		{
			lobby.Reply("XXP_CASINO_RunSlotMachine_L2C_1 {\"result\":0,\"winEffectType\":2,\"winImage\":8,\"images\":[8,8,8,2],\"param\":[2,5,0,3],\"chip\":100000,\"carat\":0,\"remainCredit\":1}");
			Go("call MCasinoLobby.OnClickFortuneGame", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickSlot", "FortuneSlot");
			var slot = Find<FortuneSlot.FortuneSlot>();
			// a reel starts on its first jackpot symbol (6), the bonus reel on its first bonus (0)
			Assert.Equal(new[] { 0, 7, 3, 0 }, GlobalData.FortuneSlotReelIndex);
			Assert.Equal(new[] { 6, 6, 6, 0 }, slot.reelList.Select(r => r.reelScroll.GetMiddleItem().symbolIndex));

			session.Execute("call FortuneSlot.OnClickSpin");
			// the winning symbol's border lights on the three reels (effect winImage - 6) and the bonus reel's on its symbol
			Assert.True(Run(() => slot.reelList[3].borderEffect[2].gameObject.activeSelf, 20));
			Assert.True(slot.reelList.Take(3).All(r => r.borderEffect[2].gameObject.activeSelf));
			// each reel stops with the item of the server's index in the middle
			Assert.Equal(new[] { 2, 5, 0, 3 }, GlobalData.FortuneSlotReelIndex);
			Assert.Equal(new[] { 8, 8, 8, 3 }, slot.reelList.Select(r => r.reelScroll.GetMiddleItem().symbolIndex));
			Assert.Equal(new[] { 2, 5, 0, 3 }, slot.reelList.Select(r => r.reelScroll.GetMiddleItem().index));
			Assert.True(Run(() => slot.resultPopup.gameObject.activeSelf, 10));
			Assert.Equal("1,000", slot.resultPopup.totalWinChipText.text);

			// buying coins ends unpaid; a refused spin stops the reels, asks for the machine again and shows the error
			GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.None;
			session.Execute("call FortuneSlot.OnClickBuyCoin 0");
			Assert.True(Run(() => GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.Failed, 5));
			Assert.Contains("purchase gg_gs1: unpaid", Log);
			Assert.Equal(1, GlobalData.FortuneSlotCoin);
			lobby.Reply("XXP_CASINO_RunSlotMachine_L2C_1 {\"result\":5}");
			session.Execute("call FortuneSlot.OnClickSpin");
			Assert.True(Run(() => Sent("XXP_CASINO_GetSlotMachine_C2L_2") == 1, 5));
			Assert.True(Run(() => PopupManager.instance.GetPopup(PopupType.SystemPopup).gameObject.activeSelf, 5));
			Assert.False((bool)Field(slot, "_isSpinning"));
			lobby.Reply("XXP_CASINO_RunSlotMachine_L2C_1 {\"result\":0}");
		}

		[Fact]
		public void ScratchCardOpensWhenTheRubbedShareReachesTheOpenRatioAndWithoutTicketsOffersThePacks()
		{
			lobby.Reply("XXP_CASINO_RunGachaScratch_L2C_1 {\"result\":0,\"winEffectType\":0,\"chip\":5000000,\"remainCoin\":0}");
			Go("call MCasinoLobby.OnClickFortuneGame", "FortuneGameLobby");
			Go("call FortuneGameMenu.OnClickScratch", "FortuneScratch");
			var scratch = Find<MScratch>();

			// rubbing before the server's card is in scratches nothing
			session.Execute("call MScratch.OnDrag");
			Assert.Equal(0f, scratch.GetEraseRatio());
			session.Execute("call MScratch.OnClickClickToStart");
			Assert.True(Run(() => (bool)Field(scratch, "_bEnableScratch"), 5));
			// a rub clears the brush's round (width 20: 293 of the mask's 100 x 100 pixels); rubbing the same spot counts
			// again, and the card opens once the count reaches 70 %
			session.Execute("call MScratch.OnBeginDrag");
			session.Execute("call MScratch.OnDrag");
			Assert.Equal(0.0293f, scratch.GetEraseRatio(), 4);
			for (int i = 0; i < 22; i++) session.Execute("call MScratch.OnDrag");
			Assert.True(scratch.GetEraseRatio() < 0.7f);
			Assert.False(scratch.resultEffectAnimator.gameObject.activeSelf);
			session.Execute("call MScratch.OnDrag");
			Assert.True(scratch.GetEraseRatio() >= 0.7f);
			Assert.True(Run(() => scratch.resultEffectAnimator.gameObject.activeSelf, 2));
			Assert.Equal("You Have Earned <color=#ffbe00>50,000</color>", Text(scratch, "_txtEffectResultChip"));

			// collected: a fresh card, and with no ticket left the packs to buy; buying ends unpaid
			session.Execute("call MScratch.OnClickCollect");
			Assert.Equal(0f, scratch.GetEraseRatio());
			Assert.True(scratch._purchaseBtns.activeSelf);
			Assert.False(scratch._btnClickToStart.activeSelf);
			Assert.Equal("+2 FREE TICKETS", scratch._txtFreeTickets.text);
			GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.None;
			session.Execute("call MScratch.OnClickPurchase2");
			Assert.True(Run(() => GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.Failed, 5));
			Assert.Contains("purchase gg_gc02: unpaid", Log);
			Assert.Equal(0L, GlobalData.FortuneScratchCoin);
		}

		// ---- carat games

		[Fact]
		public void CaratWheelStopsOnTheAmountPaidAndTheMatchGameWinsOnTheFirstTypeThreeTimes()
		{
			// the match game's face order: 5 (K) is the first type to come three times, at the 1st, 3rd and 5th card
			lobby.Reply("XXP_CASINO_RunCaratGame_L2C_1 {\"chip\":2000000,\"param\":[5,6,5,1,5,2,3,4,7,0,1,2,3,4,6,7,0,1,2,3,4,6,7,0]}");
			session.Execute("call MCasinoLobby.OnClickCaratGame");
			var popup = Find<CaratGamePopup>();
			session.Execute("call CaratGamePopup.OnWheelBtn");
			var wheel = Find<CaratWheelController>();
			Assert.True(Run(() => wheel.gameObject.activeInHierarchy, 5));
			Assert.Equal(" 10", Text(wheel, "_creditLabel"));

			// the wheel: the inner wheel stops on the segment of the amount won (chip / 100 = 20,000: the 6th)
			session.Execute("call CaratWheelController.OnSpin");
			Assert.True(Run(() => (int)Field(wheel, "_innerCurrentIndex") == 5, 5));
			var inner = (Wheel)Field(wheel, "_innerWheel");
			Assert.True(Run(() => !inner.spinning, 5));
			Assert.Equal(5 * 22.5f, inner._pivot.transform.localRotation.eulerAngles.z, 1);
			var bar = (CaratGameCommonUI)Field(popup, "_commonUI");
			Assert.Equal("67", Text(bar, "_labelCarats"));
			Assert.Equal(1, Sent("XXP_CASINO_RunCaratGame_C2L_1"));

			// the match game: the cards open in the server's order; the third K ends the round, the rest open
			Assert.True(Run(() => bar.IsEnable, 5));
			bar.OnLobbyBtn();
			session.Execute("call CaratGamePopup.OnMatchGameBtn");
			var match = Find<MatchGameController>();
			Assert.True(Run(() => match.gameObject.activeInHierarchy, 5));
			session.Execute("call MatchGameController.OnStartBtn");
			Assert.True(Run(() => Sent("XXP_CASINO_RunCaratGame_C2L_1") == 2 && ((Queue<long>)Field(match, "_anserQueue")).Count == 24, 5));
			for (int card = 0; card < 5; card++)
			{
				Assert.True(match.IsOpenState);
				session.Execute("call MatchItemButton#" + card + ".OnClick");
				Run(() => false, 0.3);
			}
			Assert.False(match.IsOpenState);
			Assert.Equal(MatchItem.TYPE.K, (MatchItem.TYPE)Field(match, "_win"));
			Assert.Empty((Queue<long>)Field(match, "_anserQueue"));
			Assert.DoesNotContain("Be incorrect reward", Log);
			var results = (List<MatchItem>)Field(match, "_resultItems");
			Assert.True(Run(() => results.All(r => r.gameObject.activeSelf), 5));
			Assert.StartsWith("20,000", Text(match, "_resultAmount"));
		}

		[Fact]
		public void CaratGamesRefuseASpinWithoutTheCaratsAndFlagAWinThatIsNotThePayTables()
		{
			session.Execute("call MCasinoLobby.OnClickCaratGame");
			var popup = Find<CaratGamePopup>();
			lobby.Reply("XXP_CASINO_GetCaratGame_L2C_1 {\"credit\":100}");
			session.Execute("call CaratGamePopup.OnWheelBtn");
			var wheel = Find<CaratWheelController>();
			Assert.True(Run(() => wheel.gameObject.activeInHierarchy && Text(wheel, "_creditLabel") == " 100", 5));
			session.Execute("call CaratWheelController.OnSpin");
			Run(() => false, 0.3);
			Assert.Equal("You do not have enough carats.", Text(PopupManager.instance.GetPopup(PopupType.SystemPopup), "_messageTxt"));
			Assert.Equal(0, Sent("XXP_CASINO_RunCaratGame_C2L_1"));

			// a match game paid other than the pay table says for the winning type is played out and logged
			lobby.Reply("XXP_CASINO_GetCaratGame_L2C_1 {\"credit\":10}");
			lobby.Reply("XXP_CASINO_RunCaratGame_L2C_1 {\"chip\":7,\"param\":[0,0,0,1,2,3,4,5,6,7,1,2,3,4,5,6,7,1,2,3,4,5,6,7]}");
			((CaratGameCommonUI)Field(popup, "_commonUI")).OnLobbyBtn();
			session.Execute("call CaratGamePopup.OnMatchGameBtn");
			var match = Find<MatchGameController>();
			Assert.True(Run(() => match.gameObject.activeInHierarchy, 5));
			session.Execute("call MatchGameController.OnStartBtn");
			Assert.True(Run(() => ((Queue<long>)Field(match, "_anserQueue")).Count == 24, 5));
			for (int card = 0; card < 3; card++)
			{
				session.Execute("call MatchItemButton#" + card + ".OnClick");
				Run(() => false, 0.3);
			}
			Assert.Equal(MatchItem.TYPE.JOKER, (MatchItem.TYPE)Field(match, "_win"));
			Assert.Contains("[MatchGame] Be incorrect reward.. [JOKER], [JOKER], _winChip:7, rewardChip:100000000", Log);
		}

		// ---- slot machines

		[Fact]
		public void SlotMachinesOpenTheirPopupWhereTheyPlayAndTheServersMachineListReachesTheClient()
		{
			string country = GlobalData.CountryCode;
			try
			{
				GlobalData.CountryCode = "JP";
				session.Execute("call MCasinoLobby.OnClickHangameSlots");
				Assert.True(Run(() => Find<SlotPlayPopup>()?.gameObject.activeInHierarchy == true, 2));
				session.Execute("call SlotPlayPopup.OnClose");
				Run(() => false, 0.2);

				GlobalData.CountryCode = "US";
				session.Execute("call MCasinoLobby.OnClickHangameSlots");
				Run(() => false, 0.2);
				Assert.Contains("[Application] OpenURL " + GlobalData.URL_HAMGAME_SLOTS, Log);
				Assert.False(Find<SlotPlayPopup>().gameObject.activeInHierarchy);
			}
			finally
			{
				GlobalData.CountryCode = country;
			}

			lobby.Push("XXP_SLOT_GetMachineList_L2C_1 {\"machines\":[{\"machineNo\":1,\"title\":\"Lucky 7\",\"ready\":true,\"on\":true,\"opened\":true},"
				+ "{\"machineNo\":2,\"title\":\"Cherry\",\"locked\":true}]} XXP_SLOT_UnlockMachine_L2C_1 {\"machineNo\":2,\"errorCode\":0} "
				+ "XXP_SLOT_PayLines_1 {\"type\":1,\"count\":2,\"normal\":[{\"lineNo\":1,\"pattern\":21845},{\"lineNo\":2,\"pattern\":43690}]}");
			Assert.True(Run(() => Log.Contains("-XXP_SLOT_PayLines_1"), 5));
			Assert.Contains("  title:Cherry\n  ready:False\n  on:False\n  locked:True", Log.Replace("\r", ""));
			Assert.Contains("<-XXP_SLOT_UnlockMachine_L2C_1\n machineNo:2\n errorCode:0", Log.Replace("\r", ""));
			Assert.Contains("  lineNo:2\n  pattern:43690", Log.Replace("\r", ""));
		}
	}
}
