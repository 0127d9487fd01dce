/*
 * Once at Start, collects every MeshFilter on this object and its children and reshapes their
 * meshes. Any vertex whose world x–z distance from the origin exceeds deformationBeginRadius has
 * its outward excess multiplied by scale, and its height is kept.
 */
using UnityEngine;

public class RadialScaler : MonoBehaviour {


	MeshFilter[] meshFilters;

	Vector2 magTemp=new Vector2(0,0);

	public float deformationBeginRadius;
	public float scale;

	// Use this for initialization
	void Start () {
		meshFilters= GetComponentsInChildren<MeshFilter>();
		Debug.Log(meshFilters.Length);

		deform();



	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void deform(){

		foreach(MeshFilter mf in meshFilters){

			Vector3[] vertices=mf.mesh.vertices;
			Transform verticesParentTransform=mf.transform;

			for (int i = 0; i < vertices.Length; i++) {

				Vector3 vertex=vertices[i];

				Vector3 worldVertex=verticesParentTransform.TransformPoint(vertex);
				 
				if(magnitudeXZ(worldVertex)>deformationBeginRadius){

					float worldY=worldVertex.y;
					worldVertex.y=0;
					
					// With radius 10 and scale 0.5, a vertex 20 out lands at 10 + 0.5 × 10 = 15
					// along the same direction.
					worldVertex= scale*(worldVertex-worldVertex.normalized*deformationBeginRadius)+worldVertex.normalized*deformationBeginRadius;
					worldVertex.y=worldY;

					// Converted back to the mesh's local space before being written into the
					// vertex array.
					worldVertex=verticesParentTransform.InverseTransformPoint(worldVertex);

					vertex.x=worldVertex.x;
					vertex.y=worldVertex.y;
					vertex.z=worldVertex.z;
				}
				vertices[i]=vertex;
			}

			mf.mesh.vertices=vertices;
		}


	}
		
	public float magnitudeXZ(Vector3 v){
		magTemp.x=v.x;
		magTemp.y=v.z;
		return magTemp.magnitude;
	}
	
}
