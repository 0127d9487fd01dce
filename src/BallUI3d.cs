/*
 * Registers itself as the static ball instance and reports visibility as whether its object is
 * active in the hierarchy.
 */
using UnityEngine;

public class BallUI3d : MonoBehaviour {

    public static BallUI3d ball;

    public bool deactivatedFromPause;
    public bool deactivatedFromFieldView = false;
    public void Awake(){

        ball = this;

    }

    public bool isVisible(){



        return gameObject.activeInHierarchy;
    }


}
