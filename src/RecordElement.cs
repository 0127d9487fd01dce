/*
 * Records and replays the movement of one scene object. Each recordFrame call appends its
 * position, rotation and an accumulated time to a list capped at frameCount, dropping the oldest
 * entry once the list is full. Playback maps a time within a clip to an index into that list and,
 * when the object has an Animator, drives the Animator's recorded playback in step. RecordManager
 * calls initialize once, then reset and startRecording, recordFrame every frame, stopRecording,
 * and later startPlayBack, playFrame and stopPlayBack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;

public class RecordElement : MonoBehaviour
{

    public Animator animator;
    public int frameCount;
    public int frameNo;
    Transform element;
    public Frame Initialframe;
    float ta;
    public List<Frame> frames = new List<Frame>();

    public void initialize(int frameCount)
    {
        Initialframe = new Frame(transform.position, transform.rotation, 0);
        this.frameCount = frameCount;
        if (gameObject.GetComponent<Animator>() != null)
        {
            animator = gameObject.GetComponent<Animator>();
        }
        else
        {
            animator = null;
        }
        // This only preallocates capacity; the list starts empty.
        frames = new List<Frame>(frameCount);
    }

    public void reset()
    {
        frames.Clear();
        frameNo = 0;
    }

    public void startRecording()
    {

        if (animator != null)
        {
            animator.StartRecording(frameCount);
        }
        // ta is this element's own time axis and restarts at zero for each recording.
        ta = 0f;
        getInitial();
    }

    public void stopRecording()
    {
        if (animator != null)
        {
            animator.StopRecording();
        }
    }

    public void startPlayBack(float playbackTime, float clipTime)
    {

        if (animator != null)
        {
            animator.StartPlayback();
            animator.playbackTime = animator.recorderStartTime + clipTime;
        }
        playFrame(playbackTime, clipTime);

    }

    public void stopPlayBack()
    {
        resume_To_Initial();
        if (animator != null)
        {
            animator.StopPlayback();
        }

    }

    public void recordFrame()
    {

        if (frames.Count < frameCount)
        {
            // Time advances scaled by the Animator's speed, so an animator at speed 0.5 adds half
            // a frame's deltaTime; objects without one use real frame time.
            ta += Time.deltaTime * (animator == null ? 1 : animator.speed);
            frames.Add(new Frame(transform.position, transform.rotation, ta));
        }
        else
        {
            // Once full, the list works as a sliding window: with frameCount 10000, the 10001st
            // call removes the first entry, so playback covers only the most recent frames.
            ta += Time.deltaTime * (animator == null ? 1 : animator.speed);
            frames.RemoveAt(0);
            frames.Add(new Frame(transform.position, transform.rotation, ta));
        }
    }

    public void getInitial()
    {
        Initialframe.position = transform.position;
        Initialframe.rotation = transform.rotation;
    }

    public void playFrame(float playbackTime, float clipTime)
    {
        // Maps elapsed time proportionally onto the recorded frames: with 101 frames and clipTime
        // 5, playbackTime 2.5 gives index 50. The transform takes the next frame's pose, while the
        // Animator follows this frame's time.
        frameNo = (int)(playbackTime * (frames.Count - 1) / clipTime);

        if (frames[frameNo] != null)
        {
            transform.position = frames[frameNo + 1].position;
            transform.rotation = frames[frameNo + 1].rotation;

            if (animator != null)
            {
                // Keeps the Animator within its recorded range by clamping to 0.01 s before
                // recorderStopTime.
                if (frames[frameNo].playbackTime + animator.recorderStartTime > animator.recorderStopTime)
                {
                    animator.playbackTime = animator.recorderStopTime - 0.01f;
                }
                else
                {
                    animator.playbackTime = animator.recorderStartTime + frames[frameNo].playbackTime;
                }

            }

        }
    }

    /// <summary>
    /// Returns the object to its last recorded pose and the Animator to the end of its recording,
    /// so after a replay the scene sits where live play stopped.
    /// </summary>
    public void resume_To_Initial()
    {
        MyDebug.log("calling RESUME TO INITIAL....");
        transform.position = frames[frames.Count - 1].position;
        transform.rotation = frames[frames.Count - 1].rotation;
        if (animator)
        {
            animator.playbackTime = animator.recorderStopTime;
        }
    }
}
