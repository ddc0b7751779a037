using System;
using UnityEngine;

/// <summary>
/// Explosion prefabs and their pool counts, paired by index.
/// </summary>
[Serializable]
public class ExplosionAnimation
{
    public Transform[] animationtype;           // Define explosion animation types

    public int[] eachParticleCount;            // Preinstantiate count for each type

}
