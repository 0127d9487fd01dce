/*
 * Shows the whole-number distance from the batting crease to where the last hit ball bounced,
 * refreshing on enable and on becoming visible; any exception along the lookup chain leaves the
 * text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class SixDistance : MonoBehaviour {

	void OnBecameVisible () {
        try
        {
            if (Match.mmd.currentInnings.overManager.lastBall != null)
            {
                BallChar ball = Match.mmd.currentInnings.overManager.lastBall;
                // The int cast truncates, so 73.8 shows as 73.
                GetComponent<Text>().text = ((int)Vector3.Distance(ball.bouncePosAfterHit, StdPositions.s.battingCrease.position)).ToString();
            }
        }
        catch{}
    }

    void OnEnable()
    {
        try
        {
            if (Match.mmd.currentInnings.overManager.lastBall != null)
            {
                BallChar ball = Match.mmd.currentInnings.overManager.lastBall;
                GetComponent<Text>().text = ((int)Vector3.Distance(ball.bouncePosAfterHit, StdPositions.s.battingCrease.position)).ToString();
            }
        }
        catch { }
    }
}
