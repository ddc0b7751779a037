/*
 * Each call builds a new two-entry portrait dictionary. "Muis" always maps to mouseTexture, while
 * "Olifant" maps to either the default or the camouflage texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeMemoDialogPortrait : MonoBehaviour {

    public Texture2D defaultMemoTexture;
    public Texture2D camouflageMemoTexture;
    public Texture2D mouseTexture;

    public Dictionary<string, Texture2D> GetDefaultPortrait() {
        return new Dictionary<string, Texture2D>() {
            { "Olifant", defaultMemoTexture },
            { "Muis", mouseTexture }
        };
    }

    public Dictionary<string, Texture2D> GetCamouflagePortrait() {
        return new Dictionary<string, Texture2D>() {
            { "Olifant", camouflageMemoTexture },
            { "Muis", mouseTexture }
        };
    }
}
