// Stand-in for the game engine's scripting API (UnityEngine): Transform hierarchy and RectTransform plain values (no
// layout: anchoredPosition is the local position, rect follows sizeDelta and the anchors). See README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		// ---- hierarchy
		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || (p != null && p.IsChildOf(this))) { Debug.LogError("SetParent: a transform can't be its own parent."); return; }
			if (ReferenceEquals(p, m_Parent)) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			p?.m_Children.Add(this);
			if (p == null && !gameObject.m_IsAsset) gameObject.MoveToScene(SceneManagement.SceneManager.ActiveHandle);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (wasActive != gameObject.activeInHierarchy) PlayerLoop.RefreshTree(gameObject);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public int childCount { get { return m_Children.Count; } }
		// a placeholder asked for a child it lacks gets blank ones up to it
		public Transform GetChild(int index)
		{
			if (gameObject.m_IsPlaceholder && index >= m_Children.Count && index < 1000)
				while (m_Children.Count <= index) Placeholders.BlankChild(this, "Child " + m_Children.Count);
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}
		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t != null; t = t.m_Parent) if (t == parent) return true;
			return false;
		}
		/// <summary>
		/// A root gives 0 here and SetSiblingIndex on a root does nothing, unlike Unity, where root
		/// objects keep their own order among the scene's roots.
		/// </summary>
		public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (m_Parent == null) return;
			List<Transform> l = m_Parent.m_Children;
			l.Remove(this);
			l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

		// Find a child by name or path "a/b". A child that no file holds is answered with a blank placeholder child.
		public Transform Find(string n)
		{
			Transform found = FindExisting(n);
			if (found != null || string.IsNullOrEmpty(n)) return found;
			// The path is walked part by part and each missing part becomes a blank child, so a
			// path that isn't there yields a placeholder here, unlike Unity, whose Find returns
			// null for it.
			Transform t = this;
			foreach (string part in n.Split('/'))
				t = t.FindExisting(part) ?? Placeholders.BlankChild(t, part);
			return t;
		}
		internal Transform FindExisting(string n)
		{
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part == "") continue;
				if (part == "..") { t = t.m_Parent; if (t == null) return null; continue; }
				Transform next = null;
				foreach (Transform c in t.m_Children) if (!c.m_Destroyed && c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		internal void CollectTree(List<GameObject> into)
		{
			into.Add(gameObject);
			foreach (Transform c in m_Children.ToArray()) c.CollectTree(into);
		}

		// ---- values
		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { Vector3 s = m_LocalScale; return m_Parent == null ? s : Vector3.Scale(m_Parent.lossyScale, s); }
		}
		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Points are scaled by lossyScale and then rotated, so under a rotated parent with
		/// non-uniform scale this can differ from Unity, which applies the full local-to-world
		/// matrix.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation; }
		public void Rotate(Vector3 eulers) { localRotation = m_LocalRotation * Quaternion.Euler(eulers); }
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }

		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f), m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMin { get { return m_AnchorMin; } set { Resize(() => m_AnchorMin = value); } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { Resize(() => m_AnchorMax = value); } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { Resize(() => m_SizeDelta = value); } }

		// a change of a rect's size tells the scripts of that object (OnRectTransformDimensionsChange)
		void Resize(Action change)
		{
			var objects = new List<GameObject>();
			CollectTree(objects);
			var before = new Vector2[objects.Count];
			for (int i = 0; i < objects.Count; i++) before[i] = objects[i].transform is RectTransform r ? r.rect.size : Vector2.zero;
			change();
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject go = objects[i];
				if (!(go.transform is RectTransform r) || r.rect.size == before[i] || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb && mb.m_Awoken) PlayerLoop.CallMessage(mb, "OnRectTransformDimensionsChange", false);
			}
		}

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return m_LocalPosition; } set { localPosition = value; } }

		Vector2 ParentSize { get { return m_Parent is RectTransform p ? p.rect.size : Vector2.zero; } }
		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize;
				Vector2 size = new Vector2(ps.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x, ps.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}
		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 d = value - offsetMin;
				sizeDelta = m_SizeDelta - d;
				anchoredPosition += Vector2.Scale(d, Vector2.one - m_Pivot);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 d = value - offsetMax;
				sizeDelta = m_SizeDelta + d;
				anchoredPosition += Vector2.Scale(d, m_Pivot);
			}
		}
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			int i = (int)axis;
			Vector2 s = m_SizeDelta;
			s[i] = size - ParentSize[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
			sizeDelta = s;
		}
	}
}
