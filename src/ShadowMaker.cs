/*
 * Builds a shadow mesh each frame. Every transform in transformPairs is projected along the light
 * direction onto a horizontal plane near projectAtY. Each consecutive pair of projected points
 * becomes a four-vertex quad in local space, widened at each end by the matching radius. Start
 * allocates the arrays and UVs, then runs Update once so the mesh has vertices before the UVs are
 * assigned. The light transform is read from LightDirectionForShadow.instance every frame.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class ShadowMaker: MonoBehaviour
{
	public float projectAtY = 0;
    private float projectAtYTemp = 0;
	public Transform lightDirection;


	/// <summary>
	/// Transforms are taken in consecutive pairs (0,1), (2,3) and so on. With an odd count, the
	/// last one is projected but gets no quad.
	/// </summary>
	public Transform[] transformPairs;//array of pair of transform which will make the shadow hardness, for a straight line shadow full shadow will have same values and it will get controlled by the 
	/// <summary>
	/// Runs parallel to transformPairs: radii[i] widens the end at transform i and radii[i + 1] the
	/// end at transform i + 1, so it needs at least as many entries.
	/// </summary>
	public float[] radii;//every odd float will be used as a penumbra radius , and every float will be direflectly controlled by two float ,so bth index will be same for a pair



	public Vector3[] projectedTransformPos;
	public Vector3 [] vertices;
	public Vector2 [] uv;
	public int [] triangles;
	public Vector3 position;
	public Quaternion rotation;
	MeshFilter myMF;


	Vector3 a = Vector3.zero, b = Vector3.zero, pt = Vector3.zero;
	Vector3 p1 = Vector3.zero, p2 = Vector3.zero, p3 = Vector3.zero, p4 = Vector3.zero;
    Quaternion rotateBy135Clockwise = Quaternion.AngleAxis(135, Vector3.up);
    Quaternion rotateBy225Clockwise = Quaternion.AngleAxis(225, Vector3.up);



    void Start()
	{
        lightDirection = LightDirectionForShadow.instance.transform;
            projectedTransformPos = new Vector3[transformPairs.Length];
		// Two vertices per transform make four per pair. Indices are six per pair, i.e. vertices *
		// 3 / 2, so 4 transforms give 8 vertices and 12 indices.
		vertices = new Vector3 [transformPairs.Length * 2];
		uv = new Vector2 [transformPairs.Length * 2];
		triangles = new int [vertices.Length * 3 / 2];

		for (int i = 0; i < transformPairs.Length; i++)
		{
            projectedTransformPos[i] = Vector3.zero;
		}

		for (int i = 0; i < vertices.Length; i++)
			vertices [i] = Vector3.zero;
		
		// Each step covers one pair, and i * 2 is its first vertex: i = 0 fills UVs 0 to 3, i = 2
		// fills UVs 4 to 7.
		for (int i = 0; i < projectedTransformPos.Length - 1; i += 2)
		{
			uv [i * 2] = new Vector2 (1, 0);
			uv [i * 2 + 1] = new Vector2 (1, 1);
			uv [i * 2 + 2] = new Vector2 (0, 1);
			uv [i * 2 + 3] = new Vector2 (0, 0);
		}

		myMF = GetComponent <MeshFilter>();
		myMF.mesh = new Mesh();
		myMF.mesh.MarkDynamic();


		// Vertices must exist first, because Unity rejects a uv array whose length differs from
		// the mesh's vertex count.
		Update ();

		myMF.mesh.uv = uv;

		myMF.mesh.RecalculateBounds ();
		myMF.mesh.MarkDynamic ();
	}



	void Update()
    {
        lightDirection = LightDirectionForShadow.instance.transform;

        position = transform.position;
		rotation = transform.rotation;
        projectAtYTemp = projectAtY;

        b = lightDirection.forward;
        pt.y = projectAtYTemp;
		for (int i = 0; i < transformPairs.Length; i++)
		{
            // The offset grows cumulatively: transform 0 is at projectAtY, 1 at +0.0001, 2 at
            // +0.0003, 3 at +0.0006.
            projectAtYTemp +=  i * 0.0001f; 
			a = transformPairs[i].position;
			pt.y = projectAtYTemp;
            // This moves from a along b until y reaches the plane. With a = (0, 2, 0), b = (0, -1,
            // 1) and a plane at 0, the factor is (0 - 2) / -1 = 2, giving z = 2. A light with b.y
            // = 0 gives non-finite points.
            pt.z = a.z + (projectAtYTemp - a.y) * b.z/b.y;
			pt.x = a.x + (projectAtYTemp - a.y) * b.x/b.y;
			projectedTransformPos[i] = pt;
		}

		for (int i = 0, count = projectedTransformPos.Length - 1; i < count; i += 2)
		{
			
				// Mesh vertices are local to this object, so each pair's projected points are
				// converted out of world space first.
				projectedTransformPos [i] = transform.InverseTransformPoint(projectedTransformPos [i]);

				projectedTransformPos [i + 1] = transform.InverseTransformPoint(projectedTransformPos [i + 1]);

            a = projectedTransformPos[i];
			b = projectedTransformPos[i + 1];
			Vector3 vectorPointingOutwards = (a - b).normalized;

			// Both rotations are about the up axis. At b, the 135° and 225° turns of the b-to-a
			// direction point back past b on either side. At a, their negations point out past a.
			// Each quad therefore spans the segment and reaches the radius beyond both ends.
			Vector3 rotatedBy135Clockwise = rotateBy135Clockwise * vectorPointingOutwards;
			Vector3 rotatedby225Clockwise = rotateBy225Clockwise * vectorPointingOutwards;


			vertices[i * 2] = rotatedBy135Clockwise* radii[i + 1] + b; 

			vertices[i * 2 + 1] = rotatedby225Clockwise * radii[i + 1] + b; 

			vertices[i * 2 + 2] = -rotatedBy135Clockwise * radii[i] + a; 

			vertices[i * 2 + 3] = -rotatedby225Clockwise * radii[i] + a; 
				 

		}	


		// Quad k uses vertices 4k to 4k + 3 as triangles (0, 1, 2) and (0, 2, 3).
		for (int i = 0, count = triangles.Length / 6; i < count; i++)
		{
			triangles[i * 6 + 0] = i * 4 + 0;
			triangles[i * 6 + 1] = i * 4 + 1;
			triangles[i * 6 + 2] = i * 4 + 2;
			triangles[i * 6 + 3] = i * 4 + 0;
			triangles[i * 6 + 4] = i * 4 + 2;
			triangles[i * 6 + 5] = i * 4 + 3;
		}

		myMF.mesh.vertices = vertices;

		// Indices are set after the vertices so every index refers to an existing vertex.
		myMF.mesh.SetIndices(triangles, MeshTopology.Triangles, 0);


	}


}
