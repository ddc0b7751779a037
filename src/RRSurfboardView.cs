/*
 * Shows one surfboard prefab, picked at random on Awake, as a child of this moving piece.
 */
using System.Collections.Generic;
using UnityEngine;

public class RRSurfboardView : RRMovingPieceView
{
    public List<GameObject> surfboards;


    private void Awake()
    {
        var value = Random.Range(0,surfboards.Count);
        Instantiate(surfboards[value],this.transform);
    }
}
