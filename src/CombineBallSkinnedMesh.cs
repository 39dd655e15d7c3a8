/*
 * Merges several skinned mesh renderers into one SkinnedMeshRenderer added to a given owner
 * object, and measures a model's scaled mesh size. Combine gathers each source's shifted bone
 * weights, bones, textures and a CombineInstance into static lists, destroys the source renderers,
 * and then builds the bind poses and the merged mesh on the new renderer. The static lists are
 * shared scratch state that Reset clears before and after each combine, so calls must not overlap.
 * GetModelSize reads the mesh from a MeshFilter or SkinnedMeshRenderer and scales its bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CombineBallSkinnedMesh
{

    /// <summary>
    /// Holds the caller's list only during a Combine call; Reset sets it back to null.
    /// </summary>
    static List<SkinnedMeshRenderer> _smRenderers;
    static List<Transform> _bones = new List<Transform>();
    static List<BoneWeight> _boneWeights = new List<BoneWeight>();
    static List<CombineInstance> _combineInstances = new List<CombineInstance>();
    static List<Texture2D> _textures = new List<Texture2D>();


    /// <summary>
    /// Empties all scratch lists. Combine calls it at the start so earlier leftovers never leak
    /// into a new mesh, and at the end to drop references to bones and meshes.
    /// </summary>
    static void Reset()
    {
        _smRenderers = null;
        _bones.Clear();
        _boneWeights.Clear();
        _combineInstances.Clear();
        _textures.Clear();
    }

    public static void Combine(GameObject newOwner, List<SkinnedMeshRenderer> skinnedList)
    {
        // A null or empty list returns at once, without adding a renderer to newOwner.
        if (null == skinnedList || skinnedList.Count == 0)
        {
            return;
        }

        Reset();

        _smRenderers = skinnedList;

        // Sums the submesh counts of all sources to size the counts array.
        int outVertexOffset = 0;
        for (int i = 0; i < _smRenderers.Count; i++)
        {
            SkinnedMeshRenderer smr = _smRenderers[i];
            outVertexOffset += smr.sharedMesh.subMeshCount;
        }
        int[] counts = new int[outVertexOffset];
        int bindPoseOffset = 0;
        Material m = null;
        for (int i = 0; i < _smRenderers.Count; i++)
        {
            SkinnedMeshRenderer smr = _smRenderers[i];
            //New Bone Weights
            BoneWeight[] weights = smr.sharedMesh.boneWeights;
            for (int j = 0; j < weights.Length; j++)
            {
                BoneWeight bw = weights[j];
                // Shifts the indices so they point into the merged bones list. If the first
                // renderer has 3 bones, the second renderer's bone 0 becomes 3 + 1 = 4, which
                // places it after the first renderer's own transform.
                bw.boneIndex0 += bindPoseOffset;
                bw.boneIndex1 += bindPoseOffset;
                bw.boneIndex2 += bindPoseOffset;
                bw.boneIndex3 += bindPoseOffset;
                _boneWeights.Add(bw);
            }
            bindPoseOffset += smr.bones.Length + 1;


            //new Bone
            foreach (var tb in smr.bones)
            {
                if (tb != null)
                {
                    _bones.Add(tb);
                }
            }
            // The renderer's own transform is appended after its bones; bindPoseOffset counts it
            // too.
            _bones.Add(smr.gameObject.transform);

            //if has texture
            if (smr.material.mainTexture != null)
            {
                _textures.Add(smr.renderer.material.mainTexture as Texture2D);
            }


            CombineInstance combineInstance = new CombineInstance();
            combineInstance.mesh = smr.sharedMesh;
            counts[i] = combineInstance.mesh.vertexCount;
            combineInstance.transform = smr.transform.localToWorldMatrix;
            _combineInstances.Add(combineInstance);

            smr.enabled = false;
            // Overwritten on each pass, so the merged renderer uses the last source's material.
            m = smr.material;

            // Unity defers Destroy to the end of the frame; the renderer is disabled first so it
            // stops drawing immediately.
            GameObject.Destroy(smr);
        }


        // Calculate bindposes
        List<Matrix4x4> bindPoses = new List<Matrix4x4>();
        for (var i = 0; i < _bones.Count; i++)
        {
            Matrix4x4 matrix = new Matrix4x4();
            matrix = _bones[i].worldToLocalMatrix * newOwner.transform.worldToLocalMatrix;
            bindPoses.Add(matrix);
        }

        SkinnedMeshRenderer newRender = newOwner.AddComponent<SkinnedMeshRenderer>();
        newRender.sharedMesh = new Mesh();
        // Merges all submeshes into one and applies each instance's localToWorldMatrix, so the
        // vertices end up in world space.
        newRender.sharedMesh.CombineMeshes(_combineInstances.ToArray(), true, true);
        newRender.sharedMaterial = m;
        newRender.bones = _bones.ToArray();

        // Bone weights line up with the merged vertices because both were gathered in the same
        // renderer order as _combineInstances.
        newRender.sharedMesh.boneWeights = _boneWeights.ToArray();
        newRender.sharedMesh.bindposes = bindPoses.ToArray();
        newRender.sharedMesh.RecalculateBounds();

        Reset();
    }


    public static Vector3 GetModelSize(GameObject go)
    {
        Vector3 size = Vector3.zero;
        Mesh mesh = null;
        if (go.GetComponent<MeshFilter>() != null) { mesh = go.GetComponent<MeshFilter>().mesh; }
        // Checked after the MeshFilter, so a skinned mesh wins when both components are present;
        // with neither, the zero vector is returned.
        if (go.GetComponent<SkinnedMeshRenderer>() != null) { mesh = go.GetComponent<SkinnedMeshRenderer>().sharedMesh; }
        if (mesh == null) { return size; }
        // The local bounds size is scaled per axis by lossyScale: a size of (2, 1, 1) with a scale
        // of (0.5, 2, 1) gives (1, 2, 1).
        Vector3 origin = mesh.bounds.size;
        Vector3 scale = go.transform.lossyScale;
        size = new Vector3(origin.x * scale.x, origin.y * scale.y, origin.z * scale.z);
        return size;
    }
}
