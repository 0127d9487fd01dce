/*
 * Keeps a static handle in bt and drives a pointer: plays either the rotating or the stopped clip
 * by name on a legacy Animation, records which in isAnimating.b, and shows or hides the animated
 * object.
 */
using UnityEngine;

public class BounceAt : MonoBehaviour
{
    public static BounceAt bt;
    bool beginAnimation;
    public Animator arrowTranslationAnimator;
    public Animation animation;
    public AnimationClip rotating;
    public AnimationClip stopped;
    State isAnimating;
    // Use this for initialization

    public void Awake()
    {
        // Each Awake overwrites bt, so with several instances the last one awakened wins.
        bt = this;
        isAnimating = new State();
        // Starts stopped and hidden until startAnimating and showPointer are called.
        stopAnimating();
        hidePointer();
    }

    public void updateAnimation(float playTime)
    {
    }

    public void startAnimating()
    {

        animation.Play(rotating.name);
        isAnimating.b = true;

    }

    public void stopAnimating()
    {
        animation.Play(stopped.name);
        isAnimating.b = false;
    }

    public void showPointer()
    {
        animation.gameObject.SetActive(true);
    }

    public void hidePointer()
    {
        animation.gameObject.SetActive(false);
    }
}
