using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer.Lobby;
using UnityEngine;
using UnityEngine.UI;
using XDR;
using XLO.Client;
using Xunit;

namespace Game.Tests
{
	// Profile, friends, mail box, send chips and carats, ranking, opened from the lobby that the
	// start signed in to (StartFixture), with the server's parameters: chips sent between 1,000 and 1,000,000 for a 5%
	// fee, a gift to a friend once an hour.
	[Collection("Engine")]
	public class SocialTests : IDisposable
	{
		/// <summary>
		/// The amount held, in hundredths; the screens show it divided by 100, which later
		/// assertions turn into "12,345".
		/// </summary>
		const long Chips = StartFixture.Chips;
		readonly StartFixture f;
		/// <summary>
		/// Every decoded outgoing message as one text line. It is written by Heard and read by Got,
		/// and both take its lock.
		/// </summary>
		readonly List<string> got = new List<string>();

		/// <summary>
		/// xUnit builds a new instance for each test, so this reset runs before every test, and the
		/// handler added here is removed again in Dispose.
		/// </summary>
		public SocialTests(StartFixture start)
		{
			f = start;
			f.server.OnPayload += Heard;
			PopupManager.instance.CloseAllPopups();
			GlobalData.Chips = Chips;
			GlobalData.Carats = 77;
			f.lobby.Reply("XXP_CASINO_GetProfile_L2C_2 {\"nickName\":\"Tester\",\"chip\":" + Chips + ",\"carat\":77,\"countryCode\":\"\",\"statusMessage\":\"\"}");
			// The limits are in hundredths: 100000 and 100000000 appear on screen as 1,000 and
			// 1,000,000 chips, and 0.05 is the 5% fee.
			f.lobby.Push("XXP_CASINO_GetParameters_L2C_1 {\"TRANSFER_CHIP_MIN\":100000,\"TRANSFER_CHIP_MAX\":100000000,\"TRANSFER_CHIP_BROKERAGE\":0.05}");
			f.lobby.Push("XXP_CASINO_GetParameters_L2C_3 {\"intParams\":{\"FRIEND_GIFT_SEND_INTERVAL\":3600,\"MAIL_PAGE_SIZE\":20}}");
			// Waiting here means no test starts before the limits and the gift interval that its
			// expectations depend on are in place.
			Must(() => GlobalData.TRANSFER_CHIP_MAX == 100000000 && FriendsListItem.giftInterval == 3600, "the parameters");
		}

		public void Dispose()
		{
			// Unhooking keeps later tests' traffic out of this instance's list.
			f.server.OnPayload -= Heard;
			PopupManager.instance.CloseAllPopups();
			// One frame of 0.1 s, so the popups finish closing before the next test opens its own.
			Run(0.1);
		}

		// What the server stand-in got, each message as it prints it (name, then its fields as JSON).
		void Heard(GameServer.Transport.TransportConnection conn, byte[] data)
		{
			// Only payloads that read as a ReqSendToLobby carry client messages; any other payload
			// is ignored.
			if (!(LobbyMessage.Read(data, data.Length) is ReqSendToLobby send)) return;
			List<IMessage> messages = MessageCatalog.Decode(send.payload.ToArray(), new List<int>());
			lock (got) got.AddRange(messages.Select(MessageText.ToLine));
		}

		List<string> Got(string type)
		{
			// The trailing space makes the match exact: a prefix of "X_C2L_1" would also catch
			// "X_C2L_12" without it.
			lock (got) return got.Where(l => l.StartsWith(type + " ")).ToList();
		}

		void Do(params string[] lines)
		{
			foreach (string line in lines) f.session.Execute(line);
		}

		// Runs frames until the condition holds, at the network's pace (on the clock).
		void Must(Func<bool> until, string what, double seconds = 15)
		{
			var clock = Stopwatch.StartNew();
			while (!until())
			{
				Assert.True(clock.Elapsed.TotalSeconds < seconds, what + " did not happen");
				Thread.Sleep(5);
				PlayerLoop.Frame(0.1f);
			}
		}

		void Run(double seconds)
		{
			// seconds × 10 frames of 0.1 s each: Run(0.3) gives three frames and Run(0.1) gives
			// one.
			for (int i = 0; i < seconds * 10; i++) PlayerLoop.Frame(0.1f);
		}

		/// <summary>
		/// The live component of that class, on the object of that name if one is given.
		/// </summary>
		T Find<T>(string name = null) where T : Component
		{
			// The session looks objects up as "TypeName" or "TypeName#objectName", for example
			// "FriendsListItem#FriendsListItem0".
			return (T)f.session.Find(typeof(T).Name + (name == null ? "" : "#" + name));
		}

		static string Shown(Component owner, string field)
		{
			// Reads a Text field by name, public or private, from the component's own type; the
			// result is cast, so the field has to be a Text.
			return ((Text)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).text;
		}

		/// <summary>
		/// Unix seconds, the unit of the date fields in the canned answers.
		/// </summary>
		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		static T Field<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Both answers are set up before the click that requests them. The wait compares userNo so
		/// that data from a profile opened earlier cannot satisfy it.
		/// </summary>
		Profile OpenProfile(long userNo, string profile, string relation = "{\"isFriend\":false,\"hasProposedTo\":false}")
		{
			f.lobby.Reply("XXP_CASINO_GetProfile_L2C_2 " + profile);
			f.lobby.Reply("XXP_CASINO_GetRelation_L2C_1 " + relation);
			Do("call MCasinoLobby.OnClickFriendProfile " + userNo);
			Profile p = Find<Profile>();
			Must(() => p.GetData() != null && p.GetData().userNo == userNo, "profile " + userNo);
			return p;
		}

		[Fact]
		public void ProfileShowsAnotherPlayerWhereHePlaysAndAsksToBeFriends()
		{
			// The location answer is set up first because opening the profile asks for it along
			// with the profile itself.
			f.lobby.Reply("XXP_CASINO_GetLocation_L2C_1 {\"isOnLine\":true,\"locations\":[{\"type\":1,\"roomNo\":77,\"param\":"
				+ "{\"POKER_TYPE\":1,\"RULE\":1,\"STAKES_SMALL\":100000,\"STAKES_BIG\":200000,\"MAX_SIZE\":9,\"CURRENT_SIZE\":4}}]}");
			Profile p = OpenProfile(2002, "{\"nickName\":\"Alice\",\"chip\":700000,\"carat\":9,\"countryCode\":\"jp\",\"liked\":3}");
			Must(() => p.location.gameTxt.text != "" && p.account.list[3].otherBtnTxt.text.Contains("Add friend"), "location and relation");

			Assert.Equal("Alice", p.info.nameTxt.text);
			// The trailing space in the expected ID text is part of what the screen shows.
			Assert.Equal("ID No. 2002 ", p.info.userNoTxt.text);
			// chip 700000 in hundredths is shown as "7,000"; carats and likes are shown as given.
			Assert.Equal(new[] { "7,000", "9", "3" }, p.account.list.Take(3).Select(i => i.amountTxt.text));
			// The server's "jp" appears as "JP".
			Assert.Equal("JP", p.info.countryMark.countryCode);
			Assert.Equal("Texas Hold'em", p.location.gameTxt.text);
			// The stakes 100000/200000 in hundredths become 1,000/2,000 and are shortened to
			// "1K/2K"; "4/9" is CURRENT_SIZE over MAX_SIZE.
			Assert.Equal("No Limit 1K/2K 4/9 seats", p.location.ruleTxt.text);

			Do("call Profile.OnFriend");
			Must(() => p.account.list[3].otherBtnTxt.text.Contains("Request sent"), "the friend request's answer");
			Assert.Contains("\"opponentUserNo\":2002", Got("XXP_CASINO_ProposeFriend_C2L_1").Last());
			// Once the request has gone out, the friend button stays disabled so the same request
			// cannot be sent twice.
			Assert.False(p.account.list[3].otherBtn.interactable);
		}

		[Fact]
		public void EditingSendsWhatChangedAndRefusesAnEmptyNickname()
		{
			Do("call MCasinoLobby.OnClickMyProfile");
			Profile p = Find<Profile>();
			Must(() => p.GetData() != null && p.GetData().userNo == GlobalData.UserNo, "my profile");
			// Counts are taken relative to what earlier tests already sent, because the session
			// and its traffic outlive a single test.
			int nickSent = Got("XXP_CASINO_SetNickName_C2L_1").Count;

			Do("call ProfilePopup.OnEdit", "set EditPopup.nickNameInput \"  \"", "set EditPopup.statusMessageInput \"new status\"", "call EditPopup.OnClickSave");
			Run(0.3);
			// A nickname made only of spaces blocks the whole save: the status typed along with it
			// is not sent either.
			Assert.Equal(nickSent, Got("XXP_CASINO_SetNickName_C2L_1").Count);
			Assert.DoesNotContain(Got("XXP_CASINO_SetStatusMessage_C2L_1"), l => l.Contains("new status"));

			// only the status message changed: only it goes, and the answer shows it
			Do("set EditPopup.nickNameInput Tester", "call EditPopup.OnClickSave");
			Must(() => p.info.statusTxt.text == "new status", "the status message's answer");
			// The nickname equals the current one, so no nickname message goes out.
			Assert.Equal(nickSent, Got("XXP_CASINO_SetNickName_C2L_1").Count);
			Assert.Equal("new status", GlobalData.Status);

			Do("call ProfilePopup.OnEdit", "set EditPopup.nickNameInput \" Maverick \"", "call EditPopup.OnClickSave");
			// The surrounding spaces are trimmed before sending, so " Maverick " goes out as
			// "Maverick".
			Must(() => p.info.nameTxt.text == "Maverick" && GlobalData.Nick == "Maverick", "the nickname's answer");
			Assert.Contains("\"nickName\":\"Maverick\"", Got("XXP_CASINO_SetNickName_C2L_1").Last());
			Assert.False(Find<EditPopup>().gameObject.activeSelf);
			// The nickname is shared by the other tests, so it is set back here.
			GlobalData.Nick = "Tester";
		}

		[Fact]
		public void RecordsShowEachStatInItsFormat()
		{
			f.lobby.Reply("XXP_CASINO_GetGameStat_L2C_1 {\"intStats\":{\"HANDS_PLAYED\":12345,\"BIGGEST_WIN\":250099,\"POST_RATE\":35},\"strStats\":{}}");
			f.lobby.Reply("XXP_BACCARAT_GetRecordOnLeague_L2C_1 {\"leagueTitle\":\"Gold\",\"ranking\":5,\"winRate\":55}");
			OpenProfile(2003, "{\"nickName\":\"Bob\"}");
			Do("call ProfilePopup.SelectToggle 1");
			Record record = Find<Record>();
			// The league panel's title is waited for because it is filled from the second answer.
			Must(() => Stat(record.recordPanels[2], "LEAGUE_TITLE") != "", "the records");

			// chips in hundredths shown whole, rates with %, counts with separators; what the server left out stays blank
			Assert.Equal("12,345", Stat(record.recordPanels[0], "HANDS_PLAYED"));
			// 250099 hundredths is 2,500.99 and is shown truncated to whole chips as "2,500".
			Assert.Equal("2,500", Stat(record.recordPanels[0], "BIGGEST_WIN"));
			Assert.Equal("35%", Stat(record.recordPanels[0], "POST_RATE"));
			Assert.Equal("", Stat(record.recordPanels[1], "BET_COUNT_TIE"));
			Assert.Equal("Gold league, rank 5", Stat(record.recordPanels[2], "LEAGUE_TITLE"));
			Assert.Equal("55%", Stat(record.recordPanels[2], "WIN_RATE"));
			// the game filter (baccarat in the lobby, the league while a season runs) shows that game's panel only
			int chosen = record.gameCombobox.selected.intData;
			Assert.NotEqual(0, chosen);
			// Exactly one of the three panels is active, and it is the one whose index the
			// combobox holds.
			Assert.Equal(new[] { chosen }, Enumerable.Range(0, 3).Where(i => record.recordPanels[i].gameObject.activeSelf));
		}

		static string Stat(RecordBase panel, string key)
		{
			// Looks the key up in both lists by the name of its key type; First throws when no row
			// has that key, which fails the test instead of returning a blank.
			return panel.intDataList.Concat(panel.strDataList).First(d => d.keyType.ToString() == key).valueTxt.text;
		}

		[Fact]
		public void FriendsListSendsAGiftAndAnswersEachRequest()
		{
			f.lobby.Reply("XXP_CASINO_GetFriendList_L2C_2 {\"totalCount\":2,\"users\":[{\"userNo\":2002,\"nickName\":\"Alice\",\"isOnLine\":true},"
				+ "{\"userNo\":2003,\"nickName\":\"Bob\",\"lastLoginDate\":" + (Now - 3 * 3600) + "}]}");
			f.lobby.Reply("XXP_CASINO_GetFriendProposedFromList_L2C_2 {\"totalCount\":2,\"users\":[{\"userNo\":3001,\"nickName\":\"Dave\"},{\"userNo\":3002,\"nickName\":\"Eve\"}]}");
			// The gift answer gives the send time as now, so with the 3600 s interval the
			// countdown starts near one hour.
			f.lobby.Reply("XXP_CASINO_SendGiftFriend_L2C_1 {\"result\":0,\"lastGiftSentYmdt\":" + Now + "}");
			Do("call MCasinoLobby.OnClickFriendsList");
			Must(() => Find<FriendsListItem>("FriendsListItem1") != null, "the friends list");
			FriendState alice = Find<FriendsListItem>("FriendsListItem0")._friend[0], bob = Find<FriendsListItem>("FriendsListItem1")._friend[0];
			Assert.Equal(new[] { "Alice", "Online", "Bob", "3 hours ago" }, new[] { alice.name.text, alice.stateText.text, bob.name.text, bob.stateText.text });

			Do("call FriendsListItem#FriendsListItem0.OnClickSendGift");
			// Either text is accepted because a frame may tick past the full hour before the check
			// runs.
			Must(() => alice.giftRemainTime.text.StartsWith("00:59:") || alice.giftRemainTime.text == "01:00:00", "the gift's answer");
			Assert.False(alice.sendGiftButton.gameObject.activeSelf);
			Assert.Contains("\"recipientUserNo\":2002", Got("XXP_CASINO_SendGiftFriend_C2L_1").Last());

			// accept Dave, then deny Eve, whom the same row shows next
			Do("call FriendsListPopup.SelectToggle 1");
			Must(() => Find<RequestFriendListItem>("RequestFriendListItem1") != null, "the requests");
			Do("call RequestFriendListItem#RequestFriendListItem0.OnClickAccept");
			// Accepting removes Dave from the list, so row 0 moves on to Eve without waiting for a
			// reload.
			Assert.Equal("Eve", Find<RequestFriendListItem>("RequestFriendListItem0").nick.text);
			Do("call RequestFriendListItem#RequestFriendListItem0.OnClickReject");
			Must(() => Got("XXP_CASINO_DenyFriend_C2L_1").Count > 0, "the deny");
			Assert.Contains("\"opponentUserNo\":3001", Got("XXP_CASINO_AcceptFriend_C2L_1").Last());
			Assert.Contains("\"opponentUserNo\":3002", Got("XXP_CASINO_DenyFriend_C2L_1").Last());
			// After the deny the row has no request left to show, so it is hidden.
			Assert.False(Find<RequestFriendListItem>("RequestFriendListItem0").gameObject.activeInHierarchy);
		}

		[Fact]
		public void RequestsAnsweredAreNotSkippedByTheNextPage()
		{
			f.lobby.Reply("XXP_CASINO_GetFriendProposedFromList_L2C_2 {\"totalCount\":45,\"users\":["
				+ string.Join(",", Enumerable.Range(0, 30).Select(i => "{\"userNo\":" + (6000 + i) + ",\"nickName\":\"R" + i + "\"}")) + "]}");
			try
			{
				Do("call MCasinoLobby.OnClickFriendsList", "call FriendsListPopup.SelectToggle 1");
				Must(() => Find<RequestFriendListItem>("RequestFriendListItem1") != null, "the requests");
				Do("call RequestFriendListItem#RequestFriendListItem0.OnClickAccept", "call RequestFriendListItem#RequestFriendListItem0.OnClickReject");
				// the server's list is two shorter: the next page starts at 28, not 30
				Find<FriendsListPopup>().requestsListSlider.value = 0;
				Do("call FriendsListPopup.OnRequestsListScroll");
				Must(() => Got("XXP_CASINO_GetFriendProposedFromList_C2L_2").Any(l => !l.Contains("\"offset\":0")), "the next page");
				Assert.Contains("\"offset\":28", Got("XXP_CASINO_GetFriendProposedFromList_C2L_2").Last());
			}
			finally
			{
				// Runs even when an assertion fails, so later tests that open the requests get an
				// empty list and not these 30 rows.
				f.lobby.Reply("XXP_CASINO_GetFriendProposedFromList_L2C_2 {\"totalCount\":0,\"users\":[]}");
			}
		}

		[Fact]
		public void SuggestionsOpenedAgainAskOnceForAllCountries()
		{
			string country = GlobalData.CountryCode;
			try
			{
				// The previous code is saved above and restored in finally, because GlobalData
				// outlives the test.
				GlobalData.CountryCode = "US";
				Do("call MCasinoLobby.OnClickFriendsList", "call FriendsListPopup.OnClickInviteFriends");
				Run(0.3);
				// Turns on the country filter, which asks for suggestions from the player's own
				// country first.
				Do("set RecommendTab.countryButton true");
				Must(() => Got("XXP_CASINO_GetFriendRecommendList_C2L_1").Any(l => l.Contains("\"countryCode\":\"US\"")), "the country's suggestions");
				Do("call InvitePopup.OnClose");
				Run(0.3);
				int sent = Got("XXP_CASINO_GetFriendRecommendList_C2L_1").Count;

				// opened again: all countries, in one request
				Do("call FriendsListPopup.OnClickInviteFriends");
				Must(() => Got("XXP_CASINO_GetFriendRecommendList_C2L_1").Count > sent, "the suggestions");
				// The extra frames give a second request time to appear, so Assert.Single can
				// catch it.
				Run(0.3);
				List<string> asked = Got("XXP_CASINO_GetFriendRecommendList_C2L_1").Skip(sent).ToList();
				Assert.Single(asked);
				// The empty country code is the request for all countries.
				Assert.Contains("\"countryCode\":\"\"", asked[0]);
			}
			finally
			{
				GlobalData.CountryCode = country;
			}
		}

		[Fact]
		public void FriendRowsTellTheLastVisit()
		{
			long now = Now;
			// Each offset is in seconds and pairs with the expected text at the same index: 60
			// gives 1 minute, 86400+60 gives 1 day, 8 days gives 1 week, 20 days gives 2 weeks
			// (20/7 rounded down), and 30 days gives "Inactive".
			long[] ago = { 60, 2 * 3600, 86400 + 60, 3 * 86400, 8 * 86400, 20 * 86400, 30 * 86400 };
			f.lobby.Reply("XXP_CASINO_GetFriendList_L2C_2 {\"totalCount\":7,\"users\":["
				+ string.Join(",", ago.Select((a, i) => "{\"userNo\":" + (5000 + i) + ",\"nickName\":\"F" + i + "\",\"lastLoginDate\":" + (now - a) + "}")) + "]}");
			Do("call MCasinoLobby.OnClickFriendsList");
			Must(() => Find<FriendsListItem>("FriendsListItem6") != null, "the friends list");
			string[] shown = Enumerable.Range(0, 7).Select(i => Find<FriendsListItem>("FriendsListItem" + i)._friend[0].stateText.text).ToArray();
			Assert.Equal(new[] { "1 minute ago", "2 hours ago", "1 day ago", "3 days ago", "1 week ago", "2 weeks ago", "Inactive" }, shown);
		}

		[Fact]
		public void SearchNeedsFourBytesOfNameOrSixteenDigits()
		{
			// An empty result, so that the ID search below ends on the no-result label.
			f.lobby.Reply("XXP_CASINO_FindUser_L2C_2 {\"users\":[]}");
			Do("call MCasinoLobby.OnClickFriendsList", "call FriendsListPopup.SelectToggle 2");
			SearchFriendsTab search = Find<SearchFriendsTab>();
			Must(() => search.gameObject.activeInHierarchy, "the search tab");
			int sent = Got("XXP_CASINO_FindUser_C2L_2").Count;

			Do("set SearchFriendsTab._nameInputField Ali", "call SearchFriendsTab.OnSearchBtn");
			// "Ali" is too short and sends nothing; the long name is cut to its first 18
			// characters, "Alicewithaverylong", so only one request goes out for the two presses.
			Do("set SearchFriendsTab._nameInputField AlicewithaverylongnameX", "call SearchFriendsTab.OnSearchBtn");
			// _isRequesting is waited on because a search started while one is still pending would
			// not be sent.
			Must(() => Got("XXP_CASINO_FindUser_C2L_2").Count == sent + 1 && !Field<bool>(search, "_isRequesting"), "the name search");
			Assert.Contains("\"nickName\":\"Alicewithaverylong\"", Got("XXP_CASINO_FindUser_C2L_2").Last());

			// A 15-digit ID is refused; the 16-digit one on the next line goes out with its dashes
			// removed, as a number.
			Do("call SearchFriendsTab.OnIdNumberSearchBtn", "set SearchFriendsTab._idInputField 1234-5678-9012-345", "call SearchFriendsTab.OnSearchBtn");
			Do("set SearchFriendsTab._idInputField 1234-5678-9012-3456", "call SearchFriendsTab.OnSearchBtn");
			Must(() => Got("XXP_CASINO_FindUser_C2L_2").Count == sent + 2, "the ID search");
			Assert.Contains("\"userNo\":1234567890123456", Got("XXP_CASINO_FindUser_C2L_2").Last());
			Text noResult = Field<Text>(search, "_noResultLabel");
			Must(() => noResult.gameObject.activeSelf, "no result");
			Assert.Equal("No player has that ID.", noResult.text);
		}

		[Fact]
		public void MailBoxTakesAnAttachmentAndAllMail()
		{
			long now = Now;
			f.lobby.Reply("XXP_CASINO_GetNewMailCount_L2C_2 {\"newMailCount\":3}");
			f.lobby.Reply("XXP_CASINO_GetReceivedMails_L2C_4 {\"totalCount\":3,\"mails\":["
				+ "{\"mailNo\":501,\"opponent\":{\"userNo\":2002,\"nickName\":\"Alice\"},\"receivedDate\":" + (now - 60) + ",\"type\":1,\"chip\":500000},"
				+ "{\"mailNo\":502,\"opponent\":{\"userNo\":2003,\"nickName\":\"Bob\"},\"receivedDate\":" + (now - 60) + ",\"type\":1,\"carat\":3},"
				+ "{\"mailNo\":503,\"opponent\":{\"userNo\":2004,\"nickName\":\"Carol\"},\"receivedDate\":" + (now - 60) + ",\"chip\":1000,\"endDate\":" + (now - 30) + "}]}");
			f.lobby.Reply("XXP_CASINO_TakeAttachFromReceivedMail_L2C_2 {\"chip\":500000}");
			Do("call MCasinoLobby.OnClickMessageBox");
			Must(() => Find<MessageBoxListItem>("MessageBoxListItem2") != null, "the inbox");
			MessageBoxListItem alice = Find<MessageBoxListItem>("MessageBoxListItem0"), carol = Find<MessageBoxListItem>("MessageBoxListItem2");
			// chip 500000 in hundredths is shown as "5,000".
			Assert.Equal("5,000", alice.amountTxt.text);
			Assert.Equal("Expired", carol.dueDateTxt.text);

			Do("call MessageBoxListItem#MessageBoxListItem0.OnClickGet");
			Must(() => alice.checkImg.gameObject.activeSelf, "the attachment taken");
			// The take request names both the mail and its sender.
			Assert.Contains("\"mailNo\":501,\"senderUserNo\":2002", Got("XXP_CASINO_TakeAttachFromReceivedMail_C2L_2").Last());

			// One mail succeeds and one fails in the collect-all answer. The failed one makes the
			// popup appear, and only the successful row gets checked.
			f.lobby.Reply("XXP_CASINO_GetAllOfReceivedMails_L2C_3 {\"receivedMails\":[{\"useNo\":2003,\"mailNo\":502}],\"failedMails\":[{\"useNo\":2004,\"mailNo\":503}]}");
			Do("call MessageBoxList.OnCollect");
			SystemPopup error = null;
			Must(() => (error = Find<SystemPopup>()) != null && error.gameObject.activeSelf, "the collect-all answer");
			Assert.Equal("Some gifts could not be collected.", Shown(error, "_messageTxt"));
			Assert.True(Find<MessageBoxListItem>("MessageBoxListItem1").checkImg.gameObject.activeSelf);
			Assert.False(carol.checkImg.gameObject.activeSelf);
		}

		[Fact]
		public void MailPastTheDailyLimitStaysAndCollectAllWaits()
		{
			f.lobby.Reply("XXP_CASINO_GetReceivedMails_L2C_4 {\"totalCount\":1,\"mails\":[{\"mailNo\":701,\"opponent\":{\"userNo\":2002,\"nickName\":\"Alice\"},\"type\":1,\"chip\":100000}]}");
			// A chip value of -1 in the answer stands for a take refused by the daily limit.
			f.lobby.Reply("XXP_CASINO_TakeAttachFromReceivedMail_L2C_2 {\"chip\":-1}");
			f.lobby.Reply("XXP_CASINO_GetAllOfReceivedMails_L2C_3 {\"receivedMails\":[],\"failedMails\":[],\"limitOverMails\":[{\"useNo\":2002,\"mailNo\":701}]}");
			// The flag is cleared first because another test may have left it set. It is cleared
			// again at the end for the same reason.
			GlobalData.dailyCollectAll = false;
			Do("call MCasinoLobby.OnClickMessageBox");
			Must(() => Find<MessageBoxListItem>("MessageBoxListItem0") != null, "the inbox");
			MessageBoxListItem mail = Find<MessageBoxListItem>("MessageBoxListItem0");

			Do("call MessageBoxListItem#MessageBoxListItem0.OnClickGet");
			Must(() => Find<SystemPopup>() != null && Find<SystemPopup>().gameObject.activeSelf, "the limit");
			Assert.Equal("You can collect up to 50 gifts a day.", Shown(Find<SystemPopup>(), "_messageTxt"));
			// The refused mail stays unchecked and can still be taken later.
			Assert.False(mail.checkImg.gameObject.activeSelf);
			Do("call SystemPopup.OnClickRight");

			Do("call MessageBoxList.OnCollect");
			Must(() => GlobalData.dailyCollectAll, "collect-all past the limit");
			// Once collect-all has hit the limit, the button stays disabled for the day.
			Assert.False(Find<MessageBoxList>().collectAllBtn.interactable);
			GlobalData.dailyCollectAll = false;
		}

		[Fact]
		public void SendChipsTakesTheFeeAndSendCaratsLocksForAnHour()
		{
			OpenProfile(2005, "{\"nickName\":\"Erin\"}");
			Do("call ProfilePopup.OnSendChips", "set SendChipsStep1.sendingAmountInputTxt 5000", "call SendChipsPopup.OnClickNext");
			SendChipsPopup chips = Find<SendChipsPopup>();
			// 5000 typed chips carry a fee of 5000 × 0.05 = 250, so 5,250 is taken from the amount
			// held, as shown in the "after" text.
			Assert.Equal("5,000", chips.step2.sendingAmountTxt.text);
			Assert.Equal("250", chips.step2.feeTxt.text);
			Assert.Contains(string.Format("{0:#,0}", Chips / 100 - 5250), chips.step2.myChipsTxt_after.text);

			// The server's figures are in hundredths: 500000 sent and 525000 deducted, the fee
			// included.
			f.lobby.Reply("XXP_CASINO_SendMail_L2C_1 {\"chipSent\":500000,\"chipDeducted\":525000,\"caratSent\":0,\"caratDeducted\":0}");
			Do("call SendChipsPopup.OnClickSend");
			Must(() => chips.step3.gameObject.activeSelf, "the chips' answer");
			Assert.Contains("\"recipientUserNo\":2005,\"message\":\"\",\"chip\":500000,\"carat\":0", Got("XXP_CASINO_SendMail_C2L_1").Last());
			// The balance after sending comes from the server's chipDeducted: (Chips − 525000) /
			// 100.
			Assert.Equal(string.Format("{0:#,0} ", (Chips - 525000) / 100), chips.step3.myChipsTxt.text);
			Do("call SendChipsPopup.OnClickCancel");

			f.lobby.Reply("XXP_CASINO_SendMail_L2C_1 {\"chipSent\":0,\"chipDeducted\":0,\"caratSent\":5,\"caratDeducted\":5}");
			Do("call ProfilePopup.OnSendCarats", "call SendCaratsPopup.OnClickSend3");
			SendCaratsPopup carats = Find<SendCaratsPopup>();
			Must(() => carats.step2.gameObject.activeSelf, "the carats' answer");
			Assert.Contains("\"chip\":0,\"carat\":5", Got("XXP_CASINO_SendMail_C2L_1").Last());
			Assert.True(carats.step2.icons[2].activeSelf);
			// The carat button counts down the 3600 s interval in minutes, starting at 60.
			Assert.Equal("<color=#bbbbbb>60 minutes left</color>", Find<Profile>().account.list[1].otherBtnTxt.text);
		}

		[Fact]
		public void SendChipsChecksTheAmountInOrder()
		{
			OpenProfile(2006, "{\"nickName\":\"Finn\"}");
			Do("call ProfilePopup.OnSendChips");
			SendChipsPopup chips = Find<SendChipsPopup>();
			// The guide text comes from TRANSFER_CHIP_MIN and MAX divided by 100.
			Assert.Equal("Send 1,000 to 1,000,000 chips", chips.step1.sendingAmountGuideTxt.text);
			var cases = new[]
			{
				("", "Enter the amount to send."),
				("0", "Enter the amount to send."),
				("x9y99", "You must send at least 1,000 chips."),
				("11759", "You do not have enough chips."),                // with its fee of 587, more than the 12,345 held
			};
			foreach (var (typed, error) in cases)
			{
				// The field is cleared before each case so the typed text does not add to the
				// previous case's text.
				chips.step1.sendingAmountInputTxt.text = "";
				Do("set SendChipsStep1.sendingAmountInputTxt \"" + typed + "\"", "call SendChipsPopup.OnClickNext");
				Assert.Equal(error, Shown(Find<SystemPopup>(), "_messageTxt"));
				// While the error popup is open the input is hidden; it comes back once the popup
				// is dismissed.
				Assert.False(chips.step1.sendingAmountInputTxt.gameObject.activeSelf);
				Do("call SystemPopup.OnClickRight");
				Assert.True(chips.step1.sendingAmountInputTxt.gameObject.activeSelf);
			}
			// 11,758 and its fee of 587 fit in 12,345
			Do("set SendChipsStep1.sendingAmountInputTxt 11758", "call SendChipsPopup.OnClickNext");
			Assert.True(chips.step2.gameObject.activeSelf);
			// 11758 × 0.05 = 587.9, shown as 587, which tells that the fee is truncated; 11758 +
			// 587 = 12345, exactly the amount held.
			Assert.Equal("587", chips.step2.feeTxt.text);

			// past the maximum with enough chips
			GlobalData.Chips = 500000000;
			Do("call SendChipsPopup.OnClickCancel", "call ProfilePopup.OnSendChips", "set SendChipsStep1.sendingAmountInputTxt 1000001", "call SendChipsPopup.OnClickNext");
			Assert.Equal("You can send up to 1,000,000 chips.", Shown(Find<SystemPopup>(), "_messageTxt"));
			Do("call SystemPopup.OnClickRight");
			// Restored because every other test expects the starting amount.
			GlobalData.Chips = Chips;
		}

		[Fact]
		public void SendCaratsNeedsTheCaratsHeld()
		{
			OpenProfile(2007, "{\"nickName\":\"Gus\"}");
			int sent = Got("XXP_CASINO_SendMail_C2L_1").Count;
			GlobalData.Carats = 2;
			// The refusal is given locally: the next lines check that no mail message was sent and
			// that the first step stays open.
			Do("call ProfilePopup.OnSendCarats", "call SendCaratsPopup.OnClickSend2");
			Assert.Equal("You do not have enough carats.", Shown(Find<SystemPopup>(), "_messageTxt"));
			Run(0.3);
			Assert.Equal(sent, Got("XXP_CASINO_SendMail_C2L_1").Count);
			Assert.True(Find<SendCaratsStep1>().gameObject.activeSelf);
			GlobalData.Carats = 77;
		}

		[Fact]
		public void RankingListsTheTopAroundMeAndFriends()
		{
			f.lobby.Reply("XXP_CASINO_GetRanking_L2C_2 {\"rankingList\":[{\"user\":{\"userNo\":2002,\"nickName\":\"Alice\"},\"grade\":1,\"score\":900000000},"
				+ "{\"user\":{\"userNo\":" + GlobalData.UserNo + ",\"nickName\":\"Tester\"},\"grade\":2,\"score\":" + Chips + "},"
				+ "{\"user\":{\"userNo\":2009,\"nickName\":\"Zed\"},\"grade\":4,\"score\":500000}]}");
			// The same player's row, as the "around me" answer; it is what puts my row first in
			// the list.
			f.lobby.Reply("XXP_CASINO_GetRankingListAround_L2C_2 {\"rankingList\":[{\"user\":{\"userNo\":" + GlobalData.UserNo + "},\"grade\":2,\"score\":" + Chips + "}]}");
			f.lobby.Reply("XXP_CASINO_GetRankingListFriends_L2C_2 {\"rankingList\":[{\"user\":{\"userNo\":2002,\"nickName\":\"Alice\"},\"grade\":1,\"score\":42}]}");
			Do("call MCasinoLobby.OnClickRanking");
			Must(() => Find<RankingListItem>("RankingListItem3") != null, "the top chips");
			RankingListItem me = Find<RankingListItem>("RankingListItem0"), alice = Find<RankingListItem>("RankingListItem1"), zed = Find<RankingListItem>("RankingListItem3");
			// my row first; medals for the top three, the number from the fourth
			Assert.Equal(new[] { GlobalData.Nick, "12,345" }, new[] { me.nameTxt.text, me.scoreTxt.text });
			Assert.True(me.bgMe.gameObject.activeSelf);
			Assert.Equal(new[] { "Alice", "9,000,000" }, new[] { alice.nameTxt.text, alice.scoreTxt.text });
			// Grades 1 to 3 show a medal instead of text, so the grade text is hidden; from grade
			// 4 on the number is shown.
			Assert.False(alice.gradeTxt.gameObject.activeSelf);
			Assert.Equal("4", zed.gradeTxt.text);
			Assert.True(zed.gradeTxt.gameObject.activeSelf);
			Assert.Contains("\"factor\":10001", Got("XXP_CASINO_GetRankingListAround_C2L_2").Last());

			// the most liked among friends: likes, and me not ranked
			Do("call RankingPopup.SelectToggle 1");
			// The likes tab shows the score as a plain count, without dividing by 100 and without
			// separators.
			Must(() => Shown("RankingListItem1") == "900000000 likes", "the most liked");
			Do("call ComboBox#_groupCombobox.SetSelectedWhereData 5");
			Must(() => Shown("RankingListItem1") == "42 likes", "the friends' ranking");
			Assert.Contains("\"factor\":10004", Got("XXP_CASINO_GetRankingListFriends_C2L_2").Last());
			Assert.Equal("Not ranked", Find<RankingListItem>("RankingListItem0").gradeTxt.text);
		}

		// the score of an active row of that name
		string Shown(string row)
		{
			// Returns null for a row that is missing or inactive, so a Must waiting for a text
			// keeps polling instead of failing early.
			RankingListItem item = Find<RankingListItem>(row);
			return item != null && item.gameObject.activeInHierarchy ? item.scoreTxt.text : null;
		}
	}
}
