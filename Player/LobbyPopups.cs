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
			("DailyBonusPopup", "BonusPopupBase", null),      // bonusType DAILY, with the bonus wheel
			// screens by MSettingPopup._SCREEN: setting, account, language, help, about, open-source licences
			("SettingPopup", "MSettingPopup", setting => Set(setting, "screens", new List<GameObject>
			{
				Obj(setting, "Setting"), Obj(setting, "Account", "MSettingAccount"), Obj(setting, "Language", "MsettingLanguage"),
				Obj(setting, "Help"), Obj(setting, "About"), Obj(setting, "OpenSource", "OpenSourceLicensePopup"),
			})),
			// texts by line: amount, bonus, "no-bonus" mark, next bonus
			("AllinPopup", "AllinPopup", allin => Set(allin, "_Type1Text", Texts(allin, "Type1Text", 4))),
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

		static Text[] Texts(Component owner, string name, int count)
		{
			var texts = new Text[count];
			for (int i = 0; i < count; i++) texts[i] = owner.transform.Find(name + i).gameObject.AddComponent<Text>();
			return texts;
		}

		static void Set(Component target, string field, object value)
		{
			target.GetType().GetField(field, All).SetValue(target, value);
		}
	}
}
