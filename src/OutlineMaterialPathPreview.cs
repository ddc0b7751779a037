/*
 * Turns a piece into its hover preview by giving every child MeshRenderer the outline material as
 * its single material.
 */
using UnityEngine;

public sealed class OutlineMaterialPathPreview : BasePathPreview
{
    public Material outlineMaterial;

    public override void SetToPreviewMode()
    {
        foreach (var item in GetComponentsInChildren<MeshRenderer>())
        {
            item.materials = new Material[] { outlineMaterial };
        }
    }
}
