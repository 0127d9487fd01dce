/*
 * Each frame, moves this object by from's local position, then zeroes it, so the motion builds up
 * here.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[RuntimeSerializable(typeof(MonoBehaviour), true, false)]
public class ApplyRootMotion : MonoBehaviour
{
    [NonRuntimeSerializedField]
    public Transform from = null;

    Vector3 zero = Vector3.zero;

    void Update ()
    {
        // Skipped during playback or when no RecordManager instance exists.
        if(RecordManager.Instance && !RecordManager.Instance.isPlaying)
        {
            transform.position += from.localPosition;
            from.localPosition = zero;
        }
	}
}
