/*
 * Animates one material's texture offset and tiling in a ping-pong cycle, so the texture slowly
 * zooms in and out. It can optionally update only on every few frames.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class StillWater : MonoBehaviour
{
    public string textureName = "_MainTex";
    public int materialIndex = 0;
    public float animStrength = 0.2f;
    public float wavesPerSecond = 0.1f;
    public float chopiness = 0.0f;

    float actualSpeed;
    float lerp;
    int counter = 0;

    // cache material to avoid allocs from repeated material property access
    // (renderer.material)
    Material uvMaterial;

    void Start()
    {
        // This is the PingPong length: wavesPerSecond 0.1 gives actualSpeed 20, so lerp climbs
        // from 0 to 20 over 20 seconds and then falls back.
        actualSpeed = 1.0f / (wavesPerSecond * 0.5f);

        uvMaterial = GetComponent<Renderer>().materials[materialIndex];
    }

    void UpdateUVs()
    {
        lerp = Mathf.PingPong(Time.time, actualSpeed);

        // scale runs from 0 to animStrength, and half of it goes to the offset to keep the zoom
        // centred; for example, scale 0.2 gives offset 0.1 and tiling 0.8.
        float scale = animStrength * (lerp / actualSpeed);
        uvMaterial.SetTextureOffset(textureName, new Vector2(scale * 0.5f, scale * 0.5f));
        uvMaterial.SetTextureScale(textureName, new Vector2(1 - scale, 1 - scale));
    }

    void Update()
    {
        if (!GetComponent<Renderer>().enabled) return;

        if (chopiness == 0)
        {
            UpdateUVs();
        }
        else
        {
            // A non-zero chopiness updates only on frames whose count is a multiple of it, so the
            // UVs hold still in between.
            if (counter % chopiness == 0)
            {
                UpdateUVs();
            }
        }

        ++counter;
    }
}
