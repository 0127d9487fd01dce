/*
 * Shades a TextMesh each frame by how its facing compares with a shared light direction.
 */
using UnityEngine;

public class TextMeshNormals : MonoBehaviour {
	
	private TextMesh textMesh;
	
	private Material m;
	private Color c ;
	private Color shadedColor;
	
	private void Start () {
		textMesh = transform.GetComponent<TextMesh>();
		
		m = GetComponent<Renderer>().material;
		m.mainTexture = textMesh.font.material.mainTexture;
		c = m.color;
		
	}
	
	private void Update(){
		// A dot of 1 gives 1.1, clamped to 0.95, and a dot of -1 gives -0.2, clamped to 0.4.
		shadedColor = c * Mathf.Clamp(-0.2f + 0.65f * (Vector3.Dot(transform.forward,LightDirectionForShadow.instance.transform.forward) + 1), 0.4f ,0.95f);
		shadedColor.a = 1;
		m.color = shadedColor;
		textMesh.color = shadedColor;
	}
}
