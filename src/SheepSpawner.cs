/*
 * Spawns sheep at this object's position. A coroutine raises a flag every
 * secondBetweenSpawnedSheep seconds, and Update spawns on that flag while canStartSpawning is set
 * and the quota is not used up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SheepSpawner : MonoBehaviour
{
    public bool IsLeftSpawner = false;
    public FlyingSheep SheepPrefab;
    public bool SpawnBlackSheep = true;
    
    int numberOfSpawnedSheep = 0;
    int maxSpawned = 0;
    bool spawnASheep = false;


    public bool canStartSpawning { get; set; }
    public int maxNumberSpawnedSheep
    {
        get { return maxSpawned; }
        set
        {
            numberOfSpawnedSheep = 0;
            maxSpawned = value;            
        }
    }

    public float secondBetweenSpawnedSheep { get; set; }

    void Start()
    {
        canStartSpawning = false;
        // The coroutine runs to its first yield before the interval is set below, so that first
        // wait uses 0 seconds.
        StartCoroutine(SpawnNewSheep());
        secondBetweenSpawnedSheep = 1;
    }

    void Update ()
    {
        if(spawnASheep)
        {
            //this "can" spawns a flying sheep
            if( canStartSpawning )
            {
                if(numberOfSpawnedSheep < maxNumberSpawnedSheep)
                {
                    FlyingSheep sheep = Instantiate(SheepPrefab, this.transform.position, Quaternion.identity) as FlyingSheep;
                    if (SpawnBlackSheep) { sheep.BecomeBlack();	} //spawns black sheep
                    numberOfSpawnedSheep++;
                }
            }
        }
        // The flag is cleared every frame, so ticks that arrive while spawning is off or the quota
        // is full are dropped rather than saved.
        spawnASheep = false;

	}

    IEnumerator SpawnNewSheep()
    {
        while (true)
        {
            spawnASheep = true;            
            yield return new WaitForSeconds(secondBetweenSpawnedSheep);            
        }
    }
}
