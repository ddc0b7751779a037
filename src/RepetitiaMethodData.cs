using System;
using UnityEngine;

/// <summary>
/// Serializable pairing of a method name with the image shown on its screen.
/// </summary>
[Serializable]
public class RepetitiaMethodData
{
    public string name;
    public Texture2D screenImage;
}
