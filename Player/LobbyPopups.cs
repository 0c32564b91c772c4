// What the lobby popups' prefabs (Resources "Prefabs/Popups/<PopupType>") hold beyond blank placeholders where their
// code counts on it: the root script where it is not named like the prefab (the engine stand-in gives the others the
// script named like it), and the lists their code indexes. Built once on the blank prefab assets, which
// PopupManager clones. Classes and fields are named here and looked up in Assembly-CSharp, wired by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	static class LobbyPopups
	{
		const string Path = "Prefabs/Popups/";
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		static readonly (string prefab, string script, Action<Component> data)[] Prefabs =
		{
			("ShopPopup", "ShopPopup2", null),
			// the bonus popups' staged animation (what shows after the wheel stops), the daily popup's boxes by day
			("DailyBonusPopup", "DailyBonusPopup", daily => { Staged(daily); Set(daily, "dayBoxes", Scripts(daily, "Day", "BonusBox", 7)); }),
			("WelcomeBonusPopup", "WelcomeBonusPopup", Staged),
			// screens by MSettingPopup._SCREEN: setting, account, language, help, about, open-source licences
			("SettingPopup", "MSettingPopup", setting => Set(setting, "screens", new List<GameObject>
			{
				Obj(setting, "Setting"), Obj(setting, "Account", "MSettingAccount"), Obj(setting, "Language", "MsettingLanguage"),
				Obj(setting, "Help"), Obj(setting, "About"), Obj(setting, "OpenSource", "OpenSourceLicensePopup"),
			})),
			// tabs by VIPPopup.TabType: status, benefit, point (the recommended product), history
			("VIPPopup", "VIPPopup", vip => Tabs(vip, "VIPStatus", "VIPBenefit", "VIPPoint", "VIPHistory")),
			// the pot: its buttons, the free and the cash open button by OpenBtnType, the coins of days 1 to 3, the key
			// sprites by keys held (0 to 7)
			("CoinBankPopup", "CoinBankPopup", bank =>
			{
				Set(bank, "_allButton", Scripts(bank, "Button", typeof(Button), 2));
				Set(bank, "_openBtnObject", new[] { Obj(bank, "FreeOpen"), Obj(bank, "CashOpen") });
				Type coin = Scenes.Type("CoinEffectItem");
				Array coins = Array.CreateInstance(coin, 3);
				for (int i = 0; i < 3; i++)
				{
					object item = Activator.CreateInstance(coin);
					GameObject effect = bank.transform.Find("Coin" + (i + 1)).gameObject;
					effect.AddComponent<Animation>();
					coin.GetField("coinEffect").SetValue(item, new[] { effect });
					coins.SetValue(item, i);
				}
				Set(bank, "_coinEffect", coins);
				var keys = new List<Sprite>();
				for (int i = 0; i <= 7; i++) keys.Add(Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero));
				Set(bank, "_keySprites", keys);
			}),
			// texts by line: amount, bonus, "no-bonus" mark, next bonus
			("AllinPopup", "AllinPopup", allin => Set(allin, "_Type1Text", Scripts(allin, "Type1Text", typeof(Text), 4))),
			// the offer's timer counts down the seconds left that SetOffer gives it
			("SpecialOfferPopup", "SpecialOfferPopup", offer => Set(offer.transform.Find("timerMgr").gameObject.GetComponent(Scenes.Type("TimerManager")), "isTimeLeftMode", true)),
			// tagged as the scenes' roots, where NetController sends the join answer that closes it
			("ReconnectPopup", "ReconnectPopup", reconnect => reconnect.gameObject.tag = "SceneRoot"),
			// the carat screen that opens it is set by the code: the prefab holds neither
			("CaratCushionPopup", "CaratCushionPopup", cushion => { foreach (string f in new[] { "caratGamePopup", "caratGameMain" }) UnityEngine.Object.DestroyImmediate(cushion.transform.Find(f).gameObject); }),
		};

		public static void Register()
		{
			foreach (var (prefab, script, data) in Prefabs)
			{
				Component c = Resources.Load<GameObject>(Path + prefab).AddComponent(Scenes.Type(script));
				data?.Invoke(c);
			}
		}

		// a child of the prefab (an asset like it), hidden until the code shows it, holding the script
		static GameObject Obj(Component owner, string name, string script = null)
		{
			GameObject go = owner.transform.Find(name).gameObject;
			if (script != null) go.AddComponent(Scenes.Type(script));
			go.SetActive(false);
			return go;
		}

		// A popup of PopupBase.Type.Toggle: under its canvas (the root) "Panel-Content/ToggleParent" holds a toggle a tab
		// in one group, "Panel-Content/TogglePanelParent" the tabs' panels in the same order, each holding its script.
		static void Tabs(Component popup, params string[] panels)
		{
			Set(popup, "_type", Enum.Parse(Scenes.Type("PopupBase").GetNestedType("Type"), "Toggle"));
			Transform toggles = popup.transform.Find("Panel-Content/ToggleParent"), parent = popup.transform.Find("Panel-Content/TogglePanelParent");
			var group = toggles.gameObject.AddComponent<ToggleGroup>();
			for (int i = 0; i < panels.Length; i++)
			{
				toggles.Find("Toggle" + i).gameObject.AddComponent<Toggle>().group = group;
				GameObject panel = parent.Find(panels[i]).gameObject;
				panel.AddComponent(Scenes.Type(panels[i]));
				panel.SetActive(false);
			}
		}

		static void Staged(Component popup)
		{
			Type type = Scenes.Type("BonusPopupBase").GetNestedType("BonusAni");
			Array steps = Array.CreateInstance(type, 1);
			object step = Activator.CreateInstance(type);
			type.GetField("target").SetValue(step, Obj(popup, "Collected"));
			type.GetField("delay").SetValue(step, 0.5f);
			steps.SetValue(step, 0);
			Set(popup, "aniList", steps);
		}

		static Array Scripts(Component owner, string name, string script, int count) { return Scripts(owner, name, Scenes.Type(script), count); }

		static Array Scripts(Component owner, string name, Type type, int count)
		{
			Array items = Array.CreateInstance(type, count);
			for (int i = 0; i < count; i++) items.SetValue(owner.transform.Find(name + i).gameObject.AddComponent(type), i);
			return items;
		}

		static void Set(Component target, string field, object value)
		{
			FieldInfo f = null;
			for (Type t = target.GetType(); f == null; t = t.BaseType) f = t.GetField(field, All | BindingFlags.DeclaredOnly);
			f.SetValue(target, value);
		}
	}
}
