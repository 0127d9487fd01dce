using UnityEngine;
using System.Collections;

public class NormalReCalculator : MonoBehaviour {
	/// <summary>
	/// Runs the bounds refresh both on a half-second loop and every frame in Update.
	/// </summary>
	void  Start (){
		// Culling bounds follow the deformed skin only when the renderer recomputes them itself.
		GetComponent<SkinnedMeshRenderer>().updateWhenOffscreen = true;
		StartCoroutine(normalReCalculate());
	}
	public IEnumerator normalReCalculate (){
		while (true){
			yield return new WaitForSeconds(0.5f);
			Mesh m = GetComponent<SkinnedMeshRenderer>().sharedMesh;
			// Refreshes the shared mesh's bounds from its undeformed vertices; the shared mesh is
			// changed for every renderer using it.
			m.RecalculateBounds();
			GetComponent<SkinnedMeshRenderer>().sharedMesh = m;
			GetComponent<SkinnedMeshRenderer>().sharedMesh.RecalculateBounds();
			MyDebug.log("REcalculate");
		}
	}
	public void  Update (){
		Mesh m = GetComponent<SkinnedMeshRenderer>().sharedMesh;
		m.RecalculateBounds();
		GetComponent<SkinnedMeshRenderer>().sharedMesh = m;
		GetComponent<SkinnedMeshRenderer>().sharedMesh.RecalculateBounds();
		MyDebug.log("REcalculate");
	}
}
