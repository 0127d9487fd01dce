/*
 * Replaces a UI graphic's mesh with one quad that covers the bounding box of all its vertices,
 * widened by the four serialized offsets and shaded from topColor at the top edge to bottomColor
 * at the bottom. ModifyMesh reads the vertex stream, ModifyVertices overwrites the first six
 * entries with the quad's two triangles, and only those six go back to the VertexHelper. UVs come
 * from the six vertices before the last six, pulled toward their centre.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu("UI/Effects/BestFit Outline1", 15)]

public class BestFitOutline1 : BaseMeshEffect {

	[SerializeField]
	private float top = 0;
	[SerializeField]
	private float bot = 0;
	[SerializeField]
	private float left = 0;
	[SerializeField]
	private float right = 0;

	[SerializeField]
	private Color32 topColor = Color.white;
	[SerializeField]
	private Color32 bottomColor = Color.black;
	private Vector3 v1 = Vector3.zero,
	v2 = Vector3.zero,
	v3 = Vector3.zero,
	v4 = Vector3.zero;

	public override void ModifyMesh(VertexHelper vh)
	{
		List<UIVertex> verts = new List<UIVertex>();

		vh.GetUIVertexStream(verts);

		ModifyVertices(ref verts);
		// With seven to eleven vertices ModifyVertices leaves the list as it was, so the first six
		// original vertices are sent; six or fewer send an empty list.
		if (verts.Count > 6) {
			vh.AddUIVertexTriangleStream(verts.GetRange(0, 6));
		} else {
			vh.AddUIVertexTriangleStream(new List<UIVertex>());
		}
	}

	public void ModifyVertices(ref List<UIVertex> vertexList)
	{
		if (!IsActive())
			return;
		//get the count
		var count = vertexList.Count;
		// Fewer than twelve vertices leaves the list unchanged.
		if (count < 12)
			return; //if this is not a graphic, return

		//get the top and bottom extremes
		var bottomY = vertexList [0].position.y;
		var topY = vertexList [0].position.y;
		var leftX = vertexList [0].position.x;
		var rightX = vertexList [0].position.x;
		for (var i = 1; i < count; i++)
		{
			var y = vertexList[i].position.y;
			var x = vertexList[i].position.x;
			if (y > topY) 
			{
				topY = y;
			} 
			else if (y < bottomY) 
			{
				bottomY = y;
			}
			if (x > rightX) {
				rightX = x;
			} 
			else if (x < leftX) {
				leftX = x;
			}
		}
		// Offsets are added, not scaled: with y from -10 to 10, top = 2 and bot = -2 give edges at
		// 12 and -12.
		topY += top;
		bottomY += bot;
		leftX += left;
		rightX += right;

		//create and populate four new UIVertex's
		var tempcount = vertexList.Count;
		// Midpoint of the UVs of the vertices twelve and ten from the end; each corner's blend
		// below moves it 95% of the way there, so a uv0 of (0,0) with a midpoint of (0.5,0.5)
		// becomes (0.475,0.475).
		var uv = (vertexList[tempcount -6 - 6].uv0 + vertexList[tempcount - 4 - 6].uv0) / 2;

		//Quad 1
		var vt = vertexList[tempcount - 6 - 6];
		v1.x = leftX;
		v1.y = topY;
		v1.z = vertexList [0].position.z - 0.001f;
		vt.position = v1;
		vt.uv0 = (uv*19 + vt.uv0)/20;
		vt.color = topColor;
		vertexList [0] = vt;


		vt = vertexList[tempcount - 5 - 6];
		v2.x = rightX;
		v2.y = topY;
		v2.z = vertexList [0].position.z - 0.001f;
		vt.position = v2;
		vt.uv0 = (uv*19 + vt.uv0)/20;
		vt.color = topColor;
		vertexList [1] = vt;

		vt = vertexList[tempcount - 4 - 6];
		v3.x = rightX;
		v3.y = bottomY;
		v3.z = vertexList [0].position.z - 0.001f;
		vt.position = v3;
		vt.uv0 = (uv*19 + vt.uv0)/20;
		vt.color = bottomColor;
		// The bottom-right corner is shared by both triangles, top-left, top-right, bottom-right
		// and bottom-right, bottom-left, top-left.
		vertexList[2] = vt;
		vertexList[3] = vt;

		vt = vertexList[tempcount - 2 - 6];
		v4.x = leftX;
		v4.y = bottomY;
		v4.z = vertexList [0].position.z - 0.001f;
		vt.position = v4;
		vt.uv0 = (uv*19 + vt.uv0)/20;
		vt.color = bottomColor;
		vertexList[4] = vt;


		vt = vertexList[tempcount - 1 - 6];
		v1.x = leftX;
		v1.y = topY;
		v1.z = vertexList [0].position.z - 0.001f;
		vt.position = v1;
		vt.uv0 = (uv*19 + vt.uv0)/20;
		vt.color = topColor;
		vertexList[5] = vt;

	}
}
