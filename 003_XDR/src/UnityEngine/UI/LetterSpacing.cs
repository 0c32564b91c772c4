/*
 * Adds a fixed horizontal gap between the characters of a sibling Text component by shifting each
 * glyph's vertices. ModifyMesh copies the mesh's vertices into a list, ModifyVertices offsets
 * them, and the list is written back into the same mesh. The step per character is spacing times
 * font size / 100, multiplied by the character's index in its line, so the nth character of a line
 * moves n steps right. Each line is then shifted back by none, half or all of its added width
 * according to the Text alignment, keeping left, centered and right lines anchored. Lines come
 * from splitting the string on '\n', and each character is taken to own four consecutive vertices.
 */
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        /// <summary>
        /// Spacing in hundredths of the font size per character, applied by ModifyVertices.
        /// </summary>
        [SerializeField] private float m_spacing = 0f;
        
        protected LetterSpacing()
        {}

        public float spacing 
        { 
            get { return m_spacing; } 
            
            // Only a real change marks the graphic's vertices dirty, which makes the mesh rebuild
            // and pass through this effect again.
            set
            {
                if (m_spacing == value) 
                    return;
                
                m_spacing = value;
                
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;
        }
        
        /// <summary>
        /// Reads every vertex into a list with one VertexHelper, offsets the list, then writes it
        /// back by index with a second helper and fills the mesh; the vertex count is unchanged.
        /// </summary>
        public override void ModifyMesh(Mesh mesh)
        {
            if (!IsActive())
                return;
            
            List<UIVertex> verts = new List<UIVertex>();
            
            using(var vertexHelper = new VertexHelper(mesh))
            {
                for (int i = 0; i < vertexHelper.currentVertCount; i++)
                {
                    UIVertex vertex = new UIVertex();
                    vertexHelper.PopulateUIVertex(ref vertex, i);
                    verts.Add(vertex);
                }
            }
            
            ModifyVertices(verts);
            
            using (var vertexHelper = new VertexHelper(mesh))
            {
                for (int i = 0; i < verts.Count; i++)
                    vertexHelper.SetUIVertex(verts[i], i);
                vertexHelper.FillMesh(mesh);
            }
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            var text = GetComponent<Text>();
            if (text == null) 
            {
                DebugLog.Warning ("LetterSpacing: Missing Text component");
                return;
            }
            // Offsets and alignment are computed per line of the string, split on explicit
            // newlines.
            var lines = text.text.Split('\n');

            // Step per character: spacing 10 at font size 20 gives 2 units to the right.
            var pos = Vector3.right * (spacing * text.fontSize / 100f);
            // alignment length
            float anchorDist = 0f;
            // anchorDist is the fraction of a line's added width to shift back: 0 for left, half
            // for center, all for right.
            switch (text.alignment) {
                case TextAnchor.UpperLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.LowerLeft:
                    anchorDist = 0f;
                    break;
                case TextAnchor.UpperCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.LowerCenter:
                    anchorDist = 0.5f;
                    break;
                case TextAnchor.UpperRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.LowerRight:
                    anchorDist = 1f;
                    break;
            }

            int characterCount = 0;

            for (int lineCount = 0; lineCount < lines.Length; lineCount++) 
            {
                string line = lines[lineCount];
                // E.g. 5 characters, step 2, centered: right is 4, so the characters shift by -4,
                // -2, 0, 2 and 4, and the line stays centered.
                float right = (line.Length - 1) * pos.x * anchorDist;
                
                for (int charCount = 0; charCount < line.Length; charCount++) 
                {
                    // Each character is a quad of four consecutive vertices, located by
                    // characterCount.
                    int index0 = characterCount * 4;
                    int index1 = characterCount * 4 + 1;
                    int index2 = characterCount * 4 + 2;
                    int index3 = characterCount * 4 + 3;

                    // Stops once the list holds fewer quads than the string has characters.
                    if (index3 > verts.Count - 1) {
                        return;
                    }
                    UIVertex v0 = verts [index0];
                    UIVertex v1 = verts [index1];
                    UIVertex v2 = verts [index2];
                    UIVertex v3 = verts [index3];

                    // 글자 우측 정렬여부 판단 후 글자 정렬
                    Vector3 position = pos * charCount - new Vector3 (right, 0, 0);
                    v0.position += position;
                    v1.position += position;
                    v2.position += position;
                    v3.position += position;

                    verts [index0] = v0;
                    verts [index1] = v1;
                    verts [index2] = v2;
                    verts [index3] = v3;
                    characterCount++;
                }
                // Skips one quad at each line's end, treating the newline as having its own quad
                // in the list.
                characterCount++;
            }
        }
    }
}
