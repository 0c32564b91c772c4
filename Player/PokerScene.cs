// What the poker lobby scene holds beyond blank placeholders where its code counts on it, worked out from the code:
// the table spawner prefab (its tabs with their label sprites and card thumbnails, the table slots of its mover, its
// object pool's templates by Boxer, the table prefab's resource path for the lobby's game type), the table list's row
// prefab and shown contents, the stakes filter's button prefab, and the table prefabs that Resources.Load answers for
// those paths: seat arrangements for 2, 6 and 9 seats (PokerTableListConfig.seatsValues), right- and left-handed
// seat prefabs with a card slot a hole card (two for hold'em, four for badugi) and their panel and rank badge, the
// dealer of the table, the stakes label in its panel, the pots' main and side pot displays, the wallet and fold
// dialog prefabs, and the action panel (NoLimitControl) with a button or toggle for each value of its enums.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	static class PokerScene
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		const int Tabs = 2;
		static readonly int[] SeatSizes = { 2, 6, 9 };
		const int Pots = 9;

		public static string TablePath(GAME_TYPE type)
		{
			return "Prefabs/Poker/" + (type == GAME_TYPE.BADUGI ? "BadugiTable" : "HoldemTable");
		}

		static PokerSpawner s_Spawner;

		// The spawner prefab, made before any scene loads (Scenes.Register), so that the fields it leaves unassigned
		// stay so.
		public static void Register()
		{
			if (s_Spawner) return;
			var spawner = s_Spawner = Prefab<PokerSpawner>("PokerSpawner");
			var multiTab = Child<MultiTab>(spawner.gameObject, "_multiTab");
			Set(spawner, "_multiTab", multiTab);
			var tabs = new List<SingleTab>();
			var slots = new List<PokerTable>();
			for (int i = 0; i < Tabs; i++)
			{
				var tab = Child<SingleTab>(multiTab.gameObject, "Tab" + i);
				Set(tab, "_ordinal", i);
				// its state label's sprites: open, reserved, fold, ready, sitting out
				var sprites = new List<Sprite>();
				for (int k = 0; k < 5; k++) sprites.Add(Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero));
				Set(tab, "_sprites", sprites);
				// where the tab shows its own hole cards
				var thumbnails = new Transform[4];
				for (int k = 0; k < thumbnails.Length; k++) thumbnails[k] = Child<Transform>(tab.gameObject, "Thumbnail" + k);
				Set(tab, "_thumbnails", thumbnails);
				tabs.Add(tab);
				slots.Add(null);
			}
			Set(multiTab, "_tabs", tabs);
			// no tab is selected or reserved before a table comes
			Set(multiTab, "_selectedTab", null);
			Set(multiTab, "_reservedTab", null);
			var mover = Child<TableMover>(spawner.gameObject, "_tableMover");
			Set(mover, "_tables", slots);
			Set(spawner, "_tableMover", mover);

			// the pool's templates, one a Boxer, each a blank prefab named after it (its scripts come as asked); the
			// profile is the tables' common one (SocialPopups.TableProfile)
			var flyweights = Child<Flyweights>(spawner.gameObject, "_flyweights");
			Set(spawner, "_flyweights", flyweights);
			FieldInfo templates = typeof(Flyweights).GetField("_templates", All);
			Type template = templates.FieldType.GetElementType();
			Array list = Array.CreateInstance(template, Enum.GetNames(typeof(Boxer)).Length);
			foreach (Boxer b in Enum.GetValues(typeof(Boxer)))
			{
				object t = Activator.CreateInstance(template, true);
				Set(t, "gameObject", b == Boxer.GameProfile ? Resources.Load<GameObject>("Prefabs/Common/GameProfile") : PlayerLoop.NewPrefab(b.ToString()));
				list.SetValue(t, (int)b);
			}
			templates.SetValue(flyweights, list);
		}

		public static void Build(Component root)
		{
			var lobby = (MPokerLobby)root;
			Register();
			// the spawner: a prefab that the lobby instantiates (MPokerLobby.Awake, AllocatePrefab), with the table of
			// the lobby's game type
			Set(lobby, "_spawner", s_Spawner);
			s_Spawner.tablePrefabPathList = new List<string> { TablePath(GlobalData.CurrentGameType) };
			TablePrefab(GlobalData.CurrentGameType);
			Scenes.BroadCasting(lobby, "broadCasting");       // the lobby's broadcasting bar

			// the table list's rows: a row prefab cloned under the shown contents; the stakes filter's button prefab
			var tableList = Add<MPokerTableList>(lobby, "tableList");
			tableList._tableItem = Prefab<MPokerTableListItem>("TableListItem");
			tableList._tableContents = new GameObject("_tableContents");
			tableList._tableContents.transform.SetParent(tableList.transform, false);
			var stakes = Add<PokerTableListStakesFilter>(tableList, "stakeOption");
			Set(stakes, "_btnPrefab", Prefab<CustomFilterButton>("BlindButton"));
		}

		static readonly Dictionary<GAME_TYPE, GameObject> s_Tables = new Dictionary<GAME_TYPE, GameObject>();

		// The table prefab of the game type, registered at its resource path.
		static void TablePrefab(GAME_TYPE type)
		{
			if (s_Tables.ContainsKey(type)) return;
			bool badugi = type == GAME_TYPE.BADUGI;
			int cards = badugi ? 4 : 2;
			GameObject go = PlayerLoop.NewPrefab(badugi ? "BadugiTable" : "HoldemTable");
			PokerTable table = badugi ? (PokerTable)go.AddComponent<BadugiTable>() : go.AddComponent<HoldemTable>();
			s_Tables[type] = go;
			PlayerLoop.RegisterResource(TablePath(type), go);

			Set(table, "_seatPrefabs", new Seat[] { SeatPrefab(badugi, cards, false), SeatPrefab(badugi, cards, true) });
			var locaters = new List<SeatLocater>();
			foreach (int size in SeatSizes)
			{
				SeatLocater locater = Prefab<SeatLocater>("SeatLocater" + size);
				for (int i = 0; i < size; i++)
				{
					SeatLayout layout = Prefab<SeatLayout>("Seat" + i);
					layout.transform.SetParent(locater.transform, false);
					Set(layout, "_leftHanded", i > size / 2);
				}
				locaters.Add(locater);
			}
			Set(table, "_seatLocaterPrefabs", locaters.ToArray());

			// the pots: the main pot and the side pots
			var pots = Prefab<PokerPots>("Pots");
			var sidePots = new List<PokerSidePot>();
			for (int i = 0; i < Pots; i++)
			{
				PokerSidePot pot = Prefab<PokerSidePot>(i == 0 ? "MainPot" : "SidePot" + i);
				pot.transform.SetParent(pots.transform, false);
				pot._isMainPot = i == 0;
				pot.gameObject.SetActive(false);
				sidePots.Add(pot);
			}
			Set(pots, "_sidePots", sidePots);
			Set(table, "_pots", pots);
			// the dealer deals for its table, and marks the shared cards of a hand rank
			var dealer = Child<Dealer>(go, "_dealer");
			Set(table, "_dealer", dealer);
			Set(dealer, "_table", table);
			Set(dealer, "_rankingCardWhile", Marks(dealer.gameObject, "RankingWhile", 5));
			Set(dealer, "_rankingCardResult", Marks(dealer.gameObject, "RankingResult", 5));
			// the stakes label sits in the panel that ShowTableStakeState shows and hides
			var stakeState = Child<Transform>(go, "TableStakeState");
			table._tableStakeLabel = Child<Text>(stakeState.gameObject, "_tableStakeLabel");
			// the prefabs that the table instantiates in its Start
			Set(table, "_wallet", Prefab<Wallet>("Wallet"));
			Set(table, "_foldDialog", Prefab<FoldDialog>("FoldDialog"));

			// the lower panel's action control: its rows, and a control for each value of its enums
			var lower = Child<LowerControls>(go, "_lowerControls");
			Set(table, "_lowerControls", lower);
			var action = Child<NoLimitControl>(lower.gameObject, "_action");
			Set(lower, "_action", action);
			var rows = new GameObject[3];     // by ActionControl.Child: betting, reservation, presets
			foreach (ActionControl.Child c in Enum.GetValues(typeof(ActionControl.Child)))
				rows[(int)c] = Child<Transform>(action.gameObject, c.ToString()).gameObject;
			Set(action, "_children", rows);
			Set(action, "_buttons", Controls<Button>(rows[0], typeof(ActionControl.Betting)));
			Set(action, "_reserves", Controls<Toggle>(rows[1], typeof(ActionControl.Reserve)));
			Set(action, "_presets", Controls<Button>(rows[2], typeof(ActionControl.Preset)));
			Set(action, "_quickBets", Controls<Button>(action.gameObject, typeof(NoLimitControl.Quick)));
			// the amounts on the call, raise and bet buttons
			foreach (var amount in new[] { ("_call", "Call"), ("_raise", "Raise"), ("_bet", "Bet") })
				Set(action, amount.Item1, new[] { Child<Text>(rows[0].transform.Find(amount.Item2).gameObject, "Money") });
			// the chat history panel with its emoticon picker, which sends through the lower panel (TableChat.cs)
			Set(table, "_history", TableChat.History(go.transform, lower.gameObject, true));
		}

		static Seat SeatPrefab(bool badugi, int cards, bool leftHanded)
		{
			string name = (badugi ? "BadugiSeat" : "HoldemSeat") + (leftHanded ? "Left" : "");
			GameObject go = PlayerLoop.NewPrefab(name);
			Seat seat = badugi ? (Seat)go.AddComponent<BadugiSeat>() : go.AddComponent<HoldemSeat>();
			Transform anchor = Child<Transform>(go, "_cardAnchor");
			anchor.localPosition = new Vector3(leftHanded ? -60 : 60, 0, 0);
			Set(seat, "_cardAnchor", anchor);
			var slots = new List<Card>();
			var large = new List<Vector3>();
			var small = new List<Vector3>();
			for (int i = 0; i < cards; i++)
			{
				slots.Add(null);
				large.Add(new Vector3(Card.WIDTH * 0.5f * i, 0, -i));
				small.Add(new Vector3(Card.WIDTH * 0.25f * i, 0, -i));
			}
			Set(seat, "_cards", slots);
			Set(seat, "_cardPositions", large);
			Set(seat, "_smallCardPositions", small);
			Set(seat, "_rankingCardWhile", Marks(go, "RankingWhile", cards));
			Set(seat, "_rankingCardResult", Marks(go, "RankingResult", cards));
			// the seat's panel, shown while the seat is taken, holds the player's nick and chips
			var panel = Child<Image>(go, "_background");
			Set(seat, "_background", panel);
			Set(seat, "_nick", Child<Text>(panel.gameObject, "_nick"));
			Set(seat, "_poketMoney", Child<Text>(panel.gameObject, "_poketMoney"));
			// the hand rank's badge holds its text
			var rankBack = Child<Image>(go, "_rankBack");
			Set(seat, "_rankBack", rankBack);
			Set(seat, "_rank", Child<Text>(rankBack.gameObject, "_rank"));
			return seat;
		}

		// The marks laid on the cards of a hand rank, one a card.
		static List<RectTransform> Marks(GameObject owner, string name, int count)
		{
			var list = new List<RectTransform>();
			for (int i = 0; i < count; i++) list.Add((RectTransform)Child<Transform>(owner, name + i));
			return list;
		}

		// A control for each value of the enum, named after it, under the row.
		static List<T> Controls<T>(GameObject row, Type values) where T : Component
		{
			var list = new List<T>();
			foreach (string name in Enum.GetNames(values)) list.Add(Child<T>(row, name));
			return list;
		}

		// ---- building prefab content
		static T Prefab<T>(string name) where T : Component
		{
			return PlayerLoop.NewPrefab(name).AddComponent<T>();
		}

		static T Child<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = PlayerLoop.NewPrefab(name);
			go.transform.SetParent(parent.transform, false);
			return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
		}

		// A scene child of the component's object holding the script; the serialized field is set to it.
		static T Add<T>(Component owner, string field) where T : Component
		{
			var go = new GameObject(field);
			go.transform.SetParent(owner.transform, false);
			T c = go.AddComponent<T>();
			Set(owner, field, c);
			return c;
		}

		// Sets a field; a blank placeholder that it held (the engine fills what is unassigned, at the end of a scene's
		// build or when the script is added outside one) goes.
		static void Set(object target, string member, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, All | BindingFlags.DeclaredOnly);
				if (f == null) continue;
				if (f.GetValue(target) is Component old && old && old != (Object)value && target is Component owner
					&& old.transform.parent == owner.transform)
					Object.DestroyImmediate(old.gameObject);
				f.SetValue(target, value);
				return;
			}
			throw new MissingFieldException(target.GetType().Name, member);
		}
	}
}
