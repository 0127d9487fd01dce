/*
 * Recolours a UI element's mesh with a vertical gradient. It reads the triangle vertex stream,
 * finds the lowest and highest vertex y, and sets each vertex colour by its height between
 * bottomColor and topColor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effects/Gradient")]
public class GradientEffect : BaseMeshEffect
{
	[SerializeField]
	private Color32
		topColor = Color.white;

	[SerializeField]
	private Color32
		bottomColor = Color.black;

	public override void ModifyMesh (VertexHelper vh)
	{
		if (!IsActive ()) {
			return;
		}

		var vertexList = new List<UIVertex> ();
		vh.GetUIVertexStream (vertexList);

		int count = vertexList.Count;
		if (count == 0) {
			return;
		}

		float bottomY, topY;
		bottomY = vertexList [0].position.y;
		topY = vertexList [0].position.y;

		// Both bounds start at the first vertex, so a y above topY can never also be below
		// bottomY.
		for (int i = 1; i < count; i++) {
			float y = vertexList [i].position.y;
			if (y > topY) {
				topY = y;
			} else if (y < bottomY) {
				bottomY = y;
			}
		}

		float uiElementHeight = topY - bottomY;

		for (int i = 0; i < count; i++) {
			UIVertex uiVertex = vertexList [i];
			// With bottomY -50 and topY 50, a vertex at y 0 gets t 0.5, halfway between the two
			// colours.
			uiVertex.color = Color32.Lerp (bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);

			vertexList [i] = uiVertex;
		}

		vh.Clear ();
		vh.AddUIVertexTriangleStream (vertexList);
	}

}
