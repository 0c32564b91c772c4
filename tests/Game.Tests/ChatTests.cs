/*
 * Runs the chat layer end to end against an in-process chat hub: channel names, the saved default
 * channel, the chat manager's subscriptions, reconnects, heartbeats and private badges, then the
 * notice screen, the broadcasting bar, the game notice and, from a started session, lobby and
 * table chat. Time moves only through Pump, which steps ChatManager, every registered Peer client
 * and the player loop one frame at a time until a condition holds, so assertions wait on message
 * delivery rather than wall time. Peers share one static list that Dispose disconnects and
 * empties, and the constructor runs Dispose first. Reflection reads private state: the manager's
 * client, to check subscriptions, and the PlayerPrefs store, to drop the saved channel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Chat;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.Chat;
using UnityEngine;
using UnityEngine.UI;
using XDR;
using Xunit;

namespace Game.Tests
{
	// Channel chat, private badges, notices, the broadcasting bar and the in-table chat.
	[Collection("Engine")]
	public class ChatTests : IDisposable
	{
		// Another player's chat app: a second client of the in-process chat hub.
		internal sealed class Peer : IChatClientListener
		{
			/// <summary>
			/// The client only makes progress when Service is called, which Pump or the until
			/// delegate in ChatStartTests does, so the Connect issued in the constructor completes
			/// frames later.
			/// </summary>
			public readonly ChatClient client;
			/// <summary>
			/// Holds "channel nick: text" for public lines and "private nick: text" for private
			/// ones; tests match these exact strings with Contains.
			/// </summary>
			public readonly List<string> got = new List<string>();
			public readonly string id;

			public Peer(string id)
			{
				this.id = id;
				client = new ChatClient(this, ConnectionProtocol.Udp);
				// The id is also the authenticated user id, so Tell and SendPrivate address peers
				// and the manager by these ids.
				client.Connect("test", "1.0.0", new AuthenticationValues(id));
			}

			/// <summary>
			/// Both wrap the text with the id and the nickname "Nick" + id, so peer 502 shows up as
			/// Nick502 in the assertions.
			/// </summary>
			public void Say(string channel, string text) { client.PublishMessage(channel, ChatMessage.Serialize(id, "Nick" + id, text)); }
			public void Tell(string to, string text) { client.SendPrivateMessage(to, ChatMessage.Serialize(id, "Nick" + id, text)); }

			public void OnGetMessages(string channelName, string[] senders, object[] messages)
			{
				// If Deserialize returns null, as it may for a payload that is not a serialized
				// chat message, the null-conditional access still adds a line, with empty nickname
				// and text.
				foreach (object m in messages) got.Add(channelName + " " + ChatMessage.Deserialize(m)?.NickName + ": " + ChatMessage.Deserialize(m)?.Message);
			}
			/// <summary>
			/// Copies whose sender is this peer are skipped, so got holds only messages from
			/// others.
			/// </summary>
			public void OnPrivateMessage(string sender, object message, string channelName) { if (sender != id) got.Add("private " + ChatMessage.Deserialize(message).NickName + ": " + ChatMessage.Deserialize(message).Message); }
			public void OnConnected() { }
			public void OnDisconnected() { }
			public void OnSubscribed(string[] channels, bool[] results) { }
			public void OnUnsubscribed(string[] channels) { }
			public void OnChatStateChange(ChatState state) { }
			public void OnStatusUpdate(string user, int status, bool gotMessage, object message) { }
			public void DebugReturn(DebugLevel level, string message) { }
		}

		/// <summary>
		/// Only peers made through NewPeer are listed here; peers built directly with new Peer, as
		/// in ChatStartTests, must be serviced and disconnected by their creator.
		/// </summary>
		private static readonly List<Peer> s_Peers = new List<Peer>();

		// Runs the chat service (what ChatController.Update does each frame) and the player loop until the condition holds.
		private static bool Pump(Func<bool> until, int frames = 60)
		{
			// The condition is checked before each frame, so one that already holds costs no
			// frame; the default 60 frames of 0.05 s allow three simulated seconds.
			for (int i = 0; i < frames; i++)
			{
				if (until()) return true;
				ChatManager.Instance.Update();
				foreach (Peer p in s_Peers.ToArray()) p.client.Service();
				PlayerLoop.Frame(0.05f);
			}
			// A last check after the final frame; Pump(() => false, n) is used only to let n
			// frames pass, and its result is ignored.
			return until();
		}

		private static Peer NewPeer(string id)
		{
			var p = new Peer(id);
			s_Peers.Add(p);
			// Waits until the new peer can chat, so its first Say or Tell is not issued before its
			// connection is up.
			Assert.True(Pump(() => p.client.CanChat));
			return p;
		}

		// Each test starts with no other users, no saved channel and no unread private messages; the chat manager
		// is the program's own (ChatController and the popup listen to it).
		public ChatTests() { Dispose(); }

		/// <summary>
		/// Runs before each test through the constructor and after it through xUnit's IDisposable
		/// handling; it clears the saved channel, the open private chat and the badge counts of the
		/// two sender ids the badge test uses.
		/// </summary>
		public void Dispose()
		{
			foreach (Peer p in s_Peers) p.client.Disconnect();
			s_Peers.Clear();
			ForgetDefaultChannel();
			ChatPrivateBadge.Instance.openedId = null;
			foreach (string id in new[] { "532", "533" }) ChatPrivateBadge.Instance.Clear(id);
		}

		// The chat manager signed in as the user, subscribed to its saved channel.
		private static ChatManager Connect(string userId, string channel)
		{
			ChatManager chat = ChatManager.Instance;
			// An asked disconnect, which does not reconnect on its own, so the old session cannot
			// come back between here and Connect; if the manager is already down, the following
			// Pump returns at once.
			chat.Disconnect(true);
			Pump(() => !chat.CanChat);
			// Saved before Connect because the manager subscribes to the saved channel once it
			// connects, which the next Pump waits for.
			ChatChannelManager.Instance.SetDefaultChannel(channel);
			Assert.True(chat.Connect(userId));
			Assert.True(Pump(() => chat.CanChat && IsSubscribed(channel)));
			return chat;
		}

		// No saved channel (the engine's PlayerPrefs.DeleteKey, which the game never calls).
		private static void ForgetDefaultChannel()
		{
			// Removes the key straight from the PlayerPrefs backing dictionary; Save then persists
			// the removal, so GetDefaultChannel falls back to the device country.
			var values = (System.Collections.IDictionary)typeof(PlayerPrefs).GetField("s_Values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			values?.Remove(ChatChannelManager.DEFAULT_CHANNEL_KEY);
			PlayerPrefs.Save();
		}

		// The build's language tables, as the start registers them and the intro loads them.
		private static void LoadLanguages([System.Runtime.CompilerServices.CallerFilePath] string source = "")
		{
			// The tables load once per process; later calls return here as soon as a matching
			// table exists.
			if (LanguagePack.GetMatchingTable() != null) return;
			// CallerFilePath is this source file's path at compile time, and two levels up from
			// the test project's folder is the folder that holds Player/Resources/Languages.
			string dir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
			foreach (string name in new[] { "LanguageTable", "Language_en_US" })
				PlayerLoop.RegisterResource("Languages/" + name, new TextAsset(File.ReadAllText(Path.Combine(dir, "Player", "Resources", "Languages", name + ".json"))));
			LanguagePack.Init();
		}

		private static bool IsSubscribed(string channel)
		{
			// PublicChannels holds the public channels the manager's client is subscribed to,
			// which is the only way the tests see its subscriptions.
			var client = (ChatClient)typeof(ChatManager).GetField("_client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ChatManager.Instance);
			return client.PublicChannels.ContainsKey(channel);
		}

		[Fact]
		public void ChannelsAreNamedByCountryNumberAndStatusSlot()
		{
			ChatChannelManager channels = ChatChannelManager.Instance;
			Assert.Equal("Japan:1", channels[ChatCountry.Japan, 1]);
			// Channel numbers are clamped to 0–1 (7 gives 1, -2 gives 0) and status slots to 0–5
			// (9 gives 5); the subscribe list is the base channel plus all six status slots.
			Assert.Equal("Japan:1", channels[ChatCountry.Japan, 7]);
			Assert.Equal("Japan:0", channels[ChatCountry.Japan, -2]);
			Assert.Equal("Japan:1:5", channels[ChatCountry.Japan, 1, 9]);
			string[] subscribe = channels.GetSubscribeChannels(ChatCountry.Turkey, 0);
			Assert.Equal(new[] { "Turkey:0", "Turkey:0:0", "Turkey:0:1", "Turkey:0:2", "Turkey:0:3", "Turkey:0:4", "Turkey:0:5" }, subscribe);

			ChatChannelManager.GetChannelInfo("Malaysia:1", out ChatCountry country, out int number);
			Assert.Equal(ChatCountry.Malaysia, country);
			Assert.Equal(1, number);
			// A name that cannot be parsed falls back to Global and number 0.
			ChatChannelManager.GetChannelInfo("Atlantis", out country, out number);
			Assert.Equal(ChatCountry.Global, country);
			Assert.Equal(0, number);

			Assert.True(ChatChannelManager.IsChannel("Japan:1"));
			Assert.True(ChatChannelManager.IsStatusChannel("Japan:1:4"));
			Assert.False(ChatChannelManager.IsChannel("Japan:1:4"));
			Assert.True(ChatChannelManager.IsNoticeChannel(ChatChannelManager.NOTICE_CHANNEL));
		}

		[Fact]
		public void DefaultChannelFollowsTheDeviceCountryUntilOneIsSaved()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// With nothing saved, the country comes from the current culture: zh-TW gives
				// China, ms-MY gives Malaysia, and fr-FR, with no country of its own, gives
				// Global.
				CultureInfo.CurrentCulture = new CultureInfo("zh-TW");
				Assert.Equal("China:0", ChatChannelManager.Instance.GetDefaultChannel());
				CultureInfo.CurrentCulture = new CultureInfo("ms-MY");
				Assert.Equal("Malaysia:0", ChatChannelManager.Instance.GetDefaultChannel());
				CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
				Assert.Equal("Global:0", ChatChannelManager.Instance.GetDefaultChannel());

				ChatChannelManager.Instance.SetDefaultChannel("Japan:1");
				// An empty name does not overwrite the saved one.
				ChatChannelManager.Instance.SetDefaultChannel("");
				Assert.Equal("Japan:1", ChatChannelManager.Instance.GetDefaultChannel());
			}
			finally
			{
				// The culture is restored so later tests in the same process see the original one.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ChatManagerHearsItsOwnChannelAndTheNoticesOnly()
		{
			ChatManager chat = Connect("501", "Turkey:0");
			GlobalData.Nick = "Me";
			var heard = new List<string>();
			var notices = new List<string>();
			OnReceive onPublic = (id, nick, text) => heard.Add(id + "/" + nick + ": " + text);
			OnNoticeReceive onNotice = text => notices.Add(text);
			var subscribed = new List<string>();
			OnSubscribe onSubscribe = (name, country, number) => subscribed.Add(name + " " + country + " " + number);
			// Handlers attach after Connect, so the first subscription to Turkey:0 raises no
			// SubscribeEvent, which is why subscribed ends with Russia only.
			chat.SubscribeEvent += onSubscribe;
			chat.PublicReceiveEvent += onPublic;
			chat.NoticeReceiveEvent += onNotice;
			try
			{
				Peer peer = NewPeer("502");
				peer.client.Subscribe(new[] { "Turkey:0", "Russia:0" }, 0);
				Pump(() => peer.client.PublicChannels.Count == 2);
				peer.Say("Turkey:0", "merhaba");
				// Status-channel heartbeats and the raw string on the next line are not passed to
				// PublicReceiveEvent; the wait below needs exactly one public line and one notice.
				peer.Say("Turkey:0:2", "502");                           // a heartbeat on a status channel
				peer.client.PublishMessage("Turkey:0", "not a chat message");
				peer.Say(ChatChannelManager.NOTICE_CHANNEL, "maintenance at ten");
				Assert.True(Pump(() => heard.Count == 1 && notices.Count == 1));
				// The manager hears its own line back, tagged with its user id and
				// GlobalData.Nick, so it appears in heard as "501/Me: hello".
				Assert.True(chat.SendPublic("hello"));
				Assert.True(Pump(() => peer.got.Contains("Turkey:0 Me: hello")));

				// Changing the country leaves the old channel and saves the new one as the default (when the popup listens).
				Assert.True(chat.ChangeChannelCountry(ChatCountry.Russia));
				Assert.True(Pump(() => IsSubscribed("Russia:0")));
				Assert.False(IsSubscribed("Turkey:0"));
				peer.Say("Turkey:0", "anyone?");
				peer.Say("Russia:0", "privet");
				// Three lines: merhaba, the manager's own hello and privet; the Turkey:0 line sent
				// after the switch is not heard.
				Assert.True(Pump(() => heard.Count == 3));
				// Extra frames let a late Turkey:0 delivery arrive, so the exact comparison below
				// would catch it.
				Pump(() => false, 5);

				Assert.Equal(new[] { "502/Nick502: merhaba", "501/Me: hello", "502/Nick502: privet" }, heard);
				Assert.Equal(new[] { "maintenance at ten" }, notices);
				Assert.Equal(new[] { "Russia:0 Russia 0" }, subscribed);
				Assert.Equal(ChatCountry.Russia, chat.CurrentChannelCountry);
				Assert.Equal("Russia:0", ChatChannelManager.Instance.GetDefaultChannel());
			}
			finally
			{
				// ChatManager.Instance outlives this test, so its handlers are removed to keep
				// them out of later tests.
				chat.SubscribeEvent -= onSubscribe;
				chat.PublicReceiveEvent -= onPublic;
				chat.NoticeReceiveEvent -= onNotice;
			}
		}

		[Fact]
		public void ChatManagerReconnectsAfterADropButNotAfterAnAskedDisconnect()
		{
			ChatManager chat = Connect("511", "Romania:1");
			int disconnects = 0;
			OnDisconnect onDisconnect = () => disconnects++;
			chat.DisconnectEvent += onDisconnect;
			try
			{
				// A drop of the connection itself, after Connect (which followed an asked disconnect), reconnects too.
				var client = (ChatClient)typeof(ChatManager).GetField("_client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chat);
				// Disconnecting the inner client simulates a dropped connection; the manager
				// reconnects to its channel without raising DisconnectEvent.
				client.Disconnect();
				Assert.False(chat.CanChat);
				Assert.True(Pump(() => chat.CanChat && IsSubscribed("Romania:1")));
				Assert.Equal(0, disconnects);

				// Disconnect(false) behaves like a drop: the manager reconnects and raises no
				// event.
				chat.Disconnect(false);
				Assert.False(chat.CanChat);
				Assert.True(Pump(() => chat.CanChat && IsSubscribed("Romania:1")));
				Assert.Equal(0, disconnects);

				// Only an asked disconnect raises DisconnectEvent, once, and leaves the manager
				// down, so SendPublic then returns false.
				chat.Disconnect(true);
				Assert.True(Pump(() => disconnects == 1));
				Pump(() => false, 5);
				Assert.False(chat.CanChat);
				Assert.False(chat.SendPublic("lost"));
			}
			finally
			{
				chat.DisconnectEvent -= onDisconnect;
			}
		}

		[Fact]
		public void OnlineUsersAreTheRecentHeartbeatsOncePerUser()
		{
			ChatManager chat = Connect("521", "Brazil:0");
			Peer fresh = NewPeer("522");
			fresh.Say("Brazil:0:1", "522");
			fresh.Say("Brazil:0:4", "522");
			// A hand-built heartbeat payload whose time field is ten minutes old, so it falls
			// outside the window that GetOnlineUserList(60) uses.
			var stale = new Dictionary<byte, object> { { 0, "523" }, { 1, "Old" }, { 2, DateTime.Now.AddMinutes(-10).ToUnixTime() }, { 3, "523" } };
			fresh.client.PublishMessage("Brazil:0:2", stale);
			Assert.True(chat.SendHeartbeat(3));
			Pump(() => false, 5);

			List<ChatUser> online = chat.GetOnlineUserList(60);
			// 522 beat on two slots but is listed once, and 521 is listed through its own
			// SendHeartbeat; the ids sort as strings.
			Assert.Equal(new[] { "521", "522" }, online.Select(u => u.UserNo).OrderBy(u => u));
			Assert.Contains(online, u => u.UserNo == "522" && u.Nickname == "Nick522");
		}

		[Fact]
		public void PrivateBadgesCountUnreadMessagesPerSender()
		{
			ChatManager chat = Connect("531", "France:0");
			GlobalData.Nick = "Me";
			var changes = new List<string>();
			ChatPrivateBadge.Instance.ChangeBadgeEvent += (id, nick, count, total) => changes.Add(id + " " + nick + " " + count + "/" + total);
			Peer anna = NewPeer("532"), bob = NewPeer("533");

			anna.Tell("531", "hi");
			anna.Tell("531", "are you there?");
			bob.Tell("531", "hey");
			// Each incoming message raises one event with the sender's count and the total: 532
			// 1/1, 532 2/2, then 533 1/3.
			Assert.True(Pump(() => changes.Count == 3));
			Assert.Equal(2, ChatPrivateBadge.Instance.GetCount("532"));
			Assert.Equal(3, ChatPrivateBadge.Instance.totalCount);

			// Opening the chat with Anna reads hers; what she sends while it is open and one's own messages count for nothing.
			ChatPrivateBadge.Instance.openedId = "532";
			// Clear raises the event with count 0 and the reduced total (532 0/1); the message
			// that arrives while 532 is the open chat, the manager's own private message and
			// clearing 534, which has no messages, raise nothing, which leaves a total of 1.
			ChatPrivateBadge.Instance.Clear("532");
			anna.Tell("531", "good");
			Assert.True(chat.SendPrivate("533", "later"));
			Assert.True(Pump(() => bob.got.Contains("private Me: later")));
			Pump(() => false, 5);
			ChatPrivateBadge.Instance.Clear("534");

			Assert.Equal(new[] { "532 Nick532 1/1", "532 Nick532 2/2", "533 Nick533 1/3", "532 Nick532 0/1" }, changes);
			Assert.Equal(1, ChatPrivateBadge.Instance.totalCount);
		}
			[Fact]
		public void NoticeScreenSendsNoticesAndShowsWhetherTheLastOneCameBack()
		{
			// the operator's notice screen is an app of its own: its chat is the only one
			ChatManager chat = ChatManager.Instance;
			// The manager is taken down with an asked disconnect so that the screen's own
			// connection is its only session.
			chat.Disconnect(true);
			Pump(() => !chat.CanChat);
			Peer player = NewPeer("541");
			player.client.Subscribe(new[] { ChatChannelManager.NOTICE_CHANNEL }, 0);
			var screen = new GameObject("notices").AddComponent<ChatNoticeController>();
			try
			{
				Assert.True(Pump(() => chat.CanChat && IsSubscribed(ChatChannelManager.NOTICE_CHANNEL)));
				// The screen signs the chat in under its own fixed operator id rather than a
				// player's.
				Assert.Equal("pelnotra-administrator", chat.LocalUserId);
				Assert.Equal(Color.green, screen.connectStatus.color);

				screen.noticeInputField.text = "Maintenance at ten";
				screen.OnNoticeSend();
				// Sending clears the input at once; the notice reaches players under the nickname
				// "administrator".
				Assert.Equal("", screen.noticeInputField.text);
				Assert.True(Pump(() => player.got.Contains(ChatChannelManager.NOTICE_CHANNEL + " administrator: Maintenance at ten")));
				// sendStatus turns green when the screen's last notice comes back on the notice
				// channel and turns red when a notice from anyone else arrives last.
				Assert.True(Pump(() => screen.sendStatus.color == Color.green));

				player.Say(ChatChannelManager.NOTICE_CHANNEL, "not the operator's");
				Assert.True(Pump(() => screen.sendStatus.color == Color.red));
				chat.Disconnect(true);
				Assert.True(Pump(() => screen.connectStatus.color == Color.red));
			}
			finally
			{
				UnityEngine.Object.Destroy(screen.gameObject);
				// One frame lets Destroy take effect before the next test.
				PlayerLoop.Frame(0.05f);
			}
		}

		[Fact]
		public void BroadcastingBarPlaysNoticesFirstAndDropsChatMeanwhile()
		{
			var bar = new GameObject("broadcasting").AddComponent<BroadCastingBar>();
			try
			{
				bar.noticeBar.gameObject.SetActive(false);
				bar.winnerBar.gameObject.SetActive(false);
				// One repeat each and a 0.1 s winner effect let the whole notice-then-winner run
				// finish within the 200-frame waits below.
				bar.noticeRepeat = 1;
				bar.winnerRepeat = 1;
				bar.winnerEffectTime = 0.1f;
				PlayerLoop.Frame(0.05f);

				// Chat on the bar is cut at 30 units, a wide character counting two; a nickname that fills them leaves only "...".
				bar.OnLobbyChat("7", "Alice", "abcdefghijklmnopqrstuvwxyz0123456789");
				// Nickname, " : " and text share 30 units: "Alice : " takes 8, which leaves 22
				// letters (a to v) before "...".
				Assert.Equal("<color=#efcc06>Alice : </color><color=#ffffff>abcdefghijklmnopqrstuv...</color>", bar.nextChatText.text);
				// Forty frames, two simulated seconds, let the line roll up from next to current.
				Pump(() => false, 40);
				// The next line rolls in under the last one, shown whole.
				bar.OnLobbyChat("9", "김철수", "안녕하세요 여러분 반갑습니다");
				// "김철수 : " takes 9 units (three wide characters at 2 each, plus 3); "안녕하세요 여러분 반"
				// adds 20, for 29, and the next wide character would make 31.
				Assert.Equal("<color=#efcc06>김철수 : </color><color=#ffffff>안녕하세요 여러분 반...</color>", bar.nextChatText.text);
				Assert.Equal("<color=#efcc06>Alice</color> : <color=#ffffff>abcdefghijklmnopqrstuvwxyz0123456789</color>", bar.currentChatText.text);
				Pump(() => false, 40);
				bar.OnLobbyChat("10", "AVeryLongNicknameThatFillsTheBar", "hi");
				// The 32-character nickname plus " : " is already past 30, so only "..." is left
				// for the text.
				Assert.Equal("<color=#efcc06>AVeryLongNicknameThatFillsTheBar : </color><color=#ffffff>...</color>", bar.nextChatText.text);

				// A notice stops the chat and holds back a winner until it has rolled; other notice types are not shown.
				bar.OnNoticeMessage(new XXP_CASINO_Notice_L2C_1 { type = 0, message = "Maintenance at ten" });
				Assert.True(bar.noticeBar.gameObject.activeSelf);
				Assert.Equal("Maintenance at ten", bar.noticeText.text);
				LoadLanguages();
				// The language tables are loaded before the winner notice is queued; LoadLanguages
				// does nothing if they are already loaded.
				bar.OnNoticeMessage(new XXP_CASINO_Notice_L2C_1 { type = 10000, chip = 123456, gameSubType = 10, user = new XXP_CASINO_Person_1 { nickName = "Winner" } });
				bar.OnNoticeMessage(new XXP_CASINO_Notice_L2C_1 { type = 7, message = "not for the bar" });
				bar.OnLobbyChat("8", "Bob", "dropped");
				Assert.False(bar.winnerBar.gameObject.activeSelf);
				Assert.Equal("Maintenance at ten", bar.noticeText.text);

				// The winner bar shows only after the notice bar has gone, and the chat line sent
				// during the notice never shows.
				Assert.True(Pump(() => bar.winnerBar.gameObject.activeSelf, 200));
				Assert.False(bar.noticeBar.gameObject.activeSelf);
				Assert.True(Pump(() => !bar.winnerBar.gameObject.activeSelf, 200));
				Pump(() => false, 40);
				Assert.DoesNotContain("dropped", bar.nextChatText.text + bar.currentChatText.text);
				// Hiding the notice bar leaves its text in place.
				Assert.Equal("Maintenance at ten", bar.noticeText.text);
				// Once the notice is over, chat shows again.
				bar.OnLobbyChat("11", "Carol", "back");
				Assert.Equal("<color=#efcc06>Carol : </color><color=#ffffff>back</color>", bar.nextChatText.text);
			}
			finally
			{
				UnityEngine.Object.Destroy(bar.gameObject);
				PlayerLoop.Frame(0.05f);
			}
		}

		[Fact]
		public void GameNoticeHidesAfterItsTimeOrStaysForNone()
		{
			var notice = new GameObject("notice").AddComponent<GameNotice>();
			try
			{
				// A 0.5 s notice hides within 20 frames (one second); a duration of 0 stays up
				// until HideNotice is called.
				notice.ShowNotice("Welcome", 0.5f);
				Assert.True(notice.gameObject.activeSelf);
				Assert.Equal("Welcome", notice._notice.text);
				Assert.True(Pump(() => !notice.gameObject.activeSelf, 20));

				notice.ShowNotice("Until closed", 0f);
				Pump(() => false, 40);
				Assert.True(notice.gameObject.activeSelf);
				notice.HideNotice();
				Assert.False(notice.gameObject.activeSelf);
			}
			finally
			{
				UnityEngine.Object.Destroy(notice.gameObject);
				PlayerLoop.Frame(0.05f);
			}
		}
	}

	// From the start: the signed-in lobby, another user on the chat hub.
	[Collection("Engine")]
	public class ChatStartTests
	{
		/// <summary>
		/// The shared started session, with the signed-in lobby, handed in by xUnit so that every
		/// test here works on it.
		/// </summary>
		readonly StartFixture start;

		public ChatStartTests(StartFixture start)
		{
			this.start = start;
		}

		[Fact]
		public void LobbyChatReachesTheBarAndThePopupAndPrivateMessagesCountOnTheBadge()
		{
			Player.Session session = start.session;
			// Back from a pause, the chat connects as the signed-in user and joins its channel; a pause while a photo is
			// edited leaves it connected.
			PlayerLoop.Pause(true);
			session.Wait(0.1);
			PlayerLoop.Pause(false);
			string me = GlobalData.UserNo.ToString();
			Assert.True(session.WaitUntil(() => ChatManager.Instance.CanChat && ChatManager.Instance.LocalUserId == me, 3));
			GlobalData.EdittingPhoto = true;
			PlayerLoop.Pause(true);
			session.Wait(0.1);
			PlayerLoop.Pause(false);
			GlobalData.EdittingPhoto = false;
			Assert.True(ChatManager.Instance.CanChat);
			// The channel name is built from the manager's current country and number with the
			// same indexer the first test checks.
			string channel = ChatChannelManager.Instance[ChatManager.Instance.CurrentChannelCountry, ChatManager.Instance.CurrentChannelNum];

			var alice = new ChatTests.Peer("9001");
			var bob = new ChatTests.Peer("9002");
			// These peers are not in ChatTests' list, so each wait check services them itself, for
			// up to three seconds.
			Func<Func<bool>, bool> until = condition => session.WaitUntil(() => { alice.client.Service(); bob.client.Service(); return condition(); }, 3);
			try
			{
				Assert.True(until(() => alice.client.CanChat && bob.client.CanChat));
				alice.client.Subscribe(new[] { channel }, 0);
				Assert.True(until(() => alice.client.PublicChannels.ContainsKey(channel)));
				alice.Say(channel, "hello Tester");
				var bar = (BroadCastingBar)session.Find("BroadCastingBar");
				// "Nick9001 : hello Tester" fits within 30 units, so the bar shows it whole.
				Assert.True(until(() => bar.nextChatText.text == "<color=#efcc06>Nick9001 : </color><color=#ffffff>hello Tester</color>"));

				session.Execute("call BroadCastingBar.OnClickBroadCasting");
				var popup = (ChannelChatPopup)session.Find("ChannelChatPopup");
				Assert.True(popup.gameObject.activeSelf);
				Assert.Equal("<color=#efcc06>Nick9001</color> : hello Tester", popup.chatText.text);
				session.Execute("set ChannelChatPopup.chatInput \"hi Alice\"");
				session.Execute("call ChannelChatPopup.OnClickSend");
				// The popup sends under the session's nickname, Tester, on the channel Alice
				// joined.
				Assert.True(until(() => alice.got.Contains(channel + " Tester: hi Alice")));
				Assert.Equal("", popup.chatInput.text);

				alice.Tell(me, "psst");
				bob.Tell(me, "yo");
				// The badge shows the total over both senders; opening the private chat with 9001
				// clears her count, leaving 1.
				Assert.True(until(() => bar.newPrivateMessageCount.text == "2"));
				Assert.True(bar.newPrivateMessage.activeSelf);
				session.Execute("call PopupManager.SetChannelPrivateChat 9001 Nick9001");
				Assert.Equal("1", bar.newPrivateMessageCount.text);
				Assert.Equal("Nick9001", popup.titleText.text);
				Assert.Equal("<color=#efcc06>Nick9001</color> : psst", popup.chatText.text);
				session.Execute("call ChannelChatPopup.OnClose");
				Assert.False(popup.gameObject.activeSelf);
			}
			finally
			{
				alice.client.Disconnect();
				bob.client.Disconnect();
				// The badges are cleared here because ChatTests.Dispose clears only its own two
				// sender ids.
				ChatPrivateBadge.Instance.Clear("9001");
				ChatPrivateBadge.Instance.Clear("9002");
			}
		}

		[Fact]
		public void TableChatGoesThroughTheRoomIntoBalloonsAndTheHistory()
		{
			Player.Session session = start.session;
			// The current scene is kept so the finally block can load it back after the table
			// scene.
			string scene = session.ActiveScene;
			// the table scene on its own: the table's local room, the user (1) at seat 3, test04 (4) at seat 6
			session.Load("Baccarat");
			try
			{
				var table = (BaccaratTable)session.Find("BaccaratTable");
				var setter = (ChatBalloonSetter)session.Find("ChatBalloonSetter");
				Func<ChatBalloon[]> shown = () => setter.balloonPool.pooledObjects.Where(o => o.activeSelf).Select(o => o.GetComponent<ChatBalloon>()).ToArray();
				TextWriter console = Console.Out;
				var log = new StringWriter();
				// The outgoing message is logged to the console, so Console output is captured to
				// check it and then restored.
				Console.SetOut(log);
				try
				{
					session.Execute("call BaccaratTable.SendChat \"hello everyone at this table\"");
				}
				finally { Console.SetOut(console); }
				Assert.Contains("Send:XXP_BACCARAT_ChatMessage_C2R_1", log.ToString());
				ChatBalloon mine = Assert.Single(shown());
				// The balloon shows the first 20 characters; the history below keeps the whole
				// line.
				Assert.Equal("hello everyone at th", mine.chat.text);
				Assert.Equal(setter.sitPositions[3], mine.transform.localPosition);
				Assert.Equal(0f, mine.balloon.transform.localEulerAngles.y, 1);

				// what the room passes on from test04, on the right of the table: a mirrored balloon; then an emoticon from the picker
				Action<IMessage> room = m => NetController.Instance.Dispatch(new IMessage[] { new XR_Req_Send_R2C_1(), m });
				room(new XXP_BACCARAT_ChatMessage_R2C_1 { type = 0, sender = 4, text = "hi" });
				ChatBalloon theirs = shown().Single(b => b != mine);
				Assert.Equal("hi", theirs.chat.text);
				// Seat 6 is on the right: the balloon is moved left by its own width and turned
				// 180° about y, whereas the user's balloon at seat 3 keeps 0°.
				Assert.Equal(setter.sitPositions[6].x - theirs.rect.sizeDelta.x, theirs.transform.localPosition.x, 1);
				Assert.Equal(180f, theirs.balloon.transform.localEulerAngles.y, 1);
				session.Execute("call BaccaratTable.OnClickSystemChat");
				// Emoticon 7 shows sprite 7 in a balloon with its text hidden.
				session.Execute("call InitEmoticon.OnClick 7");
				ChatBalloon emoticon = shown().Single(b => b != mine && b != theirs);
				Assert.True(emoticon.emoticon.gameObject.activeSelf);
				Assert.False(emoticon.chat.gameObject.activeSelf);
				Assert.Same(emoticon.emoticon._sprites[7], emoticon.emoticon._targetImage.sprite);

				// a muted player's lines are dropped; the balloons go after three seconds; the history kept the lines
				table.AddBlockedUser(4);
				room(new XXP_BACCARAT_ChatMessage_R2C_1 { type = 0, sender = 4, text = "can you hear me" });
				// The blocked player's line adds no balloon, so the count stays at 3.
				Assert.Equal(3, shown().Length);
				// 3.2 s is past the three-second life of every balloon.
				session.Wait(3.2);
				Assert.Empty(shown());
				session.Execute("call BaccaratTable.OnClickSystemChat");
				// The history joins lines with newlines under the seat nicknames, and the blocked
				// player's line is absent.
				Assert.Contains("<color=#efcc06>test01</color> : hello everyone at this table\n<color=#efcc06>test04</color> : hi", table._history.logText.text);
				Assert.DoesNotContain("can you hear me", table._history.logText.text);
			}
			finally
			{
				session.Load(scene);
			}
		}
	}
}

