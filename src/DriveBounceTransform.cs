/*
 * Publishes the most recently awakened instance through a static field.
 */
using UnityEngine;

public class DriveBounceTransform : MonoBehaviour
{

    public static DriveBounceTransform instance;

    void Awake()
    {
        instance = this;
    }
}
