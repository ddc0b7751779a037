using System;
using UnityEngine;

/// <summary>
/// Broken-heart prefabs and their pool counts, paired by index.
/// </summary>
[Serializable]
public class BrokenHeartParticles
{
    public Transform[] particleType;           // Define broken heart particle types

    public int[] eachParticleCount;            // Preinstantiate count for each type

}
