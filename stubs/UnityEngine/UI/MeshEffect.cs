// Stand-in for the game engine's scripting API (UnityEngine.UI): VertexHelper (the vertex stream of a UI mesh) and the
// mesh effects BaseMeshEffect, Shadow and Outline. Nothing is rendered; a mesh filled from a VertexHelper keeps its
// vertex stream so that it can be read back. See README.md.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class VertexHelper : IDisposable
	{
		static readonly ConditionalWeakTable<Mesh, List<UIVertex>> s_MeshStreams = new ConditionalWeakTable<Mesh, List<UIVertex>>();

		// Triangle list: three vertices a triangle.
		readonly List<UIVertex> m_Stream = new List<UIVertex>();

		public VertexHelper() { }

		public VertexHelper(Mesh m)
		{
			List<UIVertex> stream;
			if (m != null && s_MeshStreams.TryGetValue(m, out stream)) m_Stream.AddRange(stream);
		}

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(m_Stream);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts) { m_Stream.AddRange(verts); }

		public void FillMesh(Mesh mesh)
		{
			if (m_Stream.Count >= 65000) throw new ArgumentException("Mesh can not have more than 65000 vertices");
			s_MeshStreams.AddOrUpdate(mesh, new List<UIVertex>(m_Stream));
		}

		public void Dispose() { m_Stream.Clear(); }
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
