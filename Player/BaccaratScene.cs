// What the baccarat scenes hold beyond blank placeholders where the code counts on it: the table's canvas layers,
// seats and standing seats with their player UI, the pots of each side, cards and their art, the arrays indexed by
// bet side, the pools' prefabs; the lobby's table rows; the scoreboard popup of the kept PopupManager; the league
// scene's tabs and the league popups' and betting timer's prefabs. Classes and fields are named here and looked up in
// Assembly-CSharp (Scenes.Type), wired by reflection as a scene file would.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	static class BaccaratScene
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		const int Seats = 7, Sides = 5, PotsPerSide = 50, CardAnims = 11, CutCards = 16, Leagues = 5, RewardRows = 10;

		// the BaccaratTable root of the Baccarat and BaccaratVIP scenes
		public static void Table(Component table)
		{
			Transform root = table.transform;
			var layers = new Transform[6];
			for (int i = 0; i < layers.Length; i++) layers[i] = Obj("Layer" + i, root, typeof(Canvas)).transform;
			// prefabs: inactive templates that the pools clone
			Transform prefabs = Obj("Prefabs", root).transform;
			prefabs.gameObject.SetActive(false);

			var seats = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(Scenes.Type("BaccaratPlayer")));
			for (int i = 0; i < Seats; i++) seats.Add(Player("BaccaratSeat" + i, layers[1], "BaccaratSeatPlayerUI"));
			Set(table, "baccaratPlayerList", seats);

			Component standing = Add(Obj("StandingSeats", layers[1]), "StandingSeats");
			Set(standing, "_myStandingPlayer", Player("MyStandingPlayer", standing.transform, "MyStandingPlayerUI"));
			Component others = Add(Obj("OtherPlayerStandingSeat", standing.transform), "OtherPlayerStandingSeat");
			Set(others, "_StandingPlayerPool", Pool("StandingPlayerPool", others.transform, Player("StandingPlayer", prefabs, "StandingPlayerUI").gameObject));
			Set(standing, "_otherPlayerStandingSeat", others);
			Set(standing, "_observerPanel", Add(Obj("ObserverPanel", standing.transform), "BaccaratObserverPanel"));
			Set(table, "standingSeats", standing);

			Set(table, "playerCards", Cards("PlayerCard", layers[0], 4));
			Set(table, "bankerCards", Cards("BankerCard", layers[0], 4));
			Set(table, "playerCardAnim", Anims("player"));
			Set(table, "bankerCardAnim", Anims("banker"));
			GameObject card = Card("Card", prefabs, typeof(Animator), Scenes.Type("DealingCard")).gameObject;
			Set(table, "cardPool", Pool("CardPool", layers[0], card));
			GameObject chip = Obj("Chip", prefabs, typeof(Image));
			Component chipSetter = Add(chip, "ChipSetter");
			Set(chipSetter, "_prefabChipSprite", Sprites(16));
			Set(chipSetter, "_targetImage", chip.GetComponent<Image>());
			Set(table, "chipPool", Pool("ChipPool", layers[2], chip));

			// the sign of each side: the table's total and the user's own bet, each a text on its root
			Array signs = Array("PotSign", "PotSign", layers[2], Sides);
			foreach (Component sign in signs)
				foreach (string part in new[] { "_totalMoney", "_myMoney" })
				{
					GameObject partRoot = Obj(part.Substring(1), sign.transform);
					Set(sign, part + "Root", partRoot);
					Set(sign, part + "Txt", Obj("Text", partRoot.transform, typeof(Text)).GetComponent<Text>());
				}
			Set(table, "potSignArray", signs);
			Set(table, "tableWinEffect", Objects("TableWinEffect", layers[2], Sides));
			Set(table, "tableClickEffect", Objects("TableClickEffect", layers[2], Sides));
			Set(table, "bettingStartEffect", Objects("BettingStartEffect", layers[3], 1, typeof(Animator)));
			Set(table, "bigWinCoinParticle", Objects("BigWinCoinParticle", layers[3], Seats));

			// the pots of each side, numbered by child order (BaccaratPots.Awake)
			Component pots = Add(Obj("TablePots", layers[2]), "TablePots");
			Array sides = Array("BaccaratPots", "Side", pots.transform, Sides);
			foreach (Component side in sides)
				for (int i = 0; i < PotsPerSide; i++) Add(Obj("Pot" + i, side.transform), "BaccaratPot");
			Set(pots, "_baccaratPots", sides);
			Set(table, "tablePots", pots);
			Component dealer = Add(Obj("Dealer", layers[2]), "BaccaratDealer");
			Set(dealer, "_tablePots", pots);
			Set(table, "dealer", dealer);

			// the bet buttons: 0 clear, 1 and 2 player and banker rebet, 3 and 4 player and banker max bet
			Component betting = Add(Obj("BaccaratBetting", layers[3]), "BaccaratBetting");
			var buttons = new Button[5];
			var texts = new Text[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject b = Obj("BetButton" + i, betting.transform, typeof(Button));
				buttons[i] = b.GetComponent<Button>();
				texts[i] = Obj("Text", b.transform, typeof(Text)).GetComponent<Text>();
			}
			Set(betting, "_betButtonArray", buttons);
			Set(betting, "_betButtonTextArray", texts);
			GameObject coin = Obj("BetCoin", prefabs, typeof(Button));
			Set(Add(coin, "BetCoinSetter"), "valueText", Obj("Value", coin.transform, typeof(Text)).GetComponent<Text>());
			Set(betting, "_betCoinButtonPool", Pool("BetCoins", betting.transform, coin));
			Set(table, "baccaratBetting", betting);

			// the score board of the shoe: winner counts (tie, player, banker) and the score items
			Component menu = Add(Obj("InGameMenu", layers[3]), "InGameMenu");
			Component board = Add(Obj("ScoreBoard", menu.transform), "ScoreBoard");
			Set(board, "_txtWinCount", Texts("WinCount", board.transform, 3));
			GameObject item = Obj("ScoreItem", prefabs, typeof(Image), typeof(Animator));
			Set(Add(item, "ScoreItem"), "_scoreSprites", Sprites(12));
			Set(board, "_scoreItemPool", Pool("ScoreItems", board.transform, item));
			Set(menu, "_scoreBoard", board);
			Set(table, "inGameMenu", menu);

			Component shuffling = Add(Obj("ShufflingCards", layers[4]), "ShufflingCards");
			GameObject[] cuts = Objects("CutCard", shuffling.transform, CutCards);
			foreach (GameObject cut in cuts) Obj("Face", cut.transform, typeof(Animator), typeof(Image));
			Set(shuffling, "cutCards", cuts);
			Component draw = Add(Obj("DrawShufflingCard", shuffling.transform, typeof(Animator)), "DrawShufflingCard");
			Set(draw, "card", Card("Card", draw.transform));
			Set(shuffling, "drawSufflingCard", draw);
			Set(table, "shufflingCards", shuffling);

			// the system menu (opened by the system button): its rows, each icon with an on and an off sprite
			GameObject menuRoot = Obj("SystemMenu", layers[5]);
			menuRoot.SetActive(false);
			Component system = Add(menuRoot, "SystemMenu");
			foreach (string row in new[] { "lobby", "standup", "sound", "vibration", "about", "close" })
			{
				GameObject r = Obj(row, menuRoot.transform, typeof(Button));
				Component items = Add(r, "SystemMenuItems");
				Set(items, "icon", SpriteSetter("Icon", r.transform, Scenes.Type("SpriteSetter"), 2));
				Set(items, "text", Obj("Text", r.transform, typeof(Text)).GetComponent<Text>());
				Set(system, row, items);
			}
			Set(table, "systemMenuRoot", menuRoot.transform);

			// the refused-bet balloon over each side (tie, player, banker, player pair, banker pair)
			Component balloons = Add(Obj("ChatBalloon", layers[4]), "ChatBalloonSetter");
			GameObject balloon = Obj("BetErrorBalloon", prefabs);
			Component error = Add(balloon, "BetErrorBalloon");
			Set(error, "errorText", Obj("Text", balloon.transform, typeof(Text)).GetComponent<Text>());
			Set(error, "sidePositions", new Vector3[Sides]);
			Set(balloons, "betErrorPool", Pool("BetErrors", balloons.transform, balloon));
			// the icon flying from a seat to another: a like (0) or a carat (1), its particle by the same index
			GameObject gift = Obj("IconGift", prefabs);
			Component giftIcon = Add(gift, "IconGift");
			Component giftSetter = SpriteSetter("Icon", gift.transform, Scenes.Type("SpriteSetter"), 2);
			Set(giftIcon, "iconSetter", giftSetter);
			Set(giftIcon, "icon", giftSetter.GetComponent<Image>());
			Set(giftIcon, "particles", System.Array.ConvertAll(Objects("Particle", gift.transform, 2, typeof(ParticleSystem)), p => p.GetComponent<ParticleSystem>()));
			Set(balloons, "giftIconPool", Pool("GiftIcons", balloons.transform, gift));
			Set(table, "_chatBalloon", balloons);
			// the chat: balloons over the seats, the history panel with its emoticon picker sending to the table
			TableChat.Balloons(balloons, prefabs);
			Set(table, "_history", TableChat.History(layers[4], table.gameObject));
			Scenes.BroadCasting(table, "broadCasting");

			Sounds();

			// the league season's rank and title, each a text on its panel (shown while a season runs)
			foreach (string field in new[] { "_seasonMyRankTxt", "_seasonTitleTxt" })
				Set(table, field, Obj("Text", Obj(field.Substring(1, field.Length - 4), layers[3]).transform, typeof(Text)).GetComponent<Text>());
		}

		// The baccarat prefabs among the resources (blank assets that the code clones), built once: the betting timer
		// panel and the league popups, with what their code indexes.
		public static void Register()
		{
			GameObject timer = Resources.Load<GameObject>("Prefabs/Baccarat/Panel-BettingTimer");
			// the leader's bet side icon: tie, player, banker, and their Chinese forms
			Set(timer.AddComponent(Scenes.Type("BaccaratBettingTimer")), "_bettingAction", AssetSpriteSetter(timer.transform, "BettingAction", 6));

			// the league's levels: emblems, their backgrounds' colours, and the items by level or rank
			Component help = Popup("BaccaratLeagueSystemPopup", "BaccaratLeagueHelpPopup");
			Set(help, "_systemInfoItemList", Items(help, "BaccaratLeagueSystemInfoItem", Leagues));
			Component pay = Popup("BaccaratLeagueRewardPopup", "BaccaratLeaguePayTablePopup");
			Set(pay, "_rewardInfoItemList", Items(pay, "BaccaratLeagueRewardInfoItem", RewardRows));
			foreach (string notice in new[] { "BaccaratLeagueStartPopup", "BaccaratLeagueEndPopup" })
			{
				Component c = Popup(notice, notice);
				Set(c, "_emblemIconList", Items(c, "BaccaratLeagueEmblemIcon", Leagues));
				var colours = new System.Collections.Generic.List<Color>();
				for (int i = 0; i < Leagues; i++) colours.Add(Color.white);
				Set(c, "_emblemBgColor", colours);
			}
		}

		// the BaccaratLeagueInfoPopup root of the BaccaratLeague scene: a popup of tabs (my league, rank, history)
		public static void League(Component info)
		{
			Set(info, "_type", Enum.Parse(Scenes.Type("PopupBase").GetNestedType("Type"), "Toggle"));
			info.gameObject.AddComponent<Canvas>();
			Transform content = Obj("Panel-Content", info.transform).transform;
			Transform toggles = Obj("ToggleParent", content, typeof(ToggleGroup)).transform;
			Transform panels = Obj("TogglePanelParent", content).transform;
			string[] tabs = { "BaccaratLeagueInfoTabMyLeague", "BaccaratLeagueInfoTabRank", "BaccaratLeagueInfoTabHistory" };
			var tab = new Component[tabs.Length];
			for (int i = 0; i < tabs.Length; i++)
			{
				Obj("Toggle" + i, toggles, typeof(Toggle)).GetComponent<Toggle>().group = toggles.GetComponent<ToggleGroup>();
				GameObject panel = Obj(tabs[i].Substring("BaccaratLeagueInfoTab".Length), panels);
				panel.SetActive(false);
				tab[i] = Add(panel, tabs[i]);
			}
			// my league: the leagues' items by level
			GameObject emblems = Obj("EmblemList", tab[0].transform);
			Set(tab[0], "_emblemListRoot", emblems);
			Set(tab[0], "_leagueSimpleDataItemList", List("BaccaratLeagueSimpleDataItem", "League", emblems.transform, Leagues));
			// rank: the rankers' rows
			Set(tab[1], "_rankerListViewer", Rows(tab[1].transform, "RankerList", "BaccaratLeagueRankerItem"));
			// history: the best record in each league, the latest seasons' rows
			Set(tab[2], "_bestRecordDataList", List("BaccaratLeagueBestRecordItem", "BestRecord", tab[2].transform, Leagues));
			Set(tab[2], "_latestRecordDataListViewr", Rows(tab[2].transform, "LatestRecordList", "BaccaratLeagueLatestRecordItem"));
		}

		// a scroll list of reused rows (a ScrollRect with its ReuseScrollRect) and its row prefab holding the row script
		static Component Rows(Transform parent, string name, string item)
		{
			Component scroll = Add(Obj(name, parent, typeof(ScrollRect)), "ReuseScrollRect");
			GameObject row = Obj(item, scroll.transform);
			row.SetActive(false);
			Set(scroll, "_itemPrefab", Add(row, item));
			return scroll;
		}

		static IList List(string type, string name, Transform parent, int n)
		{
			var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(Scenes.Type(type)));
			for (int i = 0; i < n; i++) list.Add(Add(Obj(name + i, parent), type));
			return list;
		}

		// a popup prefab (Resources "Prefabs/Popups/<name>") holding its root script
		static Component Popup(string prefab, string script)
		{
			GameObject go = Resources.Load<GameObject>("Prefabs/Popups/" + prefab);
			return go.GetComponent(Scenes.Type(script)) ?? go.AddComponent(Scenes.Type(script));
		}

		// items of a prefab (its children, assets like it), each holding the item script
		static IList Items(Component owner, string type, int n)
		{
			var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(Scenes.Type(type)));
			for (int i = 0; i < n; i++) list.Add(owner.transform.Find(type + i).gameObject.AddComponent(Scenes.Type(type)));
			return list;
		}

		static Component AssetSpriteSetter(Transform owner, string name, int sprites)
		{
			GameObject go = owner.Find(name).gameObject;
			Component c = go.AddComponent(Scenes.Type("SpriteSetter"));
			Set(c, "_sprites", Sprites(sprites));
			Set(c, "_targetImage", go.GetComponent<Image>() ?? go.AddComponent<Image>());
			return c;
		}

		// the BaccaratTableList root of the BaccaratLobby scene: a table row shows its text and joins by its button
		public static void TableList(Component list)
		{
			Component scroll = Add(Obj("TableList", list.transform, typeof(ScrollRect)), "ReuseScrollRect");
			GameObject row = Obj("TableRow", list.transform, typeof(Button));
			row.SetActive(false);
			Obj("Text", row.transform, typeof(Text));
			Set(scroll, "_itemPrefab", Add(row, "ReuseScrollRectItem"));
			Set(list, "tableList", scroll);
		}

		// the kept PopupManager's baccarat scoreboard popup: its bottom texts and the items of its five roads
		public static void Popups(Component popupManager)
		{
			if (popupManager == null) return;
			GameObject go = Obj("BaccaratScoreboardPopup", popupManager.transform);
			go.SetActive(false);
			Component popup = Add(go, "PopupScoreboard");
			Set(popup, "_bottomText", Texts("BottomText", go.transform, 6));
			Transform prefabs = Obj("Prefabs", go.transform).transform;
			prefabs.gameObject.SetActive(false);
			GameObject item = Obj("ScoreBoardItem", prefabs, typeof(Image));
			Component setter = Add(item, "PopupScoreBoardItem");
			Set(setter, "_sprite", Sprites(12));
			Set(setter, "_bg", item.GetComponent<Image>());
			Set(setter, "_label", Obj("Label", item.transform, typeof(Text)).GetComponent<Text>());
			Set(setter, "_pairMark", Objects("PairMark", item.transform, 2));
			foreach (string road in new[] { "bigRoadPool", "beadPlatePool", "bigEyeBoyPool", "smallRoadPool", "cockRoachPigPool" })
				Set(popup, road, Pool(road, go.transform, item));
			Set(popupManager, "_baccaratScoreboardPopup", popup);
		}

		// A reference that a scene file cannot hold (to another scene's object): a destroyed component, which reads as
		// null and takes no placeholder.
		public static void Missing(Component owner, string field)
		{
			if (owner == null) return;
			FieldInfo f = owner.GetType().GetField(field, All);
			var go = new GameObject(field);
			Component c = go.AddComponent(f.FieldType);
			UnityEngine.Object.DestroyImmediate(go);
			f.SetValue(owner, c);
		}

		// The sounds the table plays and waits on (Speaker.AudioClipLength): a blank clip named after each sound tag,
		// handed to the speaker with its own SetClips when it holds none.
		static void Sounds()
		{
			Type speakerType = Scenes.Type("Speaker"), tags = Scenes.Type("SoundTag");
			object speaker = speakerType.GetProperty("instance").GetValue(null);
			var sorted = (ICollection)speakerType.GetField("_sortedClips", All).GetValue(speaker);
			if (sorted.Count > 0) return;
			var clips = new System.Collections.Generic.List<AudioClip>();
			foreach (string tag in Enum.GetNames(tags)) clips.Add(Resources.Load<AudioClip>("Sounds/" + tag));
			speakerType.GetMethod("SetClips").Invoke(speaker, new object[] { clips });
		}

		// a seat or standing player with its player UI
		static Component Player(string name, Transform parent, string ui)
		{
			GameObject go = Obj(name, parent);
			Component player = Add(go, "BaccaratPlayer");
			Component view = Add(go, ui);
			foreach (string field in new[] { "_sitBettingSetter", "_bettingAction" })
				if (view.GetType().GetField(field, All) != null)
					Set(view, field, SpriteSetter(field, go.transform, Scenes.Type(field == "_sitBettingSetter" ? "SitBettingSetter" : "SpriteSetter"), 3));
			foreach (string field in new[] { "_crown", "_leagueEmblem" })
				if (view.GetType().GetField(field, All) != null)
					Set(view, field, SpriteSetter(field, go.transform, Scenes.Type("SpriteSetter"), 8));
			if (ui == "BaccaratSeatPlayerUI")
			{
				// the seat's portrait (photo, name, money) and its empty and sit-down states, shown one at a time
				GameObject portrait = Obj("_potraitRoot", go.transform);
				Set(view, "_potraitRoot", portrait);
				GameObject photo = Obj("_photo", portrait.transform, typeof(RawImage));
				Add(photo, "PhotoScript");
				Set(view, "_photo", photo.GetComponent<RawImage>());
				foreach (string text in new[] { "_playerName", "_pocketMoney", "_bettingMoney" })
					Set(view, text, Obj(text, portrait.transform, typeof(Text)).GetComponent<Text>());
				Set(view, "_emptySeatRoot", Obj("_emptySeatRoot", go.transform));
				Set(view, "_sitDownButtonRoot", Obj("_sitDownButtonRoot", go.transform, typeof(Button)));
			}
			Set(player, "_playerUIScript", view);
			return player;
		}

		static Component SpriteSetter(string name, Transform parent, Type type, int sprites)
		{
			GameObject go = Obj(name, parent, typeof(Image));
			Component c = go.AddComponent(type);
			Set(c, type.Name == "SitBettingSetter" ? "_bettingSprites" : "_sprites", Sprites(sprites));
			Set(c, type.Name == "SitBettingSetter" ? "_bettingImage" : "_targetImage", go.GetComponent<Image>());
			return c;
		}

		// a card with its art: background (blank, face), 13 ranks, 4 suits, 6 face decorations
		static Component Card(string name, Transform parent, params Type[] more)
		{
			GameObject go = Obj(name, parent, more);
			Component c = Add(go, "CardSetter");
			Set(c, "_BackgroundSprite", Sprites(2));
			Set(c, "_rankSprite", Sprites(13));
			Set(c, "_suitSprite", Sprites(4));
			Set(c, "_DecoSprite", Sprites(6));
			return c;
		}

		static Array Cards(string name, Transform parent, int n)
		{
			Array a = System.Array.CreateInstance(Scenes.Type("CardSetter"), n);
			for (int i = 0; i < n; i++) a.SetValue(Card(name + i, parent), i);
			return a;
		}

		// the clip names of the card animator, in CARD_ANIM order
		static string[] Anims(string hand)
		{
			string[] names = { "deal_1", "deal_2", "deal_3", "trash_1", "trash_2", "trash_3", "squeeze_1_start", "squeeze_1_end", "squeeze_3", "rotate", "waitfor_flip" };
			var a = new string[CardAnims];
			for (int i = 0; i < a.Length; i++) a[i] = hand + "_" + names[i];
			return a;
		}

		static Component Pool(string name, Transform parent, GameObject prefab)
		{
			Component pool = Add(Obj(name, parent), "ObjectPool");
			Set(pool, "pooledObject", prefab);
			return pool;
		}

		static Array Array(string type, string name, Transform parent, int n)
		{
			Array a = System.Array.CreateInstance(Scenes.Type(type), n);
			for (int i = 0; i < n; i++) a.SetValue(Add(Obj(name + i, parent), type), i);
			return a;
		}

		static GameObject[] Objects(string name, Transform parent, int n, params Type[] components)
		{
			var a = new GameObject[n];
			for (int i = 0; i < n; i++)
			{
				a[i] = Obj(name + i, parent, components);
				a[i].SetActive(false);
			}
			return a;
		}

		static Text[] Texts(string name, Transform parent, int n)
		{
			var a = new Text[n];
			for (int i = 0; i < n; i++) a[i] = Obj(name + i, parent, typeof(Text)).GetComponent<Text>();
			return a;
		}

		static Sprite[] Sprites(int n)
		{
			var a = new Sprite[n];
			for (int i = 0; i < n; i++) a[i] = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
			return a;
		}

		static GameObject Obj(string name, Transform parent, params Type[] components)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent, false);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		static Component Add(GameObject go, string type)
		{
			return go.AddComponent(Scenes.Type(type));
		}

		static void Set(object target, string field, object value)
		{
			FieldInfo f = target.GetType().GetField(field, All);
			for (Type t = target.GetType().BaseType; f == null && t != null; t = t.BaseType) f = t.GetField(field, All);
			if (f == null) throw new MissingFieldException(target.GetType().Name, field);
			f.SetValue(target, value);
		}
	}
}
