/*
 * These xUnit tests drive the shop, purchases, VIP classes, lobby bonuses and settings of the
 * running game client from its lobby scene, checking UI text, global state and the messages sent.
 * Each test pushes or queues server messages through the shared fixture's lobby server and
 * advances the player loop with Run until a condition holds. Console output is captured per test
 * so Logged and Sent can inspect the client's log and its "Send:" lines. The constructor puts the
 * lobby, the VIP table, the products and the parameters back in place, sets VIP class 1 and makes
 * purchases unpaid; Dispose restores the console and closes popups.
 */
using System;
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
	// Shop and purchases, VIP, bonuses, settings, from the lobby as the start joins it.
	[Collection("Engine")]
	public class ShopTests : IDisposable
	{
		/// <summary>
		/// Six products: the shop lists the rg and lg packs, the allin banner uses the two allin
		/// packs, and the coin bank uses gg_cb_01; the chip totals asserted below are worked from
		/// chipBase, discountRate and the class purchase reward.
		/// </summary>
		public const string Products = "{\"storeID\":\"GG\",\"productList\":["
			+ "{\"productID\":\"gg_rg_01\",\"chip\":100000,\"chipBase\":100000,\"vipPoint\":10,\"priceList\":[{\"currency\":\"USD\",\"price\":0.99}]},"
			+ "{\"productID\":\"gg_rg_02\",\"chip\":600000,\"chipBase\":500000,\"discountRate\":0.2,\"vipPoint\":50,\"priceList\":[{\"currency\":\"USD\",\"price\":4.99}]},"
			+ "{\"productID\":\"gg_lg_01\",\"chip\":5000000,\"chipBase\":5000000,\"discountRate\":0.5,\"vipPoint\":500,\"priceList\":[{\"currency\":\"USD\",\"price\":49.99}]},"
			+ "{\"productID\":\"gg_pu01_allin\",\"chip\":300000,\"chipBase\":200000,\"discountRate\":0.5,\"vipPoint\":20,\"priceList\":[{\"currency\":\"USD\",\"price\":1.99}]},"
			+ "{\"productID\":\"gg_rp01_allin\",\"chip\":900000,\"chipBase\":500000,\"discountRate\":0.8,\"vipPoint\":40,\"priceList\":[{\"currency\":\"USD\",\"price\":3.99}]},"
			+ "{\"productID\":\"gg_cb_01\",\"chip\":900000,\"chipBase\":900000,\"vipPoint\":30,\"priceList\":[{\"currency\":\"USD\",\"price\":2.99}]}]}";

		/// <summary>
		/// Shared across the collection, so scene, globals and static shop state carry over from
		/// test to test; the constructor resets what the tests depend on.
		/// </summary>
		readonly StartFixture start;
		/// <summary>
		/// Receives everything the client writes to the console during one test; Log, Logged and
		/// Sent read it.
		/// </summary>
		readonly StringWriter output = new StringWriter();
		/// <summary>
		/// The console writer in place before this test, put back by Dispose.
		/// </summary>
		readonly TextWriter console = Console.Out;

		// The signed-in lobby of the start, with what the server sends after the join: the VIP class table, the products
		// (registered as at the first login), the parameters.
		public ShopTests(StartFixture start)
		{
			this.start = start;
			// Capture must start before any scene or lobby work so the log holds every send of
			// this test.
			Console.SetOut(output);
			// back in the lobby, joined, whatever an earlier test left
			if (session.ActiveScene != "Lobby") session.Execute("scene Lobby");
			// Rejoins only when no lobby is joined, so a joined lobby is never joined twice.
			if (Lobbies() == 0) session.Execute("call LobbyNetworkController.ConnectLobby");
			Run(() => session.ActiveScene == "Lobby" && MCasinoLobby.instance != null && Lobbies() > 0, 10);
			// The tables are pushed again only when an earlier test left them missing or changed,
			// checked by the class count of 4 and the coin bank product registered from Products.
			if (GlobalData.VIPRewardTableData == null || GlobalData.VIPRewardTableData.classList.Count != 4 || ShopControl.CoinBankProduct?.productID != "gg_cb_01")
			{
				start.lobby.Push("XXP_CASINO_VIPRewardTable_L2C_2 {\"after2ndUpgradeReward\":0.5,\"classList\":["
					+ "{\"vipClass\":0,\"point\":0},"
					+ "{\"vipClass\":1,\"point\":100,\"purchaseReward\":0.1,\"upgradeReward\":50000,\"monthlyBonusChip\":100000,\"monthlyBonusCarat\":1},"
					+ "{\"vipClass\":2,\"point\":1000,\"purchaseReward\":0.2,\"limitVIPOffer\":true,\"upgradeReward\":200000,\"monthlyBonusChip\":500000},"
					+ "{\"vipClass\":3,\"point\":5000,\"purchaseReward\":0.3,\"upgradeReward\":600000}]}");
				// Cleared so the wait below only succeeds once the pushed product list has been
				// registered again.
				GlobalData.googleProductInfoList = null;
				start.lobby.Push("XXP_CASINO_GetProductList_L2C_1 " + Products);
				start.lobby.Push("XXP_CASINO_GetParameters_L2C_1 {\"BET_POINT_TO_CARAT\":1000,\"TIME_BONUS_INTERVAL\":3600}");
				Assert.True(Run(() => GlobalData.VIPRewardTableData?.classList.Count == 4 && GlobalData.googleProductInfoList != null
					&& ShopControl.CoinBankProduct?.productID == "gg_cb_01" && GlobalData.BET_POINT_TO_CARAT == 1000, 10),
					"the lobby after the join: scene=" + session.ActiveScene + " lobbies=" + Lobbies() + " vip=" + GlobalData.VIPRewardTableData?.classList.Count + " store=" + (GlobalData.googleProductInfoList != null) + " cb=" + ShopControl.CoinBankProduct?.productID + " bet=" + GlobalData.BET_POINT_TO_CARAT);
			}
			// Class 1 gives a 10% purchase reward, which every shop total in these tests includes.
			GlobalData.VipClass = 1;
			// Purchases default to the unpaid path; a test sets this to true just before a
			// purchase that must succeed.
			HspBillingStandIn.NextPurchasePaid = false;
			PopupManager.instance.CloseAllPopups();
			Run(() => false, 0.1);      // the closed popups go at the end of the frame
		}

		public void Dispose()
		{
			// Restored first so later tests and the runner write to the real console again.
			Console.SetOut(console);
			GlobalData.VipClass = 0;
			PopupManager.instance.CloseAllPopups();
			Run(() => false, 0.1);
		}

		Player.Session session { get { return start.session; } }
		LobbyServer lobby { get { return start.lobby; } }

		// frames of the player loop at a fast pace, until the condition holds
		bool Run(Func<bool> until, double seconds = 5)
		{
			// The loop runs seconds × 10 frames of 0.1 s game time, with a 2 ms real sleep each,
			// so Run(…, 5) tries at most 50 frames; Run(() => false, 0.1) simply advances one
			// frame.
			for (int i = 0; i < seconds * 10; i++)
			{
				if (until()) return true;
				Thread.Sleep(2);
				PlayerLoop.Frame(0.1f);
			}
			// The condition is checked once more after the last frame, so a change made by that
			// frame still counts.
			return until();
		}

		/// <summary>
		/// Reads the whole captured text under a lock on the writer, as a fresh snapshot on every
		/// call.
		/// </summary>
		string Log { get { lock (output) return output.ToString(); } }
		bool Logged(string text) { return Log.Contains(text); }
		/// <summary>
		/// The \b after the type stops one message type from matching a longer name that continues
		/// it with a letter, digit or underscore.
		/// </summary>
		int Sent(string type) { return Regex.Matches(Log, "Send:" + type + "\\b").Count; }
		/// <summary>
		/// Number of lobbies the client is joined to; tests compare it before and after purchases
		/// to check that no lobby is joined a second time.
		/// </summary>
		static int Lobbies() { return XLO.Client.Creator.GetIXLOClient().GetLobbyManager().GetMyLobbyList().GetCount(); }

		T Find<T>() where T : Component { return (T)session.Find(typeof(T).Name); }

		bool Active<T>() where T : Component
		{
			T c = Find<T>();
			return c != null && c.gameObject.activeInHierarchy;
		}

		ShopPopupItem Item(string productID)
		{
			// Includes inactive rows; First throws when the open shop has no row for the product.
			return Find<ShopPopup2>().GetComponentsInChildren<ShopPopupItem>(true).First(i => i._info != null && i._info.productID == productID);
		}

		static string Text(Component owner, string field)
		{
			// Fields are looked up one declared type at a time, walking up the bases, because a
			// private field declared on a base class is not returned by GetField on the derived
			// type.
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				// The field must hold a UnityEngine.UI.Text, otherwise the cast throws; a missing
				// field throws ArgumentException with its name.
				if (fi != null) return ((Text)fi.GetValue(owner)).text;
			}
			throw new ArgumentException(field);
		}

		// ---- shop and purchases

		[Fact]
		public void ShopListsTheProductsAndAnUnpaidPurchaseEndsOnTheFailurePath()
		{
			long chips = GlobalData.Chips;
			int closes = Sent("XXP_CASINO_GetPopups_Infomation_C2L_1");
			session.Execute("call MCasinoLobby.OnClickShop");
			Run(() => false, 0.1);

			// limited packs first, then the regular ones by base chips; totals with the class-1 purchase bonus
			var rows = Find<ShopPopup2>().GetComponentsInChildren<ShopPopupItem>().Select(i => i._info.productID).ToArray();
			// Only active rows are listed: the limited pack first, then gg_rg_02 (base 500000)
			// before gg_rg_01 (base 100000); the allin and coin bank products are not shown.
			Assert.Equal(new[] { "gg_lg_01", "gg_rg_02", "gg_rg_01" }, rows);
			// Displayed chips are in hundreds: chipBase 500000 shows as 5,000.
			Assert.Equal("5,000", Text(Item("gg_rg_02"), "_txtBaseChip"));
			// 500000 × (1 + 0.2 discount + 0.1 class reward) = 650000 chips, shown as 6,500.
			Assert.Equal("6,500", Text(Item("gg_rg_02"), "_txtTotalChip"));

			int lobbies = Lobbies();
			Item("gg_rg_02").OnPurchaseBtn();
			// The first wait ends on the failure code; the extra half second lets the failure
			// handling finish before the popup and chip checks.
			Run(() => GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.Failed, 5);
			Run(() => false, 0.5);
			Assert.True(Logged("purchase gg_rg_02: unpaid"));
			Assert.Equal(GlobalData.PurchaseResultCode.Failed, GlobalData.PurchaseResult);
			Assert.False(Active<PurchaseRewardPopup>());
			Assert.False(Find<ShopPopup2>().IsPurchase());
			Assert.Equal(chips, GlobalData.Chips);
			Assert.Equal(lobbies, Lobbies());       // the lobby it is joined to is not joined a second time

			session.Execute("call ShopPopup2.OnClose");
			// Closing the shop sends the popup-list request; the count taken before the test
			// separates it from earlier sends.
			Run(() => Sent("XXP_CASINO_GetPopups_Infomation_C2L_1") > closes, 5);
			Assert.True(Run(() => Logged(" popupTriggerType:3"), 5));        // the server's answer names the trigger asked
		}

		[Fact]
		public void PaidPurchaseShowsTheRewardAndTheShopAsksForThePurchasePopups()
		{
			PopupManager.instance.OpenPopup(PopupType.ShopPopup);
			// Set just before the purchase so only this purchase is paid.
			HspBillingStandIn.NextPurchasePaid = true;
			Item("gg_rg_01").OnPurchaseBtn();
			Assert.True(Run(() => Active<PurchaseRewardPopup>(), 5));
			// 100000 × (1 + 0.1 class reward) = 110000 chips, shown as 1,100.
			Assert.Equal("1,100", Text(Find<PurchaseRewardPopup>(), "_chipTxt"));
			Assert.Equal(GlobalData.PurchaseResultCode.CasinoLobby, GlobalData.PurchaseResult);

			Find<PurchaseRewardPopup>().OnClose();
			Find<ShopPopup2>().OnClose();
			// Trigger type 4 is asked after a paid purchase, where the unpaid case in the first
			// test asks type 3.
			Assert.True(Run(() => Logged(" popupTriggerType:4"), 5));
			Assert.False(Find<ShopPopup2>().IsPurchase());
		}

		[Fact]
		public void LimitedPackNeedsItsVipClassUntilTheServerUpgradesTheUser()
		{
			PopupManager.instance.OpenPopup(PopupType.ShopPopup);
			Item("gg_lg_01").OnPurchaseBtn();
			// Class 1 is below the pack's required class, so a system popup opens instead of a
			// purchase and no purchase line is logged.
			Assert.True(Active<SystemPopup>());
			Assert.Equal("LEARN MORE", Text(Find<SystemPopup>(), "_rightButtonTxt"));
			Assert.False(Logged("purchase gg_lg_01"));

			// Pushed unsolicited, the way the server announces an upgrade.
			lobby.Push("XXP_CASINO_VIPClassUpgrade_L2C_2 {\"upgradeList\":[{\"vipClass\":2,\"changeType\":1}]}");
			Assert.True(Run(() => Active<VIPUpgradePopup>(), 5));
			Find<VIPUpgradePopup>().OnCollect();
			Assert.Equal(2, GlobalData.VipClass);
			// the open shop takes the new class's bonus
			Assert.Equal("85,000", Text(Item("gg_lg_01"), "_txtTotalChip"));      // +50% discount +20% class
			Item("gg_lg_01").OnPurchaseBtn();
			Assert.True(Run(() => Logged("purchase gg_lg_01: unpaid"), 5));
		}

		[Fact]
		public void ShopControlSortsProductsIntoTheirSlots()
		{
			// ShopControl keeps its slots in static state, so the test clears them and registers
			// its own products.
			ShopControl.ClearProductID();
			foreach (var (id, chipBase) in new[] { ("gg_rg_a", 10L), ("gg_rg_b", 30L), ("gg_lg_a", 5L), ("gg_cb_1", 1L), ("gg_cb_2", 2L), ("gg_gs_1", 1L), ("gg_gc01", 1L) })
				ShopControl.SetProductID(new XXP_CASINO_Product_1 { productID = id, chipBase = chipBase });
			// Regular packs are ordered by chipBase from high to low: 30 before 10.
			Assert.Equal(new[] { "gg_rg_b", "gg_rg_a" }, ShopControl.ShopProductRgList.Select(p => p.productID));
			Assert.Equal("gg_lg_a", Assert.Single(ShopControl.ShopProductLgList).productID);
			// With two coin bank products, the first registered one is kept.
			Assert.Equal("gg_cb_1", ShopControl.CoinBankProduct.productID);
			Assert.Single(ShopControl.FortuneSlotProduct);
			Assert.Equal("gg_gc01", ShopControl.FortuneScratchProduct0.productID);
			Assert.Null(ShopControl.FortuneScratchProduct1);

			// as the lobby registered them
			ShopControl.ClearProductID();
			// The lobby's product list is registered again so later tests and the constructor's
			// check find gg_cb_01 and the real packs.
			GlobalData.ProductList.ForEach(ShopControl.SetProductID);
		}

		[Fact]
		public void DeliveryCountsFortuneCoinsOnceAndAsksForTheCaratExchange()
		{
			// a purchase reconnects the lobby: the lobby it is joined to is not joined a second time
			int lobbies = Lobbies();
			PopupManager.instance.OpenPopup(PopupType.ShopPopup);
			Item("gg_rg_01").OnPurchaseBtn();
			Run(() => false, 1);
			Assert.Equal(lobbies, Lobbies());

			// each delivery that arrives adds its coins once (unknown coin types none) and asks for the carat exchange
			int coins = GlobalData.FortuneSlotCoin, exchanges = Sent("XXP_CASINO_GetCaratExchange_C2L_1");
			lobby.Push("XXP_CASINO_RequestItemDelivery_L2C_3 {\"chip\":500000,\"gachaCoins\":[{\"coinType\":1,\"count\":3},{\"coinType\":9,\"count\":5}]}");
			Assert.True(Run(() => Sent("XXP_CASINO_GetCaratExchange_C2L_1") > exchanges, 5));
			Run(() => false, 0.5);
			// Only coinType 1 counts, 3 coins per delivery, and the number of carat exchange
			// requests sent stands for the number of deliveries handled; coinType 9 adds nothing.
			Assert.Equal(coins + 3 * (Sent("XXP_CASINO_GetCaratExchange_C2L_1") - exchanges), GlobalData.FortuneSlotCoin);
		}

		[Fact]
		public void AllinBannerInTheLobbyBuysOutsideAGame()
		{
			// The reply is set before the click, ahead of the request the banner sends for its
			// product.
			lobby.Reply("XXP_CASINO_GetPurchaseProductID_L2C_1 {\"productid\":\"gg_pu01_allin\"}");
			session.Execute("call MCasinoLobby.OnClickAllinBanner 3600");
			Assert.True(Run(() => Active<AllinPopup>(), 5));
			// 200000 base + 50% discount + 10% class bonus, in whole chips; the next pack is 200% more
			Assert.Equal("3,200", Find<AllinPopup>()._Type1Text[0].text);
			// 200 matches gg_rp01_allin's 900000 chips against gg_pu01_allin's 300000.
			Assert.Equal(200, Find<AllinPopup>()._nextAddBonusPercent);

			Find<AllinPopup>().PurchaseCashItem();
			Assert.True(Run(() => GlobalData.PurchaseResult == GlobalData.PurchaseResultCode.Failed && Logged("purchase gg_pu01_allin: unpaid"), 5));
		}

		[Fact]
		public void SpecialOfferShowsItsBonusAndAnUnpaidPurchaseKeepsIt()
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			// Emptied so the pushed offer is the only one and the priority offer is this one.
			SpecialOfferProc.specialOfferItemList.Clear();
			lobby.Push("XXP_CASINO_GetSpecialOffer_Infomation_L2C_1 {\"specialOffers\":[{\"id\":7,\"imageUrl\":\"http://google.com/o.png\",\"order\":1,\"startDate\":" + (now - 60)
				+ ",\"endDate\":" + (now + 86400) + ",\"miniteOfDisplay\":60,\"hourOfCoolTime\":24,\"productCode\":\"gg_rg_02\",\"additionalBonusPercent\":30}]}");
			Assert.True(Run(() => SpecialOfferProc.GetPrioritySpecialOffer() != null, 5));

			session.Execute("call TimePromotionBanner.OnClickBanner");
			Assert.True(Run(() => Active<SpecialOfferPopup>(), 5));
			SpecialOfferPopup popup = Find<SpecialOfferPopup>();
			// 40 is the offer's 30 plus the 10 of class 1; 7,000 is 700000 chips, 500000 base with
			// 40% on top.
			Assert.Equal("+40% bonus", popup.bonusPercent.text);
			Assert.Equal("7,000", popup.getChip.text);

			popup.OnBuyNow();
			Assert.True(Run(() => Logged("purchase gg_rg_02: unpaid"), 5));
			Run(() => false, 0.3);
			Assert.Equal(GlobalData.PurchaseResultCode.Failed, GlobalData.PurchaseResult);
			// After the failed purchase no offer is marked as bought, the popup stays open and the
			// offer stays first in priority.
			Assert.Equal(-1, SpecialOfferProc.offeredID);
			Assert.True(popup.gameObject.activeSelf);
			Assert.Same(SpecialOfferProc.specialOfferItemList[0], SpecialOfferProc.GetPrioritySpecialOffer());
		}

		// ---- VIP

		[Fact]
		public void VipPopupShowsStatusHistoryAndTheRecommendedProduct()
		{
			// All three replies are queued before the popup opens, since opening it and pressing
			// Add Point send the requests.
			lobby.Reply("XXP_CASINO_GetVIPStatus_L2C_2 {\"status\":{\"vipClass\":1,\"expirePoint\":20,\"expireDate\":1798761600,\"currentVIPPoint\":400}}");
			lobby.Reply("XXP_CASINO_GetVIPHist_L2C_2 {\"histList\":[{\"vipClass\":1,\"changeType\":1,\"log_ymdt\":1764547200},{\"vipClass\":0,\"changeType\":2,\"log_ymdt\":1761955200}]}");
			lobby.Reply("XXP_CASINO_GetPurchaseProductID_L2C_1 {\"productid\":\"gg_rg_02\"}");
			PopupManager.instance.OpenPopup(PopupType.VIPPopup);
			VIPPopup vip = Find<VIPPopup>();
			VIPStatus status = vip.GetComponentsInChildren<VIPStatus>(true).First();
			Assert.True(Run(() => status.currentVIPPointTxt.text == "400", 5));
			// The monthly bonus of class 1, 100000 chips, shown as 1,000; now and next points are
			// the thresholds of classes 1 and 2.
			Assert.Equal("1,000", status.chipTxt.text);
			Assert.Equal("100", status.nowPointTxt.text);
			Assert.Equal("1,000", status.nextPointTxt.text);
			Assert.Equal("280", status.remainPointTxt.text);      // 400 held - 20 expiring - 100 for the class

			// Both history entries get an active row.
			Assert.Equal(2, vip.GetComponentsInChildren<VIPHistoryListItem>(true).Count(i => i.gameObject.activeSelf));
			vip.OnClickAddPoint();
			// Add Point shows the recommended product from the queued reply, gg_rg_02.
			VIPShopItem item = vip.GetComponentInChildren<VIPShopItem>();
			Assert.Equal("gg_rg_02", item._info.productID);
			item.OnPurchaseBtn();
			Assert.True(Run(() => Logged("purchase gg_rg_02: unpaid"), 5));
			vip.OnClose();
		}

		[Fact]
		public void UpgradesStepThroughTheClassesAndADegradeLowersTheClass()
		{
			lobby.Push("XXP_CASINO_VIPClassUpgrade_L2C_2 {\"upgradeList\":[{\"vipClass\":2,\"changeType\":1},{\"vipClass\":3,\"changeType\":2}]}");
			Assert.True(Run(() => Active<VIPUpgradePopup>(), 5));
			VIPUpgradePopup popup = Find<VIPUpgradePopup>();
			// The class is the last in the upgrade list as soon as the popup shows, before any
			// collect.
			Assert.Equal(3, GlobalData.VipClass);
			// Class 2's upgradeReward 200000, shown as 2,000.
			Assert.Equal("2,000", popup.chipTxt.text);            // the first upgrade pays in full
			popup.OnCollect();
			// Class 3's 600000 × after2ndUpgradeReward 0.5 = 300000, shown as 3,000; the popup
			// stays open for the second step.
			Assert.Equal("3,000", popup.chipTxt.text);            // after it, half of 600000
			Assert.True(popup.gameObject.activeSelf);
			popup.OnCollect();
			Assert.False(popup.gameObject.activeSelf);

			lobby.Push("XXP_CASINO_VIPClassDegrade_L2C_2 {\"vipClass\":1}");
			Assert.True(Run(() => GlobalData.VipClass == 1, 5));
		}

		// ---- bonuses

		static string Bytes(string type, string json)
		{
			// Builds the named message type, fills its fields from the JSON and serializes it with
			// its own Save.
			var m = GameServer.Lobby.MessageCatalog.Create(GameServer.Lobby.MessageCatalog.FindByName(type));
			GameServer.Lobby.MessageText.Apply(m, (System.Text.Json.Nodes.JsonObject)System.Text.Json.Nodes.JsonNode.Parse(json));
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			m.Save(w);
			w.Flush();
			// The bytes are written as a JSON number array, the form the popup list's message
			// field carries.
			return "[" + string.Join(",", ms.ToArray()) + "]";
		}

		static string Entry(string name, string type, string json)
		{
			// One popup-list entry: the popup name, its message class and the serialized message.
			return "{\"name\":\"" + name + "\",\"messageClassName\":\"" + type + "\",\"message\":" + Bytes(type, json) + "}";
		}

		[Fact]
		public void ServersPopupListQueuesTheBonusPopupsOneAtATime()
		{
			// Both calls prepare the popup manager for a queued popup list; the test depends on
			// them before the push.
			GlobalData.bProcessNext = true;
			PopupManager.instance.SetSwitchAccount();
			long shown = GlobalData.UIChips;
			string daily = "{\"available\":true,\"daysRewardList\":[{\"chip\":100000},{\"chip\":200000,\"carat\":1}],\"daysSeq\":2,\"rewardPerFriend\":{\"chip\":5000},"
				+ "\"friendCount\":3,\"friendCountMax\":20,\"chip\":315000,\"carat\":1,\"wheelChip\":[100000,315000,500000],\"wheelCarat\":[1,2,3]}";
			lobby.Push("XXP_CASINO_GetPopups_Infomation_L2C_1 {\"popupTriggerType\":1,\"popupList\":["
				+ Entry("DailyBonus", "XXP_CASINO_DailyBonus_L2C_1", daily) + ","
				+ Entry("WelcomeBonus", "XXP_CASINO_GreetingComeBack_L2C_1", "{\"chip\":1000000,\"carat\":3,\"wheelChip\":[1000000],\"wheelCarat\":[3]}") + ","
				+ "{\"name\":\"NoSuch\",\"messageClassName\":\"\"}]}");
			Assert.True(Run(() => Active<DailyBonusPopup>(), 5));
			// Popups are shown one at a time: the welcome bonus waits until the daily bonus is
			// collected.
			Assert.False(Active<WelcomeBonusPopup>());
			DailyBonusPopup popup = Find<DailyBonusPopup>();
			// The second day's reward, 200000 chips, shown as 2,000.
			Assert.Equal("2,000", popup.dayBoxes[1].chipTxt_t.text);
			Assert.Equal("150", popup.activeBox.chipTxt_t.text);           // 3 friends x 50
			// the wheel stops on the slot won, then the staged results show
			Assert.True(Run(() => popup.aniList[0].target.activeSelf, 5));
			// The wheel's slot 1 holds 315000, the chip the bonus pays.
			Assert.Equal(1, popup.wheel.wonSlot);

			popup._OnCollect();
			// The collected daily bonus adds its 315000, and the welcome bonus its 1000000, for
			// 1315000 over the starting chips.
			Assert.Equal(shown + 315000, GlobalData.UIChips);
			Assert.True(Run(() => Active<WelcomeBonusPopup>(), 5));
			WelcomeBonusPopup back = Find<WelcomeBonusPopup>();
			Assert.True(Run(() => back.aniList[0].target.activeSelf, 5));
			Assert.False(Logged("Coroutine couldn't be started because the the game object 'WelcomeBonusPopup"));
			back._OnCollect();
			Assert.Equal(shown + 1315000, GlobalData.UIChips);

			// the app-entry list comes once; a daily bonus that cannot be collected is not queued
			lobby.Push("XXP_CASINO_GetPopups_Infomation_L2C_1 {\"popupTriggerType\":1,\"popupList\":[" + Entry("WelcomeBonus", "XXP_CASINO_GreetingComeBack_L2C_1", "{\"chip\":1}") + "]}");
			// available false marks the daily bonus as not collectable; a second trigger-1 list is
			// also not shown.
			lobby.Push("XXP_CASINO_GetPopups_Infomation_L2C_1 {\"popupTriggerType\":2,\"popupList\":[" + Entry("DailyBonus", "XXP_CASINO_DailyBonus_L2C_1", daily.Replace("\"available\":true", "\"available\":false")) + "]}");
			Run(() => false, 1);
			Assert.False(Active<WelcomeBonusPopup>());
			Assert.False(Active<DailyBonusPopup>());

			// the ticket reward closed with its close button shows the reward's carats, not twice them
			long carats = GlobalData.UICarats;
			try
			{
				lobby.Push("XXP_CASINO_GetPopups_Infomation_L2C_1 {\"popupTriggerType\":2,\"popupList\":[" + Entry("TicketReward", "XXP_CASION_FreeTicketCaratExchange_L2C_1", "{\"ticket\":2,\"carat\":10}") + "]}");
				Assert.True(Run(() => Active<TicketRewardPopup>(), 5));
				Find<TicketRewardPopup>().OnClose();
				// The reward's carat count, 10, is shown rather than 20.
				Assert.Equal(10, GlobalData.UICarats);
				Assert.Equal("10", Find<MCasinoLobby>().carats.text);
			}
			finally
			{
				// The shown chips and carats are set back even if an assertion fails.
				MCasinoLobby.instance.UpdateAccount(GlobalData.UIChips, carats);
			}
		}

		[Fact]
		public void APopupOpenedAfterALowerOneClosesIsOnTop()
		{
			PopupBase setting = PopupManager.instance.OpenPopup(PopupType.SettingPopup);
			PopupBase shop = PopupManager.instance.OpenPopup(PopupType.ShopPopup);
			// The setting popup, the lowest of the two, closes before the VIP popup opens.
			setting.OnClose();
			PopupBase vip = PopupManager.instance.OpenPopup(PopupType.VIPPopup);
			// Any order above the shop's passes, not one exact value.
			Assert.InRange(vip.Canvas.sortingOrder, shop.Canvas.sortingOrder + 1, int.MaxValue);
			Assert.Equal(PopupType.VIPPopup, PopupManager.instance.CurrentPopup);
		}

		[Fact]
		public void TimeBonusComesDueAndBetPointsMakeCarats()
		{
			BonusBtnGroup bonus = Find<MCasinoLobby>().bonusBtns;
			lobby.Push("XXP_CASINO_TimeBonusState_L2C_3 {\"available\":false,\"leftSeconds\":1}");
			// leftSeconds 1 shows as 00:00:01 and the button stays off until the count reaches
			// zero.
			Assert.True(Run(() => bonus.timeBonusText.text == "00:00:01", 5));
			Assert.False(bonus.timeBonusBtn.interactable);
			// WaitUntil is used here, not Run, because the countdown follows real seconds rather
			// than frames.
			Assert.True(session.WaitUntil(() => bonus.timeBonusBtn.interactable, 3));      // the clock's own seconds

			lobby.Reply("XXP_CASINO_CollectTimeBonus_L2C_2 {\"chip\":50000}");
			bonus.OnClickTimeBonus();
			Assert.False(bonus.timeBonusBtn.interactable);
			// After a collect the count restarts at TIME_BONUS_INTERVAL 3600 seconds; a second may
			// already have passed.
			Assert.True(Run(() => bonus.timeBonusText.text == "01:00:00" || bonus.timeBonusText.text.StartsWith("00:59:"), 5));

			GlobalData.BetPoint = 2500;
			bonus.SetBetBonus(GlobalData.BetPoint);
			// With BET_POINT_TO_CARAT 1000, 2500 bet points make 2 carats.
			Assert.Equal("2", bonus.betBonusText.text);
			lobby.Reply("XXP_CASINO_CollectBetBonus_L2C_1 {\"betPointDiff\":2000,\"carat\":2}");
			bonus.OnClickBetBonus();
			// The reply's betPointDiff 2000 leaves 500 points toward the next 1000, so nothing is
			// left to collect.
			Assert.True(Run(() => bonus.betBonusText.text == "500/1000", 5));
			Assert.False(bonus.betBonusBtn.interactable);
		}

		[Fact]
		public void FreeVideoWithoutAnAdShowsAnErrorAndAWatchedAdIsRewardedOnce()
		{
			session.Execute("call FreeVideoProc.ShowFreeVideoPopup");
			Assert.True(Active<SystemPopup>());
			// Without an available ad the popup shows only this error.
			Assert.Equal("No video is available now.", Text(Find<SystemPopup>(), "_messageTxt"));
			PopupManager.instance.CloseAllPopups();
			Run(() => false, 0.1);

			// The flag is reset in finally so later tests see no ad again.
			IronSource.StandInSetRewardedVideoAvailable(true);
			try
			{
				lobby.Reply("XXP_CASINO_GetFreeVideoReward_L2C_1 {\"chip\":30000}");
				session.Execute("call FreeVideoProc.ShowFreeVideoPopup");
				VideoAdManager.ShowVideoAd();
				// back in the lobby after the ad, the lobby's join answer asks for the reward: once per video watched
				FreeVideoProc.instance.RequestReward();
				// The second request is the repeat the test guards against: only one reward
				// request is sent per video.
				FreeVideoProc.instance.RequestReward();
				Assert.True(Run(() => Active<FreeVideoRewardPopup>(), 5));
				Assert.Equal(1, Sent("XXP_CASINO_GetFreeVideoReward_C2L_1"));
				// 30000 chips shown as 300.
				Assert.Equal("300", Find<FreeVideoRewardPopup>().getCoin.text);
			}
			finally
			{
				IronSource.StandInSetRewardedVideoAvailable(false);
			}
		}

		[Fact]
		public void CoinBankShowsThePotAndAnUnpaidOpenKeepsIt()
		{
			lobby.Reply("XXP_CASINO_CoinBank_L2C_1 {\"coinBankCurrent\":300000,\"coinBankNext\":400000,\"coinBankMax\":900000,\"hammerCount\":4}");
			session.Execute("call MCasinoLobby.OnClickCoinBank");
			CoinBankPopup bank = Find<CoinBankPopup>();
			Assert.True(Run(() => bank._dDayTxt.text == "D-3", 5));
			Assert.Equal("57%", bank._keyPercentTxt.text);
			// Today's and tomorrow's rewards are coinBankCurrent 300000 and coinBankNext 400000 in
			// hundreds.
			Assert.Equal("3,000", bank._todayRewardTxt.text);
			Assert.Equal("4,000", bank._tomorrowRewardTxt.text);

			bank.ClickCashOpenBtn();
			// The failed open must leave the bank's buttons usable.
			Assert.True(Run(() => Logged("purchase gg_cb_01: unpaid") && bank._allButton[0].interactable, 5));
			Assert.Equal(GlobalData.PurchaseResultCode.Failed, GlobalData.PurchaseResult);
			bank.OnClose();
			Assert.False(bank.gameObject.activeSelf);
		}

		[Fact]
		public void CaratExchangeSpendsCaratsAndItsPopupCountsToTheNewBalance()
		{
			const string info = "{\"userTicketCount\":2,\"maxTicketCount\":6,\"buyTicketCount\":1,\"consumptionCarat\":40,\"gainChip\":120000,\"uptoRatio\":3}";
			// Set so the expected balances are exact: 1234500 + 120000 = 1354500 chips, shown as
			// 13,545, and 55 − 40 = 15 carats.
			GlobalData.Chips = 1234500;
			GlobalData.Carats = 55;
			lobby.Push("XXP_CASINO_GetCaratExchange_L2C_1 {\"info\":" + info + "}");
			// The pushed info is stored first; the banner click opens the popup from it.
			Assert.True(Run(() => GlobalData.CaratExchangeData?.consumptionCarat == 40, 5));
			session.Execute("call MCasinoLobby.OnClickCaratExchangeBanner");
			CaratGamePopup popup = Find<CaratGamePopup>();
			lobby.Reply("XXP_CASINO_UseCaratExchange_L2C_1 {\"result\":0,\"chip\":120000,\"info\":" + info + "}");
			popup.OnExchangeNowBtn();
			Assert.True(Run(() => Active<CaratCushionPopup>(), 5));
			CaratCushionPopup cushion = Find<CaratCushionPopup>();
			// The 120000 chips of the reply, shown as 1,200.
			Assert.Equal("You got 1,200 chips!", cushion.poupText.text);
			cushion.OnClickOK();
			Assert.True(Run(() => Text(popup, "_labelChips") == "13,545" && Text(popup, "_labelCarats") == "15", 5));
			// The log is passed as the failure message so any exception text is visible.
			Assert.False(Logged("Exception"), Log);
		}

		[Fact]
		public void TimePromotionRaisesTheShopsTotals()
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			lobby.Push("XXP_CASINO_GetTimePromotion_L2C_1 {\"beginTime\":" + (now - 60) + ",\"endTime\":" + (now + 7200)
				+ ",\"productList\":[{\"productID\":\"gg_rg_01\",\"itemRates\":[0.5,0,0,0,0,0,1.0]}]}");
			try
			{
				Assert.True(Run(() => TimePromotion.IsOn && Find<MCasinoLobby>().timePromotion.gameObject.activeSelf, 5));
				PopupManager.instance.OpenPopup(PopupType.ShopPopup);
				// 100000 × (1 + 0.5 promotion + 0.1 class) = 160000, shown as 1,600; the last item
				// rate 1.0 doubles the 10 VIP points to 20.
				Assert.Equal("1,600", Text(Item("gg_rg_01"), "_txtTotalChip"));    // +50% promotion +10% class
				Assert.Equal("VIP points : 20", Text(Item("gg_rg_01"), "_txtVipPoint"));
			}
			finally
			{
				// Ends the promotion even if an assertion fails, so later shop totals are
				// unaffected.
				TimePromotion.EndTime = 0;
			}
		}

		// ---- settings

		[Fact]
		public void LanguageSwitchRestartsInJapaneseAndCancelKeepsEnglish()
		{
			// A cached Japanese pack for the current version lets the switch load it from disk.
			string cached = Path.Combine(Application.persistentDataPath, "language", "Language_ja_JP." + LanguagePack.version);
			Directory.CreateDirectory(Path.GetDirectoryName(cached));
			File.WriteAllText(cached, "{\"POP_SETTING_ACCOUNT_NOTCONNECTED\":\"未接続\",\"POP_EDIT_OK\":\"OK\"}");
			try
			{
				session.Execute("call MCasinoLobby.OnClickSetting");
				MSettingPopup setting = Find<MSettingPopup>();
				Assert.Equal("Not connected", setting.account.text);
				setting.OnClickLanguage();
				Assert.True(setting.screens[(int)MSettingPopup._SCREEN.LANGUAGE].activeSelf);

				session.Execute("call MsettingLanguage.OnClickLanguage ja_JP");
				// The right button cancels, so the language stays en_US.
				session.Execute("call SystemPopup.OnClickRight");
				Assert.Equal("en_US", LanguagePack.PrefLanguage);

				session.Execute("call MsettingLanguage.OnClickLanguage ja_JP");
				session.Execute("call SystemPopup.OnClickOK");
				// Confirming restarts through the Intro scene and back to the lobby in Japanese.
				Assert.True(Run(() => session.ActiveScene == "Intro", 5));
				Assert.True(Run(() => session.ActiveScene == "Lobby", 10));
				Assert.Equal("ja_JP", LanguagePack.PrefLanguage);
				Assert.Equal("未接続", LanguagePack.GetMultiLingualText("POP_SETTING_ACCOUNT_NOTCONNECTED"));
			}
			finally
			{
				File.Delete(cached);
				// English is restored and reloaded in finally, and the cached pack is removed.
				LanguagePack.PrefLanguage = "en_US";
				LanguagePack.Init();
				Run(() => false, 0.2);
			}
		}

		[Fact]
		public void GuestLinksFacebookWithABonusAndLogoutReturnsThroughTheIntro()
		{
			GlobalData.LoginType = HSPCore.HSPOAuthProviderType.GUEST;
			lobby.Reply("XXP_CASINO_ChangeAccountInfo_L2C_1 {\"chip\":1000000,\"carat\":10}");
			session.Execute("call MCasinoLobby.OnClickSetting");
			session.Execute("call MSettingPopup.OnClickAccount");
			ChangeAccountPopup change = Find<ChangeAccountPopup>();
			// The reply's 1000000 chips shown as 10,000.
			Assert.True(Run(() => change.bonusChipText.text == "10,000", 5));

			change.OnClickFBLogin();
			session.Execute("call SystemPopup.OnClickOK");
			Assert.True(change.loginConfirmPopup.activeSelf);
			change.OnClickLoginFromLoginConfirm();
			// The account change must end with exactly one joined lobby.
			Assert.True(Run(() => Logged("[MCasinoLobby] OnLogin : Change Account!!!") && Lobbies() == 1, 10));
			Assert.Equal(HSPCore.HSPLoginType.FACEBOOK, HSPCore.GetInstance().GetLoginType());

			lobby.Push("XXP_CASINO_SwitchAuthentication_L2C_2 {\"result\":1,\"switchResult\":{\"giftChip\":1000000,\"giftCarat\":10}}");
			Assert.True(Run(() => Active<FirstLoginPopup>(), 5));
			Find<FirstLoginPopup>().OnClickCollect();

			// the account screen of a Facebook user, and its logout
			GlobalData.PrevSNO = 0;
			session.Execute("call MCasinoLobby.OnClickSetting");
			session.Execute("call MSettingPopup.OnClickAccount");
			Assert.Equal("Connected to FACEBOOK", Find<MSettingAccount>().connected.text);
			session.Execute("call MSettingAccount.OnClickLogOut");
			Assert.True(Run(() => session.ActiveScene == "Intro", 5));
			// Logout goes through Intro and back to the lobby with no stored lobby join info.
			Assert.True(Run(() => session.ActiveScene == "Lobby" && GlobalData.JoinLobbyInfo.Count == 0, 10));
			Assert.Equal(HSPCore.HSPOAuthProviderType.HANGAME, GlobalData.LoginType);
		}

		[Fact]
		public void BackKeyInTheLobbyAsksBeforeQuitting()
		{
			session.Execute("call MCasinoLobby.OnBack");
			SystemPopup quit = Find<SystemPopup>();
			Assert.Equal("Quit the game?", Text(quit, "_messageTxt"));
			// The right button cancels the quit: the popup closes and the player loop has not
			// quit.
			session.Execute("call SystemPopup.OnClickRight");
			Assert.False(quit.gameObject.activeSelf);
			Assert.False(PlayerLoop.HasQuit);
		}
	}
}
