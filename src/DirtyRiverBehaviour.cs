/*
 * Swaps the renderer between clean and dirty river materials, then has each ScrollingUVs component
 * on this object update its material.
 */
using UnityEngine;

public class DirtyRiverBehaviour : MonoBehaviour {
    public Material waterMaterial;
    public Material dirtyMaterial;

    Renderer _renderer;

    void Awake() {
        _renderer = GetComponent<Renderer>();
    }

    public void SetRiverClean(bool isClean) {
        _renderer.material = isClean ? waterMaterial : dirtyMaterial;

        // Runs after the swap, so every UpdateMaterial call comes after the new material is
        // assigned.
        var uvscrolls = GetComponents<ScrollingUVs>();

        foreach (var uv in uvscrolls)
        {
            uv.UpdateMaterial();
        }
    }
}
