/*
 * Each call builds a new one-entry portrait dictionary that maps the key "Leeuw" to either the
 * grey or the coloured lion texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeLionDialogPortrait : MonoBehaviour {

    public Texture2D greyLionTexture;
    public Texture2D coloredLionTexture;

    public Dictionary<string, Texture2D> GetGreyPortrait() {
        return new Dictionary<string, Texture2D>() { { "Leeuw", greyLionTexture } };
    }

    public Dictionary<string, Texture2D> GetColoredPortrait() {
        return new Dictionary<string, Texture2D>() { { "Leeuw", coloredLionTexture } };
    }
}
