/*
 * Publishes the most recently awakened instance through a static field for global access.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class HookBouncePosition : MonoBehaviour
{
    public static HookBouncePosition instance;

    private void Awake()
    {
        instance = this;
    }
}
