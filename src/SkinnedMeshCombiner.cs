/*
 * Merges every child skinned mesh into one SkinnedMeshRenderer on this object, with a single
 * packed texture and material, once per request. Update clears the request flag and calls Combine.
 * Combine gathers shifted bone weights, bones, textures and mesh instances from each renderer in
 * order and destroys the source objects. It then builds bindposes, merges the meshes, packs the
 * textures into an atlas and remaps the UVs into each renderer's atlas rect.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinnedMeshCombiner : MonoBehaviour
{
    public bool doCombine;

    void Update()
    {
        // Set doCombine to true to request one combine; it is cleared before Combine runs, so each
        // request runs it once.
        if (doCombine)
        {
            doCombine = false;
            Combine();
        }
    }

    void Combine()
    {
        SkinnedMeshRenderer[] meshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();

        List<Transform> transforms = new List<Transform>();
        List<BoneWeight> boneWeights = new List<BoneWeight>();
        List<CombineInstance> combineInstances = new List<CombineInstance>();
        List<Texture2D> textures = new List<Texture2D>();

        //get subMesh count
        int subMeshCount = 0;
        foreach (SkinnedMeshRenderer smr in meshRenderers)
        {
            subMeshCount += smr.sharedMesh.subMeshCount;
        }

        //to store the relative vertex count of the individual meshRenderers
        int[] relativeVertCount = new int[subMeshCount];

        //combine
        int boneOffset = 0;
        // Each renderer's bone indices are shifted by the bone count of all earlier renderers,
        // because its bones are appended after theirs. If the first renderer has 20 bones, the
        // second renderer's index 3 becomes 23.
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            SkinnedMeshRenderer smr = meshRenderers[i];

            BoneWeight[] bws = smr.sharedMesh.boneWeights;

            foreach (BoneWeight bw in bws)
            {
                BoneWeight tbw = bw;
                tbw.boneIndex0 += boneOffset;
                tbw.boneIndex1 += boneOffset;
                tbw.boneIndex2 += boneOffset;
                tbw.boneIndex3 += boneOffset;

                boneWeights.Add(tbw);
            }

            boneOffset += smr.bones.Length;
            
            //bones
            Transform[] bs = smr.bones;
            foreach (Transform b in bs)
            {
                transforms.Add(b);
            }

            //textures
            if (smr.material.mainTexture != null)
            {
                textures.Add((smr.GetComponent<Renderer>().material.mainTexture as Texture2D));
            }
            else
            {
                // A white stand-in keeps rect i on renderer i.
                textures.Add(Texture2D.whiteTexture);
            }

            //to combine mesh
            CombineInstance ci = new CombineInstance();
            ci.mesh = smr.sharedMesh;
            relativeVertCount[i] = ci.mesh.vertexCount; //used for offsetting UV mappings
            ci.transform = transform.worldToLocalMatrix * smr.transform.localToWorldMatrix;
            combineInstances.Add(ci);

            Destroy(smr.gameObject);
        }

        //bindposes
        Matrix4x4[] bindposes = new Matrix4x4[transforms.Count];
        for (int i = 0; i < transforms.Count; i++)
        {
            // Each bindpose is built relative to this object, matching the vertices that
            // CombineMeshes bakes into this object's local space. Its order follows transforms, so
            // it lines up with the shifted weights.
            bindposes[i] = transforms[i].worldToLocalMatrix * transform.localToWorldMatrix;
        }

        //AddComponent
        SkinnedMeshRenderer r = gameObject.AddComponent<SkinnedMeshRenderer>();
        r.sharedMesh = new Mesh();
        // Merging sub-meshes leaves one sub-mesh for the single material. Using matrices bakes
        // each renderer's transform relative to this object into the vertices.
        r.sharedMesh.CombineMeshes(combineInstances.ToArray(), true, true);

        //combine textures
        Texture2D tex = new Texture2D(128, 128);  
        // Starting at 128 by 128, PackTextures grows the atlas to fit and returns each texture's
        // rect in 0 to 1 UV space, in list order, with no padding.
        Rect[] rt = tex.PackTextures(textures.ToArray(), 0);

        //adjust UVs
        Vector2[] oldUV = r.sharedMesh.uv;
        Vector2[] newUV = new Vector2[oldUV.Length];
        int index = 0;
        int totalSize = 0;
        for (int i = 0; i < newUV.Length; i++)
        {
            //offset UVs
            newUV[i].x = Mathf.Lerp(rt[index].xMin, rt[index].xMax,oldUV[i].x);
            newUV[i].y = Mathf.Lerp(rt[index].yMin,rt[index].yMax,oldUV[i].y);

            //next index
            if (i + 1 >= (relativeVertCount[index]+totalSize))
            {
                totalSize += relativeVertCount[index];
                index++;
            }
        }

        Material mat = new Material(Shader.Find("Diffuse"));
        mat.mainTexture = tex;

        //set mesh
        r.sharedMesh.uv = newUV;
        r.sharedMaterial = mat;
        // Bones, weights and bindposes all come from the same renderer order, which keeps their
        // indices matched. Bounds are recomputed once the new vertices are in place.
        r.bones = transforms.ToArray();
        r.sharedMesh.boneWeights = boneWeights.ToArray();
        r.sharedMesh.bindposes = bindposes;
        r.sharedMesh.RecalculateBounds();

    }
}
