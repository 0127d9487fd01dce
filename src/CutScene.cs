/*
 * Base for cut scenes whose subclasses supply start, update and end steps; the flags hold
 * progress.
 */
using UnityEngine;

public abstract class CutScene : MonoBehaviour {

	public bool canFinishCutScene = false;
	public bool cutSceneEnded = false;
	public bool hasShownCutScene = false;

	public abstract void UpdateCutScene ();

	public abstract void StartCutScene ();

	public abstract void EndCutScene ();
}
