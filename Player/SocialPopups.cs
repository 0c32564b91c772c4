// What the lobby's social popups' prefabs (Resources "Prefabs/Popups/<PopupType>": profile, friends, invite, mail box,
// ranking) hold beyond blank placeholders where their code counts on it: the tabs and their panels' scripts, the
// sub-popups, the rows that their scroll lists copy, the lists their code indexes, and flags named by country code;
// and the tables' profile of another player (GameProfile), which the tables clone.
// Built once on the blank prefab assets, which PopupManager clones. Classes and fields are named here and looked up in
// Assembly-CSharp, wired by reflection.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	static class SocialPopups
	{
		const string Path = "Prefabs/Popups/";
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		// the country flags that the prefabs' CountryMarks hold, each sprite named by its code
		static readonly string[] Countries = { "US", "JP", "KR", "CN", "TH", "GB", "DE", "FR" };

		public static void Register()
		{
			Profile(Popup("ProfilePopup"));
			Friends(Popup("FriendsListPopup"));
			Invite(Popup("InvitePopup"));
			MessageBox(Popup("MessageBoxPopup"));
			Ranking(Popup("RankingPopup"));
			TableProfile();
		}

		// The prefab is kept hidden: the popup wakes when PopupManager shows it, after its Init.
		static Component Popup(string name)
		{
			GameObject prefab = Resources.Load<GameObject>(Path + name);
			prefab.SetActive(false);
			return prefab.AddComponent(Scenes.Type(name));
		}

		// ProfilePopup: tabs by TabType (profile, record), sub-popups by SubPopupType.
		static void Profile(Component popup)
		{
			Component[] tabs = Tabs(popup, "Profile:Profile", "Record:Record");
			Replace(popup, "profile", tabs[0]);
			Replace(popup, "record", tabs[1]);
			Component edit = Hidden(popup, "EditPopup"), chips = Hidden(popup, "SendChipsPopup"), carats = Hidden(popup, "SendCaratsPopup");
			Set(popup, "subpops", Typed("PopupBase", edit, chips, carats));
			// the send-carats result's icons by amount: 1, 3, 5
			Component result = Get<Component>(carats, "step2");
			Set(result, "icons", new[] { Child(result, "Icon1"), Child(result, "Icon3"), Child(result, "Icon5") });

			// the account rows by ProfileAccount.Type: chips, carats, likes, friends
			Component account = Get<Component>(tabs[0], "account");
			Set(account, "list", Typed("ProfileListItem", Script(account, "Chips", "ProfileListItem"), Script(account, "Carats", "ProfileListItem"),
				Script(account, "Nice", "ProfileListItem"), Script(account, "Friends", "ProfileListItem")));
			Component info = Get<Component>(tabs[0], "info");
			Flags(Get<Component>(info, "countryMark"));
			Fresh(info, "vipClassItem");

			Component record = tabs[1];
			Set(record, "recordPanels", Records(record));
			// the game filter's choice shows that game's panel
			Listen(popup, "Panel-Content/TogglePanelParent/Record/gameCombobox:ComboBox", "onSelectionChanged", "Panel-Content/TogglePanelParent/Record:Record", "OnSelectionChanged");
		}

		// The table profile (Resources "Prefabs/Common/GameProfile": a seat's photo opens it at poker and baccarat
		// tables): its game records shown on the record tab's list (_listItem2) and the country flags, as the profile
		// popup's.
		static void TableProfile()
		{
			Component profile = Resources.Load<GameObject>("Prefabs/Common/GameProfile").AddComponent(Scenes.Type("GameProfile"));
			Set(profile, "recordPanels", Records(Get<GameObject>(profile, "_listItem2").transform));
			Listen(profile, "gameCombobox:ComboBox", "onSelectionChanged", ":GameProfile", "OnSelectionChanged");
			Flags(Get<Component>(profile, "_countryMark"));
		}

		// The game records by GameFilterType (Record's and GameProfile's): hold'em, baccarat, baccarat league, each a
		// hidden panel under the owner, each value shown by its key.
		static Array Records(Component record)
		{
			Component holdem = Script(record, "RecordHoldem", "RecordHoldem");
			Stats(holdem, "intDataList", "HANDS_PLAYED:NUMBER", "BIGGEST_WIN:CHIP", "POST_RATE:RATE");
			Stats(holdem, "strDataList", "BEST_HAND:CARD");
			Set(holdem, "cardList", Cards(holdem, 5));
			Component baccarat = Script(record, "RecordBaccarat", "RecordBaccarat");
			Stats(baccarat, "intDataList", "HANDS_PLAYED:NUMBER", "BIGGEST_WIN:CHIP",
				"BET_COUNT_PLAYER:NUMBER", "BET_COUNT_BANKER:NUMBER", "BET_COUNT_TIE:NUMBER", "BET_COUNT_PLAYER_PAIR:NUMBER", "BET_COUNT_BANKER_PAIR:NUMBER",
				"WINNING_RATE_PLAYER:RATE", "WINNING_RATE_BANKER:RATE", "WINNING_RATE_TIE:RATE", "WINNING_RATE_PLAYER_PAIR:RATE", "WINNING_RATE_BANKER_PAIR:RATE");
			Component league = Script(record, "RecordBaccaratLeague", "RecordBaccaratLeague");
			Stats(league, "strDataList", "LEAGUE_TITLE:TEXT");
			Stats(league, "intDataList", "RANKING_POINT:NUMBER", "WIN_RATE:RATE", "GAMES_PLAYED:NUMBER", "LONGEST_WINNING_STREAK:NUMBER", "BIGGEST_WIN:CHIP",
				"WIN_RATE_PLAYER_WIN:RATE", "WIN_RATE_BANKER_WIN:RATE", "WIN_RATE_TIE:RATE", "WIN_RATE_PLAYER_PAIR:RATE", "WIN_RATE_BANKER_PAIR:RATE");
			foreach (Component panel in new[] { holdem, baccarat, league }) panel.gameObject.SetActive(false);
			return Typed("RecordBase", holdem, baccarat, league);
		}

		// FriendsListPopup: tabs by TabType (friends, requests, search), each list's row.
		static void Friends(Component popup)
		{
			Component[] tabs = Tabs(popup, "friendsTab", "requestsTab", "searchTab:SearchFriendsTab");
			Replace(popup, "friendsTab", tabs[0].gameObject);
			Replace(popup, "requestsTab", tabs[1].gameObject);
			Replace(popup, "searchTab", tabs[2]);
			Under(tabs[0], popup, "friendsList", "friendsListScrollbar", "noFriendsText");
			Under(tabs[1], popup, "requestsList", "requestsListSlider", "noRequestsText");
			// the rows: the templates that the lists copy (the row that sent a gift is set when one does)
			Component friendRow = Rows(Get<Component>(popup, "friendsList"), "FriendsListItem");
			Replace(popup, "friendsListItem", friendRow);
			Replace(popup, "giftSentFriendsListItem", friendRow);
			Replace(popup, "requestsListItem", Rows(Get<Component>(popup, "requestsList"), "RequestFriendListItem"));
			Set(tabs[2], "_prefabSearchItem", Rows(Get<Component>(tabs[2], "_reuseScroll"), "SearchItem"));
		}

		// InvitePopup: the invite (Facebook friends) and recommend tabs, two friends a row; the recommend tab's global
		// and country toggles in one group (the one turned on turns the other off).
		static void Invite(Component popup)
		{
			Rows(Get<Component>(Get<Component>(popup, "inviteTab"), "scrollList"), "InviteFriendItem");
			Component recommend = Get<Component>(popup, "recommandTab");
			Rows(Get<Component>(recommend, "friendsList"), "RecommendFriendItem");
			var group = recommend.gameObject.AddComponent<ToggleGroup>();
			foreach (string toggle in new[] { "globalButton", "countryButton" }) Get<Toggle>(recommend, toggle).group = group;
		}

		// MessageBoxPopup: tabs by TabType (inbox, admin inbox, sent), a MessageBoxList each.
		static void MessageBox(Component popup)
		{
			Component[] tabs = Tabs(popup, "Inbox:MessageBoxList", "InboxAdmin:MessageBoxList", "Sent:MessageBoxList");
			Type tab = Scenes.Type("MessageBoxPopup").GetNestedType("TabType"), inbox = Scenes.Type("MessageBoxPopup").GetNestedType("INBOXTYPE");
			Set(tabs[1], "type", Enum.Parse(tab, "INBOX_ADMIN"));
			Set(tabs[1], "inboxType", Enum.Parse(inbox, "admin"));
			Set(tabs[2], "type", Enum.Parse(tab, "SENT"));
			foreach (Component list in tabs) Rows(Get<Component>(list, "reuseScrollRect"), "MessageBoxListItem");
		}

		// RankingPopup: tabs by TabType (top chips, top liked, big win, total win, rising star), a RankingList each.
		static void Ranking(Component popup)
		{
			Component[] tabs = Tabs(popup, "TopChip:RankingList", "TopLiked:RankingList", "BigWin:RankingList", "TotalWin:RankingList", "RisingStar:RankingList");
			Type type = Scenes.Type("RankingPopup").GetNestedType("TabType");
			for (int i = 0; i < tabs.Length; i++)
			{
				Set(tabs[i], "type", Enum.ToObject(type, i));
				Component row = Rows(Get<Component>(tabs[i], "reuseScrollRect"), "RankingListItem");
				Flags(Get<Component>(row, "countryMark"));
			}
		}

		// A serialized persistent call of the prefab: the UnityEvent of one script calls a method of another.
		static void Listen(Component popup, string source, string eventField, string target, string method)
		{
			var call = popup.gameObject.AddComponent<PersistentCall>();
			call.source = source;
			call.eventField = eventField;
			call.target = target;
			call.method = method;
		}

		// A popup of PopupBase.Type.Toggle: under its canvas (the root) "Panel-Content/ToggleParent" holds a toggle a tab
		// in one group, "Panel-Content/TogglePanelParent" the tabs' panels ("name" or "name:script") in the same order,
		// hidden until their tab is selected; the panels' scripts (or transforms).
		static Component[] Tabs(Component popup, params string[] panels)
		{
			Set(popup, "_type", Enum.Parse(Scenes.Type("PopupBase").GetNestedType("Type"), "Toggle"));
			Transform toggles = popup.transform.Find("Panel-Content/ToggleParent"), parent = popup.transform.Find("Panel-Content/TogglePanelParent");
			var group = toggles.gameObject.AddComponent<ToggleGroup>();
			var made = new Component[panels.Length];
			for (int i = 0; i < panels.Length; i++)
			{
				toggles.Find("Toggle" + i).gameObject.AddComponent<Toggle>().group = group;
				string[] p = panels[i].Split(':');
				GameObject panel = parent.Find(p[0]).gameObject;
				made[i] = p.Length > 1 ? panel.AddComponent(Scenes.Type(p[1])) : panel.transform;
				panel.SetActive(false);
			}
			return made;
		}

		// a sub-popup: a hidden child named like its script
		static Component Hidden(Component owner, string script)
		{
			Component c = Script(owner, script, script);
			c.gameObject.SetActive(false);
			return c;
		}

		// a child of the asset (an asset like it) holding the script
		static Component Script(Component owner, string name, string script)
		{
			return owner.transform.Find(name).gameObject.AddComponent(Scenes.Type(script));
		}

		static GameObject Child(Component owner, string name)
		{
			return owner.transform.Find(name).gameObject;
		}

		// The row a ReuseScrollRect copies: a prefab holding the row's script.
		static Component Rows(Component list, string script)
		{
			Component row = PlayerLoop.NewPrefab(script).AddComponent(Scenes.Type(script));
			Set(list, "_itemPrefab", row);
			return row;
		}

		// A field's placeholder set deep enough for the script's code: a new child in its place, filled afresh.
		static void Fresh(Component owner, string field)
		{
			FieldInfo f = Field(owner, field);
			GameObject go = PlayerLoop.NewPrefab(field);
			go.transform.SetParent(owner.transform, false);
			Replace(owner, field, go.AddComponent(f.FieldType));
		}

		// The field set to what the scene holds in its place; the placeholder it held goes.
		static void Replace(Component owner, string field, Object value)
		{
			Object old = Get<Object>(owner, field);
			Set(owner, field, value);
			GameObject oldObject = old as GameObject ?? (old as Component)?.gameObject;
			GameObject newObject = value as GameObject ?? (value as Component)?.gameObject;
			if (oldObject != null && oldObject != newObject) Object.DestroyImmediate(oldObject);
		}

		// The placeholders of the named fields moved under the panel that shows them.
		static void Under(Component panel, Component owner, params string[] fields)
		{
			foreach (string field in fields)
			{
				Object o = Get<Object>(owner, field);
				(o as GameObject ?? ((Component)o).gameObject).transform.SetParent(panel.transform, false);
			}
		}

		// A RecordBase list of RecordData ("KEY:TYPE" each), a text for each value.
		static void Stats(Component panel, string field, params string[] keys)
		{
			Type data = Scenes.Type("RecordData");
			Array list = Array.CreateInstance(data, keys.Length);
			for (int i = 0; i < keys.Length; i++)
			{
				string[] k = keys[i].Split(':');
				object d = Activator.CreateInstance(data);
				data.GetField("keyType").SetValue(d, Enum.Parse(data.GetNestedType("KeyType"), k[0]));
				data.GetField("type").SetValue(d, Enum.Parse(data.GetNestedType("Type"), k[1]));
				data.GetField("valueTxt").SetValue(d, Child(panel, k[0]).AddComponent<Text>());
				list.SetValue(d, i);
			}
			Set(panel, field, list);
		}

		// cards with their art: background (blank, face), 13 ranks, 4 suits, 6 face decorations
		static Array Cards(Component owner, int n)
		{
			Array cards = Array.CreateInstance(Scenes.Type("CardSetter"), n);
			for (int i = 0; i < n; i++)
			{
				Component card = Script(owner, "Card" + i, "CardSetter");
				Set(card, "_BackgroundSprite", Sprites(null, 2));
				Set(card, "_rankSprite", Sprites(null, 13));
				Set(card, "_suitSprite", Sprites(null, 4));
				Set(card, "_DecoSprite", Sprites(null, 6));
				cards.SetValue(card, i);
			}
			return cards;
		}

		static void Flags(Component countryMark)
		{
			Set(countryMark, "_flagSprites", Sprites(Countries, Countries.Length));
		}

		static Sprite[] Sprites(string[] names, int n)
		{
			var sprites = new Sprite[n];
			for (int i = 0; i < n; i++)
			{
				sprites[i] = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
				if (names != null) sprites[i].name = names[i];
			}
			return sprites;
		}

		static Array Typed(string type, params Component[] items)
		{
			Array a = Array.CreateInstance(Scenes.Type(type), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
			return a;
		}

		static FieldInfo Field(Component target, string field)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, All | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		static T Get<T>(Component target, string field) where T : class
		{
			return Field(target, field).GetValue(target) as T;
		}

		static void Set(Component target, string field, object value)
		{
			Field(target, field).SetValue(target, value);
		}
	}

	/// <summary>
	/// What a scene's serialized persistent call does: when the object wakes, the UnityEvent field of one script (by
	/// "path:Script" under this object) calls a method of another, as a button's or list's event set in the editor does.
	/// </summary>
	public sealed class PersistentCall : MonoBehaviour
	{
		public string source, eventField, target, method;

		void Awake()
		{
			Component from = Script(source), to = Script(target);
			var e = (UnityEngine.Events.UnityEvent)from.GetType().GetField(eventField, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(from);
			e.AddListener(() => to.SendMessage(method));
		}

		Component Script(string path)
		{
			string[] p = path.Split(':');
			return transform.Find(p[0]).gameObject.GetComponent(Scenes.Type(p[1]));
		}
	}
}
