/*
 * Preview mode tints the material instance of each child MeshRenderer with the configured color.
 */
using UnityEngine;

public sealed class ColorMaterialPathPreview : BasePathPreview
{
    public Color color;

    public override void SetToPreviewMode()
    {
        foreach (var mr in GetComponentsInChildren<MeshRenderer>())
        {
            mr.material.color = color;
        }
    }

}
