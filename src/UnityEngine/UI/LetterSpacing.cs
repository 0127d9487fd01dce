/*
 * Spreads the letters of a UI Text apart by moving each character's four-vertex quad sideways in
 * the generated mesh. Changing spacing marks the graphic's vertices dirty, which makes the UI
 * rebuild the mesh and call ModifyMesh. ModifyMesh copies the vertices out and splits the text on
 * newlines. It shifts each character right by its index on the line times the scaled spacing, then
 * pulls the line back by part of its added width for centre or right alignment.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        /// <summary>
        /// Serialized so the Inspector value is saved with the component; the spacing property is
        /// the way to change it at runtime because it also triggers a rebuild.
        /// </summary>
        [SerializeField]
        private float m_spacing;

        protected LetterSpacing()
        { }


        /// <summary>
        /// Set the spacing between letters.
        /// </summary>
        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // An unchanged value returns early, so no rebuild is requested.
                if (m_spacing == value)
                    return;

                m_spacing = value;

                if (graphic != null)     // The Graphic that is attached to this GameObject.
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            // A disabled effect leaves the mesh untouched.
            if (!IsActive())
                return;

            // VertexHelper hands vertices out one at a time through PopulateUIVertex, so they are
            // copied into a list first for indexed reads.
            List<UIVertex> _vertexList = new List<UIVertex>();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                UIVertex _read = new UIVertex();
                vh.PopulateUIVertex(ref _read, i);
                _vertexList.Add(_read);
            }

            Text _textComponent = GetComponent<Text>();
            if (_textComponent == null) { MyDebug.logWarning("LetterSpacing: Missing Text component"); return; }

            string[] _lines = _textComponent.text.Split('\n');
            Vector3 _tempVec;

            //The scaling of vertex(xy) positions in UIs differs from m_spacing(using Verdana)
            //This factor roughly fixes this problem
            float _spacing = spacing * _textComponent.fontSize / 100;

            // Share of the added line width to take back: 0 for left, 0.5 for centre, 1 for right,
            // so the line stays anchored where the alignment places it.
            float _alignmentFactor = 0;
            switch (_textComponent.alignment)
            {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    _alignmentFactor = 0;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    _alignmentFactor = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    _alignmentFactor = 1;
                    break;
            }



            // Indexes quads rather than characters of the current line. It rises once per
            // character and once more after each line, which assumes the mesh holds one quad per
            // character, newline included.
            int _lineOffset = 0;
            for (int _line = 0; _line < _lines.Length; _line++)
            {
                string _lineText = _lines[_line];
                // Example: spacing 10 at font size 20 gives _spacing 2. A centred line "abc" gets
                // (3-1)*2*0.5 = 2, so its letters move by -2, 0 and +2 and the line stays centred.
                float _lineOffsetPos = ((_lineText.Length - 1) * _spacing) * _alignmentFactor;

                for (int _char = 0; _char < _lineText.Length; _char++)
                {
                    int _index = _lineOffset * 4;
                    int _index1 = _lineOffset * 4 + 1;
                    int _index2 = _lineOffset * 4 + 2;
                    int _index3 = _lineOffset * 4 + 3;
                    // When the text has more characters than the mesh has quads, for example text
                    // cut off by overflow, the remaining characters are left where they are.
                    if (_index3 > _vertexList.Count - 1)
                    {
                        return;
                    }
                    UIVertex _vertex = _vertexList[_index];
                    UIVertex _vertex1 = _vertexList[_index1];
                    UIVertex _vertex2 = _vertexList[_index2];
                    UIVertex _vertex3 = _vertexList[_index3];

                    _tempVec = Vector3.right * (_spacing * _char - _lineOffsetPos);
                    _vertex.position += _tempVec;
                    _vertex1.position += _tempVec;
                    _vertex2.position += _tempVec;
                    _vertex3.position += _tempVec;

                    // UIVertex is a struct, so the shifted copies must be stored back into the
                    // mesh.
                    vh.SetUIVertex(_vertex, _index);
                    vh.SetUIVertex(_vertex1, _index1);
                    vh.SetUIVertex(_vertex2, _index2);
                    vh.SetUIVertex(_vertex3, _index3);
                    _lineOffset++;
                }
                _lineOffset++;
            }
        }
    }
}
