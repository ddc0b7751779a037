/*
 * Each call builds a new one-entry portrait dictionary that maps the key "Ijsbeer" to either the
 * brown or the white bear texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeBearDialogPortrait : MonoBehaviour {

    public Texture2D brownBearTexture;
    public Texture2D whiteBearTexture;

    public Dictionary<string, Texture2D> GetBrownPortrait() {
        return new Dictionary<string, Texture2D>() { { "Ijsbeer", brownBearTexture } };
    }

    public Dictionary<string, Texture2D> GetWhitePortrait() {
        return new Dictionary<string, Texture2D>() { { "Ijsbeer", whiteBearTexture } };
    }
}
