using System;
using UnityEngine;

/// <summary>
/// Scrolls one texture of one material slot by uvAnimationRate units per second, optionally snapped
/// to steps.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class ScrollingUVs : MonoBehaviour
{
    // The name of the texture used in the scrolling is _mainTex by default.
    // but some stuff can have multiple material slot with different texture
        
    // The index of these material slots is stored in the material index
        
    // When we try to get the texture from an array that has multiple texture it will try and get the texture of the first slot by default.
    // so we need to specify the slot so it will take the correct slot.
        
    public int materialIndex;
    public string textureName = "_MainTex";

    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

    [Range(0,1)]
    public float step;
    private Vector2 _uvOffset = Vector2.zero;

    private Material _uvmaterial;

    private Renderer _renderer;

    // Use this for initialization
    void Start()
    {
        _renderer = GetComponent<Renderer>();
        UpdateMaterial();
    }

    // Update is called once per frame
    void Update()
    {
        if (_renderer.enabled)
        {
            // The offset wraps with % 1.0 so it stays in (-1, 1) and never loses float precision
            // over time.
            _uvOffset = new Vector2(
                (_uvOffset.x + uvAnimationRate.x * Time.deltaTime) % 1.0f,
                (_uvOffset.y + uvAnimationRate.y * Time.deltaTime) % 1.0f);

            var uvOffset = _uvOffset;
            // Step snapping: with step 0.25, an offset of 0.6 becomes 0.5, so the texture jumps in
            // quarter steps.
            if (step != 0)
            {
                uvOffset = new Vector2((Mathf.Floor(_uvOffset.x / step) * step),
                    (Mathf.Floor(_uvOffset.y / step) * step));
            }

            _uvmaterial.SetTextureOffset(textureName, uvOffset);
        }
    }

    /// <summary>
    /// Call again after changing materialIndex. Renderer.materials returns instances, so the scroll
    /// does not touch the shared material.
    /// </summary>
    public void UpdateMaterial()
    {
        // materialIndex must be within the renderer's material slots.
        _uvmaterial = _renderer.materials[materialIndex];
    }
}
