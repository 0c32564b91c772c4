// The scene table: what each scene of the build holds (its root scripts, tagged SceneRoot where NetController sends
// the server's messages), the kept system objects of the first scene, and the build's resources. Worked out from the
// code, since the scenes themselves are not in the files; what a root's serialized fields name the engine stand-in
// answers with placeholders. Classes are named here and looked up in Assembly-CSharp, so that a class out of the
// build only leaves its scene short.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
	public static class Scenes
	{
		public const string First = "MLogin";
		const string SceneRoot = "SceneRoot";

		// scene name -> its root scripts (each on a root object of that name, tagged SceneRoot but the login screen)
		static readonly (string scene, string[] roots)[] Table =
		{
			("MLogin", new[] { "MLoginMain" }),               // the test login screen: server choice, Start -> MIntro
			("MIntro", new[] { "MIntroMain" }),               // MLoginMain.OnClickStart
			("Intro", new[] { "MIntroMain" }),                // SceneType.Intro: back to intro, language change
			("Lobby", new[] { "MCasinoLobby" }),
			("PokerLobby", new[] { "MPokerLobby" }),          // holds its table list, quick start and spawner
			("BaccaratLobby", new[] { "BaccaratTableList" }),
			("Baccarat", new[] { "BaccaratTable" }),
			("BaccaratVIP", new[] { "BaccaratTable" }),
			("BaccaratLeague", new[] { "BaccaratLeagueInfoPopup" }),
			("FortuneGameLobby", new[] { "FortuneGameMenu" }),
			("FortuneSlot", new[] { "FortuneSlot" }),
			("FortuneWheel", new[] { "FortuneWheel" }),
			("FortuneScratch", new[] { "MScratch" }),
		};

		// What a root's scene holds beyond blank placeholders where its code counts on it (children by position, a
		// bar that waits hidden).
		static readonly Dictionary<string, Action<Component>> Data = new Dictionary<string, Action<Component>>
		{
			["MCasinoLobby"] = lobby =>
			{
				// the promotion banners by PromotionBannerType: special offer, all-in
				Child(lobby, "promotionBannerParent", null, "SpecialOfferBanner", "AllInBanner");
				foreach (Transform banner in lobby.transform.Find("promotionBannerParent")) banner.gameObject.AddComponent(Type("TimePromotionBanner"));
				lobby.gameObject.AddComponent(Type("BonusBtnGroup"));   // on the root, where the collect answers arrive
				BroadCasting(lobby, "mainBroadCasting");
				MiniGames.Sounds();                       // the speaker's clips, before the lobby's music plays
				MiniGames.GameList(lobby);
			},
			["MPokerLobby"] = PokerScene.Build,              // its spawner, table prefabs and filter button (PokerScene.cs)
			["BaccaratTable"] = BaccaratScene.Table,
			["BaccaratTableList"] = BaccaratScene.TableList,
			["BaccaratLeagueInfoPopup"] = BaccaratScene.League,
			["FortuneGameMenu"] = MiniGames.Menu,             // the fortune games (MiniGames.cs)
			["FortuneWheel"] = MiniGames.Wheel,
			["FortuneSlot"] = MiniGames.Slot,
			["MScratch"] = MiniGames.Scratch,
		};

		static bool s_KeptBuilt;
		static bool s_Registered;

		public static IEnumerable<string> Names { get { return Table.Select(t => t.scene); } }

		public static void Register(string resourceFolder)
		{
			if (s_Registered) return;
			s_Registered = true;
			RegisterResources(resourceFolder);
			LobbyPopups.Register();                       // the lobby popups' prefabs (LobbyPopups.cs)
			MiniGames.Register();                         // the carat game popup's prefab (MiniGames.cs)
			SocialPopups.Register();                      // the social popups' prefabs (SocialPopups.cs)
			BaccaratScene.Register();                     // the baccarat prefabs (BaccaratScene.cs)
			PokerScene.Register();                        // the poker table spawner's prefab (PokerScene.cs)
			for (int i = 0; i < Table.Length; i++)
			{
				var entry = Table[i];
				PlayerLoop.RegisterScene(entry.scene, i, scene =>
				{
					// The first scene loaded holds the kept system objects.
					if (!s_KeptBuilt) { s_KeptBuilt = true; BuildKept(); }
					foreach (string root in entry.roots)
					{
						GameObject go = Root(root, root);
						if (entry.scene != First) go.tag = SceneRoot;
						if (Data.TryGetValue(root, out Action<Component> data) && Find(go, root) != null) data(Find(go, root));
					}
				});
			}
		}

		// The kept system objects: each keeps itself with DontDestroyOnLoad in its Awake, or by a DontDestroy component
		// (Configuration's statics outlive it). Added in this order, so that they wake in it.
		static void BuildKept()
		{
			// The device's HSP configuration, which the native SDK reads from the app package: its launching zone.
			object zone = Type("HSPLaunchingZoneType") == null ? null : Enum.Parse(Type("HSPLaunchingZoneType"), "REAL_US");
			Set(Type("HSPConfiguration"), null, "LaunchingZone", zone);

			Root("Configuration", "Configuration");
			GameObject hsp = Root("HSPUnityPlugin", "HSPUnityPluginController");
			Set(Find(hsp, "HSPUnityPluginController"), "serviceZone", zone);

			// NetController's object: the lobby connection. It passes every event on to its client target, the
			// LobbyNetworkController object (tagged so; it handles the lobby's messages), under the same method names,
			// so the two are apart. DontDestroy keeps both (none of their scripts keeps itself).
			GameObject net = Root("NetController", "XLOController", "NetController", "DontDestroy");
			GameObject client = Root("LobbyNetworkController", "LobbyNetworkController", "DontDestroy");
			client.tag = "LobbyNetworkController";
			// FreeVideoProc on its own object: the lobby and the tables hand it the free video's answers (on the client
			// target it would get each twice). Its baccarat table lives in the table scene, which a kept object cannot
			// point at: none until it wakes.
			BaccaratScene.Missing(Find(Root("FreeVideoProc", "FreeVideoProc", "DontDestroy"), "FreeVideoProc"), "baccaratTable");
			Set(Find(net, "NetController"), "clientTargetNetController", client);
			Set(Find(net, "XLOController"), "_selectedProtocols", MessageTypes());

			Root("SystemScript", "SystemScript");
			GameObject popups = Root("PopupManager", "PopupManager");
			BaccaratScene.Popups(Find(popups, "PopupManager"));
			Root("LoadingSceneManager", "LoadingSceneManager");
			Root("TDontDestroyInfo", "TDontDestroyInfo");
			GameObject chat = Root("ChatController", "ChatController", "DontDestroy");
			// The channel chat popup is one of PopupManager's static popups (opened by name, and the one its
			// _channelChatPopup points at a conversation) and the one ChatController initializes when it connects.
			Component chatPopup = StaticPopup(popups, "ChannelChatPopup");
			Set(Find(popups, "PopupManager"), "_channelChatPopup", chatPopup);
			Set(Find(chat, "ChatController"), "channelChatPopup", chatPopup);
		}

		// What XLOController's serialized list of the selected protocols holds: the game's message types of
		// Assembly-CSharp, by assembly-qualified name (BuildProtocolMap reads them so).
		static List<string> MessageTypes()
		{
			Type message = Type("XDR.IMessage");
			var names = new List<string>();
			foreach (Type t in message.Assembly.GetTypes().OrderBy(t => t.FullName, StringComparer.Ordinal))
			{
				if (!t.IsSubclassOf(message) || t.IsAbstract || !(t.IsPublic || t.IsNestedPublic) || t.Namespace == "XLO.Client") continue;
				FieldInfo id = t.GetField("nMsgID", BindingFlags.Static | BindingFlags.Public);
				if (id != null && t.GetConstructor(System.Type.EmptyTypes) != null) names.Add(t.AssemblyQualifiedName);
			}
			return names;
		}

		// Each file under the build's Resources folder is a text asset, at its path without the extension.
		static void RegisterResources(string folder)
		{
			if (!Directory.Exists(folder)) return;
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				string path = Path.GetRelativePath(folder, file).Replace('\\', '/');
				path = path.Substring(0, path.Length - Path.GetExtension(path).Length);
				PlayerLoop.RegisterResource(path, new TextAsset(File.ReadAllText(file)));
			}
		}

		// A child object of the component's object that a serialized field names, holding the script (or its
		// transform) and the named children; the field is set to it.
		static Component Child(Component owner, string field, string script, params string[] children)
		{
			var go = new GameObject(field);
			go.transform.SetParent(owner.transform, false);
			foreach (string name in children) new GameObject(name).transform.SetParent(go.transform, false);
			Component c = script == null ? go.transform : go.AddComponent(Type(script));
			FieldInfo f = owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			Set(owner, field, f != null && f.FieldType == typeof(GameObject) ? (object)go : c);
			return c;
		}

		// A broadcasting bar: its notice and winner bars (the winner's with its background image) wait hidden until a
		// notice or a winner plays.
		internal static void BroadCasting(Component owner, string field)
		{
			Component bar = Child(owner, field, "BroadCastingBar");
			Child(bar, "noticeBar", null).gameObject.SetActive(false);
			GameObject winner = Child(bar, "winnerBar", null).gameObject;
			winner.AddComponent<UnityEngine.UI.Image>();
			winner.SetActive(false);
		}

		// A popup that the scene holds under PopupManager (hidden until shown, with its canvas), added to its
		// static popups, which it finds by name.
		static Component StaticPopup(GameObject manager, string popup)
		{
			var go = new GameObject(popup);
			go.SetActive(false);
			go.transform.SetParent(manager.transform, false);
			go.AddComponent<Canvas>();
			Component c = go.AddComponent(Type(popup));
			Component pm = Find(manager, "PopupManager");
			FieldInfo f = pm.GetType().GetField("_staticPopups", BindingFlags.NonPublic | BindingFlags.Instance);
			var list = new List<object>(((Array)f.GetValue(pm) ?? Array.Empty<object>()).Cast<object>()) { c };
			Array all = Array.CreateInstance(f.FieldType.GetElementType(), list.Count);
			for (int i = 0; i < list.Count; i++) all.SetValue(list[i], i);
			f.SetValue(pm, all);
			return c;
		}

		static GameObject Root(string name, params string[] scripts)
		{
			var go = new GameObject(name);
			foreach (string script in scripts)
			{
				Type t = Type(script);
				if (t == null) Debug.LogError("[Player] class " + script + " is not in the build: " + name + " goes without it");
				else go.AddComponent(t);
			}
			return go;
		}

		public static Type Type(string name)
		{
			Type found = System.Type.GetType(name + ", Assembly-CSharp");
			if (found != null) return found;
			// a class in a namespace, named by its short name
			foreach (Type t in System.Type.GetType("XDR.IMessage, Assembly-CSharp").Assembly.GetTypes())
				if (t.Name == name && !t.IsNested) return t;
			return null;
		}

		static Component Find(GameObject go, string type)
		{
			Type t = Type(type);
			return t == null ? null : go.GetComponent(t);
		}

		static void Set(object target, string member, object value)
		{
			if (target != null) Set(target.GetType(), target, member, value);
		}

		static void Set(Type type, object target, string member, object value)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			if (type == null || value == null) return;
			FieldInfo f = type.GetField(member, all);
			if (f != null) { f.SetValue(target, value); return; }
			type.GetProperty(member, all)?.SetValue(target, value);
		}
	}
}
