/*
 * Highlights an actor by setting an outline color and a dimmer emission on every material in
 * Materials.
 */
using UnityEngine;

public class ActorEmissiveHighlight : ActorHighlight
{
    public float emissiveIntensity = 0.100f;

    protected override void SetColor(Color color)
    {
        // White at the default 0.1 gives an emission of (0.1, 0.1, 0.1, 0.1).
        Color emission = color  * emissiveIntensity;
        for (int i = 0; i < Materials.Count; i++)
        {
            Materials[i].SetColor("_OutlineColor", color);
            Materials[i].SetColor("_Emission", emission);
        }
    }
}
