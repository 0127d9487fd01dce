/*
 * Two cut scenes for the cut scene manager, each publishing itself through a static instance. The
 * empty one marks itself ended in Awake, and the hold one ends once UpdateCutScene has built up
 * more than holdTime seconds.
 */
using UnityEngine;


public class AllCutScenes : MonoBehaviour 
{
}


public class EmptyCutScene : CutScene
{

	public static EmptyCutScene instance;

	public void Awake()
	{
		instance = this;
		cutSceneEnded = true;
	}
	public override void StartCutScene ()
	{
	}

	public override void UpdateCutScene ()
	{
	}

	public override void EndCutScene ()
	{
	}
}
public class HoldTimeCutScene : CutScene
{

	public static HoldTimeCutScene instance;

	public float t;
	public float holdTime = 4;

	public void Awake()
	{
		instance = this;
	}
	public void Start()
	{
		cutSceneEnded = false;
		canFinishCutScene = false;
	}
	public override void StartCutScene ()
	{
		t = 0;
	}

	public override void UpdateCutScene ()
	{
		t += Time.deltaTime;
		// The check is strictly greater, so with holdTime 4 at 60 frames a second this takes about
		// 240 updates.
		if(t > holdTime)
		{
			cutSceneEnded = true;
		}
	}

	public override void EndCutScene ()
	{
		hasShownCutScene = true;
	}
}
