using System;
using UnityEngine;

/// <summary>
/// Ball prefabs and their pool sizes; eachBallCount pairs with ballTypes by index.
/// </summary>
[Serializable]
public class Balls
{
    public Transform[] ballTypes;              // Define football, basketball, beachball, rugby ball and tennis ball

    public int[] eachBallCount;                // Preinstantiate count for each type
}
