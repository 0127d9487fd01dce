/*
 * Adds no behaviour; it only marks the GameObjects that carry it.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
}
