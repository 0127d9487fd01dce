/*
 * Turns single-finger drags into swipe events. Update resets the per-frame flag and passes each
 * current touch to processTouch. processTouch keeps per-finger state in three dictionaries keyed
 * by fingerId, adding on Began and removing on Ended or Canceled. touchPhasMovedCode compares the
 * current position with the Began position and, once per touch, publishes the displacement in the
 * shared static swipeGesture.
 */
using System.Collections.Generic;
using UnityEngine;
//=====================================================================
public class SwipeGesture
{
	/// <summary>
	/// Raw screen displacement in pixels from touch start to detection, not normalized.
	/// </summary>
	public Vector3 direction;
	/// <summary>
	/// Unit vector pointing down the screen, since screen y grows upward.
	/// </summary>
	public static Vector3 DOWN = new Vector3(0, -1, 0);
}
//=====================================================================
public class Swipe : MonoBehaviour {

    public static SwipeGesture swipeGesture = new SwipeGesture();

    Touch beganT;

    Dictionary<int,Touch> began = new Dictionary<int, Touch>();
    Dictionary<int,Touch> moved = new Dictionary<int, Touch>();
    /// <summary>
    /// Marks fingers that have already produced their one swipe, so a long drag fires only once.
    /// </summary>
    Dictionary<int, bool> isProcessed = new Dictionary<int, bool>();

    /// <summary>
    /// Cleared at the start of every Update of this component, so it is true only after a frame in
    /// which a swipe was detected.
    /// </summary>
    public static bool isSwipeAvailable ;

    public float minSwipeLength = 50;

	Touch[] allTouches ;
	int touchCount ;


   
    void Update()
    {
        isSwipeAvailable = false;
        if (Input.touchCount > 0)
        {
            foreach (Touch t in Input.touches)
            {
                processTouch(t);
            }

        }
    }
    public void processTouch(Touch t)
    {
        if (t.phase == TouchPhase.Began)
        {
            began.Add(t.fingerId, t);
            isProcessed.Add(t.fingerId, false);
        }
        else if (t.phase == TouchPhase.Moved)
        {
            touchPhasMovedCode(t);
        }
        else if (t.phase == TouchPhase.Ended)
        {
            touchPhasMovedCode(t);
            began.Remove(t.fingerId);
            moved.Remove(t.fingerId);
            isProcessed.Remove(t.fingerId);
        }
        else if (t.phase == TouchPhase.Canceled)
        {
            began.Remove(t.fingerId);
            moved.Remove(t.fingerId);
            isProcessed.Remove(t.fingerId);
        }
    }
    public void touchPhasMovedCode(Touch t)
    {
        if (!moved.ContainsKey(t.fingerId))
        {
            moved.Add(t.fingerId, t);
        }
        beganT = began[t.fingerId];


        // Touch positions are Vector2 and widen to Vector3 with z 0. At 400 dpi the threshold is
        // 100, so a drag from (100,200) to (100,80) covers 120 pixels, fires, and gives direction
        // (0,-120,0).
        if (!isProcessed[t.fingerId] && Vector3.Distance(t.position, beganT.position) > minSwipeLength)
        {
            
            isProcessed[t.fingerId] = true;
            swipeGesture.direction = t.position - beganT.position;

            isSwipeAvailable = true;
            MyDebug.log("_Swipe_Generated_" + swipeGesture.direction, this);
            // The trailing number is the current frame rate, 1 over the last frame time.
            GetComponent<GUIText>().text = "_Swipe_Generated_" + swipeGesture.direction + " \n " + (1 / Time.deltaTime);
        }
    }
    public void Start()
    {
        // A quarter inch of screen travel, so the threshold scales with pixel density; on a 400
        // dpi screen it is 100 pixels. An unreported density (0) keeps the default length.
        if (Screen.dpi > 0)
            minSwipeLength = Screen.dpi / 4.0f;
    }
}
