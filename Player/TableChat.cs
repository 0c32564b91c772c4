// What a table scene holds for its chat beyond blank placeholders, worked out from the code: the chat balloon prefab
// of a ChatBalloonSetter's pool (a balloon image, its text and an emoticon from the emoticon sheet, sized within the
// limits of the seats' chat bubbles, Seat.Chat), and the chat history panel with its emoticon picker: pages in a
// snapping scroll view, a page button each, and on each page an InitEmoticon whose emoticons (list items showing
// their frame of the sheet) send their index to the table.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	static class TableChat
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public const int Pages = 2, PerPage = 6;

		// the emoticon sheet: a frame an emoticon
		static Sprite[] Sheet()
		{
			var a = new Sprite[Pages * PerPage];
			for (int i = 0; i < a.Length; i++)
			{
				a[i] = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
				a[i].name = "emoticon_" + i;
			}
			return a;
		}

		// The balloon prefab (inactive, under the scene's prefab holder) that the setter's pool clones.
		public static void Balloons(Component setter, Transform prefabs)
		{
			s_Prefab = false;
			GameObject balloon = Obj("ChatBalloonItem", prefabs);
			Component c = Add(balloon, "ChatBalloon");
			Set(c, "rect", balloon.transform);
			Set(c, "balloon", Obj("Balloon", balloon.transform, typeof(Image)).GetComponent<Image>());
			Set(c, "chat", Obj("Chat", balloon.transform, typeof(Text)).GetComponent<Text>());
			Set(c, "emoticon", Emoticon("Emoticon", balloon.transform));
			Set(c, "minWidth", 70f);
			Set(c, "maxWidth", 300f);
			Set(c, "minHeight", 50f);
			Set(c, "maxHeight", 90f);
			balloon.SetActive(false);

			Component pool = Add(Obj("BalloonPool", setter.transform), "ObjectPool");
			Set(pool, "pooledObject", balloon);
			Set(setter, "balloonPool", pool);
		}

		// The chat history panel (hidden until opened) with its emoticon picker sending to the target; prefab content
		// when the table is a prefab.
		public static Component History(Transform parent, GameObject target, bool prefab = false)
		{
			s_Prefab = prefab;
			GameObject history = Obj("History", parent);
			Component h = Add(history, "History");
			Set(h, "logText", Obj("Log", history.transform, typeof(Text)).GetComponent<Text>());

			GameObject panel = Obj("EmoticonPanel", history.transform);
			Component picker = Add(panel, "EmoticonPanel");
			GameObject view = Obj("ScrollView", panel.transform, typeof(ScrollRect));
			Transform content = Obj("Content", view.transform).transform;
			view.GetComponent<ScrollRect>().content = (RectTransform)content;
			Set(picker, "_snapScrollRect", Add(view, "SnapScrollRect"));
			var buttons = new Button[Pages];
			Sprite[] sheet = Sheet();
			for (int p = 0; p < Pages; p++)
			{
				buttons[p] = Obj("PageButton" + p, panel.transform, typeof(Button)).GetComponent<Button>();
				GameObject page = Obj("Page" + p, content);
				Component init = Add(page, "InitEmoticon");
				Set(init, "_offset", p * PerPage);
				Set(init, "_goTarget", target);
				for (int i = 0; i < PerPage; i++)
				{
					Component item = Emoticon("Emoticon" + i, page.transform, sheet);
					Add(item.gameObject, "EmoticonListItem");
					item.gameObject.AddComponent<Button>();
				}
			}
			Set(picker, "_pageButton", buttons);
			panel.SetActive(false);
			Set(h, "emoticonPanel", panel);
			history.SetActive(false);
			return h;
		}

		static Component Emoticon(string name, Transform parent, Sprite[] sheet = null)
		{
			GameObject go = Obj(name, parent, typeof(Image));
			Component setter = Add(go, "SpriteSetter");
			Set(setter, "_targetImage", go.GetComponent<Image>());
			Set(setter, "_sprites", sheet ?? Sheet());
			return setter;
		}

		static bool s_Prefab;

		static GameObject Obj(string name, Transform parent, params Type[] components)
		{
			GameObject go = s_Prefab ? PlayerLoop.NewPrefab(name) : new GameObject(name);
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
			FieldInfo f = null;
			for (Type t = target.GetType(); f == null && t != null; t = t.BaseType) f = t.GetField(field, All | BindingFlags.DeclaredOnly);
			f.SetValue(target, value);
		}
	}
}
