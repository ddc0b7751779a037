/*
 * In Awake, merges the SkinnedMeshRenderers that are direct children of this object into one new
 * child SkinnedMeshRenderer and disables the source renderers. Each source adds one combine entry
 * per submesh, then its materials in order, then its bones, which are looked up again by name in
 * this object's hierarchy. The new object copies the first found renderer's local transform and
 * uses the rootBone field.
 */
using UnityEngine;
	
/*
 Combines several skinned mesh renderers into one grand combined skinned mesh renderer.

 Cannot be static, since they might belong to other gameobjects.
*/
[AddComponentMenu("Mesh/Combine Skinned Meshes")]
/*! \brief Combines skinned mesh renderers into a single mesh
*/
public class CombineSkinnedMeshRenderers : MonoBehaviour {
    public Transform rootBone;

	void Awake () {
		System.Collections.Generic.List<CombineInstance> combine = new System.Collections.Generic.List<CombineInstance>();
		System.Collections.Generic.List<Material> materials = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Transform> bones = new System.Collections.Generic.List<Transform>();
		
		Transform[] allSceneTransforms = gameObject.GetComponentsInChildren<Transform>();
		SkinnedMeshRenderer[] renderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach (SkinnedMeshRenderer smr in renderers)
		{
			if (smr.transform.parent != transform)
				continue;
			
			for (int i = 0; i < smr.sharedMesh.subMeshCount; i++)
			{
				CombineInstance ci = new CombineInstance {mesh = smr.sharedMesh, subMeshIndex = i};
			    combine.Add(ci);
				ci.transform = smr.transform.localToWorldMatrix;
			}
			
			foreach (Material m in smr.sharedMaterials)
				materials.Add(m);
			
			foreach (Transform t in smr.bones)
			{
				foreach (Transform possibleTransform in allSceneTransforms)
				{
					// A bone resolves to the first transform in this hierarchy with the same name,
					// so duplicate names all resolve to that one transform.
					if (possibleTransform.name == t.name)
					{
						bones.Add(possibleTransform);
						break;
					}
				}
			}
			
			smr.enabled = false;
		}

	    GameObject go = new GameObject("Combined mesh") {transform = {parent = transform}};
	    go.transform.localPosition = renderers[0].transform.localPosition;
		go.transform.localRotation = renderers[0].transform.localRotation;
		go.transform.localScale = renderers[0].transform.localScale;

	    SkinnedMeshRenderer r = go.AddComponent<SkinnedMeshRenderer>();
	    r.sharedMesh = new Mesh {name=gameObject.name+"Mesh"};
		
		// Passing false for mergeSubMeshes keeps one submesh per combine entry, so submesh i lines
		// up with material i when each source has as many materials as submeshes.
		r.sharedMesh.CombineMeshes(combine.ToArray(), false, false);
		
		r.bones = bones.ToArray();
		
		r.sharedMaterials = materials.ToArray();

	    r.sharedMesh.RecalculateBounds();
        r.localBounds = r.sharedMesh.bounds;

        r.rootBone = rootBone;

        // Reset and recull animator items
        Animator animator = gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
        }

    }
}
