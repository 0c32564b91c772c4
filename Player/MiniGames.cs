// What the mini-game scenes and popups hold beyond blank placeholders where their code counts on it, worked out from
// the code: the fortune games' sounds (their scenes compare the music clip's name), the fortune wheel's wheel
// prefabs and colours, the fortune slot's reels (their scroll items and effects by symbol), the scratch card's mask
// and pay table, the lobby's game list and the carat game popup's two games (wheel and match) with what they index.
// Wired by reflection where the fields are not public.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	static class MiniGames
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		// The sounds the fortune games play and compare (Speaker.currentMusicClip.clip.name): a blank clip named after
		// each sound tag, handed to the speaker with its own SetClips when it holds none.
		internal static void Sounds()
		{
			var speaker = Speaker.instance;
			if (((ICollection)typeof(Speaker).GetField("_sortedClips", All).GetValue(speaker)).Count > 0) return;
			var clips = new List<AudioClip>();
			foreach (string tag in Enum.GetNames(typeof(SoundTag))) clips.Add(Resources.Load<AudioClip>("Sounds/" + tag));
			speaker.SetClips(clips);
		}

		public static void Menu(Component root)
		{
			Sounds();
		}

		// The wheel: its segment prefabs (the inner one with the line the last segment hides), the segment colours,
		// the coin products' rows and the pay table's bonus row.
		public static void Wheel(Component root)
		{
			Sounds();
			var wheel = (FortuneWheel.FortuneWheel)root;
			GameObject inner = PlayerLoop.NewPrefab("innerWheelPrefab");
			wheel.innerWheelPrefab = inner.AddComponent<FortuneWheel.InnerWheelListItem>();
			PlayerLoop.NewPrefab("Line-L").transform.SetParent(inner.transform, false);
			wheel.outerWheelPrefab = PlayerLoop.NewPrefab("outerWheelPrefab").AddComponent<FortuneWheel.OuterWheelListItem>();
			wheel.colors = new[] { Color.red, Color.yellow, Color.green, Color.blue };
			wheel.strokeColors = new[] { Color.white, Color.white, Color.white, Color.white };
			wheel.coinProductList = Rows<FortuneWheel.CoinProductListItem>(root, "coinProducts", 3);
			var payTable = Child<FortuneWheelPayTablePopup>(root, "payTablePopup", false);
			var bonus = Child<FortuneWheel.BounsTableListItem>(payTable, "bonusTableListItem");
			bonus.typePanels = new[] { Obj(bonus, "chipPanel"), Obj(bonus, "caratPanel") };   // by bonus type - 1
			Sprites(Child<SpriteSetter>(bonus, "bonus"), 6);
			ScrollList(Child<FortuneWheelResultPopup>(root, "resultPopup", false), "resultList", typeof(FortuneWheel.ResultListItem));
			ScrollList(Child<FortuneWheelRankingPopup>(root, "rankingPopup", false), "_winnerList", typeof(FortuneSlotWinnerListItem));
		}

		// The slot machine: its three reels and the bonus reel, each a scroll of symbol items (the reel's item height)
		// with a border and a symbol effect by symbol (winImage - 6 on the three reels, the bonus symbol on the bonus
		// reel); the pay table's texts by win type and bonus (chips, then carats from the fourth); the popups.
		public static void Slot(Component root)
		{
			Sounds();
			var slot = (FortuneSlot.FortuneSlot)root;
			Hidden(root, "resultTextAnimator", "resultEffectAnimator");
			// the reels start (and clear themselves) before the slot fills them
			PlayerLoop.SetExecutionOrder(typeof(SlotReelScroll), -1);
			slot.reelList = new List<FortuneSlot.SlotReelData>();
			for (int r = 0; r < 4; r++)
			{
				var reel = Child<SlotReelScroll>(root, "reel" + r);
				reel.itemHeight = slot.itemHeight;
				reel.content = Child<RectTransform>(reel, "content");
				reel.itemList = Rows<SlotReelScrollItem>(reel.content, "item", 6);
				slot.reelList.Add(new FortuneSlot.SlotReelData
				{
					reelScroll = reel,
					borderEffect = Effects(reel, "border", 8),
					symbolEffect = Effects(reel, "symbol", 8),
				});
			}
			var payTable = Child<FortuneSlotPayTable>(root, "payTablePopup", false);
			payTable.payTextList = Texts(payTable, "pay", 6);
			payTable.bonusTextList = Texts(payTable, "bonus", 6);
			Child<FortuneSlotResultPopup>(root, "resultPopup", false);
			ScrollList(Child<FortuneSlotWinnerListPopup>(root, "winnerListPopup", false), "_winnerList", typeof(FortuneSlotWinnerListItem));
			slot.coinProductList = new List<FortuneSlot.CoinProduct>();
			for (int i = 0; i < 3; i++)
			{
				Transform row = Obj(root, "coinProduct" + i).transform;
				row.gameObject.SetActive(true);
				slot.coinProductList.Add(new FortuneSlot.CoinProduct
				{
					priceText = Child<Text>(row, "priceText"), coinCountText = Child<Text>(row, "coinCountText"),
					discountRate = Obj(row, "discountRate"), discountRateText = Child<Text>(row, "discountRateText"),
					freeSpinText = Child<Text>(row, "freeSpinText"),
				});
			}
		}

		static Transform[] Effects(Component owner, string name, int count)
		{
			var effects = new Transform[count];
			for (int i = 0; i < count; i++) effects[i] = Obj(owner, name + i).transform;
			return effects;
		}

		static List<Text> Texts(Component owner, string name, int count)
		{
			var texts = new List<Text>();
			for (int i = 0; i < count; i++) texts.Add(Child<Text>(owner, name + i));
			return texts;
		}

		// The scratch card: its mask, an opaque texture (what the mask's art is) on a rect twice its size, and the two
		// purchase buttons' texts and sale marks.
		public static void Scratch(Component root)
		{
			Sounds();
			var scratch = (MScratch)root;
			Hidden(root, "resultTextAnimator", "resultEffectAnimator", "_autoScratchAnimator");
			var mask = new Texture2D(100, 100);
			var cover = new Color[100 * 100];
			for (int i = 0; i < cover.Length; i++) cover[i] = Color.gray;
			mask.SetPixels(cover);
			scratch.tex2DMask = mask;
			scratch._rawImageMask = Child<RawImage>(root, "_rawImageMask");
			scratch._rawImageMask.rectTransform.sizeDelta = new Vector2(200, 200);
			scratch._txtPurchaseTicket = Texts(root, "_txtPurchaseTicket", 2).ToArray();
			scratch._txtPurchasePrice = Texts(root, "_txtPurchasePrice", 2).ToArray();
			scratch._txtPurchaseSale = Texts(root, "_txtPurchaseSale", 2).ToArray();
			scratch._purchaseIconSale = new[] { Obj(root, "_purchaseIconSale0"), Obj(root, "_purchaseIconSale1") };
			ScrollList(Child<FortuneWheelRankingPopup>(root, "rankingPopup", false), "_winnerList", typeof(FortuneSlotWinnerListItem));
			// the pay table: a pool of prize rows (a row prefab with its layout and its two texts)
			var pool = Child<ObjectPool>(Child<ScratchPayTablePopup>(root, "_scratchPayTablePopup", false), "_payTableObjectItemPool");
			pool.pooledObject = PlayerLoop.NewPrefab("pooledObject");
			pool.pooledObject.AddComponent<HorizontalLayoutGroup>();
			pool.pooledObject.AddComponent<ScratchPayTableItem>();
		}

		// The lobby's game list: its scroll view and a game item (the one offering guests the Facebook login).
		public static void GameList(Component lobby)
		{
			var list = Child<LobbyGameList>(lobby, "gameList");
			Child<MGameListItem>(list, "gameItem");
		}

		// The carat game popup's prefab: its top bar (the two game icons by game type, the lobby and pay-table buttons)
		// and its games by CaratGamePopup.TYPE: the wheel (16 amounts on its inner wheel, its wheel sprites idle and
		// won, the neon sign's sprites) and the match game (its select and result scenes, a reward by match item).
		static bool s_Prefab;

		public static void Register()
		{
			s_Prefab = true;
			var popup = Resources.Load<GameObject>("Prefabs/Popups/CaratGamePopup").AddComponent<CaratGamePopup>();
			var bar = Child<CaratGameCommonUI>(popup, "_commonUI");
			Set(bar, "_iconList", new List<Button> { ImageButton(bar, "wheelIcon"), ImageButton(bar, "matchIcon") });
			Set(bar, "_selectedColorList", new List<Color> { Color.yellow, Color.yellow });
			ImageButton(bar, "_lobbyBtn");
			ImageButton(bar, "_payTableBtn");

			var wheel = Child<CaratWheelController>(popup, "wheel");
			Game(wheel, 10);
			Transform amounts = Child<RectTransform>(wheel, "_amountListText");
			for (int i = 0; i < 16; i++) Child<WheelAmount>(amounts, "amount" + i);
			foreach (string w in new[] { "_innerWheel", "_outerWheel" }) Child<Wheel>(wheel, w)._pivot = Obj(wheel, w + "Pivot");
			Set(wheel, "_wheelImage", Blank(2));
			Sprites(Child<SpriteSetter>(wheel, "_neonSpriteSetter"), 4);
			Child<Image>(wheel, "_winLight").gameObject.AddComponent<Animation>();

			var match = Child<MatchGameController>(popup, "match");
			Game(match, 20);   // the match game's number, as the broadcasts name it (20 or 40)
			Set(match, "_scenes", new List<GameObject> { Obj(match, "select"), Obj(match, "result") });
			((GameObject)FieldOf(match.GetType(), "_btnRoot").GetValue(match)).SetActive(true);   // the cards, in view
			var rewards = new List<MatchItem>();
			for (int i = 0; i < 8; i++) rewards.Add(Child<MatchItem>(match, "reward" + i));
			Set(match, "_rewards", rewards);
			Set(match, "_playAgainBtn", ImageButton(match, "_playAgainBtn"));
			var card = PlayerLoop.NewPrefab("_prefabMatchBtn").AddComponent<MatchItemButton>();
			card._button = card.gameObject.AddComponent<Button>();
			card._image = card.gameObject.AddComponent<Image>();
			Set(match, "_prefabMatchBtn", card);
			Set(popup, "_games", new List<CaratGameController> { wheel, match });
			s_Prefab = false;
		}

		// a carat game: its game number and its start button with its image
		static void Game(CaratGameController game, int number)
		{
			Set(game, "_gameType", number);
			Set(game, "_startGameBtn", ImageButton(game, "_startGameBtn"));
		}

		static Button ImageButton(Component owner, string field)
		{
			var button = Child<Button>(owner, field);
			button.image = button.gameObject.AddComponent<Image>();
			return button;
		}

		static Sprite[] Blank(int count)
		{
			var sprites = new Sprite[count];
			for (int i = 0; i < count; i++) sprites[i] = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
			return sprites;
		}

		// a reusable scroll list (with its scroll rect) under the owner's field, whose rows are clones of a prefab
		// holding the row script
		static void ScrollList(Component owner, string field, Type row)
		{
			var list = Child<ReuseScrollRect>(owner, field);
			list.gameObject.AddComponent<ScrollRect>();
			Set(list, "_itemPrefab", PlayerLoop.NewPrefab(row.Name).AddComponent(row));
		}

		// the result effects (animators) that wait hidden until a result plays
		static void Hidden(Component root, params string[] animators)
		{
			foreach (string field in animators) Child<Animator>(root, field, false);
		}

		// a sprite setter with its image and count blank sprites
		static void Sprites(SpriteSetter setter, int count)
		{
			setter._targetImage = Child<Image>(setter, "_targetImage");
			setter._sprites = Blank(count);
		}

		// a child object holding the script, set to the owner's field of that name (when it has one); on a prefab, whose
		// fields the stand-in fills at once, the placeholder already there
		static T Child<T>(Component owner, string field, bool active = true) where T : Component
		{
			if (FieldOf(owner.GetType(), field)?.GetValue(owner) is T held && held != null)
			{
				held.gameObject.SetActive(active);
				return held;
			}
			GameObject go = Obj(owner, field);
			T c = typeof(T) == typeof(RectTransform) ? (T)(Component)go.transform : go.AddComponent<T>();
			go.SetActive(active);
			if (FieldOf(owner.GetType(), field) != null) Set(owner, field, c);
			return c;
		}

		// a child object, hidden until the code shows it (prefab content while a prefab is built)
		static GameObject Obj(Component owner, string name)
		{
			GameObject go = s_Prefab ? PlayerLoop.NewPrefab(name) : new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			go.SetActive(false);
			return go;
		}

		// count rows of a script under a child of the root
		static List<T> Rows<T>(Component root, string parent, int count) where T : Component
		{
			var go = new GameObject(parent);
			go.transform.SetParent(root.transform, false);
			var rows = new List<T>();
			for (int i = 0; i < count; i++)
			{
				var row = new GameObject(parent + i);
				row.transform.SetParent(go.transform, false);
				rows.Add(row.AddComponent<T>());
			}
			return rows;
		}

		static FieldInfo FieldOf(Type type, string field)
		{
			FieldInfo f = null;
			for (Type t = type; f == null && t != null; t = t.BaseType) f = t.GetField(field, All | BindingFlags.DeclaredOnly);
			return f;
		}

		static void Set(object target, string field, object value)
		{
			FieldOf(target.GetType(), field).SetValue(target, value);
		}
	}
}
