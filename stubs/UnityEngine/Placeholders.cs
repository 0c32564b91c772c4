// Stand-in for the game engine's scripting API (UnityEngine): what scenes and prefabs would hold. Scenes and prefabs
// are not written, so where a script reaches into one the stand-in answers with a blank placeholder object:
//  - a new component's serialized fields (public, or [SerializeField]) of an engine-object type that nothing assigned:
//    an active child object named after the field carrying a blank component of the field's type; a GameObject
//    field gets an inactive child (panels and effects wait hidden in a scene until shown); a field named like a
//    prefab gets a prefab (outside the scene); art, sound and fonts get blank assets; a script of a type that an
//    ancestor object already carries gets that one. Placeholders' own fields are filled down to a small depth.
//    Serialized arrays and lists are never null (empty; a sprite list that scripts index holds one blank sprite),
//    strings are "", serializable classes are created, as the engine's deserializer does.
//  - a placeholder asked for a component it lacks gets a blank one: the subclass named like the object (a prefab
//    "VIPPopup" asked for its PopupBase holds a VIPPopup), else the type itself, else (abstract) the only subclass;
//    asked for a child by index, blank children up to it.
// Also Instantiate (Cloner): clones the tree with its components, copying serialized fields and remapping references
// inside the cloned tree; a clone's fields are not filled again (what the original left unassigned stays so). See
// README.md.
#pragma warning disable SYSLIB0050 // the engine's rules read [Serializable] and [NonSerialized]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Placeholders
	{
		const int MaxDepth = 3;
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly s_Engine = typeof(Object).Assembly;

		internal static bool IsCore(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(ScriptableObject) || t == typeof(object);
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && !IsCore(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared)) yield return f;
		}

		internal static void Fill(Component c)
		{
			if (c.m_Destroyed || c.m_Copied || IsCore(c.GetType())) return;
			FillFields(c, c.GetType(), c, 0);
		}

		static void FillFields(object target, Type type, Component owner, int nesting)
		{
			foreach (FieldInfo f in Fields(type))
			{
				if (!IsSerialized(f)) continue;
				object v = f.GetValue(target);
				Type ft = f.FieldType;
				if (v != null)
				{
					if (ft.IsValueType && !ft.IsPrimitive && !ft.IsEnum && (ft.Attributes & TypeAttributes.Serializable) != 0 && ft.Assembly != s_Engine && nesting < 5)
					{
						FillFields(v, ft, owner, nesting + 1);
						f.SetValue(target, v);
					}
					// an array of a serializable class that a script's initializer sized holds no null element
					else if (v is Array arr && ft.GetElementType().IsClass && ft.GetElementType() != typeof(string) && !typeof(Object).IsAssignableFrom(ft.GetElementType()))
						for (int i = 0; i < arr.Length; i++)
							if (arr.GetValue(i) == null) arr.SetValue(Make(ft.GetElementType(), f.Name, owner, nesting), i);
					continue;
				}
				object made = Make(ft, f.Name, owner, nesting);
				if (made != null) f.SetValue(target, made);
			}
		}

		static object Make(Type ft, string fieldName, Component owner, int nesting)
		{
			if (ft == typeof(string)) return "";
			// a list of sprites that scripts pick from by index holds one blank sprite; other lists are empty
			if (ft.IsArray) return ft.GetElementType() == typeof(Sprite) ? new[] { (Sprite)BlankAsset(typeof(Sprite), fieldName) } : Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				return ft == typeof(List<Sprite>) ? new List<Sprite> { (Sprite)BlankAsset(typeof(Sprite), fieldName) } : Activator.CreateInstance(ft);
			if (typeof(Object).IsAssignableFrom(ft)) return MakeObject(ft, fieldName, owner);
			if (ft.IsClass && !ft.IsAbstract && ((ft.Attributes & TypeAttributes.Serializable) != 0 || InEvents(ft)) && !(ft.Namespace ?? "").StartsWith("System") && nesting < 5)
			{
				object o;
				try { o = Activator.CreateInstance(ft, true); } catch { return null; }
				if (!InEvents(ft)) FillFields(o, ft, owner, nesting + 1);
				return o;
			}
			return null;
		}

		static bool InEvents(Type t)
		{
			for (; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.Events") return true;
			return false;
		}

		static Object MakeObject(Type ft, string fieldName, Component owner)
		{
			GameObject go = owner.gameObject;
			bool prefab = fieldName.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			string name = fieldName;
			if (ft.IsAbstract) return null;
			if (ft == typeof(GameObject) || ft == typeof(Object))
			{
				if (go.m_PlaceholderDepth >= MaxDepth) return null;
				return NewObject(go, name, prefab, prefab);
			}
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (go.m_PlaceholderDepth >= MaxDepth) return null;
				bool script = ft.Assembly != s_Engine;
				if (script && !prefab)
					for (Transform t = go.transform; t != null; t = t.m_Parent)
						foreach (Component k in t.gameObject.m_Components)
							if (k != owner && !k.m_Destroyed && ft.IsInstanceOfType(k)) return k;
				GameObject holder = NewObject(go, name, true, prefab);
				return typeof(Transform).IsAssignableFrom(ft) ? holder.transform : holder.AddComponent(ft);
			}
			return BlankAsset(ft, name);
		}

		// art, sound, fonts, texts and other assets: a blank one of the asked type
		internal static Object BlankAsset(Type ft, string name)
		{
			if (ft == typeof(Texture)) ft = typeof(Texture2D);
			if (ft.IsAbstract || typeof(Component).IsAssignableFrom(ft)) return null;
			if (ft == typeof(GameObject)) { var go = new GameObject(name, true) { m_IsPlaceholder = true }; return go; }
			Object o;
			if (typeof(ScriptableObject).IsAssignableFrom(ft)) o = ScriptableObject.CreateInstance(ft);
			else
			{
				try { o = (Object)Activator.CreateInstance(ft, true); }
				catch (MissingMethodException) { o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft); }
			}
			if (o != null) o.name = name;
			return o;
		}

		internal static GameObject NewObject(GameObject owner, string name, bool active, bool asset)
		{
			var go = new GameObject(name, asset || owner.m_IsAsset)
			{
				m_IsPlaceholder = true,
				m_ActiveSelf = active,
				m_PlaceholderDepth = owner.m_PlaceholderDepth + 1,
			};
			if (!asset) go.transform.SetParent(owner.transform, false);
			return go;
		}

		// Transform.Find of a child that no file holds, and a placeholder's children by index: the code asks for them, so
		// they sit as deep as their parent (the depth bounds only the filling of fields)
		internal static Transform BlankChild(Transform parent, string name)
		{
			GameObject go = NewObject(parent.gameObject, name, true, false);
			go.m_PlaceholderDepth = parent.gameObject.m_PlaceholderDepth;
			return go.transform;
		}

		// A placeholder asked for a component gets a blank one.
		internal static Component BlankComponent(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) && !type.IsInterface) return null;
			if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
			Type concrete = Concrete(type, go.name.Replace("(Clone)", "").Trim());
			return concrete == null ? null : go.AddComponent(concrete);
		}

		static readonly Dictionary<(Type, string), Type> s_Concrete = new Dictionary<(Type, string), Type>();
		static Type Concrete(Type type, string name)
		{
			if (s_Concrete.TryGetValue((type, name), out Type found)) return found;
			var candidates = new List<Type>();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && !t.IsAbstract && !t.ContainsGenericParameters && typeof(Component).IsAssignableFrom(t) && type.IsAssignableFrom(t))
						candidates.Add(t);
			}
			found = candidates.Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
			if (found == null && !type.IsAbstract && !type.IsInterface) found = type;
			if (found == null && candidates.Count == 1) found = candidates[0];
			return s_Concrete[(type, name)] = found;
		}
	}

	static class Cloner
	{
		internal static Object Clone(Object original)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return CloneAsset(original);
			var map = new Dictionary<Object, Object>();
			PlayerLoop.Suspend();
			try
			{
				GameObject dst = CloneTree(src, null, map);
				dst.name = src.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
				foreach (var pair in map)
					if (pair.Value is Component c && !(c is Transform)) { c.m_Copied = true; PlayerLoop.ComponentAdded(c); }
				return map[original];
			}
			finally { PlayerLoop.Resume(); }
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name, false)
			{
				m_ActiveSelf = src.m_ActiveSelf,
				m_IsPlaceholder = src.m_IsPlaceholder,
				m_PlaceholderDepth = src.m_PlaceholderDepth,
				tag = src.tag,
			};
			map[src] = dst;
			Transform st = src.transform, dt = dst.transform;
			map[st] = dt;
			dt.m_LocalPosition = st.m_LocalPosition; dt.m_LocalRotation = st.m_LocalRotation; dt.m_LocalScale = st.m_LocalScale;
			if (st is RectTransform sr && dt is RectTransform dr)
			{
				dr.m_AnchorMin = sr.m_AnchorMin; dr.m_AnchorMax = sr.m_AnchorMax; dr.m_Pivot = sr.m_Pivot; dr.m_SizeDelta = sr.m_SizeDelta;
			}
			if (parent != null) { dt.m_Parent = parent; parent.m_Children.Add(dt); }
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component k = dst.CreateComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)k).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in st.m_Children)
				if (!child.m_Destroyed) CloneTree(child.gameObject, dt, map);
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int nesting = 0)
		{
			Type type = src.GetType();
			foreach (FieldInfo f in Placeholders.Fields(type))
			{
				bool engine = f.DeclaringType.Assembly == typeof(Object).Assembly;
				if (f.IsStatic || f.IsLiteral || (!engine && !Placeholders.IsSerialized(f))) continue;
				if (Copy(f.GetValue(src), f.FieldType, map, nesting, out object v)) f.SetValue(dst, v);
			}
		}

		// false: keep the clone's own (constructed) value
		static bool Copy(object v, Type ft, Dictionary<Object, Object> map, int nesting, out object result)
		{
			result = v;
			if (v == null || v is string || ft.IsPrimitive || ft.IsEnum) return true;
			if (v is Object o) { if (map.TryGetValue(o, out Object m)) result = m; return true; }
			if (v is Delegate) return false;
			Type vt = v.GetType();
			for (Type t = vt; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.Events") return false;
			if (vt.IsValueType) return true;
			if (nesting > 8) return false;
			if (v is Array a)
			{
				Type et = vt.GetElementType();
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Copy(a.GetValue(i), et, map, nesting + 1, out object e) ? e : null, i);
				result = n; return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				var n = (IList)Activator.CreateInstance(vt);
				foreach (object x in (IList)v) n.Add(Copy(x, et, map, nesting + 1, out object e) ? e : null);
				result = n; return true;
			}
			if ((vt.Attributes & TypeAttributes.Serializable) != 0 && !(vt.Namespace ?? "").StartsWith("System"))
			{
				object n;
				try { n = Activator.CreateInstance(vt, true); } catch { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt); }
				CopyFields(v, n, map, nesting + 1);
				result = n; return true;
			}
			return false;
		}

		static Object CloneAsset(Object original)
		{
			Type type = original.GetType();
			var copy = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(copy, f.GetValue(original) is Array a ? a.Clone() : f.GetValue(original));
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
