/*
 * At Start, merges child meshes into one new child object per material name, so children sharing a
 * material draw as one mesh. A first pass over child MeshRenderers builds one bucket per distinct
 * material name. A second pass over MeshFilters adds each eligible mesh to its bucket and destroys
 * that mesh's renderer. A final pass creates a combined object for each bucket.
 */
using System.Collections.Generic;
using UnityEngine;
	

/*!
 \brief Combines meshes with identical Materials (reducing the number of needed Draw calls). Does not retain colliders, lightmaps and shadow casting/receiving properties!
 */
[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	void Start () {
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Dictionary<string, List<CombineInstance>> combines = new Dictionary<string, List<CombineInstance>>();
		Dictionary<string, Material> materials = new Dictionary<string, Material>();
		
		Renderer[] rs = GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer r in rs)
		{
            foreach (var s in r.sharedMaterials)
            {
                if (s != null && !combines.ContainsKey(s.name))
                {
                    combines.Add(s.name, new List<CombineInstance>());
                    materials.Add(s.name, s);
                }
            }
        }

		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		foreach (MeshFilter filter in filters)
		{
		    if (filter.sharedMesh == null) 
				continue;

		    Renderer curRenderer = filter.GetComponent<Renderer>();
		    if (curRenderer == null)
				continue;
			
			if (curRenderer.sharedMaterial == null)
				continue;
			
			if (curRenderer.sharedMaterials.Length > 1)
				continue;
			
			
		    // Multiplying by this object's worldToLocalMatrix gives the child's placement relative
		    // to this object, since each combined object is parented under it.
		    CombineInstance ci = new CombineInstance {mesh = filter.sharedMesh, transform = myTransform * filter.transform.localToWorldMatrix};

		    combines[curRenderer.sharedMaterial.name].Add(ci);
		    Destroy(curRenderer);
		}
		
		foreach (Material m in materials.Values) 
		{
			GameObject go = new GameObject("Combined mesh");
			go.transform.parent = transform;
            go.transform.ResetLocal();

            go.AddComponent<MeshFilter>();
			go.GetComponent<MeshFilter>().mesh.CombineMeshes(combines[m.name].ToArray());
			MeshRenderer mr = go.AddComponent<MeshRenderer>();
			mr.material = m;
		}
	}
}
