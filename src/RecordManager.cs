/*
 * Coordinates replay for the scene. It gathers the RecordElements at Start, records them all each
 * frame while isRecording is set, and replays them while isPlaying is set. A separate
 * gameStateRecorder Animator carries the innings state as an integer parameter. clipTime grows
 * during recording and is the total length that playback maps onto each element's frames. A replay
 * switches to recordCam and slows time to 0.7; stopping snaps everything to the end, restores the
 * camera and sets time scale to 0.9.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecordManager : MonoBehaviour {


    public static RecordManager Instance;

    public List<RecordElement> recordElements = new List<RecordElement>();
    public Animator gameStateRecorder;
    float playBackTime;
    public bool isPlaying, isRecording;
    public float clipTime;
    public int frameCount;
    public GameObject recordCam;
    public Texture PlayTexture;
    public Texture PauseTexture;
    public Texture REPlayTexture;

    void Start()
    {
        isPlaying = isRecording = false;
        // Set before initialization so that each element receives a 10000-frame cap.
        frameCount = 10000;
        initialization();
    }
    
    void Awake()
    {
        // Instance is assigned in Awake so other objects can reach it before any Start runs.
        Instance = this;
    }

    public void initialization()
    {
        recordElements.AddRange(FindObjectsOfType<RecordElement>());
        isPlaying = false;
        foreach (var re in recordElements)
        {
            re.initialize(frameCount);
        }
    }

    void Update()
    {


        if (isRecording)
        {
            RecordFrame();
        }
        else if (isPlaying)
        {
            PlayFrame();
        }
    }

    /// <summary>
    /// skipByTime is an offset in seconds into the recorded clip, applied to every element and to
    /// the state recorder alike.
    /// </summary>
    public void startPlayBack(float skipByTime)
    {
        isPlaying = true;
        playBackTime = skipByTime;
        CamManager.cm.activateCutSceneCam (recordCam);
        foreach (var re in recordElements)
        {
            re.startPlayBack(playBackTime, clipTime);
        }
        gameStateRecorder.StartPlayback();
        gameStateRecorder.playbackTime = gameStateRecorder.recorderStartTime + playBackTime;
        Time.timeScale = 0.7f;
    }

    void RecordFrame()
    {
        clipTime += Time.deltaTime;
        foreach (var re in recordElements)
        {
            re.recordFrame();
        }
        // The innings state is stored as a hash on every frame so the Animator recording captures
        // it; ReplayCameraFolow reads the same gameStateInt parameter back during playback.
        gameStateRecorder.SetInteger("gameStateInt", InningStates.getHashFromState(Match.mmd.currentInnings.inningStates));
    }

    void PlayFrame()
    {
        playBackTime += Time.deltaTime;
        // Playback ends half a second before the clip's end, for example at 9.5 s of a 10 s clip,
        // or earlier when the mouse button is released.
        if (playBackTime < (clipTime-0.5f))
        {
            foreach (var re in recordElements)
            {
                re.playFrame(playBackTime, clipTime);
            }
            gameStateRecorder.playbackTime = gameStateRecorder.recorderStartTime + playBackTime;
        }
        else
        {
            MyDebug.log ("stop PlaybACK cALLED.....");
            stopPlayBack ();
        }
        if (Input.GetMouseButtonUp(0))
        {
            stopPlayBack();
        }
    }

    public void stopPlayBack()
    {
        foreach (RecordElement re in recordElements)
        {
            // Each element is first posed near the end of its frames, and its own stopPlayBack
            // then sets the final recorded pose.
            re.playFrame(clipTime-0.3f, clipTime);
        }
        gameStateRecorder.playbackTime = gameStateRecorder.recorderStartTime + clipTime;
        isPlaying = false;
        foreach (var re in recordElements)
        {
            re.stopPlayBack();
        }
        gameStateRecorder.StopPlayback();
        CamManager.cm.deactivateCutSceneCam (recordCam);
        // Leaves the game at 0.9 time scale rather than the 0.7 used during replay.
        Time.timeScale = 0.9f;
    }

    public void startRecording()
    {
        clipTime = 0;
        isRecording = true;
        foreach (var re in recordElements)
        {
            re.reset();
            re.startRecording();
        }
        gameStateRecorder.StartRecording(frameCount);
    }

    public void stopRecording()
    {
        isRecording = false;
        foreach (var re in recordElements)
        {
            re.stopRecording();
        }
        gameStateRecorder.StopRecording();
    }

}
