/*
 * Draws a four-way outline around UI text, like Unity's Outline, but scales its offset by how far
 * Best Fit has shrunk the font. ModifyMesh reads the vertex stream, adds four shifted, tinted
 * copies through Shadow's ApplyShadow, then replaces the mesh with the result.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// An Outline whose offset shrinks along with Best Fit text.
    /// </summary>
    [AddComponentMenu("UI/Effects/BestFit Outline", 15)]
    public class BestFitOutline : Shadow
    {
        protected BestFitOutline()
        { }
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            var text = GetComponent<Text>();
            var scale = 1f;
            // Example: a maximum size of 41 and a fitted size of 20 give 20/40 = 0.5, which halves
            // effectDistance. Without Best Fit the scale stays 1.
            if (text && text.resizeTextForBestFit)
                scale = (float) text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize-1);

            var verts = new  System.Collections.Generic.List<UIVertex>();
            vh.GetUIVertexStream(verts);

            var start = 0;
            var end = verts.Count;
            // There are four passes, one per diagonal direction. Each pass starts where the
            // previous pass's list ended.
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, -effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, -effectDistance.y * scale);
            // Clearing first keeps the original stream from being drawn a second time under the
            // result.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
