// Stand-in for the game engine's scripting API (UnityEngine.UI): VertexHelper (the vertex stream of a UI mesh) and the
// mesh effects BaseMeshEffect, Shadow and Outline. Nothing is rendered; a mesh filled from a VertexHelper keeps its
// vertices and triangles so that they can be read back. See README.md.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class VertexHelper : IDisposable
	{
		static readonly ConditionalWeakTable<Mesh, VertexHelper> s_Meshes = new ConditionalWeakTable<Mesh, VertexHelper>();

		// The vertices, and the triangles as three indices into them each.
		readonly List<UIVertex> m_Verts = new List<UIVertex>();
		readonly List<int> m_Indices = new List<int>();

		public VertexHelper() { }

		public VertexHelper(Mesh m)
		{
			VertexHelper filled;
			if (m != null && s_Meshes.TryGetValue(m, out filled)) CopyFrom(filled);
		}

		public int currentVertCount { get { return m_Verts.Count; } }

		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }

		public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in m_Indices) stream.Add(m_Verts[i]);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			foreach (UIVertex v in verts)
			{
				m_Indices.Add(m_Verts.Count);
				m_Verts.Add(v);
			}
		}

		public void FillMesh(Mesh mesh)
		{
			if (m_Verts.Count >= 65000) throw new ArgumentException("Mesh can not have more than 65000 vertices");
			VertexHelper kept = new VertexHelper();
			kept.CopyFrom(this);
			s_Meshes.AddOrUpdate(mesh, kept);
		}

		void CopyFrom(VertexHelper from)
		{
			m_Verts.AddRange(from.m_Verts);
			m_Indices.AddRange(from.m_Indices);
		}

		public void Dispose() { m_Verts.Clear(); m_Indices.Clear(); }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }

		public virtual void ModifyMesh(Mesh mesh)
		{
			using (var vh = new VertexHelper(mesh))
			{
				ModifyMesh(vh);
				vh.FillMesh(mesh);
			}
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

		public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }

		// No mesh is drawn, so the effect adds nothing to draw.
		public override void ModifyMesh(VertexHelper vh) { }
	}

	public class Outline : Shadow
	{
	}
}
