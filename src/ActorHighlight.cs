/*
 * Drives a pulsing outline colour on every material under this object, fading between black and
 * white on a sine wave each frame. The material list is gathered lazily on first use and then
 * reused, so materials added to renderers later are not picked up. Subclasses can change how the
 * colour is applied by overriding SetColor, and disabling the component resets the outline to
 * black.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActorHighlight : MonoBehaviour
{
    /// <summary>
    /// Cache filled by the Materials getter; if no material is found it stays empty and the scan is
    /// repeated on each access.
    /// </summary>
    private readonly List<Material> materials = new List<Material>();

    /// <summary>
    /// When false, Update stops driving the colour and the last colour set is kept.
    /// </summary>
    private bool pulse = true;
    private Color current = Color.black;

    /// <summary>
    /// Scales the lerp factor; values above 1 make the colour stay at white for part of each cycle
    /// because Color.Lerp clamps the factor to 1.
    /// </summary>
    public float time = 1;

    protected List<Material> Materials
    {
        get
        {
            // GetComponentsInChildren also returns renderers on this object itself, so the second
            // pass mostly finds materials already listed, and Contains keeps them from being added
            // twice.
            if (materials.Count == 0)
            {
                foreach (var renderer in transform.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        if (!materials.Contains(material))
                        {
                            materials.Add(material);
                        }
                    }
                }

                var localRenderer = GetComponent<Renderer>();
                if (localRenderer != null)
                {
                    foreach (Material material in localRenderer.materials)
                    {
                        if (!materials.Contains(material))
                        {
                            materials.Add(material);
                        }
                    }
                }
            }
            return materials;
        }
    }

    public bool Pulse
    {
        get { return pulse; }
        set { pulse = value; }
    }

    void Update()
    {
        if (!pulse) return;

        // Sine mapped to 0..1, then scaled: with time = 1 and Time.time = 0 the factor is (0 + 1)
        // * 1 * 0.5 = 0.5, a mid grey; with time = 2 the factor reaches 2 at the sine peak and is
        // clamped to white.
        current = Color.Lerp(Color.black, Color.white, (Mathf.Sin(Time.time) + 1) * time * 0.5f);
        SetColor(current);
    }

    protected virtual void SetColor(Color c)
    {
        for (int idx = 0; idx < Materials.Count; idx++)
        {
            // Materials without an _OutlineColor property are simply not affected by this call.
            Materials[idx].SetColor("_OutlineColor", c);
        }
    }

    void OnDisable()
    {
        // Leaves the outline black so a disabled highlight does not stay lit at whatever pulse
        // value it had.
        SetColor(Color.black);
    }
}
