/*
 * Plays queued cut scenes one at a time. addCutScene appends to a first-in, first-out list.
 * CutSceneManagerUpdate, which other code must call each frame, starts the head of the queue and
 * ticks it until cutSceneEnded, then calls EndCutScene and moves straight on to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class CutSceneManager : MonoBehaviour
{
	public static CutSceneManager csm;
    public List<CutScene> cutScenes = new List<CutScene>(10);
    public CutScene activeCutScene;
    public bool scenesAvailableToShow;
    
    private bool finishedPresentingCutScenes;

    void Awake()
    {
        csm = this;
    }
    void Start()
    {
        MyDebug.log("CutSceneManager :: Start", this);
        // Starts on the empty cut scene, which its own Awake already marked ended, so the first
        // update with scenes queued ends it and starts the next one.
        activeCutScene = EmptyCutScene.instance;
        activeCutScene.canFinishCutScene = true;
    }

    public void addCutScene( CutScene cs)
    {
        MyDebug.log("CutSceneManager :: addCutScene" + cs.name, this);
        cutScenes.Add(cs);
        scenesAvailableToShow = true;
    }

    public void CutSceneManagerUpdate ()
    {
        if (scenesAvailableToShow)
        {
            if (activeCutScene== null)
            {
                if (cutScenes.Count > 0)
                {
                    activeCutScene = cutScenes[0];
                    cutScenes.RemoveAt(0);
                    activeCutScene.StartCutScene();
                }
                else
                {
                    //meanss all cutscene presnted
                    finishedPresentingCutScenes = true;
                    scenesAvailableToShow = false;
                }
            }
            if (activeCutScene != null)
            {
                if (activeCutScene.cutSceneEnded)
                {
                    MyDebug.log("cut scene Ended == " + activeCutScene, this);
                    MyDebug.log("cutscene was:",activeCutScene.gameObject);
                    activeCutScene.EndCutScene();
                    activeCutScene = null;
                    // The recursive call lets the next queued scene start in the same frame; once
                    // the queue is empty it clears scenesAvailableToShow and stops.
                    CutSceneManagerUpdate();
                }
                else
                {
                    activeCutScene.UpdateCutScene();
                }
            }
        }
    }
}
