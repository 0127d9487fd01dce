/*
 * Declares an empty serializable ScriptableObject with no fields of its own.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class ReachEarlyNormalPickConfig : ScriptableObject
{

}
