using System;
using UnityEngine;

/// <summary>
/// Blast prefabs and their pool sizes, matched to each other by index.
/// </summary>
[Serializable]
public class BallBlastParticles
{
    public Transform[] particleType;           // Define football blast, basketball blast, beachball blast, rugby ball blast and tennis ball blast

    public int[] eachParticleCount;            // Preinstantiate blast count for each type

}
