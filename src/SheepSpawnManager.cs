/*
 * Spawns sheep at random spawn points, either on a timed quota through StartSpawning or one at a
 * time through ForceSpawn, and hands each new sheep the goal lists and the current black goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SheepSpawnManager : MonoBehaviour
{
    public List<Transform> spawnPoints;
    public FlyingSheep SheepPrefab;
    public bool SpawnBlackSheep = true;
    [HideInInspector]
    public List<Transform> goalPoints;

    int numberOfSpawnedSheep = 0;
    int maxSpawned = 0;

    public float secondBetweenSpawnedSheep = 1;
    
    [HideInInspector]
    public int maxNumberSpawnedSheep
    {
        get { return maxSpawned; }
        set
        {
            // Assigning a quota also resets the count, so setting it restarts counting from zero.
            numberOfSpawnedSheep = 0;
            maxSpawned = value;            
        }
    }

    [HideInInspector]
    public Vector3 blackGoal { get; set; }

    void Start()
    {
        blackGoal = Vector3.zero;
    }

    public void StartSpawning()
    {
        StartCoroutine(SpawnNewSheep());
    }

    public void ForceSpawn()
    {
        // This goes straight to Spawn and does not count toward the quota.
        Spawn();
    }

    IEnumerator SpawnNewSheep()
    {
        while (numberOfSpawnedSheep < maxNumberSpawnedSheep)
        {
            Spawn();
            numberOfSpawnedSheep++;
            yield return new WaitForSeconds(secondBetweenSpawnedSheep);            
        }
    }

    void Spawn()
    {
        int randomSpawnPoint = Random.Range(0, spawnPoints.Count);
        FlyingSheep sheep = Instantiate(SheepPrefab, spawnPoints[randomSpawnPoint].position, Quaternion.identity) as FlyingSheep;
        if (SpawnBlackSheep) { sheep.BecomeBlack(); }	//spawns black sheep
        sheep.PossibleGoals = goalPoints;
        // Vector3 is copied, so a blackGoal set after spawning does not reach this sheep, while
        // the lists are passed as shared references.
        sheep.BlackGoal = blackGoal;
        sheep.whiteSpawnPoints = spawnPoints;
    }    
}
