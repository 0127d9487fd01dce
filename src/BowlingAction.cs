/*
 * Describes the six bowling actions: fast, spin and sfast, each for a right-handed and a
 * left-handed bowler. Each action holds its start positions for both bowling sides, a release
 * position, an animator state name and an animator integer. The constructor is private, so only
 * the six static instances exist. BowlerManager picks one of them as the shared currentAction.
 * InitialiseActions must run before release positions are read, because it replaces the
 * constructor's release vectors with scene positions.
 */
using UnityEngine;

public class BowlingAction{

    public string actionName;
    public Vector3 startPositionRightSide;
    public Vector3 startPositionLeftSide;
    public Vector3 releasePositionRightSide;
    public string animationStateName;
    /// <summary>
    /// This value goes to the animator's "BL_BowlingAction" integer in beginBowling. The six
    /// actions use the distinct values 0 to 5.
    /// </summary>
    public int Animator_BL_BowlingAction;

    /// <summary>
    /// Shared by BowlerManager, which sets it, and by BowlingAI, which reads release positions from
    /// it.
    /// </summary>
    public static BowlingAction currentAction;

    /// <summary>
    /// fastRight, spinRight, sfastRight, fastLeft, spinLeft, sfastLeft ,
    /// Do not Change these Values
    /// </summary>
    /// <param name="actionName"></param>
    /// <param name="startPositionRightSide"></param>
    /// <param name="startPositionLeftSide"></param>
    /// <param name="releasePositionRightSide"></param>
    /// <param name="animationStateName"></param>
    /// <param name="Animator_BL_BowlingAction"></param>
    private BowlingAction(string actionName, Vector3 startPositionRightSide, Vector3 startPositionLeftSide,  Vector3 releasePositionRightSide, string animationStateName, int Animator_BL_BowlingAction)
    {
        this.actionName = actionName;
        this.startPositionRightSide = startPositionRightSide;
        this.startPositionLeftSide = startPositionLeftSide;
        this.releasePositionRightSide = releasePositionRightSide;
        this.animationStateName = animationStateName;
        this.Animator_BL_BowlingAction = Animator_BL_BowlingAction;
    }

    /// <summary>
    /// The two start positions differ only in the sign of x, for example 1.1 and -1.1 here.
    /// </summary>
    public static BowlingAction fastRight = new BowlingAction("FastRight",
            new Vector3(1.1f, 0, -17), new Vector3(-1.1f, 0, -17), new Vector3(0, 0, 0), "FastRight", 3
            );

    public static BowlingAction spinRight = new BowlingAction("SpinRight",
            new Vector3(0.9f, 0, -12), new Vector3(-0.9f, 0, -12), new Vector3(0, 0, 0), "SpinRight", 1
            );

    public static BowlingAction sfastRight = new BowlingAction("SFastRight",
            new Vector3(1.1f, 0, -25), new Vector3(-1.1f, 0, -25), new Vector3(0, 0, 0), "SFastRight", 5
            );

    public static BowlingAction fastLeft = new BowlingAction("FastLeft",
            new Vector3(1.1f, 0, -17), new Vector3(-1.1f, 0, -17), new Vector3(0, 0, 0), "FastLeft", 2
       );

    public static BowlingAction spinLeft = new BowlingAction("SpinLeft",
            new Vector3(0.9f, 0, -12), new Vector3(-0.9f, 0, -12), new Vector3(0, 0, 0), "SpinLeft", 0
       );

    public static BowlingAction sfastLeft = new BowlingAction("SFastLeft",
            new Vector3(1.1f, 0, -25), new Vector3(-1.1f, 0, -25), new Vector3(0, 0, 0), "SFastLeft",4
       );

    public static void InitialiseActions()
    {
        MyDebug.log("Initialise Bowling Actions");
        fastLeft.releasePositionRightSide = StdPositions.s.ReleasePos_FastLeft_RightSide.position;
        fastRight.releasePositionRightSide = StdPositions.s.ReleasePos_FastLeft_RightSide.position;
        sfastLeft.releasePositionRightSide = StdPositions.s.ReleasePos_SFastLeft_RightSide.position;
        sfastRight.releasePositionRightSide = StdPositions.s.ReleasePos_SFastLeft_RightSide.position;
        spinLeft.releasePositionRightSide = StdPositions.s.ReleasePos_SpinLeft_RightSide.position;
        spinRight.releasePositionRightSide = StdPositions.s.ReleasePos_SpinRight_RightSide.position;
    }

    /// <summary>
    /// Gets the release position for a perticular bowlingSide and bowlingAction.
    /// </summary>
    /// <returns>The release position.</returns>
    /// <param name="bowlingSide">Bowling side.</param>
    public Vector3 getReleasePosition(float bowlingSide)
    {
        if (bowlingSide > 0)
        {
            return this.releasePositionRightSide;
        }
        else
        {
            //converting to left side
            return (this.releasePositionRightSide - this.startPositionRightSide) + this.startPositionLeftSide;
        }
    }
}
