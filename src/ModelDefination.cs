/*
 * Holds the meshes, materials and blend-shape weights for a batsman or bowler model, plus low-poly
 * meshes and a single material for low-end devices; it has no behaviour of its own.
 */
using System;
using UnityEngine;

public class ModelDefination : MonoBehaviour
{
    [Header("Batman/bowman models")]
    public Mesh FaceMesh;
    public Mesh UpperBodyMesh;
    public Mesh LowerBodyMesh;
    public Mesh RightArm;
    public Mesh LeftArm;
    public Mesh BatMesh;
    public Mesh LegPadMesh;
    public Mesh Hair;

    // Materials
    [Header("Common as above")]
    public Material FaceMaterial;
    public Material UpperBodyMaterial;
    public Material LowerBodyMaterial;
    public Material RightArmMaterial;
    public Material LeftArmMaterial;
    public Material BatMaterial;
    public Material LegPadMaterial;
    public Material ShoeMaterial;
    public Material HelmetMaterial;
    public Material HairMaterial;

    [Header("Low End Devices")]
    public Mesh lowPolyBatsman;
    public Mesh lowPolyBatamanHand;
    public Mesh lowPolyBowler;
    public Mesh lowPolyBowlerHand;

    /// <summary>
    /// Each entry pairs a blend-shape name with a weight.
    /// </summary>
    public BlendEntry[] blendshapes;

    public Material LowEndDevices_Material;
}

/// <summary>
/// Marked Serializable so the blendshapes array can be edited and saved on the component in the
/// Inspector.
/// </summary>
[Serializable]
public class BlendEntry
{
    public string blend;
    public float value;
}
